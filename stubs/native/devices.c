/* Stand-in for hid.dll, setupapi.dll and kernel32.dll under Mono, for one simulated USB headset.
   Kept here, in C: the kernel objects (events, WaitForMultipleObjects, device file handles with their
   own queue of input reports, overlapped reads, CancelIo, GetOverlappedResult), Sleep, LoadLibraryW,
   FreeLibrary and DeleteFileW. The device itself (whether it is plugged, its identity, report layout,
   HidD_/HidP_/SetupDi calls, what a written report means) is the managed stand-in stubs/UsbHeadsetStub.cs,
   reached through the handlers it registers. Win32 error codes go to errno, where Mono reads them for
   Marshal.GetLastWin32Error. */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <errno.h>
#include <pthread.h>
#include <time.h>
#include <dlfcn.h>
#include <unistd.h>
#include <sys/mman.h>

typedef intptr_t (*handler)(intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t);
enum { H_OPEN, H_WRITE, H_FEATURE, H_GUID, H_ATTR, H_PPD, H_FREEPPD, H_PRODUCT, H_MANUF, H_CAPS, H_BUTTONCAPS,
       H_VALUECAPS, H_MAXUSAGES, H_GETUSAGES, H_SETUSAGES, H_SETVALUE, H_INITREPORT, H_CLASSDEVS, H_ENUMIF,
       H_IFDETAIL, H_DESTROY, H_COUNT };
static handler g_handlers[H_COUNT];
static __thread int t_error;

void devicestub_set(int which, handler h) { if (which >= 0 && which < H_COUNT) g_handlers[which] = h; }
/* The managed handlers report a Win32 error here; it becomes errno when the call returns. */
void devicestub_seterror(int error) { t_error = error; }
static intptr_t call(int w, intptr_t a, intptr_t b, intptr_t c, intptr_t d, intptr_t e, intptr_t f, intptr_t g, intptr_t h)
{
    intptr_t r;
    t_error = 0;
    r = g_handlers[w] ? g_handlers[w](a, b, c, d, e, f, g, h) : 0;
    errno = t_error;
    return r;
}

/* ---- kernel objects: handles are small numbers, as the program keeps some of them in an int ---- */
#define MAX_OBJECTS 256
#define QUEUE 32                 /* the HID class driver keeps 32 input reports per open handle */
#define REPORT_MAX 64
#define STATUS_PENDING 0x103
#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u
#define FILE_FLAG_OVERLAPPED 0x40000000u
enum { T_FREE, T_EVENT, T_DEVICE };
typedef struct { uintptr_t Internal, InternalHigh; uint32_t Offset, OffsetHigh; intptr_t hEvent; } OVERLAPPED;
typedef struct {
    int type;
    int manual, signaled;                               /* event */
    uint32_t access; int gone;                          /* device */
    uint8_t queue[QUEUE][REPORT_MAX]; uint32_t queue_len[QUEUE]; int head, count;
    uint8_t* read_buffer; uint32_t read_size; OVERLAPPED* read_ov;   /* the pending read, if any */
} object;
static object g_objects[MAX_OBJECTS];
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t g_changed = PTHREAD_COND_INITIALIZER;

static intptr_t handle_of(int i) { return 0x100 + 4 * i; }
static object* object_of(intptr_t handle, int type)
{
    int32_t h = (int32_t)handle, i = (h - 0x100) / 4;
    if (h < 0x100 || (h & 3) || i >= MAX_OBJECTS || g_objects[i].type != type) return 0;
    return &g_objects[i];
}
static int new_object(int type)
{
    for (int i = 0; i < MAX_OBJECTS; ++i)
        if (T_FREE == g_objects[i].type) { memset(&g_objects[i], 0, sizeof(object)); g_objects[i].type = type; return i; }
    return -1;
}
static void signal_event(intptr_t h) { object* e = object_of(h, T_EVENT); if (e) e->signaled = 1; }
/* Ends the pending read of a device handle (lock held): the report, or an error and no bytes. */
static void complete_read(object* d, const uint8_t* report, uint32_t length, int error)
{
    OVERLAPPED* ov = d->read_ov;
    if (!ov) return;
    if (report) memcpy(d->read_buffer, report, length < d->read_size ? length : d->read_size);
    ov->InternalHigh = report ? (length < d->read_size ? length : d->read_size) : 0;
    ov->Internal = error;       /* Windows keeps an NTSTATUS here; this stand-in keeps the Win32 error */
    signal_event(ov->hEvent);
    d->read_ov = 0;
    pthread_cond_broadcast(&g_changed);
}

