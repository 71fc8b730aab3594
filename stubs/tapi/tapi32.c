/* Stand-in for tapi32.dll under Mono, for one softphone line (the managed stand-in stubs/tapi/TapiStub.cs).
   Kept here, in C: each line application's queue of TAPI messages and the wait of lineGetMessage, so
   that a thread waiting for a message waits in native code. Every other function the program imports
   from tapi32.dll hands its call to the handlers the managed stand-in registers when the program loads. */
#include <stdint.h>
#include <string.h>
#include <errno.h>
#include <pthread.h>
#include <time.h>

typedef intptr_t (*handler)(intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t);
enum { H_INITIALIZE, H_NEGOTIATE, H_DEVCAPS, H_OPEN, H_STATUSMESSAGES, H_CALLINFO, H_MAKECALL, H_DEALLOCATE,
       H_CLOSE, H_SHUTDOWN, H_PRIVILEGE, H_ANSWER, H_DROP, H_HOLD, H_UNHOLD, H_COUNT };
static handler g_handlers[H_COUNT];

#define LINEERR_INVALAPPHANDLE 0x80000015
#define LINEERR_INVALPOINTER 0x80000035
#define LINEERR_OPERATIONFAILED 0x80000048
#define LINEERR_UNINITIALIZED 0x80000050

void tapistub_set(int which, handler h) { if (which >= 0 && which < H_COUNT) g_handlers[which] = h; }
static int32_t call(int w, intptr_t a, intptr_t b, intptr_t c, intptr_t d, intptr_t e, intptr_t f, intptr_t g, intptr_t h, intptr_t i)
{
    return g_handlers[w] ? (int32_t)g_handlers[w](a, b, c, d, e, f, g, h, i) : (int32_t)LINEERR_UNINITIALIZED;
}

/* ---- the message queues: one per line application (HLINEAPP) ---- */
typedef struct { uint32_t hDevice, dwMessageID; uintptr_t dwCallbackInstance, dwParam1, dwParam2, dwParam3; } LINEMESSAGE;
#define APPS 16
#define QUEUE 256
static struct { uint32_t app; LINEMESSAGE queue[QUEUE]; int head, count; } g_apps[APPS];
static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t g_changed = PTHREAD_COND_INITIALIZER;

