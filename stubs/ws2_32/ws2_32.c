/*
 * Stand-in for the Windows Bluetooth sockets (ws2_32.dll) and the GPS devices
 * they reach. Built with gcc as libws2_32.so, which Mono loads for
 * [DllImport("ws2_32.dll")] in BluetoothLibrary.cs. It exports just what that
 * file imports. The devices come from the environment variable BTH_DEVICES,
 * "name=recording" entries separated by ';' (ASCII names). A connected device
 * streams its recording at about 2000 bytes a second from the connect.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define WSAEFAULT 10014
#define WSAEWOULDBLOCK 10035
#define WSAEADDRNOTAVAIL 10049
#define WSAECONNREFUSED 10061
#define WSA_E_NO_MORE 10110
#define SOCKET_ERROR (-1)
#define INVALID_SOCKET (~(uintptr_t)0)
#define FIONBIO 0x8004667eu
#define BYTES_PER_SECOND 2000

typedef struct {
    uint16_t addressFamily;
    uint64_t btAddr;
    uint8_t serviceClassId[16];
    uint32_t port;
} __attribute__((packed)) SOCKADDR_BTH;

typedef struct {
    void *lpSockaddr;
    int32_t iSockaddrLength;
} SOCKET_ADDRESS;

typedef struct {
    SOCKET_ADDRESS LocalAddr;
    SOCKET_ADDRESS RemoteAddr;
    int32_t iSocketType;
    int32_t iProtocol;
} CSADDR_INFO;

typedef struct {
    uint32_t dwSize;
    uint16_t *lpszServiceInstanceName;
    void *lpServiceClassId;
    void *lpVersion;
    uint16_t *lpszComment;
    uint32_t dwNameSpace;
    void *lpNSProviderId;
    uint16_t *lpszContext;
    uint32_t dwNumberOfProtocols;
    void *lpafpProtocols;
    uint16_t *lpszQueryString;
    uint32_t dwNumberOfCsAddrs;
    CSADDR_INFO *lpcsaBuffer;
    uint32_t dwOutputFlags;
    void *lpBlob;
} WSAQUERYSETW;

typedef struct {
    int nonBlocking;
    char *data;
    long size, read;
    struct timespec connected;
} Connection;

static __thread int lastError;

/* Finds the index-th "name=recording" entry of BTH_DEVICES; 0 when there is none. */
static int GetDevice(int index, char *name, size_t nameSize, char *recording, size_t recordingSize)
{
    const char *entry = getenv("BTH_DEVICES");
    while (entry != NULL && *entry != '\0') {
        const char *end = strchr(entry, ';');
        const char *eq = strchr(entry, '=');
        size_t length = end != NULL ? (size_t)(end - entry) : strlen(entry);
        if (eq != NULL && eq < entry + length) {
            if (index-- == 0) {
                snprintf(name, nameSize, "%.*s", (int)(eq - entry), entry);
                snprintf(recording, recordingSize, "%.*s", (int)(entry + length - eq - 1), eq + 1);
                return 1;
            }
        }
        entry = end != NULL ? end + 1 : NULL;
    }
    return 0;
}

int WSAStartup(int16_t versionRequested, void *data)
{
    return 0;
}

int WSAGetLastError(void)
{
    return lastError;
}

int WSALookupServiceBegin(WSAQUERYSETW *querySet, uint32_t controlFlags, intptr_t *hLookup)
{
    *hLookup = (intptr_t)calloc(1, sizeof(int));
    return 0;
}

