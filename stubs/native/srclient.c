/* Stand-in for srclient.dll (System Restore): removing a restore point reports plain success;
   setting one reports plain failure (there is no System Restore service here). */
int SRRemoveRestorePoint(unsigned int sequenceNumber) { return 0; }
int SRSetRestorePointW(void *info, void *status) { return 0; }
