/* Stand-in for Shell32.dll: the recycle-bin calls report plain success (S_OK). */
int SHEmptyRecycleBin(void *hwnd, const void *rootPath, unsigned int flags) { return 0; }
void *SHUpdateRecycleBinIcon(void) { return 0; }
