/*
 * Stand-in for GD_VALREVIO, the native library of the kit's USB device and its flasher, built with
 * gcc so that Mono finds it beside GALDANIA.exe. Every entry that DLLManager declares is here.
 *
 * The device on the cable is described by the text file that the environment variable
 * VALREVIO_DEVICE names, one line "TYPE HARDWARE PRIMARY SECONDARY NAME", e.g. "4 1 1 0 ST_4_3.0":
 * the type (1 headset, 2 left and 3 right controller, 4 base station), the hardware and software
 * numbers, and the name the device reports in update mode. TYPE 0 is a device already in update
 * mode. After search_Valrevio_Device a thread of its own looks at the file five times a second:
 * the file appearing plugs the device in, the file going pulls it out.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

/* Global.cs MsgType */
enum
{
    ConnectHidDevice = 1,
    DisConnectHidDevice = 2,
    EnterDfuFail = 3,
    EnterDfuSuccess = 4,
    UpgradeFail = 5,
    UpgradeSuccess = 6,
    Erase = 8,
    ReadDfuFileFail = 9
};

/* Global.cs ValrevioDeviceVID: hardware, primary and secondary for headset, left, right, station */
typedef struct { int ids[12]; } ValrevioDeviceVID;

/* Global.cs DeviceIDS */
typedef struct { int deviceTypeID, HardwareVId, PrimarySoftwareVId, SecondarySoftwareVId; } DeviceIDS;

typedef void (*MsgTypeCallBack)(int type);
typedef void (*DeviceTypeCallBack)(const char *name);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static MsgTypeCallBack msg_callback;
static DeviceTypeCallBack name_callback;
static int watching;
static int plugged;
static int update_mode;
static DeviceIDS device;
static char device_name[64];
/* When a GD or ST update-mode search was asked for; 0 while none waits. */
static double gd_search_at, st_search_at;

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

static void send_msg(int type)
{
    pthread_mutex_lock(&lock);
    MsgTypeCallBack callback = msg_callback;
    pthread_mutex_unlock(&lock);
    if (callback)
        callback(type);
}

static int is_gd(const char *name)
{
    return strncmp(name, "GD", 2) == 0;
}

/* 1: the file describes a device; 0: no file; -1: a file that can't be read as one line yet. */
static int read_device(DeviceIDS *ids, char *name)
{
    const char *path = getenv("VALREVIO_DEVICE");
    FILE *f = path ? fopen(path, "r") : NULL;
    if (!f)
        return 0;
    int n = fscanf(f, "%d %d %d %d %63s", &ids->deviceTypeID, &ids->HardwareVId,
                   &ids->PrimarySoftwareVId, &ids->SecondarySoftwareVId, name);
    fclose(f);
    return n == 5 ? 1 : -1;
}

/* What the watch thread has to tell the program. */
typedef struct { int msg; DeviceTypeCallBack callback; char report[64]; } Delivery;

static void *deliver(void *arg)
{
    Delivery *delivery = arg;
    if (delivery->msg)
        send_msg(delivery->msg);
    if (delivery->report[0] && delivery->callback)
        delivery->callback(delivery->report);
    return NULL;
}

static void *watch(void *arg)
{
    (void)arg;
    for (;;)
    {
        DeviceIDS ids;
        char name[64];
        int found = read_device(&ids, name);
        Delivery delivery = { 0, NULL, "" };

        pthread_mutex_lock(&lock);
        if (found == 1 && !plugged)
        {
            plugged = 1;
            device = ids;
            strcpy(device_name, name);
            update_mode = ids.deviceTypeID == 0;
            if (!update_mode)
                delivery.msg = ConnectHidDevice;
        }
        else if (found == 0 && plugged)
        {
            plugged = 0;
            if (!update_mode)
                delivery.msg = DisConnectHidDevice;
            update_mode = 0;
            memset(&device, 0, sizeof device);
        }
        if (plugged && update_mode)
        {
            double *asked = is_gd(device_name) ? &gd_search_at : &st_search_at;
            if (*asked > 0 && now() - *asked >= 0.5)
            {
                *asked = 0;
                strcpy(delivery.report, device_name);
            }
        }
        delivery.callback = name_callback;
        pthread_mutex_unlock(&lock);

        /* Mono waits at exit for every native thread that has called into the program, and this
           one never ends: each call goes through a short-lived thread, waited for, in order. */
        if (delivery.msg || (delivery.report[0] && delivery.callback))
        {
            pthread_t thread;
            pthread_create(&thread, NULL, deliver, &delivery);
            pthread_join(thread, NULL);
        }
        usleep(200000);
    }
    return NULL;
}

