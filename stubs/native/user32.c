/* Stand-in for user32.dll under Mono: each function the program imports hands its call to the
   managed stand-in (stubs/User32Stub.cs), which registers its handlers when the program loads.
   Registered message ids and broadcasts are done here, so that any program using this library
   shares them: a broadcast is appended to a file every such program watches. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>
typedef intptr_t (*handler)(intptr_t, intptr_t, intptr_t, intptr_t);
enum { POST, SEND, ISWINDOW, ISVISIBLE, SHOW, REGISTER, SETTIMER, KILLTIMER, REGDEV, UNREGDEV, COUNT };
static handler g_handlers[COUNT];
void user32stub_set(int f_nWhich, handler f_hHandler) { if (f_nWhich >= 0 && f_nWhich < COUNT) g_handlers[f_nWhich] = f_hHandler; }
static intptr_t call(int w, intptr_t a, intptr_t b, intptr_t c, intptr_t d) { return g_handlers[w] ? g_handlers[w](a, b, c, d) : 0; }
/* Windows of other programs (stand-in helpers such as stubs/wmp): such a program writes its handle
   to $TMPDIR/user32stub-windows/<title> and reads the messages posted to it, one a line, from
   $TMPDIR/user32stub-windows/<handle>.msgs. */
static void windowFile(char* path, size_t n, const char* name)
{
    const char* tmp = getenv("TMPDIR");
    snprintf(path, n, "%s/user32stub-windows/%s", tmp ? tmp : "/tmp", name);
}
void* FindWindowW(const uint16_t* cls, const uint16_t* title)
{
    char name[256], path[512];
    long handle = 0;
    size_t i = 0;
    (void)cls;
    for (; title && title[i] && i < sizeof name - 1; i++) name[i] = (char)title[i];
    name[i] = 0;
    windowFile(path, sizeof path, name);
    FILE* f = (0 < i) ? fopen(path, "r") : NULL;
    if (f) { if (1 != fscanf(f, "%ld", &handle)) handle = 0; fclose(f); }
    return (void*)(intptr_t)handle;
}
static int postToOtherProgram(void* h, unsigned m, uintptr_t w, intptr_t l)
{
    char name[64], path[512];
    snprintf(name, sizeof name, "%ld.msgs", (long)(intptr_t)h);
    windowFile(path, sizeof path, name);
    if (0 == (intptr_t)h || 0 != access(path, F_OK)) return 0;
    FILE* f = fopen(path, "a");
    if (f) { fprintf(f, "%u %lu %ld\n", m, (unsigned long)(uint32_t)w, (long)(int32_t)l); fclose(f); }
    return NULL != f;
}
int PostMessageW(void* h, unsigned m, uintptr_t w, intptr_t l)
{
    if ((intptr_t)h == 0xFFFF)
    {
        char path[512];
        const char* tmp = getenv("TMPDIR");
        snprintf(path, sizeof path, "%s/user32stub-broadcast.log", tmp ? tmp : "/tmp");
        FILE* f = fopen(path, "a");
        if (f) { fprintf(f, "%d %u %lu %ld\n", (int)getpid(), m, (unsigned long)(uint32_t)w, (long)(int32_t)l); fclose(f); }
    }
    if (postToOtherProgram(h, m, w, l)) return 1;
    return (int)call(POST, (intptr_t)h, m, (intptr_t)w, l);
}
int PostMessage(void* h, unsigned m, uintptr_t w, intptr_t l) { return PostMessageW(h, m, w, l); }
intptr_t SendMessageW(void* h, unsigned m, uintptr_t w, intptr_t l) { return call(SEND, (intptr_t)h, m, (intptr_t)w, l); }
intptr_t SendMessage(void* h, unsigned m, uintptr_t w, intptr_t l) { return SendMessageW(h, m, w, l); }
int IsWindow(void* h) { return (int)call(ISWINDOW, (intptr_t)h, 0, 0, 0); }
int IsWindowVisible(void* h) { return (int)call(ISVISIBLE, (intptr_t)h, 0, 0, 0); }
int ShowWindow(void* h, int c) { return (int)call(SHOW, (intptr_t)h, c, 0, 0); }
/* The id depends only on the name (0xC000 to 0xFFFE), so every program gets the same one. */
unsigned RegisterWindowMessageW(const uint16_t* s)
{
    uint32_t hash = 2166136261u;
    for (; s && *s; s++) hash = (hash ^ *s) * 16777619u;
    return 0xC000 + hash % 0x3FFF;
}
uintptr_t SetTimer(void* h, uintptr_t id, unsigned ms, void* fn) { return (uintptr_t)call(SETTIMER, (intptr_t)h, (intptr_t)id, ms, (intptr_t)fn); }
int KillTimer(void* h, uintptr_t id) { return (int)call(KILLTIMER, (intptr_t)h, (intptr_t)id, 0, 0); }
void* RegisterDeviceNotification(void* h, void* filter, unsigned flags) { return (void*)call(REGDEV, (intptr_t)h, (intptr_t)filter, flags, 0); }
void* RegisterDeviceNotificationW(void* h, void* filter, unsigned flags) { return RegisterDeviceNotification(h, filter, flags); }
/* Answered here: finalizers call it while the runtime shuts down, when no managed code may run. */
int UnregisterDeviceNotification(void* n) { (void)n; return 1; }
