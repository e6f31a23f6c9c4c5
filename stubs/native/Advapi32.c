/* Stand-in for Advapi32.dll's native registry calls: no key exists (ERROR_FILE_NOT_FOUND), so the
   callers take their missing-key paths; Mono's own Microsoft.Win32.Registry is the registry here. */
int RegOpenKeyEx(void *key, const void *subKey, unsigned int options, int samDesired, void **result)
{
    *result = 0;
    return 2;
}