int WSALookupServiceNext(intptr_t hLookup, uint32_t controlFlags, uint32_t *bufferLength, WSAQUERYSETW *querySet)
{
    int *next = (int *)hLookup;
    char name[256], recording[4096];
    if (!GetDevice(*next, name, sizeof name, recording, sizeof recording)) {
        lastError = WSA_E_NO_MORE;
        return SOCKET_ERROR;
    }
    size_t nameLength = strlen(name) + 1;
    uint32_t needed = sizeof(WSAQUERYSETW) + sizeof(CSADDR_INFO) + sizeof(SOCKADDR_BTH) + nameLength * 2;
    if (*bufferLength < needed) {
        *bufferLength = needed;
        lastError = WSAEFAULT;
        return SOCKET_ERROR;
    }
    CSADDR_INFO *addrInfo = (CSADDR_INFO *)(querySet + 1);
    SOCKADDR_BTH *address = (SOCKADDR_BTH *)(addrInfo + 1);
    uint16_t *wideName = (uint16_t *)(address + 1);
    memset(querySet, 0, needed);
    for (size_t i = 0; i < nameLength; i++)
        wideName[i] = (unsigned char)name[i];
    address->addressFamily = 32;
    address->btAddr = (uint64_t)*next + 1;
    addrInfo->RemoteAddr.lpSockaddr = address;
    addrInfo->RemoteAddr.iSockaddrLength = sizeof(SOCKADDR_BTH);
    addrInfo->iSocketType = 1;
    addrInfo->iProtocol = 3;
    querySet->dwSize = sizeof(WSAQUERYSETW);
    querySet->lpszServiceInstanceName = wideName;
    querySet->dwNameSpace = 16;
    querySet->dwNumberOfCsAddrs = 1;
    querySet->lpcsaBuffer = addrInfo;
    (*next)++;
    return 0;
}

int WSALookupServiceEnd(intptr_t hLookup)
{
    free((void *)hLookup);
    return 0;
}

uintptr_t socket(int addressFamily, int type, int protocol)
{
    return (uintptr_t)calloc(1, sizeof(Connection));
}

int connect(uintptr_t sd, const SOCKADDR_BTH *name, int nameLen)
{
    Connection *connection = (Connection *)sd;
    char deviceName[256], recording[4096];
    if (name->btAddr == 0 || !GetDevice((int)(name->btAddr - 1), deviceName, sizeof deviceName, recording, sizeof recording)) {
        lastError = WSAEADDRNOTAVAIL;
        return SOCKET_ERROR;
    }
    FILE *file = fopen(recording, "rb");
    if (file == NULL) {
        lastError = WSAECONNREFUSED;
        return SOCKET_ERROR;
    }
    fseek(file, 0, SEEK_END);
    connection->size = ftell(file);
    fseek(file, 0, SEEK_SET);
    connection->data = malloc(connection->size + 1);
    connection->size = (long)fread(connection->data, 1, connection->size, file);
    fclose(file);
    connection->read = 0;
    clock_gettime(CLOCK_MONOTONIC, &connection->connected);
    return 0;
}

int ioctlsocket(uintptr_t sd, uint32_t cmd, uint32_t *arg)
{
    if (cmd == FIONBIO)
        ((Connection *)sd)->nonBlocking = *arg != 0;
    return 0;
}

int32_t recv(uintptr_t sd, char *buffer, int32_t len, int32_t flags)
{
    Connection *connection = (Connection *)sd;
    for (;;) {
        if (connection->read >= connection->size)
            return 0;
        struct timespec now;
        clock_gettime(CLOCK_MONOTONIC, &now);
        double elapsed = (now.tv_sec - connection->connected.tv_sec) + (now.tv_nsec - connection->connected.tv_nsec) / 1e9;
        long arrived = (long)(elapsed * BYTES_PER_SECOND);
        if (arrived > connection->size)
            arrived = connection->size;
        long waiting = arrived - connection->read;
        if (waiting > 0) {
            if (waiting > len)
                waiting = len;
            memcpy(buffer, connection->data + connection->read, waiting);
            connection->read += waiting;
            return (int32_t)waiting;
        }
        if (connection->nonBlocking) {
            lastError = WSAEWOULDBLOCK;
            return SOCKET_ERROR;
        }
        usleep(10000);
    }
}

int32_t closesocket(uintptr_t sd)
{
    Connection *connection = (Connection *)sd;
    free(connection->data);
    free(connection);
    return 0;
}
