/* Stand-in for the Widcomm (Broadcom) Bluetooth SDK DLL (BtWdSdk.dll) under Mono: the flat
   functions the Widcomm adapter's native parts import (RFCOMM port and interface, SDP record,
   Bluetooth interface: inquiry, bonding, service discovery, audio), and the C runtime functions
   it imports from msvcrt.dll that glibc lacks or that must give low memory (the adapter's
   WidcommAdapter.dll.config maps both names here, for that library only; the other msvcrt
   names resolve to libc through this library's dependencies). Every SDK function hands its
   call to the managed stand-in (stubs/bluetooth/WidcommStackStub.cs), which plays the stack and
   the headset; the program registers it when it loads. */
#include <stdarg.h>
#include <stdio.h>
#include <errno.h>
#include "lowmem.h"

typedef intptr_t (*wd_handler)(intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t, intptr_t);
enum
{
    INITPORT, AVPLUGINDEVICE, GETPORTINTERFACE, RELEASEPORTINTERFACE, REGISTERSERVICE, CONFIGURESERVICE,
    CREATESDPSERVICE, SDPSELECTRECORD, SDPSETSERVICENAME, SDPSETPROTOCOL, SDPSETSLOT, SDPINIT, SDPSETLEVEL,
    SDPCLOSE, GETBTINTERFACE, BTINIT, BTSHUTDOWN, CREATEPORT, DESTROYPORT, PORTSETPARAMS, PORTWRITEDATA,
    PORTGETSTATUS, PORTREADDATA, PORTSETROLE, PORTGETAUDIOSTATE, PORTSETAUDIOGAIN, PORTSETESCOPARAMS,
    PORTOPENCLIENT, PORTCLOSE, PORTCREATEAUDIOCONNECTION, PORTREMOVEAUDIOCONNECTION, BTSTARTINQUIRY,
    BTSTOPINQUIRY, BTGETINQUIRYRESULT, BTBOND, BTUNBOND, BTSTARTDISCOVERY, BTREADDISCOVERYRECORD, COUNT
};
static wd_handler g_handlers[COUNT];

void btwdsdkstub_set(int which, wd_handler handler)
{
    if (which >= 0 && which < COUNT)
    {
        g_handlers[which] = handler;
    }
}

/* A call with no stand-in registered fails as the SDK does with no stack running (0 or null). */
static intptr_t call(int w, intptr_t a, intptr_t b, intptr_t c, intptr_t d, intptr_t e)
{
    return g_handlers[w] ? g_handlers[w](a, b, c, d, e, 0, 0, 0) : 0;
}
#define P(x) ((intptr_t)(x))