void RegisterMsgFuncCallBack(MsgTypeCallBack callback)
{
    pthread_mutex_lock(&lock);
    msg_callback = callback;
    pthread_mutex_unlock(&lock);
}

void RegisterDeviceTypeCallBack(DeviceTypeCallBack callback)
{
    pthread_mutex_lock(&lock);
    name_callback = callback;
    pthread_mutex_unlock(&lock);
}

/* A new search reports the device already on the cable again. */
void search_Valrevio_Device(void)
{
    pthread_mutex_lock(&lock);
    plugged = 0;
    update_mode = 0;
    int start = !watching;
    watching = 1;
    pthread_mutex_unlock(&lock);
    if (start)
    {
        pthread_t thread;
        pthread_create(&thread, NULL, watch, NULL);
        pthread_detach(thread);
    }
}

DeviceIDS get_Valrevio_DeviceTypeID(void)
{
    pthread_mutex_lock(&lock);
    DeviceIDS ids = device;
    pthread_mutex_unlock(&lock);
    return ids;
}

/* The device's numbers in its own group, and its hardware number in hmdHardwareVId as well. */
ValrevioDeviceVID get_Valrevio_DeviceVID(void)
{
    ValrevioDeviceVID vid;
    memset(&vid, 0, sizeof vid);
    pthread_mutex_lock(&lock);
    if (plugged && device.deviceTypeID >= 1 && device.deviceTypeID <= 4)
    {
        int group = (device.deviceTypeID - 1) * 3;
        vid.ids[group] = device.HardwareVId;
        vid.ids[group + 1] = device.PrimarySoftwareVId;
        vid.ids[group + 2] = device.SecondarySoftwareVId;
        vid.ids[0] = device.HardwareVId;
    }
    pthread_mutex_unlock(&lock);
    return vid;
}

void EnterDFU(void)
{
    pthread_mutex_lock(&lock);
    int hid = plugged && !update_mode;
    if (hid)
        update_mode = 1;
    pthread_mutex_unlock(&lock);
    if (hid)
    {
        send_msg(DisConnectHidDevice);
        send_msg(EnterDfuSuccess);
    }
    else
        send_msg(EnterDfuFail);
}

void SearchGDDFU(void)
{
    pthread_mutex_lock(&lock);
    gd_search_at = now();
    pthread_mutex_unlock(&lock);
}

void SearchSTDFU(void)
{
    pthread_mutex_lock(&lock);
    st_search_at = now();
    pthread_mutex_unlock(&lock);
}

/* Flashes the file at path onto the device in update mode, writing progress up to 100. */
static void upgrade(const char *path, float *progress, int gd_flasher)
{
    char file[4096];
    snprintf(file, sizeof file, "%s", path);
    for (char *c = file; *c; c++)
        if (*c == '\\')
            *c = '/';

    FILE *f = fopen(file, "rb");
    if (!f)
    {
        send_msg(ReadDfuFileFail);
        return;
    }
    char buffer[4096];
    long size = 0;
    size_t n;
    while ((n = fread(buffer, 1, sizeof buffer, f)) > 0)
        size += n;
    int unreadable = ferror(f);
    fclose(f);
    if (unreadable)
    {
        send_msg(ReadDfuFileFail);
        return;
    }

    pthread_mutex_lock(&lock);
    int matches = plugged && update_mode && is_gd(device_name) == gd_flasher;
    pthread_mutex_unlock(&lock);
    if (size == 0 || !matches)
    {
        send_msg(UpgradeFail);
        return;
    }
    send_msg(Erase);
    for (int step = 1; step <= 20; step++)
    {
        usleep(25000);
        *progress = step * 5.0f;
    }
    send_msg(UpgradeSuccess);
}

void UpgradeValrevioGDHardware(const char *path, float *progress)
{
    upgrade(path, progress, 1);
}

void UpgradeValrevioSTHardware(const char *path, float *progress)
{
    upgrade(path, progress, 0);
}

/* Ends the update session: searches still waiting are dropped. */
void SuccessOver(void)
{
    pthread_mutex_lock(&lock);
    gd_search_at = 0;
    st_search_at = 0;
    pthread_mutex_unlock(&lock);
}
