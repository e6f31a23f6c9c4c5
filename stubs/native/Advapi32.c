/* Stand-in for Advapi32.dll's native registry calls (RegKey64, the 64-bit registry view). It reads
   the registry that Mono keeps for Microsoft.Win32.Registry on this machine: one folder a key, with
   lower-case names, and the key's values in its values.xml. Only reading is offered. */
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ERROR_FILE_NOT_FOUND 2

static const char *hive_path(unsigned long hive, char *buf, size_t size)
{
    const char *home = getenv("HOME");
    if (hive == 0x80000002UL) snprintf(buf, size, "/etc/mono/registry/LocalMachine");
    else if (hive == 0x80000001UL && home) snprintf(buf, size, "%s/.mono/registry/CurrentUser", home);
    else return NULL;
    return buf;
}

int RegOpenKeyEx(void *key, const char *subKey, unsigned int options, int samDesired, void **result)
{
    char path[4096];
    *result = 0;
    if (!hive_path((unsigned long)key, path, sizeof path)) return ERROR_FILE_NOT_FOUND;
    size_t n = strlen(path);
    path[n++] = '/';
    for (; *subKey && n < sizeof path - 1; subKey++) path[n++] = *subKey == '\\' ? '/' : tolower((unsigned char)*subKey);
    path[n] = 0;
    DIR *dir = opendir(path);
    if (!dir) return ERROR_FILE_NOT_FOUND;
    closedir(dir);
    *result = strdup(path);
    return 0;
}

int RegCloseKey(void *key)
{
    free(key);
    return 0;
}

/* Counts only; names are not enumerated. */
int RegQueryInfoKey(void *key, void *cls, unsigned int *clsLen, void *reserved, unsigned int *subKeys,
                    unsigned int *maxSubKeyLen, unsigned int *maxClassLen, unsigned int *values,
                    unsigned int *maxValueNameLen, unsigned int *maxValueLen, void *security, void *lastWrite)
{
    *subKeys = *maxSubKeyLen = *maxClassLen = *values = *maxValueNameLen = *maxValueLen = 0;
    return 0;
}

static char *read_values(const char *key)
{
    char path[4200];
    snprintf(path, sizeof path, "%s/values.xml", key);
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    char *text = calloc(1, 1 << 20);
    fread(text, 1, (1 << 20) - 1, f);
    fclose(f);
    return text;
}

/* name is UTF-16; the types are those of RegistryValueKind: String 1, Binary 3, DWord 4, QWord 11. */
int RegQueryValueEx(void *key, const unsigned short *name, int reserved, int *type, unsigned char *data, unsigned int *size)
{
    char wanted[512];
    size_t n = 0;
    for (; name && *name && n < sizeof wanted - 1; name++) wanted[n++] = (char)*name;
    wanted[n] = 0;
    char *text = read_values((const char *)key), *at = text;
    int found = ERROR_FILE_NOT_FOUND;
    while (at && (at = strstr(at, "<value name=\"")) != NULL) {
        at += 13;
        char *end = strchr(at, '"');
        if (!end || (size_t)(end - at) != n || strncasecmp(at, wanted, n) != 0) continue;
        char *kind = strstr(end, "type=\""), *value = strchr(end, '>');
        if (!kind || !value) break;
        kind += 6;
        value++;
        if (strncmp(kind, "int\"", 4) == 0 && *size >= 4) {
            int v = atoi(value);
            memcpy(data, &v, 4); *size = 4; *type = 4; found = 0;
        } else if (strncmp(kind, "qword\"", 6) == 0 && *size >= 8) {
            long long v = atoll(value);
            memcpy(data, &v, 8); *size = 8; *type = 11; found = 0;
        } else if (strncmp(kind, "string\"", 7) == 0) {
            unsigned int i = 0;
            for (; value[i] && value[i] != '<' && (i + 1) * 2 < *size; i++) ((unsigned short *)data)[i] = (unsigned char)value[i];
            ((unsigned short *)data)[i] = 0;
            *size = (i + 1) * 2; *type = 1; found = 0;
        }
        break;
    }
    free(text);
    return found;
}
