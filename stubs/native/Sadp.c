/*
 * Stand-in for the LAN device search library Sadp.dll. There is no network search here: the
 * devices "found" are those listed in the file named by the environment variable SADP_DEVICES
 * (none when it is unset). SADP_SendInquiry reads the file and reports each device through the
 * callback given to SADP_Start_V30, on its own thread, right away.
 *
 * SADP_DEVICES file: one device a line, fields separated by a tab or '|', in the order of
 * struct sadp_device_info below:
 *   MAC  IPv4  serial-no  software-version  DSP-version  description  boot-time
 *   device-type  http-port  activated
 * e.g.  aa-bb-cc-00-11-22|192.168.1.64|SN0001|V1.0.0|V2.0|NVR-4|2024-01-01 10:00:00|12345|80|0
 * Numbers are decimal; missing fields are empty or 0; blank lines and lines starting with '#'
 * are skipped. Strings longer than their field are cut.
 *
 * SADP_GetLastError codes: 0 none, 1 device file unreadable, 2 no thread.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Same layout as the C# struct tagSADP_DEVICE_INFO (WindowsAssitant/). */
struct sadp_device_info {
    char szMAC[20];
    char szIPv4Address[16];
    char szSerialNO[48];
    char szDeviceSoftwareVersion[48];
    char szDSPVersion[48];
    char szDevDesc[24];
    char szBootTime[48];
    unsigned int dwDeviceType;
    unsigned short wHttpPort;
    unsigned char byActivated;
};
_Static_assert(sizeof(struct sadp_device_info) == 260, "layout shared with the C# struct");

typedef void (*device_find_cb)(struct sadp_device_info *dev, void *user);

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static device_find_cb cb;
static void *cb_user;
static int last_error, have_thread;
static pthread_t thread;
static struct sadp_device_info *found;
static int nfound;

static void copy_field(char *dst, size_t size, const char *src)
{
    snprintf(dst, size, "%s", src ? src : "");
}

static int read_devices(const char *path)
{
    FILE *f = fopen(path, "r");
    char line[1024];
    if (!f)
        return -1;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (!line[0] || line[0] == '#')
            continue;
        char *v[10] = { 0 }, *p = line;
        for (int i = 0; i < 10 && p; i++)
            v[i] = strsep(&p, "\t|");
        found = realloc(found, (nfound + 1) * sizeof *found);
        struct sadp_device_info *d = memset(&found[nfound++], 0, sizeof *found);
        copy_field(d->szMAC, sizeof d->szMAC, v[0]);
        copy_field(d->szIPv4Address, sizeof d->szIPv4Address, v[1]);
        copy_field(d->szSerialNO, sizeof d->szSerialNO, v[2]);
        copy_field(d->szDeviceSoftwareVersion, sizeof d->szDeviceSoftwareVersion, v[3]);
        copy_field(d->szDSPVersion, sizeof d->szDSPVersion, v[4]);
        copy_field(d->szDevDesc, sizeof d->szDevDesc, v[5]);
        copy_field(d->szBootTime, sizeof d->szBootTime, v[6]);
        d->dwDeviceType = v[7] ? strtoul(v[7], NULL, 10) : 0;
        d->wHttpPort = v[8] ? strtoul(v[8], NULL, 10) : 0;
        d->byActivated = v[9] ? strtoul(v[9], NULL, 10) : 0;
    }
    fclose(f);
    return 0;
}

static void *report(void *arg)
{
    (void)arg;
    for (int i = 0; i < nfound; i++) {
        struct sadp_device_info d = found[i];   /* the callee may write into it */
        cb(&d, cb_user);
    }
    return NULL;
}

/* Waits for the reporting thread of the last inquiry, if any. Called with mu held. */
static void join_reporter(void)
{
    if (have_thread) {
        pthread_join(thread, NULL);
        have_thread = 0;
    }
    free(found);
    found = NULL;
    nfound = 0;
}

int SADP_Start_V30(device_find_cb callback, int install_npf, void *user)
{
    (void)install_npf;
    pthread_mutex_lock(&mu);
    cb = callback;
    cb_user = user;
    last_error = 0;
    pthread_mutex_unlock(&mu);
    return 1;
}

int SADP_SendInquiry(void)
{
    const char *path = getenv("SADP_DEVICES");
    int ok = 0;
    pthread_mutex_lock(&mu);
    join_reporter();
    if (path && *path && read_devices(path) != 0)
        last_error = 1;
    else if (pthread_create(&thread, NULL, report, NULL) != 0)
        last_error = 2;
    else
        ok = have_thread = 1, last_error = 0;
    pthread_mutex_unlock(&mu);
    return ok;
}

void SADP_Stop(void)
{
    pthread_mutex_lock(&mu);
    join_reporter();
    pthread_mutex_unlock(&mu);
}

int SADP_Clearup(void)
{
    SADP_Stop();
    pthread_mutex_lock(&mu);
    last_error = 0;
    pthread_mutex_unlock(&mu);
    return 1;
}

int SADP_GetLastError(void)
{
    pthread_mutex_lock(&mu);
    int e = last_error;
    pthread_mutex_unlock(&mu);
    return e;
}