static int slot_of(uint32_t app)
{
    for (int i = 0; i < APPS; ++i) if (app && g_apps[i].app == app) return i;
    return -1;
}
/* lineInitializeEx gave this handle: its queue opens, empty. */
int tapistub_open_queue(uint32_t app)
{
    int r = 0;
    pthread_mutex_lock(&g_lock);
    for (int i = 0; i < APPS && !r; ++i)
        if (!g_apps[i].app) { g_apps[i].app = app; g_apps[i].head = g_apps[i].count = 0; r = 1; }
    pthread_mutex_unlock(&g_lock);
    return r;
}
/* lineShutdown: the queue goes, and a thread waiting on it returns. */
void tapistub_close_queue(uint32_t app)
{
    pthread_mutex_lock(&g_lock);
    int i = slot_of(app);
    if (i >= 0) g_apps[i].app = 0;
    pthread_cond_broadcast(&g_changed);
    pthread_mutex_unlock(&g_lock);
}
/* Queues a message for the application; 0 when it has no queue (or the queue is full). */
int tapistub_post(uint32_t app, uint32_t device, uint32_t message, uintptr_t instance, uintptr_t p1, uintptr_t p2, uintptr_t p3)
{
    int r = 0;
    pthread_mutex_lock(&g_lock);
    int i = slot_of(app);
    if (i >= 0 && g_apps[i].count < QUEUE)
    {
        LINEMESSAGE* m = &g_apps[i].queue[(g_apps[i].head + g_apps[i].count++) % QUEUE];
        m->hDevice = device; m->dwMessageID = message; m->dwCallbackInstance = instance;
        m->dwParam1 = p1; m->dwParam2 = p2; m->dwParam3 = p3;
        pthread_cond_broadcast(&g_changed);
        r = 1;
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}
/* Waits up to dwTimeout ms (0xFFFFFFFF: no limit) for the next message of the application. */
int32_t lineGetMessage(uint32_t hLineApp, LINEMESSAGE* lpMessage, uint32_t dwTimeout)
{
    struct timespec until;
    int32_t r = (int32_t)LINEERR_OPERATIONFAILED;
    if (!lpMessage) return (int32_t)LINEERR_INVALPOINTER;
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += dwTimeout / 1000;
    until.tv_nsec += (long)(dwTimeout % 1000) * 1000000L;
    if (until.tv_nsec >= 1000000000L) { until.tv_sec++; until.tv_nsec -= 1000000000L; }
    pthread_mutex_lock(&g_lock);
    for (;;)
    {
        int i = slot_of(hLineApp);
        if (i < 0) { r = (int32_t)LINEERR_INVALAPPHANDLE; break; }
        if (g_apps[i].count)
        {
            *lpMessage = g_apps[i].queue[g_apps[i].head];
            g_apps[i].head = (g_apps[i].head + 1) % QUEUE;
            g_apps[i].count--;
            r = 0;
            break;
        }
        if (0xFFFFFFFFu == dwTimeout) pthread_cond_wait(&g_changed, &g_lock);
        else if (ETIMEDOUT == pthread_cond_timedwait(&g_changed, &g_lock, &until)) break;
    }
    pthread_mutex_unlock(&g_lock);
    return r;
}

/* ---- the functions the managed stand-in answers ---- */
int32_t lineInitializeExA(uint32_t* lphLineApp, void* hInstance, void* lpfnCallback, const char* lpszFriendlyAppName,
                          uint32_t* lpdwNumDevs, uint32_t* lpdwAPIVersion, void* lpLineInitializeExParams)
{
    return call(H_INITIALIZE, (intptr_t)lphLineApp, (intptr_t)hInstance, (intptr_t)lpfnCallback, (intptr_t)lpszFriendlyAppName,
                (intptr_t)lpdwNumDevs, (intptr_t)lpdwAPIVersion, (intptr_t)lpLineInitializeExParams, 0, 0);
}
int32_t lineNegotiateAPIVersion(uint32_t hLineApp, uint32_t dwDeviceID, uint32_t dwAPILowVersion, uint32_t dwAPIHighVersion,
                                uint32_t* lpdwAPIVersion, void* lpExtensionID)
{
    return call(H_NEGOTIATE, hLineApp, dwDeviceID, dwAPILowVersion, dwAPIHighVersion, (intptr_t)lpdwAPIVersion, (intptr_t)lpExtensionID, 0, 0, 0);
}
int32_t lineGetDevCapsA(uint32_t hLineApp, uint32_t dwDeviceID, uint32_t dwAPIVersion, uint32_t dwExtVersion, void* lpLineDevCaps)
{
    return call(H_DEVCAPS, hLineApp, dwDeviceID, dwAPIVersion, dwExtVersion, (intptr_t)lpLineDevCaps, 0, 0, 0, 0);
}
int32_t lineOpen(uint32_t hLineApp, uint32_t dwDeviceID, uint32_t* lphLine, uint32_t dwAPIVersion, uint32_t dwExtVersion,
                 uintptr_t dwCallbackInstance, uint32_t dwPrivileges, uint32_t dwMediaModes, void* lpCallParams)
{
    return call(H_OPEN, hLineApp, dwDeviceID, (intptr_t)lphLine, dwAPIVersion, dwExtVersion, (intptr_t)dwCallbackInstance,
                dwPrivileges, dwMediaModes, (intptr_t)lpCallParams);
}
int32_t lineSetStatusMessages(uint32_t hLine, uint32_t dwLineStates, uint32_t dwAddressStates)
{
    return call(H_STATUSMESSAGES, hLine, dwLineStates, dwAddressStates, 0, 0, 0, 0, 0, 0);
}
int32_t lineGetCallInfoA(uint32_t hCall, void* lpCallInfo) { return call(H_CALLINFO, hCall, (intptr_t)lpCallInfo, 0, 0, 0, 0, 0, 0, 0); }
int32_t lineMakeCallA(uint32_t hLine, uint32_t* lphCall, const char* lpszDestAddress, uint32_t dwCountryCode, void* lpCallParams)
{
    return call(H_MAKECALL, hLine, (intptr_t)lphCall, (intptr_t)lpszDestAddress, dwCountryCode, (intptr_t)lpCallParams, 0, 0, 0, 0);
}
int32_t lineDeallocateCall(uint32_t hCall) { return call(H_DEALLOCATE, hCall, 0, 0, 0, 0, 0, 0, 0, 0); }
int32_t lineClose(uint32_t hLine) { return call(H_CLOSE, hLine, 0, 0, 0, 0, 0, 0, 0, 0); }
int32_t lineShutdown(uint32_t hLineApp) { return call(H_SHUTDOWN, hLineApp, 0, 0, 0, 0, 0, 0, 0, 0); }
int32_t lineSetCallPrivilege(uint32_t hCall, uint32_t dwCallPrivilege) { return call(H_PRIVILEGE, hCall, dwCallPrivilege, 0, 0, 0, 0, 0, 0, 0); }
int32_t lineAnswer(uint32_t hCall, const char* lpsUserUserInfo, uint32_t dwSize)
{
    return call(H_ANSWER, hCall, (intptr_t)lpsUserUserInfo, dwSize, 0, 0, 0, 0, 0, 0);
}
int32_t lineDrop(uint32_t hCall, const char* lpsUserUserInfo, uint32_t dwSize)
{
    return call(H_DROP, hCall, (intptr_t)lpsUserUserInfo, dwSize, 0, 0, 0, 0, 0, 0);
}
int32_t lineHold(uint32_t hCall) { return call(H_HOLD, hCall, 0, 0, 0, 0, 0, 0, 0, 0); }
int32_t lineUnhold(uint32_t hCall) { return call(H_UNHOLD, hCall, 0, 0, 0, 0, 0, 0, 0, 0); }
