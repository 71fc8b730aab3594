/* Stand-in for the Toshiba Bluetooth stack's API DLL (TosBtAPI.dll) under Mono, and for the
   C runtime's malloc/free that the Toshiba adapter imports from msvcrt.dll for its new/delete
   (the adapter's ToshibaAdapter.dll.config maps both names here, for that library only).
   Memory comes from the low 2 GB (lowmem.h). Every stack function hands its call to the managed stand-in
   (stubs/bluetooth/ToshibaStackStub.cs), which plays the stack and the headset; the program
   registers it when it loads. */
#include "lowmem.h"

typedef intptr_t (*tos_handler)(intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t);
enum
{
    OPENAPI, CLOSEAPI, NOTIFYEVENT, DISCOVER2, SETPIN, CONNECTSDP, DISCONNECTSDP, SERVICESEARCH2,
    ATTRIBUTESEARCH2, ANALYZEATTRIBUTE2, HFCONNECT, HFDISCONNECT, HFNOTIFY, HFCANCELNOTIFY,
    HFCONNECTSCO, HFDISCONNECTSCO, HFPLUGINVOICE, HFINCOMINGCALL, HFTERMINALCALL, HFREJECTCALL,
    HFANSWERINCOMINGCALL, HFUNPLUGINVOICE, COUNT
};
static tos_handler g_handlers[COUNT];

void tosbtstub_set(int which, tos_handler handler)
{
    if (which >= 0 && which < COUNT)
    {
        g_handlers[which] = handler;
    }
}

/* A call with no stand-in registered fails as the stack does when it is not running. */
static intptr_t call(int w, intptr_t a, intptr_t b, intptr_t c, intptr_t d, intptr_t e, intptr_t f, intptr_t g, intptr_t h)
{
    return g_handlers[w] ? g_handlers[w](a, b, c, d, e, f, g, h) : 0;
}
#define P(x) ((intptr_t)(x))

void* BtMemAlloc(uint32_t size, int32_t flags) { (void)flags; return lowmem_alloc(size); }
int BtMemFree(void* p) { return lowmem_free(p); }
void* malloc(size_t size) { return lowmem_alloc(size); }
void free(void* p) { lowmem_free(p); }

int BtOpenAPI(void* hWnd, const char* app, int32_t* st) { return (int)call(OPENAPI, P(hWnd), P(app), P(st), 0, 0, 0, 0, 0); }
int BtCloseAPI(void) { return (int)call(CLOSEAPI, 0, 0, 0, 0, 0, 0, 0, 0); }
int BtNotifyEvent(uint32_t mask, int32_t* st, void* hWnd, uint32_t msg, void* lp) { return (int)call(NOTIFYEVENT, mask, P(st), P(hWnd), msg, P(lp), 0, 0, 0); }
int BtDiscoverRemoteDevice2(void* ppList, int32_t flags, int32_t* st, void* hWnd, uint32_t msg, void* lp) { return (int)call(DISCOVER2, P(ppList), flags, P(st), P(hWnd), msg, P(lp), 0, 0); }
int BtSetPINCode(const uint8_t* bd, const char* pin, int32_t len, int32_t* st) { return (int)call(SETPIN, P(bd), P(pin), len, P(st), 0, 0, 0, 0); }
int BtConnectSDP(const uint8_t* bd, uint32_t* handle, int32_t* st, void* hWnd, uint32_t msg, void* lp) { return (int)call(CONNECTSDP, P(bd), P(handle), P(st), P(hWnd), msg, P(lp), 0, 0); }
int BtDisconnectSDP(uint32_t handle, int32_t* st) { return (int)call(DISCONNECTSDP, handle, P(st), 0, 0, 0, 0, 0, 0); }
int BtServiceSearch2(uint32_t handle, uint32_t uuid16, void* result, int32_t* st, void* hWnd, uint32_t msg, void* lp) { return (int)call(SERVICESEARCH2, handle, uuid16, P(result), P(st), P(hWnd), msg, P(lp), 0); }
int BtAttributeSearch2(uint32_t handle, uint32_t record, uint32_t attr, void* ppAttr, int32_t* st, void* hWnd, uint32_t msg, void* lp) { return (int)call(ATTRIBUTESEARCH2, handle, record, attr, P(ppAttr), P(st), P(hWnd), msg, P(lp)); }
int BtAnalyzeAttribute2(void* attr, void* ppAnalyzed, int32_t* st) { return (int)call(ANALYZEATTRIBUTE2, P(attr), P(ppAnalyzed), P(st), 0, 0, 0, 0, 0); }
int HfConnect(const uint8_t* bd, uint32_t scn, int32_t* st, void* hWnd, uint32_t msg, void* lp) { return (int)call(HFCONNECT, P(bd), scn, P(st), P(hWnd), msg, P(lp), 0, 0); }
int HfDisConnect(const uint8_t* bd, int32_t* st) { return (int)call(HFDISCONNECT, P(bd), P(st), 0, 0, 0, 0, 0, 0); }
int HfNotify(void* info, int32_t* st, void* hWnd, uint32_t msg, void* lp) { return (int)call(HFNOTIFY, P(info), P(st), P(hWnd), msg, P(lp), 0, 0, 0); }
int HfCancelNotify(int32_t* st) { return (int)call(HFCANCELNOTIFY, P(st), 0, 0, 0, 0, 0, 0, 0); }
int HfConnectSCO(const uint8_t* bd, int32_t* st) { return (int)call(HFCONNECTSCO, P(bd), P(st), 0, 0, 0, 0, 0, 0); }
int HfDisConnectSCO(const uint8_t* bd, int32_t* st) { return (int)call(HFDISCONNECTSCO, P(bd), P(st), 0, 0, 0, 0, 0, 0); }
int HfPluginVoice(const uint8_t* bd, int32_t* st) { return (int)call(HFPLUGINVOICE, P(bd), P(st), 0, 0, 0, 0, 0, 0); }
int HfIncomingCall(const uint8_t* bd, const char* clip, int32_t type, int32_t* st, void* hWnd, uint32_t msg, void* lp) { return (int)call(HFINCOMINGCALL, P(bd), P(clip), type, P(st), P(hWnd), msg, P(lp), 0); }
int HfTerminalCall(const uint8_t* bd, int32_t* st) { return (int)call(HFTERMINALCALL, P(bd), P(st), 0, 0, 0, 0, 0, 0); }
int HfRejectCall(const uint8_t* bd, int32_t* st) { return (int)call(HFREJECTCALL, P(bd), P(st), 0, 0, 0, 0, 0, 0); }
int HfAnswerIncomingCall(const uint8_t* bd, int32_t* st) { return (int)call(HFANSWERINCOMINGCALL, P(bd), P(st), 0, 0, 0, 0, 0, 0); }
int HfUnPluginVoice(const uint8_t* bd, int32_t* st) { return (int)call(HFUNPLUGINVOICE, P(bd), P(st), 0, 0, 0, 0, 0, 0); }
