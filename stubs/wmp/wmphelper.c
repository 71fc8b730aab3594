/* Stand-in for the helper "Media Interface\RemotingWithWMP.exe" and the Windows Media Player it
   drives: its window "RemotingWithWMP" takes the messages 1125 play, 1126 pause and 1128 log manager
   through the user32 stand-in (stubs/native/user32.c). The player's state is the file
   $TMPDIR/wmp-standin/state ("playing" or "paused"); what the helper did goes to $TMPDIR/wmp-standin/log. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/stat.h>

#define UWM_PLAY_WMP 1125
#define UWM_PAUSE_WMP 1126
#define UWM_SET_LOG_MANGER 1128

static char g_szDir[400], g_szTitle[512], g_szMsgs[512], g_szState[512], g_szLog[512];

static void readState(char* f_szState, size_t n)
{
    FILE* f = fopen(g_szState, "r");
    f_szState[0] = 0;
    if (f) { if (!fgets(f_szState, (int)n, f)) f_szState[0] = 0; fclose(f); }
}

static void writeFile(const char* f_szPath, const char* f_szMode, const char* f_szText)
{
    FILE* f = fopen(f_szPath, f_szMode);
    if (f) { fputs(f_szText, f); fclose(f); }
}

int main(void)
{
    const char* tmp = getenv("TMPDIR");
    long lHandle = 0x40000000L + (long)getpid();
    pid_t nParent = getppid();
    long lRead = 0;
    /* Set only by a pause this helper made, so play resumes nothing the user paused. */
    int boPausedByHelper = 0;

    snprintf(g_szDir, sizeof g_szDir, "%s/user32stub-windows", tmp ? tmp : "/tmp");
    mkdir(g_szDir, 0777);
    snprintf(g_szMsgs, sizeof g_szMsgs, "%s/%ld.msgs", g_szDir, lHandle);
    snprintf(g_szTitle, sizeof g_szTitle, "%s/RemotingWithWMP", g_szDir);
    snprintf(g_szState, sizeof g_szState, "%s/wmp-standin", tmp ? tmp : "/tmp");
    mkdir(g_szState, 0777);
    snprintf(g_szLog, sizeof g_szLog, "%s/log", g_szState);
    strncat(g_szState, "/state", sizeof g_szState - strlen(g_szState) - 1);
    writeFile(g_szMsgs, "w", "");
    {
        char szHandle[32];
        snprintf(szHandle, sizeof szHandle, "%ld\n", lHandle);
        writeFile(g_szTitle, "w", szHandle);
    }
    /* The window lives as long as the program that started the helper. */
    while (getppid() == nParent)
    {
        char szLine[128];
        FILE* f = fopen(g_szMsgs, "r");
        if (f && 0 == fseek(f, lRead, SEEK_SET))
        {
            while (fgets(szLine, sizeof szLine, f) && strchr(szLine, '\n'))
            {
                unsigned nMsg = 0;
                char szState[64];
                lRead = ftell(f);
                sscanf(szLine, "%u", &nMsg);
                readState(szState, sizeof szState);
                if (UWM_PAUSE_WMP == nMsg && 0 == strncmp(szState, "playing", 7))
                {
                    writeFile(g_szState, "w", "paused\n");
                    writeFile(g_szLog, "a", "pause\n");
                    boPausedByHelper = 1;
                }
                else if (UWM_PLAY_WMP == nMsg && boPausedByHelper)
                {
                    writeFile(g_szState, "w", "playing\n");
                    writeFile(g_szLog, "a", "play\n");
                    boPausedByHelper = 0;
                }
                else if (UWM_SET_LOG_MANGER == nMsg)
                {
                    writeFile(g_szLog, "a", "logmanager\n");
                }
            }
        }
        if (f) fclose(f);
        usleep(100000);
    }
    unlink(g_szMsgs);
    unlink(g_szTitle);
    return 0;
}