intptr_t CreateEventW(void* attributes, int manual_reset, int initial_state, const uint16_t* name)
{
    int i;
    pthread_mutex_lock(&g_lock);
    i = new_object(T_EVENT);
    if (i >= 0) { g_objects[i].manual = manual_reset; g_objects[i].signaled = initial_state; }
    pthread_mutex_unlock(&g_lock);
    errno = (i < 0) ? 8 : 0;
    return (i < 0) ? 0 : handle_of(i);
}
static int event_op(intptr_t h, int value)
{
    object* e;
    pthread_mutex_lock(&g_lock);
    e = object_of(h, T_EVENT);
    if (e) { e->signaled = value; pthread_cond_broadcast(&g_changed); }
    pthread_mutex_unlock(&g_lock);
    errno = e ? 0 : 6;
    return e ? 1 : 0;
}
int SetEvent(intptr_t h) { return event_op(h, 1); }
int ResetEvent(intptr_t h) { return event_op(h, 0); }

uint32_t WaitForMultipleObjects(uint32_t count, intptr_t* handles, int wait_all, uint32_t ms)
{
    struct timespec until;
    uint32_t result = 0x102;                               /* WAIT_TIMEOUT */
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += ms / 1000;
    until.tv_nsec += (long)(ms % 1000) * 1000000;
    if (until.tv_nsec >= 1000000000) { until.tv_sec++; until.tv_nsec -= 1000000000; }
    pthread_mutex_lock(&g_lock);
    for (;;) {
        uint32_t ready = 0, first = count;
        for (uint32_t i = 0; i < count; ++i) {
            object* e = object_of(handles[i], T_EVENT);
            if (!e) { result = 0xFFFFFFFF; goto done; }     /* WAIT_FAILED */
            if (e->signaled) { ready++; if (first == count) first = i; }
        }
        if (wait_all ? ready == count : ready > 0) {
            for (uint32_t i = 0; i < count; ++i) {
                object* e = object_of(handles[i], T_EVENT);
                if (!e->manual && (wait_all || i == first)) e->signaled = 0;
            }
            result = wait_all ? 0 : first;
            goto done;
        }
        if (0xFFFFFFFF == ms) pthread_cond_wait(&g_changed, &g_lock);
        else if (ETIMEDOUT == pthread_cond_timedwait(&g_changed, &g_lock, &until)) goto done;
    }
done:
    pthread_mutex_unlock(&g_lock);
    errno = (0xFFFFFFFF == result) ? 6 : 0;
    return result;
}

intptr_t CreateFileW(const uint16_t* path, uint32_t access, uint32_t share, void* security, uint32_t disposition,
                     uint32_t flags, void* template_file)
{
    int i, error = (int)call(H_OPEN, (intptr_t)path, access, 0, 0, 0, 0, 0, 0);
    if (error) { errno = error; return -1; }
    pthread_mutex_lock(&g_lock);
    i = new_object(T_DEVICE);
    if (i >= 0) g_objects[i].access = access;
    pthread_mutex_unlock(&g_lock);
    errno = (i < 0) ? 4 : 0;                               /* ERROR_TOO_MANY_OPEN_FILES */
    return (i < 0) ? -1 : handle_of(i);
}

int CloseHandle(int32_t h)
{
    object* o;
    pthread_mutex_lock(&g_lock);
    o = object_of(h, T_EVENT);
    if (!o) o = object_of(h, T_DEVICE);
    if (o) { complete_read(o, 0, 0, 995); o->type = T_FREE; pthread_cond_broadcast(&g_changed); }
    pthread_mutex_unlock(&g_lock);
    errno = o ? 0 : 6;
    return o ? 1 : 0;
}

