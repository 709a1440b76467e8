/*
 * Stand-in for the controller's native platform library CE6_PlatFormBase.dll (015 PlatForm.cs).
 * Built as out/libCE6_PlatFormBase.so, the name Mono probes for that DllImport on Linux.
 *
 * The backplane is read from the slot profile named by env DCON_BACKPLANE (read again whenever
 * the path or the file changes, so a process may set the variable before its first call):
 *     # comment
 *     slots 8                          slot count (GetMCUSlotCount)
 *     slot 1 8K 8017H 112              an 8K module: name, code ChangeSlot returns
 *     slot 2 8K 8084 8084 di=0x5       optional di=/do= start values (hex) of its DI/DO
 *     slot 3 87K 87017                 an 87K module: the module stand-in answers it on the
 *                                      backplane COM port while this slot is selected
 * Slots not listed are empty. ChangeSlot writes the selected slot number into the file named by
 * env DCON_SLOT_FILE and returns the 8K module's code, or -1 for an empty or 87K slot.
 * 8K DI/DO are kept in memory per slot. QueryCounter/QueryFrequency use clock_gettime (ns).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <time.h>
#include <sys/stat.h>

#define MAXSLOT 64

struct slot { int kind; int code; uint32_t di, dout; };   /* kind: 0 empty, 8 = 8K, 87 = 87K */

static struct slot slots[MAXSLOT];
static int slotCount;
static char loadedPath[4096];
static time_t loadedMtime;
static long loadedMtimeNs;

static void load(void)
{
    const char *path = getenv("DCON_BACKPLANE");
    struct stat st;
    if (!path || stat(path, &st) != 0) { slotCount = 0; loadedPath[0] = 0; return; }
    if (strcmp(path, loadedPath) == 0 && st.st_mtime == loadedMtime && st.st_mtim.tv_nsec == loadedMtimeNs)
        return;
    FILE *f = fopen(path, "r");
    if (!f) return;
    memset(slots, 0, sizeof slots);
    slotCount = 0;
    char line[256];
    while (fgets(line, sizeof line, f)) {
        char kind[8] = "", name[32] = "";
        int n = 0, used = 0;
        if (sscanf(line, " slots %d", &n) == 1) { slotCount = n; continue; }
        if (sscanf(line, " slot %d %7s %31s %n", &n, kind, name, &used) < 3 || n < 0 || n >= MAXSLOT) continue;
        if (strcmp(kind, "8K") == 0) {
            char *p = line + used;
            slots[n].kind = 8;
            slots[n].code = (int)strtol(p, &p, 10);
            char key[4];
            unsigned v;
            int k;
            while (sscanf(p, " %3[a-z]=%x%n", key, &v, &k) == 2) {
                if (strcmp(key, "di") == 0) slots[n].di = v; else if (strcmp(key, "do") == 0) slots[n].dout = v;
                p += k;
            }
        } else if (strcmp(kind, "87K") == 0) slots[n].kind = 87;
    }
    fclose(f);
    snprintf(loadedPath, sizeof loadedPath, "%s", path);
    loadedMtime = st.st_mtime;
    loadedMtimeNs = st.st_mtim.tv_nsec;
}

static struct slot *at(int n)
{
    load();
    return n >= 0 && n < MAXSLOT ? &slots[n] : NULL;
}

int QueryCounter(int64_t *count)
{
    struct timespec ts;
    if (clock_gettime(CLOCK_MONOTONIC, &ts) != 0) { *count = 0; return 0; }
    *count = (int64_t)ts.tv_sec * 1000000000LL + ts.tv_nsec;
    return 1;
}

int QueryFrequency(int64_t *frequency)
{
    *frequency = 1000000000LL;
    return 1;
}

int GetMCUSlotCount(void)
{
    load();
    return slotCount;
}

short ChangeSlot(unsigned char n)
{
    struct slot *s = at(n);
    const char *file = getenv("DCON_SLOT_FILE");
    if (file) {
        FILE *f = fopen(file, "w");
        if (f) { fprintf(f, "%d\n", n); fclose(f); }
    }
    return s && s->kind == 8 ? (short)s->code : -1;
}

uint32_t i8KReadDO(int16_t n)
{
    struct slot *s = at(n);
    return s && s->kind == 8 ? s->dout : 0;
}

uint32_t i8KDI(int16_t n, int16_t diCh)
{
    struct slot *s = at(n);
    if (!s || s->kind != 8) return 0;
    return diCh > 0 && diCh < 32 ? s->di & ((1u << diCh) - 1) : s->di;
}

void i8KWriteDO(int16_t n, int16_t doCh, uint32_t lVal)
{
    struct slot *s = at(n);
    (void)doCh;
    if (s && s->kind == 8) s->dout = lVal;
}

uint32_t FloatToHex(float fVal)
{
    uint32_t bits;
    memcpy(&bits, &fVal, sizeof bits);
    return bits;
}
