/* Stand-in for Windows' Wtsapi32.dll (Remote Desktop Services API), for 025 MidaVan under Mono.
 * Exports the two functions MachineInfo calls; the client machine name of the "session" is the
 * CLIENTNAME environment variable, as a Remote Desktop session sets it.
 * Built by the test project: gcc -shared -fPIC -o out/libWtsapi32.so stubs/Wtsapi32/wtsapi32.c */
#include <stdlib.h>
#include <string.h>

#define WTSClientName 10

int WTSQuerySessionInformation(void *hServer, int sessionId, int infoClass, char **ppBuffer, unsigned int *pBytesReturned)
{
    const char *name = getenv("CLIENTNAME");
    (void)hServer;
    (void)sessionId;
    *ppBuffer = NULL;
    *pBytesReturned = 0;
    if (infoClass != WTSClientName)
        return 0;
    *ppBuffer = strdup(name ? name : "");
    *pBytesReturned = (unsigned int)strlen(*ppBuffer) + 1;
    return 1;
}

void WTSFreeMemory(void *pMemory)
{
    free(pMemory);
}
