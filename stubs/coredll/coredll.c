/* Stand-in for coredll.dll of Windows CE: only GetDeviceUniqueID, as CacheManager calls it.
 * The 16 bytes depend on the application data and on this machine (/etc/machine-id, else the
 * host name), and are the same on every call. */
#include <string.h>
#include <stdio.h>
#include <unistd.h>

int GetDeviceUniqueID(unsigned char *appData, int cbApplicationData, int dwDeviceIDVersion,
                      unsigned char *deviceIDOutput, unsigned int *pcbDeviceIDOutput)
{
    char machine[256] = {0};
    FILE *f = fopen("/etc/machine-id", "r");
    if (f == NULL || fgets(machine, sizeof machine, f) == NULL)
        gethostname(machine, sizeof machine - 1);
    if (f != NULL)
        fclose(f);
    if (deviceIDOutput == NULL || pcbDeviceIDOutput == NULL || *pcbDeviceIDOutput < 16)
        return -1;
    /* Two rounds of FNV-1a over machine id, version and application data, one per 8 bytes. */
    for (int half = 0; half < 2; half++) {
        unsigned long long h = 1469598103934665603ULL ^ (unsigned long long)(half + 1);
        for (size_t i = 0; i < strlen(machine); i++) { h ^= (unsigned char)machine[i]; h *= 1099511628211ULL; }
        h ^= (unsigned char)dwDeviceIDVersion; h *= 1099511628211ULL;
        for (int i = 0; i < cbApplicationData; i++) { h ^= appData[i]; h *= 1099511628211ULL; }
        for (int i = 0; i < 8; i++)
            deviceIDOutput[half * 8 + i] = (unsigned char)(h >> (8 * i));
    }
    *pcbDeviceIDOutput = 16;
    return 0;
}