/* A report waiting in the handle's queue is returned at once; otherwise an overlapped read is left
   pending (ERROR_IO_PENDING) and a plain read waits. */
int ReadFile(intptr_t h, uint8_t* buffer, uint32_t size, uint32_t* read, OVERLAPPED* ov)
{
    OVERLAPPED own = { 0 };
    OVERLAPPED* pending = ov ? ov : &own;
    int error = 0, result = 0;
    object* d;
    pthread_mutex_lock(&g_lock);
    d = object_of(h, T_DEVICE);
    if (!d) error = 6;
    else if (d->gone) error = 1167;                        /* ERROR_DEVICE_NOT_CONNECTED */
    else if (!(d->access & GENERIC_READ)) error = 5;
    else if (d->read_ov) error = 170;                      /* ERROR_BUSY: one read at a time */
    else {
        if (ov) { object* e = object_of(ov->hEvent, T_EVENT); if (e) e->signaled = 0; }
        d->read_buffer = buffer; d->read_size = size; d->read_ov = pending;
        pending->Internal = STATUS_PENDING;
        if (d->count) {
            complete_read(d, d->queue[d->head], d->queue_len[d->head], 0);
            d->head = (d->head + 1) % QUEUE; d->count--;
        }
        if (!ov) while (STATUS_PENDING == own.Internal) pthread_cond_wait(&g_changed, &g_lock);
        if (STATUS_PENDING == pending->Internal) error = 997;             /* ERROR_IO_PENDING */
        else if (pending->Internal) error = (int)pending->Internal;
        else { result = 1; if (read) *read = (uint32_t)pending->InternalHigh; }
    }
    pthread_mutex_unlock(&g_lock);
    errno = error;
    return result;
}

int GetOverlappedResult(intptr_t h, OVERLAPPED* ov, uint32_t* transferred, int wait)
{
    int error;
    pthread_mutex_lock(&g_lock);
    while (wait && STATUS_PENDING == ov->Internal) pthread_cond_wait(&g_changed, &g_lock);
    error = (STATUS_PENDING == ov->Internal) ? 996 : (int)ov->Internal;   /* ERROR_IO_INCOMPLETE */
    if (transferred) *transferred = (uint32_t)ov->InternalHigh;
    pthread_mutex_unlock(&g_lock);
    errno = error;
    return error ? 0 : 1;
}

int CancelIo(intptr_t h)
{
    object* d;
    pthread_mutex_lock(&g_lock);
    d = object_of(h, T_DEVICE);
    if (d) complete_read(d, 0, 0, 995);                    /* ERROR_OPERATION_ABORTED */
    pthread_mutex_unlock(&g_lock);
    errno = d ? 0 : 6;
    return d ? 1 : 0;
}

/* Checks a device handle before the managed side is asked (lock not held during the call). */
static int device_error(intptr_t h, uint32_t access)
{
    int error = 0;
    object* d;
    pthread_mutex_lock(&g_lock);
    d = object_of(h, T_DEVICE);
    if (!d) error = 6;
    else if (d->gone) error = 1167;
    else if ((d->access & access) != access) error = 5;
    pthread_mutex_unlock(&g_lock);
    return error;
}

int WriteFile(intptr_t h, const uint8_t* buffer, uint32_t size, uint32_t* written, OVERLAPPED* ov)
{
    int error = device_error(h, GENERIC_WRITE);
    if (!error) error = (int)call(H_WRITE, (intptr_t)buffer, size, 0, 0, 0, 0, 0, 0);
    if (!error && written) *written = size;
    if (!error && ov) {
        pthread_mutex_lock(&g_lock);
        ov->Internal = 0; ov->InternalHigh = size; signal_event(ov->hEvent);
        pthread_cond_broadcast(&g_changed);
        pthread_mutex_unlock(&g_lock);
    }
    errno = error;
    return error ? 0 : 1;
}

