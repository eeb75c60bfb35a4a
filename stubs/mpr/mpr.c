/*
 * Plain stand-in for Windows' network provider (mpr.dll), built as libmpr.so beside the assemblies.
 * It exports WNetOpenEnum, WNetEnumResource and WNetCloseEnum over a network made of this machine,
 * computed at each call: its host name is the one server, and the sub-folders of the folder that
 * the environment variable MPR_SHARE_ROOT names are its shares (none while it is unset).
 * Strings are UTF-8 char*, as Mono marshals CharSet.Auto.
 */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#define NO_ERROR 0
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_NOT_CONTAINER 1207
#define DISPLAYTYPE_SERVER 2
#define DISPLAYTYPE_SHARE 3
#define USAGE_CONNECTABLE 1
#define USAGE_CONTAINER 2
#define TYPE_DISK 1

typedef struct {
    uint32_t dwScope, dwType, dwDisplayType, dwUsage;
    char *lpLocalName, *lpRemoteName, *lpComment, *lpProvider;
} NETRESOURCE;

typedef struct {
    uint32_t scope, displayType, usage;
    size_t count, next;
    char **names;
} ENUMERATION;

static void server_name(char *buffer, size_t size)
{
    char host[256] = "";
    gethostname(host, sizeof host - 1);
    snprintf(buffer, size, "\\\\%s", host);
}

static void add_name(ENUMERATION *e, const char *name)
{
    e->names = realloc(e->names, (e->count + 1) * sizeof(char *));
    e->names[e->count++] = strdup(name);
}

uint32_t WNetOpenEnum(uint32_t scope, uint32_t type, uint32_t usage, NETRESOURCE *resource, void **handle)
{
    char server[300];
    ENUMERATION *e = calloc(1, sizeof(ENUMERATION));
    server_name(server, sizeof server);
    e->scope = scope;
    if (resource == NULL || resource->lpRemoteName == NULL) {
        e->displayType = DISPLAYTYPE_SERVER;
        e->usage = USAGE_CONTAINER;
        add_name(e, server);
    } else if (strcmp(resource->lpRemoteName, server) == 0) {
        const char *root = getenv("MPR_SHARE_ROOT");
        DIR *dir = root ? opendir(root) : NULL;
        struct dirent *entry;
        e->displayType = DISPLAYTYPE_SHARE;
        e->usage = USAGE_CONNECTABLE;
        while (dir && (entry = readdir(dir)) != NULL) {
            char path[4096], share[4096];
            struct stat st;
            if (entry->d_name[0] == '.')
                continue;
            snprintf(path, sizeof path, "%s/%s", root, entry->d_name);
            if (stat(path, &st) == 0 && S_ISDIR(st.st_mode)) {
                snprintf(share, sizeof share, "%s\\%s", server, entry->d_name);
                add_name(e, share);
            }
        }
        if (dir)
            closedir(dir);
    } else {
        free(e);
        return ERROR_NOT_CONTAINER;
    }
    *handle = e;
    return NO_ERROR;
}

uint32_t WNetEnumResource(void *handle, uint32_t *count, void *buffer, uint32_t *bufferSize)
{
    ENUMERATION *e = handle;
    char *end = (char *)buffer + *bufferSize;
    NETRESOURCE *out = buffer;
    uint32_t wanted = *count, filled = 0;
    if (e->next >= e->count)
        return ERROR_NO_MORE_ITEMS;
    while (filled < wanted && e->next < e->count) {
        const char *name = e->names[e->next];
        size_t length = strlen(name) + 1;
        if ((char *)(out + filled + 1) + length > end) {
            if (filled == 0) {
                *bufferSize = (uint32_t)(sizeof(NETRESOURCE) + length);
                return ERROR_MORE_DATA;
            }
            break;
        }
        end -= length;
        memcpy(end, name, length);
        memset(&out[filled], 0, sizeof(NETRESOURCE));
        out[filled].dwScope = e->scope;
        out[filled].dwType = TYPE_DISK;
        out[filled].dwDisplayType = e->displayType;
        out[filled].dwUsage = e->usage;
        out[filled].lpRemoteName = end;
        filled++;
        e->next++;
    }
    *count = filled;
    return NO_ERROR;
}

uint32_t WNetCloseEnum(void *handle)
{
    ENUMERATION *e = handle;
    size_t i;
    for (i = 0; i < e->count; i++)
        free(e->names[i]);
    free(e->names);
    free(e);
    return NO_ERROR;
}
