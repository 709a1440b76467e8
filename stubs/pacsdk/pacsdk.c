/*
 * Stand-in for the controller's native library PACSDK.dll (028 PACNET.cs), built as
 * out/system/ioLib/libPACSDK.so (beside PACNET.dll), the name Mono probes for that DllImport.
 *
 * It answers the system-information calls PACNET's SysInfo makes from the controller's profile,
 * the same file as the backplane stand-in's (env DCON_BACKPLANE), read at each call:
 *     cpu 1.0.0.5                  pac_GetCPUVersion
 *     os 5.0.1.2                   pac_GetOSVersion
 *     eboot 01020307               pac_GetEbootVersion (two digits per part)
 *     sdk 2.0.1.0                  pac_GetSDKVersion
 *     serial 01A2B3C4D5E6F708      pac_GetSerialNumber (16 characters)
 *     mac 1 000DE0112233           pac_GetMacAddress (LAN number, 12 hex digits)
 *     slot 3 87K 87017             pac_GetModuleName: the name of the module in a slot
 *     slot 1 8K 8017H 112          (8K and 87K slot lines of the backplane stand-in)
 * Texts are written as UTF-16LE (the native library's wide strings), ending with a null
 * character where the caller's buffer has room for it.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define PAC_ERR_SUCCESS 0
#define PAC_ERR_UNKNOWN 1
#define PAC_ERR_MODULE_UNEXISTS 0x00010007

/* Finds the profile line "key ..." (for "slot" and "mac", the one whose next number is n) and
 * copies its value into val. Returns 1 when found. */
static int lookup(const char *key, int n, char *val, size_t size)
{
    const char *path = getenv("DCON_BACKPLANE");
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[256], k[16], rest[200];
    int found = 0;
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        int num = 0;
        if (sscanf(line, " %15s %199[^\r\n]", k, rest) != 2 || strcmp(k, key) != 0) continue;
        if (strcmp(key, "slot") == 0) {
            char kind[8], name[32];
            if (sscanf(rest, "%d %7s %31s", &num, kind, name) == 3 && num == n) {
                snprintf(val, size, "%s", name);
                found = 1;
            }
        } else if (strcmp(key, "mac") == 0) {
            char mac[16];
            if (sscanf(rest, "%d %15s", &num, mac) == 2 && num == n) {
                snprintf(val, size, "%s", mac);
                found = 1;
            }
        } else {
            snprintf(val, size, "%s", rest);
            found = 1;
        }
    }
    fclose(f);
    return found;
}

/* Writes text as UTF-16LE into a buffer of chars wide characters. */
static void wide(const char *text, unsigned char *buf, size_t chars)
{
    size_t i;
    for (i = 0; i < chars && text[i]; i++) {
        buf[2 * i] = (unsigned char)text[i];
        buf[2 * i + 1] = 0;
    }
    if (i < chars) buf[2 * i] = buf[2 * i + 1] = 0;
}

static int info(const char *key, int n, unsigned char *buf, size_t chars)
{
    char val[200] = "";
    int found = lookup(key, n, val, sizeof val);
    wide(val, buf, chars);
    return found;
}

void pac_GetCPUVersion(unsigned char *cpu_version) { info("cpu", 0, cpu_version, 64); }

void pac_GetOSVersion(unsigned char *os_version) { info("os", 0, os_version, 16); }

void pac_GetEbootVersion(unsigned char *eboot_version) { info("eboot", 0, eboot_version, 16); }

int pac_GetSDKVersion(unsigned char *sdk_version)
{
    return info("sdk", 0, sdk_version, 16) ? PAC_ERR_SUCCESS : PAC_ERR_UNKNOWN;
}

int pac_GetSerialNumber(unsigned char *SerialNumber)
{
    return info("serial", 0, SerialNumber, 16) ? PAC_ERR_SUCCESS : PAC_ERR_UNKNOWN;
}

void pac_GetMacAddress(unsigned char LAN, unsigned char *MacAddr) { info("mac", LAN, MacAddr, 16); }

int pac_GetModuleName(unsigned char slot, unsigned char *strName)
{
    return info("slot", slot, strName, 64) ? PAC_ERR_SUCCESS : PAC_ERR_MODULE_UNEXISTS;
}