/* Called by the managed device: an input report for every handle opened for reading. */
void devicestub_input(const uint8_t* report, uint32_t length)
{
    if (length > REPORT_MAX) length = REPORT_MAX;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_OBJECTS; ++i) {
        object* d = &g_objects[i];
        if (T_DEVICE != d->type || d->gone || !(d->access & GENERIC_READ)) continue;
        if (d->read_ov) { complete_read(d, report, length, 0); continue; }
        if (QUEUE == d->count) { d->head = (d->head + 1) % QUEUE; d->count--; }   /* the oldest is lost */
        int tail = (d->head + d->count) % QUEUE;
        memcpy(d->queue[tail], report, length); d->queue_len[tail] = length; d->count++;
    }
    pthread_mutex_unlock(&g_lock);
}

/* Called by the managed device when it is unplugged: the open handles stay dead, as on Windows. */
void devicestub_unplugged(void)
{
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < MAX_OBJECTS; ++i)
        if (T_DEVICE == g_objects[i].type) { g_objects[i].gone = 1; g_objects[i].count = 0; complete_read(&g_objects[i], 0, 0, 1167); }
    pthread_mutex_unlock(&g_lock);
}

/* Memory below 2 GiB for a message's lParam, which survives a message path that keeps only 32 bits. */
void* devicestub_low_alloc(size_t size)
{
#ifdef MAP_32BIT
    void* p = mmap(0, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
#else
    void* p = mmap(0, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
#endif
    return (MAP_FAILED == p) ? 0 : p;
}

/* ---- the rest of kernel32 ---- */
void Sleep(uint32_t ms) { struct timespec t = { ms / 1000, (long)(ms % 1000) * 1000000 }; while (nanosleep(&t, &t) && EINTR == errno); }

/* A Windows path in UTF-16 as a Unix path in UTF-8 (backslashes become slashes). */
static char* unix_path(const uint16_t* s, char* out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 4 < size; ++s) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00); ++s; }
        if ('\\' == c) c = '/';
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = (char)(0xC0 | c >> 6); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { out[n++] = (char)(0xE0 | c >> 12); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else { out[n++] = (char)(0xF0 | c >> 18); out[n++] = (char)(0x80 | (c >> 12 & 0x3F)); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[n] = 0;
    return out;
}
/* A library that is not there, or is not one this system can load (a Windows DLL), gives NULL. */
void* LoadLibraryW(const uint16_t* name) { char path[4096]; return dlopen(unix_path(name, path, sizeof path), RTLD_NOW); }
int FreeLibrary(void* module) { return (module && 0 == dlclose(module)) ? 1 : 0; }
int DeleteFileW(const uint16_t* name)
{
    char path[4096];
    if (0 == unlink(unix_path(name, path, sizeof path))) return 1;
    errno = (ENOENT == errno) ? 2 : (EACCES == errno || EPERM == errno) ? 5 : 31;
    return 0;
}

/* ---- hid.dll and setupapi.dll: the managed device answers ---- */
void HidD_GetHidGuid(void* guid) { call(H_GUID, (intptr_t)guid, 0, 0, 0, 0, 0, 0, 0); }
#define DEVICE_CALL(h, w, a, b) (device_error(h, 0) ? 0 : (uint8_t)call(w, (intptr_t)(a), (intptr_t)(b), 0, 0, 0, 0, 0, 0))
uint8_t HidD_GetAttributes(intptr_t h, void* attributes) { return DEVICE_CALL(h, H_ATTR, attributes, 0); }
/* Preparsed data is kept here, not in managed code: finalizers free it while the runtime shuts down. */
#define PPD_MAX 64
static void* g_ppd[PPD_MAX];
int devicestub_is_ppd(void* ppd)
{
    int i;
    pthread_mutex_lock(&g_lock);
    for (i = 0; i < PPD_MAX && (!ppd || g_ppd[i] != ppd); i++) ;
    pthread_mutex_unlock(&g_lock);
    return i < PPD_MAX;
}
uint8_t HidD_GetPreparsedData(intptr_t h, void** ppd)
{
    int i;
    if (device_error(h, 0)) return 0;
    pthread_mutex_lock(&g_lock);
    for (i = 0; i < PPD_MAX && g_ppd[i]; i++) ;
    if (i < PPD_MAX) *ppd = g_ppd[i] = calloc(1, 16);
    pthread_mutex_unlock(&g_lock);
    return i < PPD_MAX;
}
uint8_t HidD_FreePreparsedData(void* ppd)
{
    int i;
    pthread_mutex_lock(&g_lock);
    for (i = 0; i < PPD_MAX && (!ppd || g_ppd[i] != ppd); i++) ;
    if (i < PPD_MAX) { free(ppd); g_ppd[i] = 0; }
    pthread_mutex_unlock(&g_lock);
    return i < PPD_MAX;
}
uint8_t HidD_GetProductString(intptr_t h, void* buffer, uint32_t size) { return DEVICE_CALL(h, H_PRODUCT, buffer, size); }
uint8_t HidD_GetManufacturerString(intptr_t h, void* buffer, uint32_t size) { return DEVICE_CALL(h, H_MANUF, buffer, size); }
uint8_t HidD_SetFeature(intptr_t h, void* report, uint32_t size) { return DEVICE_CALL(h, H_FEATURE, report, size); }
int32_t HidP_GetCaps(void* ppd, void* caps) { return (int32_t)call(H_CAPS, (intptr_t)ppd, (intptr_t)caps, 0, 0, 0, 0, 0, 0); }
int32_t HidP_GetButtonCaps(int type, void* caps, uint16_t* length, void* ppd)
{ return (int32_t)call(H_BUTTONCAPS, type, (intptr_t)caps, (intptr_t)length, (intptr_t)ppd, 0, 0, 0, 0); }
int32_t HidP_GetValueCaps(int type, void* caps, uint16_t* length, void* ppd)
{ return (int32_t)call(H_VALUECAPS, type, (intptr_t)caps, (intptr_t)length, (intptr_t)ppd, 0, 0, 0, 0); }
uint32_t HidP_MaxUsageListLength(int type, uint16_t page, void* ppd)
{ return (uint32_t)call(H_MAXUSAGES, type, page, (intptr_t)ppd, 0, 0, 0, 0, 0); }
int32_t HidP_GetUsages(int type, uint16_t page, uint16_t link, uint16_t* usages, uint32_t* length, void* ppd, uint8_t* report, uint32_t size)
{ return (int32_t)call(H_GETUSAGES, type, page, link, (intptr_t)usages, (intptr_t)length, (intptr_t)ppd, (intptr_t)report, size); }
int32_t HidP_SetUsages(int type, uint16_t page, uint16_t link, uint16_t* usages, uint32_t* length, void* ppd, uint8_t* report, uint32_t size)
{ return (int32_t)call(H_SETUSAGES, type, page, link, (intptr_t)usages, (intptr_t)length, (intptr_t)ppd, (intptr_t)report, size); }
int32_t HidP_SetUsageValue(int type, uint16_t page, uint16_t link, uint16_t usage, uint32_t value, void* ppd, uint8_t* report, uint32_t size)
{ return (int32_t)call(H_SETVALUE, type, page, link, usage, value, (intptr_t)ppd, (intptr_t)report, size); }
int32_t HidP_InitializeReportForID(int type, uint8_t id, void* ppd, uint8_t* report, uint32_t size)
{ return (int32_t)call(H_INITREPORT, type, id, (intptr_t)ppd, (intptr_t)report, size, 0, 0, 0); }
intptr_t SetupDiGetClassDevsW(void* guid, void* enumerator, void* parent, uint32_t flags)
{ return call(H_CLASSDEVS, (intptr_t)guid, (intptr_t)enumerator, (intptr_t)parent, flags, 0, 0, 0, 0); }
int SetupDiEnumDeviceInterfaces(intptr_t set, void* info, void* guid, uint32_t index, void* data)
{ return (int)call(H_ENUMIF, set, (intptr_t)info, (intptr_t)guid, index, (intptr_t)data, 0, 0, 0); }
int SetupDiGetDeviceInterfaceDetailW(intptr_t set, void* data, void* detail, uint32_t size, uint32_t* required, void* info)
{ return (int)call(H_IFDETAIL, set, (intptr_t)data, (intptr_t)detail, size, (intptr_t)required, (intptr_t)info, 0, 0); }
int SetupDiDestroyDeviceInfoList(intptr_t set) { return (int)call(H_DESTROY, set, 0, 0, 0, 0, 0, 0, 0); }