int InitPort(void* port) { return (int)call(INITPORT, P(port), 0, 0, 0, 0); }
void* AvPlugInDevice(uint8_t* bd, uint8_t b) { return (void*)call(AVPLUGINDEVICE, P(bd), b, 0, 0, 0); }
void* GetPortInterface(void* rfif) { return (void*)call(GETPORTINTERFACE, P(rfif), 0, 0, 0, 0); }
void ReleasePortInterface(void* rfif) { call(RELEASEPORTINTERFACE, P(rfif), 0, 0, 0, 0); }
int RegisterService(void* rfif, void* guid, uint8_t scn, const char* name) { return (int)call(REGISTERSERVICE, P(rfif), P(guid), scn, P(name), 0); }
int ConfigureService(void* rfif, const char* name, uint8_t level, int32_t server) { return (int)call(CONFIGURESERVICE, P(rfif), P(name), level, server, 0); }
void* CreateSdpService(void* sdp) { return (void*)call(CREATESDPSERVICE, P(sdp), 0, 0, 0, 0); }
int SdpSelectRecord(void* sdp, int32_t n, void* guids) { return (int)call(SDPSELECTRECORD, P(sdp), n, P(guids), 0, 0); }
int SdpSetServiceName(void* sdp, const char* name) { return (int)call(SDPSETSERVICENAME, P(sdp), P(name), 0, 0, 0); }
int SdpSetProtocol(void* sdp, void* guid, uint16_t version) { return (int)call(SDPSETPROTOCOL, P(sdp), P(guid), version, 0, 0); }
int SdpSetSlot(void* sdp, uint8_t scn) { return (int)call(SDPSETSLOT, P(sdp), scn, 0, 0, 0); }
int SdpInit(void* sdp) { return (int)call(SDPINIT, P(sdp), 0, 0, 0, 0); }
int SdpSetLevel(void* sdp, uint8_t level) { return (int)call(SDPSETLEVEL, P(sdp), level, 0, 0, 0); }
int SdpClose(void* sdp) { return (int)call(SDPCLOSE, P(sdp), 0, 0, 0, 0); }
void* GetBtInterface(void* bt) { return (void*)call(GETBTINTERFACE, P(bt), 0, 0, 0, 0); }
int BtInit(void* bt) { return (int)call(BTINIT, P(bt), 0, 0, 0, 0); }
int BtShutdown(void* bt) { return (int)call(BTSHUTDOWN, P(bt), 0, 0, 0, 0); }
void* CreatePort(void* port) { return (void*)call(CREATEPORT, P(port), 0, 0, 0, 0); }
void DestroyPort(void* port) { call(DESTROYPORT, P(port), 0, 0, 0, 0); }
int PortSetParams(void* port, uint8_t scn, uint16_t mtu) { return (int)call(PORTSETPARAMS, P(port), scn, mtu, 0, 0); }
int PortWriteData(void* port, uint8_t flags, uint8_t* data, uint16_t len) { return (int)call(PORTWRITEDATA, P(port), flags, P(data), len, 0); }
int PortGetStatus(void* port, void* info) { return (int)call(PORTGETSTATUS, P(port), P(info), 0, 0, 0); }
int PortReadData(void* port, void* buf, uint16_t len, uint16_t* read) { return (int)call(PORTREADDATA, P(port), P(buf), len, P(read), 0); }
int PortSetRole(void* port, int32_t role) { return (int)call(PORTSETROLE, P(port), role, 0, 0, 0); }
int PortGetAudioState(void* port, int32_t handle, uint16_t* state) { return (int)call(PORTGETAUDIOSTATE, P(port), handle, P(state), 0, 0); }
int PortSetAudioGain(void* port, uint16_t gain) { return (int)call(PORTSETAUDIOGAIN, P(port), gain, 0, 0, 0); }
int PortSetEscoParams(void* port, uint8_t esco, void* params) { return (int)call(PORTSETESCOPARAMS, P(port), esco, P(params), 0, 0); }
int PortOpenClient(void* port, uint8_t scn, uint8_t* bd, void* hWnd) { return (int)call(PORTOPENCLIENT, P(port), scn, P(bd), P(hWnd), 0); }
int PortClose(void* port) { return (int)call(PORTCLOSE, P(port), 0, 0, 0, 0); }
int PortCreateAudioConnection(void* port, int32_t client, uint16_t* handle) { return (int)call(PORTCREATEAUDIOCONNECTION, P(port), client, P(handle), 0, 0); }
int PortRemoveAudioConnection(void* port, uint16_t handle) { return (int)call(PORTREMOVEAUDIOCONNECTION, P(port), handle, 0, 0, 0); }
int BtStartInquiry(void* bt, void* hWnd, uint32_t msg) { return (int)call(BTSTARTINQUIRY, P(bt), P(hWnd), msg, 0, 0); }
int BtStopInquiry(void* bt) { return (int)call(BTSTOPINQUIRY, P(bt), 0, 0, 0, 0); }
int BtGetInquiryResult(void* bt, int32_t index, void* info) { return (int)call(BTGETINQUIRYRESULT, P(bt), index, P(info), 0, 0); }
int BtBond(void* bt, uint8_t* bd, const char* pin) { return (int)call(BTBOND, P(bt), P(bd), P(pin), 0, 0); }
int BtUnBond(void* bt, uint8_t* bd) { return (int)call(BTUNBOND, P(bt), P(bd), 0, 0, 0); }
int BtStartDiscovery(void* bt, uint8_t* bd, void* guid, void* hWnd, uint32_t msg) { return (int)call(BTSTARTDISCOVERY, P(bt), P(bd), P(guid), P(hWnd), msg); }
int BtReadDiscoveryRecord(void* bt, uint8_t* bd, void* guid, uint8_t* scn) { return (int)call(BTREADDISCOVERYRECORD, P(bt), P(bd), P(guid), P(scn), 0); }

/* The C runtime of the adapter's native parts. */
void* malloc(size_t size) { return lowmem_alloc(size); }
void free(void* p) { lowmem_free(p); }
int strcpy_s(char* dest, size_t size, const char* src)
{
    size_t n;
    if (!dest || !src || 0 == size)
    {
        return EINVAL;
    }
    n = strlen(src);
    if (n >= size)
    {
        dest[0] = 0;
        return ERANGE;
    }
    memcpy(dest, src, n + 1);
    return 0;
}
int strcat_s(char* dest, size_t size, const char* src)
{
    size_t used;
    if (!dest || !src || 0 == size)
    {
        return EINVAL;
    }
    used = strnlen(dest, size);
    if (used == size)
    {
        return EINVAL;
    }
    return strcpy_s(dest + used, size - used, src);
}
int vsprintf_s(char* dest, size_t size, const char* format, va_list args)
{
    int n;
    if (!dest || !format || 0 == size)
    {
        return -1;
    }
    n = vsnprintf(dest, size, format, args);
    if (n < 0 || (size_t)n >= size)
    {
        dest[0] = 0;
        return -1;
    }
    return n;
}
