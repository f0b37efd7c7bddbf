/*
 * Stand-in for rapi.dll, the Windows CE Remote API that ActiveSync provides on the desktop.
 *
 * Built as librapi.so and placed beside the program, so that Mono resolves DllImport("rapi.dll")
 * to it. The "device" is the folder named by the environment variable RAPI_DEVICE_DIR:
 *   <dir>/files/     the device file system; \A\B maps to <dir>/files/A/B (names matched
 *                    without regard to case)
 *   <dir>/registry.txt  the device registry as text (see LAYOUT.md), rewritten on every change
 *   <dir>/clock.txt  written by CeRapiInvoke("MilalioCore.dll", "SKRapiSetClock")
 * While the variable is unset or the folder is missing every call fails.
 * Only the entry points the program calls are provided. Strings are UTF-16 (CharSet.Unicode).
 *
 * Build: gcc -shared -fPIC -O2 -o librapi.so rapi.c -lpthread
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <errno.h>
#include <dirent.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <unistd.h>
#include <pthread.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))

typedef uint16_t wchar16;

#define ERROR_SUCCESS 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_MOD_NOT_FOUND 126
#define ERROR_DEVICE_NOT_CONNECTED 1167
#define E_FAIL ((int32_t)0x80004005)

#define REG_SZ 1
#define REG_BINARY 3
#define REG_DWORD 4

#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u
#define FILE_ATTRIBUTE_DIRECTORY 0x10u
#define FILE_ATTRIBUTE_NORMAL 0x80u
#define INVALID_ATTRIBUTES 0xFFFFFFFFu

#define PATH_CAP 4096

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static __thread int32_t last_error;

/* ---------------------------------------------------------------- strings */

/* UTF-16 (NUL-terminated) to UTF-8; returns 0 on success, -1 if it does not fit. */
static int to_utf8(const wchar16 *s, char *out, size_t cap)
{
    size_t o = 0;
    for (; s && *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00);
            s++;
        }
        char b[4];
        int n;
        if (c < 0x80) { b[0] = (char)c; n = 1; }
        else if (c < 0x800) { b[0] = (char)(0xC0 | (c >> 6)); b[1] = (char)(0x80 | (c & 0x3F)); n = 2; }
        else if (c < 0x10000) { b[0] = (char)(0xE0 | (c >> 12)); b[1] = (char)(0x80 | ((c >> 6) & 0x3F)); b[2] = (char)(0x80 | (c & 0x3F)); n = 3; }
        else { b[0] = (char)(0xF0 | (c >> 18)); b[1] = (char)(0x80 | ((c >> 12) & 0x3F)); b[2] = (char)(0x80 | ((c >> 6) & 0x3F)); b[3] = (char)(0x80 | (c & 0x3F)); n = 4; }
        if (o + n >= cap)
            return -1;
        memcpy(out + o, b, n);
        o += n;
    }
    if (o >= cap)
        return -1;
    out[o] = 0;
    return 0;
}

/* UTF-8 to UTF-16 with a terminating NUL; returns the number of units written without the NUL. */
static size_t to_utf16(const char *s, wchar16 *out, size_t cap)
{
    size_t o = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && o + 1 < cap) {
        uint32_t c = *p++;
        if (c >= 0xF0 && p[0] && p[1] && p[2]) { c = ((c & 7) << 18) | ((p[0] & 0x3F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
        else if (c >= 0xE0 && p[0] && p[1]) { c = ((c & 0xF) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0 && p[0]) { c = ((c & 0x1F) << 6) | (p[0] & 0x3F); p += 1; }
        if (c >= 0x10000) {
            if (o + 2 >= cap)
                break;
            c -= 0x10000;
            out[o++] = (wchar16)(0xD800 + (c >> 10));
            out[o++] = (wchar16)(0xDC00 + (c & 0x3FF));
        } else {
            out[o++] = (wchar16)c;
        }
    }
    if (cap)
        out[o] = 0;
    return o;
}

/* ---------------------------------------------------------------- device folder */

static const char *device_dir(void)
{
    static __thread char dir[PATH_CAP];
    const char *d = getenv("RAPI_DEVICE_DIR");
    struct stat st;
    if (!d || !*d || stat(d, &st) != 0 || !S_ISDIR(st.st_mode))
        return NULL;
    snprintf(dir, sizeof dir, "%s", d);
    return dir;
}

static int device_file(const char *name, char *out, size_t cap)
{
    const char *d = device_dir();
    if (!d)
        return -1;
    snprintf(out, cap, "%s/%s", d, name);
    return 0;
}

/* Maps a device path (backslashes, from the device root) to a host path. Each component is
   matched without regard to case; a component that does not exist is kept as given. */
static int map_path(const char *devpath, char *out, size_t cap)
{
    if (device_file("files", out, cap) != 0)
        return -1;
    mkdir(out, 0777);
    char buf[PATH_CAP];
    snprintf(buf, sizeof buf, "%s", devpath);
    for (char *save = NULL, *comp = strtok_r(buf, "\\/", &save); comp; comp = strtok_r(NULL, "\\/", &save)) {
        if (strcmp(comp, ".") == 0)
            continue;
        if (strcmp(comp, "..") == 0)
            return -1;
        const char *name = comp;
        struct stat st;
        char probe[PATH_CAP];
        snprintf(probe, sizeof probe, "%s/%s", out, comp);
        DIR *dh = NULL;
        struct dirent *de;
        if (stat(probe, &st) != 0 && (dh = opendir(out)) != NULL) {
            while ((de = readdir(dh)) != NULL)
                if (strcasecmp(de->d_name, comp) == 0) {
                    name = de->d_name;
                    break;
                }
        }
        size_t len = strlen(out);
        if (len + 1 + strlen(name) + 1 > cap) {
            if (dh)
                closedir(dh);
            return -1;
        }
        snprintf(out + len, cap - len, "/%s", name);
        if (dh)
            closedir(dh);
    }
    return 0;
}

static int map_wpath(const wchar16 *devpath, char *out, size_t cap)
{
    char u8[PATH_CAP];
    if (!devpath || to_utf8(devpath, u8, sizeof u8) != 0)
        return -1;
    return map_path(u8, out, cap);
}

/* ---------------------------------------------------------------- connection */

EXPORT int32_t CeRapiInit(void)
{
    return device_dir() ? 0 : E_FAIL;
}

EXPORT int32_t CeRapiUninit(void)
{
    return device_dir() ? 0 : E_FAIL;
}

EXPORT int32_t CeRapiGetError(void)
{
    return device_dir() ? 0 : E_FAIL;
}

EXPORT int32_t CeGetLastError(void)
{
    return last_error;
}

/* Buffers handed out by CeFindAllFiles; CeRapiFreeBuffer frees only these. */
static void **buffers;
static size_t nbuffers;

static void *hand_out(size_t size)
{
    void *p = calloc(1, size ? size : 1);
    void **b = p ? realloc(buffers, (nbuffers + 1) * sizeof *buffers) : NULL;
    if (!b) {
        free(p);
        return NULL;
    }
    buffers = b;
    buffers[nbuffers++] = p;
    return p;
}

EXPORT int32_t CeRapiFreeBuffer(void *p)
{
    pthread_mutex_lock(&lock);
    for (size_t i = 0; i < nbuffers; i++)
        if (buffers[i] == p) {
            free(p);
            buffers[i] = buffers[--nbuffers];
            pthread_mutex_unlock(&lock);
            return 0;
        }
    pthread_mutex_unlock(&lock);
    return E_FAIL;
}

/* ---------------------------------------------------------------- files */

#pragma pack(push, 1)
typedef struct {
    uint32_t dwLowDateTime, dwHighDateTime;
} ce_filetime;

typedef struct {
    uint32_t dwFileAttributes;
    ce_filetime ftCreationTime, ftLastAccessTime, ftLastWriteTime;
    uint32_t nFileSizeHigh, nFileSizeLow, dwOID;
    wchar16 cFileName[260];
} ce_find_data;
#pragma pack(pop)

static void unix_to_filetime(time_t t, ce_filetime *ft)
{
    uint64_t v = ((uint64_t)t + 11644473600ull) * 10000000ull;
    ft->dwLowDateTime = (uint32_t)v;
    ft->dwHighDateTime = (uint32_t)(v >> 32);
}

/* Lists one folder; the last component of the pattern is a wildcard ("*.*" matches every name). */
EXPORT int32_t CeFindAllFiles(const wchar16 *pattern, uint32_t flags, uint32_t *count, ce_find_data **out)
{
    (void)flags;
    char u8[PATH_CAP], dir[PATH_CAP];
    if (count)
        *count = 0;
    if (out)
        *out = NULL;
    if (!pattern || !count || !out || to_utf8(pattern, u8, sizeof u8) != 0) {
        last_error = ERROR_INVALID_PARAMETER;
        return 0;
    }
    char *sep = strrchr(u8, '\\');
    const char *mask = sep ? sep + 1 : u8;
    if (sep)
        *sep = 0;
    int all = strcmp(mask, "*.*") == 0 || strcmp(mask, "*") == 0 || !*mask;

    pthread_mutex_lock(&lock);
    DIR *dh = NULL;
    if (map_path(sep ? u8 : "", dir, sizeof dir) != 0 || (dh = opendir(dir)) == NULL) {
        pthread_mutex_unlock(&lock);
        last_error = device_dir() ? ERROR_PATH_NOT_FOUND : ERROR_DEVICE_NOT_CONNECTED;
        return 0;
    }
    size_t n = 0, cap = 16;
    ce_find_data *list = malloc(cap * sizeof *list);
    struct dirent *de;
    while (list && (de = readdir(dh)) != NULL) {
        if (strcmp(de->d_name, ".") == 0 || strcmp(de->d_name, "..") == 0)
            continue;
        if (!all && fnmatch(mask, de->d_name, FNM_CASEFOLD) != 0)
            continue;
        char full[PATH_CAP + 256];
        struct stat st;
        snprintf(full, sizeof full, "%s/%s", dir, de->d_name);
        if (stat(full, &st) != 0)
            continue;
        if (n == cap) {
            ce_find_data *l = realloc(list, (cap *= 2) * sizeof *list);
            if (!l)
                break;
            list = l;
        }
        ce_find_data *f = &list[n++];
        memset(f, 0, sizeof *f);
        f->dwFileAttributes = S_ISDIR(st.st_mode) ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL;
        unix_to_filetime(st.st_ctime, &f->ftCreationTime);
        unix_to_filetime(st.st_atime, &f->ftLastAccessTime);
        unix_to_filetime(st.st_mtime, &f->ftLastWriteTime);
        if (!S_ISDIR(st.st_mode)) {
            f->nFileSizeHigh = (uint32_t)((uint64_t)st.st_size >> 32);
            f->nFileSizeLow = (uint32_t)st.st_size;
        }
        f->dwOID = (uint32_t)st.st_ino;
        to_utf16(de->d_name, f->cFileName, 260);
    }
    closedir(dh);
    if (n > 0 && list) {
        *out = hand_out(n * sizeof *list);
        if (*out) {
            memcpy(*out, list, n * sizeof *list);
            *count = (uint32_t)n;
        }
    }
    free(list);
    pthread_mutex_unlock(&lock);
    return 1;
}

EXPORT uint32_t CeGetFileAttributes(const wchar16 *path)
{
    char host[PATH_CAP];
    struct stat st;
    if (map_wpath(path, host, sizeof host) != 0 || stat(host, &st) != 0) {
        last_error = ERROR_FILE_NOT_FOUND;
        return INVALID_ATTRIBUTES;
    }
    return S_ISDIR(st.st_mode) ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL;
}

EXPORT int32_t CeCreateDirectory(const wchar16 *path, int32_t sa)
{
    (void)sa;
    char host[PATH_CAP];
    if (map_wpath(path, host, sizeof host) != 0 || mkdir(host, 0777) != 0) {
        last_error = ERROR_PATH_NOT_FOUND;
        return 0;
    }
    return 1;
}

EXPORT int32_t CeDeleteFile(const wchar16 *path)
{
    char host[PATH_CAP];
    if (map_wpath(path, host, sizeof host) != 0 || unlink(host) != 0) {
        last_error = ERROR_FILE_NOT_FOUND;
        return 0;
    }
    return 1;
}

/* File handles are small positive ints: index into fds plus one. */
static int *fds;
static size_t nfds;

static int fd_of(int32_t h)
{
    return (h > 0 && (size_t)h <= nfds) ? fds[h - 1] : -1;
}

EXPORT int32_t CeCreateFile(const wchar16 *path, uint32_t access, int32_t share, int32_t sa,
                            int32_t disposition, int32_t flags, int32_t tmpl)
{
    (void)share; (void)sa; (void)flags; (void)tmpl;
    char host[PATH_CAP];
    int mode = (access & GENERIC_READ) && (access & GENERIC_WRITE) ? O_RDWR
             : (access & GENERIC_WRITE) ? O_WRONLY : O_RDONLY;
    switch (disposition) {
    case 1: mode |= O_CREAT | O_EXCL; break;   /* CREATE_NEW */
    case 2: mode |= O_CREAT | O_TRUNC; break;  /* CREATE_ALWAYS */
    case 3: break;                             /* OPEN_EXISTING */
    case 4: mode |= O_CREAT; break;            /* OPEN_ALWAYS */
    case 5: mode |= O_TRUNC; break;            /* TRUNCATE_EXISTING */
    default: last_error = ERROR_INVALID_PARAMETER; return -1;
    }
    struct stat st;
    if (map_wpath(path, host, sizeof host) != 0 || (stat(host, &st) == 0 && S_ISDIR(st.st_mode))) {
        last_error = ERROR_FILE_NOT_FOUND;
        return -1;
    }
    int fd = open(host, mode | O_CLOEXEC, 0666);
    if (fd < 0) {
        last_error = errno == EEXIST ? 80 /* ERROR_FILE_EXISTS */ : ERROR_FILE_NOT_FOUND;
        return -1;
    }
    pthread_mutex_lock(&lock);
    size_t i;
    for (i = 0; i < nfds && fds[i] >= 0; i++)
        ;
    if (i == nfds) {
        int *f = realloc(fds, (nfds + 1) * sizeof *fds);
        if (!f) {
            pthread_mutex_unlock(&lock);
            close(fd);
            return -1;
        }
        fds = f;
        nfds++;
    }
    fds[i] = fd;
    pthread_mutex_unlock(&lock);
    return (int32_t)i + 1;
}

EXPORT uint32_t CeGetFileSize(int32_t h, uint32_t *high)
{
    struct stat st;
    pthread_mutex_lock(&lock);
    int fd = fd_of(h);
    pthread_mutex_unlock(&lock);
    if (fd < 0 || !device_dir() || fstat(fd, &st) != 0) {
        last_error = ERROR_INVALID_HANDLE;
        return 0xFFFFFFFFu;
    }
    if (high)
        *high = (uint32_t)((uint64_t)st.st_size >> 32);
    return (uint32_t)st.st_size;
}

EXPORT int32_t CeReadFile(int32_t h, uint8_t *buf, uint32_t n, uint32_t *got, int32_t ov)
{
    (void)ov;
    pthread_mutex_lock(&lock);
    int fd = fd_of(h);
    pthread_mutex_unlock(&lock);
    if (got)
        *got = 0;
    if (fd < 0 || !device_dir()) {
        last_error = ERROR_INVALID_HANDLE;
        return 0;
    }
    uint32_t done = 0;
    while (done < n) {
        ssize_t r = read(fd, buf + done, n - done);
        if (r < 0)
            return 0;
        if (r == 0)
            break;
        done += (uint32_t)r;
    }
    if (got)
        *got = done;
    return 1;
}

EXPORT int32_t CeWriteFile(int32_t h, const uint8_t *buf, uint32_t n, uint32_t *put, int32_t ov)
{
    (void)ov;
    pthread_mutex_lock(&lock);
    int fd = fd_of(h);
    pthread_mutex_unlock(&lock);
    if (put)
        *put = 0;
    if (fd < 0 || !device_dir()) {
        last_error = ERROR_INVALID_HANDLE;
        return 0;
    }
    uint32_t done = 0;
    while (done < n) {
        ssize_t w = write(fd, buf + done, n - done);
        if (w <= 0)
            return 0;
        done += (uint32_t)w;
    }
    if (put)
        *put = done;
    return 1;
}

EXPORT int32_t CeCloseHandle(int32_t h)
{
    pthread_mutex_lock(&lock);
    int fd = fd_of(h);
    if (fd >= 0)
        fds[h - 1] = -1;
    pthread_mutex_unlock(&lock);
    if (fd < 0) {
        last_error = ERROR_INVALID_HANDLE;
        return 0;
    }
    close(fd);
    return 1;
}

/* ---------------------------------------------------------------- registry */

typedef struct {
    char *name;       /* "" is the default value */
    uint32_t type;
    uint8_t *data;    /* REG_SZ data is UTF-16 with its NUL */
    uint32_t len;
} reg_value;

typedef struct {
    char *path;       /* full path, e.g. HKEY_LOCAL_MACHINE\Ident */
    reg_value *values;
    size_t nvalues;
} reg_key;

static reg_key *keys;
static size_t nkeys;

static void reg_clear(void)
{
    for (size_t i = 0; i < nkeys; i++) {
        for (size_t j = 0; j < keys[i].nvalues; j++) {
            free(keys[i].values[j].name);
            free(keys[i].values[j].data);
        }
        free(keys[i].values);
        free(keys[i].path);
    }
    free(keys);
    keys = NULL;
    nkeys = 0;
}

static reg_key *reg_find(const char *path)
{
    for (size_t i = 0; i < nkeys; i++)
        if (strcasecmp(keys[i].path, path) == 0)
            return &keys[i];
    return NULL;
}

static reg_key *reg_add(const char *path)
{
    reg_key *k = reg_find(path);
    if (k)
        return k;
    reg_key *nk = realloc(keys, (nkeys + 1) * sizeof *keys);
    if (!nk)
        return NULL;
    keys = nk;
    k = &keys[nkeys++];
    memset(k, 0, sizeof *k);
    k->path = strdup(path);
    return k;
}

static reg_value *value_find(reg_key *k, const char *name)
{
    for (size_t i = 0; i < k->nvalues; i++)
        if (strcasecmp(k->values[i].name, name) == 0)
            return &k->values[i];
    return NULL;
}

static int value_set(reg_key *k, const char *name, uint32_t type, const uint8_t *data, uint32_t len)
{
    reg_value *v = value_find(k, name);
    if (!v) {
        reg_value *nv = realloc(k->values, (k->nvalues + 1) * sizeof *nv);
        if (!nv)
            return -1;
        k->values = nv;
        v = &k->values[k->nvalues++];
        v->name = strdup(name);
        v->data = NULL;
    }
    free(v->data);
    v->type = type;
    v->len = len;
    v->data = malloc(len ? len : 1);
    if (len)
        memcpy(v->data, data, len);
    return 0;
}

/* Reads a quoted string starting after the opening quote; returns a pointer past the closing one. */
static char *unquote(char *p, char *out, size_t cap)
{
    size_t o = 0;
    while (*p && *p != '"') {
        if (*p == '\\' && p[1])
            p++;
        if (o + 1 < cap)
            out[o++] = *p;
        p++;
    }
    out[o] = 0;
    return *p == '"' ? p + 1 : p;
}

static int reg_load(void)
{
    char file[PATH_CAP], line[8192], name[1024];
    reg_clear();
    if (device_file("registry.txt", file, sizeof file) != 0)
        return -1;
    FILE *fp = fopen(file, "r");
    if (!fp)
        return 0;
    reg_key *cur = NULL;
    while (fgets(line, sizeof line, fp)) {
        line[strcspn(line, "\r\n")] = 0;
        char *p = line;
        while (*p == ' ' || *p == '\t')
            p++;
        if (*p == '[') {
            char *e = strrchr(p, ']');
            if (e)
                *e = 0;
            cur = reg_add(p + 1);
            continue;
        }
        if (!cur || (*p != '"' && *p != '@'))
            continue;
        if (*p == '@') {
            name[0] = 0;
            p++;
        } else {
            p = unquote(p + 1, name, sizeof name);
        }
        if (*p++ != '=')
            continue;
        if (*p == '"') {
            char text[4096];
            wchar16 w[4096];
            unquote(p + 1, text, sizeof text);
            size_t n = to_utf16(text, w, 4096);
            value_set(cur, name, REG_SZ, (uint8_t *)w, (uint32_t)((n + 1) * 2));
        } else if (strncasecmp(p, "dword:", 6) == 0) {
            uint32_t d = (uint32_t)strtoul(p + 6, NULL, 16);
            uint8_t b[4] = { (uint8_t)d, (uint8_t)(d >> 8), (uint8_t)(d >> 16), (uint8_t)(d >> 24) };
            value_set(cur, name, REG_DWORD, b, 4);
        } else if (strncasecmp(p, "hex:", 4) == 0) {
            uint8_t b[2048];
            uint32_t n = 0;
            for (char *s = p + 4; *s && n < sizeof b;) {
                char *end;
                unsigned long x = strtoul(s, &end, 16);
                if (end == s)
                    break;
                b[n++] = (uint8_t)x;
                s = end;
                while (*s == ',' || *s == ' ')
                    s++;
            }
            value_set(cur, name, REG_BINARY, b, n);
        }
    }
    fclose(fp);
    return 0;
}

static int reg_save(void)
{
    char file[PATH_CAP], tmp[PATH_CAP + 8];
    if (device_file("registry.txt", file, sizeof file) != 0)
        return -1;
    snprintf(tmp, sizeof tmp, "%s.tmp", file);
    FILE *fp = fopen(tmp, "w");
    if (!fp)
        return -1;
    for (size_t i = 0; i < nkeys; i++) {
        fprintf(fp, "%s[%s]\n", i ? "\n" : "", keys[i].path);
        for (size_t j = 0; j < keys[i].nvalues; j++) {
            reg_value *v = &keys[i].values[j];
            if (*v->name) {
                fputc('"', fp);
                for (const char *c = v->name; *c; c++)
                    fprintf(fp, (*c == '"' || *c == '\\') ? "\\%c" : "%c", *c);
                fputs("\"=", fp);
            } else {
                fputs("@=", fp);
            }
            if (v->type == REG_SZ) {
                wchar16 w[4096];
                char text[8192];
                size_t n = v->len / 2 < 4095 ? v->len / 2 : 4095;
                memcpy(w, v->data, n * 2);
                w[n] = 0;
                to_utf8(w, text, sizeof text);
                fputc('"', fp);
                for (const char *c = text; *c; c++)
                    fprintf(fp, (*c == '"' || *c == '\\') ? "\\%c" : "%c", *c);
                fputs("\"\n", fp);
            } else if (v->type == REG_DWORD && v->len == 4) {
                fprintf(fp, "dword:%08x\n", (unsigned)(v->data[0] | v->data[1] << 8 | v->data[2] << 16 | (uint32_t)v->data[3] << 24));
            } else {
                fputs("hex:", fp);
                for (uint32_t b = 0; b < v->len; b++)
                    fprintf(fp, b ? ",%02x" : "%02x", v->data[b]);
                fputc('\n', fp);
            }
        }
    }
    fclose(fp);
    return rename(tmp, file);
}

/* Open key handles: the predefined roots, or an index into handles plus HANDLE_BASE. */
#define HANDLE_BASE 0x1000u
static char **handles;
static size_t nhandles;

static const char *root_name(uint32_t h)
{
    switch (h) {
    case 0x80000000u: return "HKEY_CLASSES_ROOT";
    case 0x80000001u: return "HKEY_CURRENT_USER";
    case 0x80000002u: return "HKEY_LOCAL_MACHINE";
    case 0x80000003u: return "HKEY_USERS";
    default: return NULL;
    }
}

static const char *key_path(uint32_t h)
{
    const char *r = root_name(h);
    if (r)
        return r;
    if (h >= HANDLE_BASE && h - HANDLE_BASE < nhandles)
        return handles[h - HANDLE_BASE];
    return NULL;
}

/* True when a key of that path exists, or some key lies below it. */
static int key_known(const char *path)
{
    size_t n = strlen(path);
    if (!strchr(path, '\\'))
        return 1;
    for (size_t i = 0; i < nkeys; i++)
        if (strncasecmp(keys[i].path, path, n) == 0 && (keys[i].path[n] == 0 || keys[i].path[n] == '\\'))
            return 1;
    return 0;
}

static uint32_t new_handle(const char *path)
{
    size_t i;
    for (i = 0; i < nhandles && handles[i]; i++)
        ;
    if (i == nhandles) {
        char **nh = realloc(handles, (nhandles + 1) * sizeof *handles);
        if (!nh)
            return 0;
        handles = nh;
        nhandles++;
    }
    handles[i] = strdup(path);
    return HANDLE_BASE + (uint32_t)i;
}

/* Joins a key path and a subkey (UTF-16) into out; returns 0 on success. */
static int sub_path(uint32_t h, const wchar16 *sub, char *out, size_t cap)
{
    const char *base = key_path(h);
    char s[1024];
    if (!base || (sub && to_utf8(sub, s, sizeof s) != 0))
        return -1;
    char *p = sub ? s : (char *)"";
    while (*p == '\\')
        p++;
    size_t n = strlen(p);
    while (n && p[n - 1] == '\\')
        p[--n] = 0;
    snprintf(out, cap, *p ? "%s\\%s" : "%s", base, p);
    return 0;
}

/* Every registry entry point runs under the lock with the file freshly loaded. */
#define REG_ENTER() \
    pthread_mutex_lock(&lock); \
    if (reg_load() != 0) { pthread_mutex_unlock(&lock); return ERROR_DEVICE_NOT_CONNECTED; }
#define REG_LEAVE(rc) do { int32_t r_ = (rc); pthread_mutex_unlock(&lock); return r_; } while (0)

EXPORT int32_t CeRegOpenKeyEx(uint32_t hKey, const wchar16 *sub, int32_t opt, int32_t sam, uint32_t *phk)
{
    (void)opt; (void)sam;
    char path[2048];
    REG_ENTER();
    if (!phk || sub_path(hKey, sub, path, sizeof path) != 0)
        REG_LEAVE(ERROR_INVALID_HANDLE);
    if (!key_known(path))
        REG_LEAVE(ERROR_FILE_NOT_FOUND);
    *phk = new_handle(path);
    REG_LEAVE(*phk ? ERROR_SUCCESS : ERROR_INVALID_HANDLE);
}

EXPORT int32_t CeRegCreateKeyEx(uint32_t hKey, const wchar16 *sub, int32_t res, const wchar16 *cls,
                                int32_t opt, int32_t sam, int32_t sa, uint32_t *phk, uint32_t *disp)
{
    (void)res; (void)cls; (void)opt; (void)sam; (void)sa;
    char path[2048];
    REG_ENTER();
    if (!phk || sub_path(hKey, sub, path, sizeof path) != 0)
        REG_LEAVE(ERROR_INVALID_HANDLE);
    int existed = reg_find(path) != NULL;
    if (!existed && (!reg_add(path) || reg_save() != 0))
        REG_LEAVE(ERROR_INVALID_PARAMETER);
    if (disp)
        *disp = existed ? 2 : 1;
    *phk = new_handle(path);
    REG_LEAVE(ERROR_SUCCESS);
}

EXPORT int32_t CeRegCloseKey(uint32_t hKey)
{
    pthread_mutex_lock(&lock);
    int32_t rc = ERROR_SUCCESS;
    if (root_name(hKey))
        ;
    else if (hKey >= HANDLE_BASE && hKey - HANDLE_BASE < nhandles && handles[hKey - HANDLE_BASE]) {
        free(handles[hKey - HANDLE_BASE]);
        handles[hKey - HANDLE_BASE] = NULL;
    } else
        rc = ERROR_INVALID_HANDLE;
    pthread_mutex_unlock(&lock);
    return device_dir() ? rc : ERROR_DEVICE_NOT_CONNECTED;
}

static void name_of(const wchar16 *w, char *out, size_t cap)
{
    if (!w || to_utf8(w, out, cap) != 0)
        out[0] = 0;
}

EXPORT int32_t CeRegQueryValueEx(uint32_t hKey, const wchar16 *name, uint32_t res, uint32_t *type,
                                 uint8_t *data, uint32_t *cb)
{
    (void)res;
    char n[1024];
    REG_ENTER();
    const char *path = key_path(hKey);
    reg_key *k = path ? reg_find(path) : NULL;
    name_of(name, n, sizeof n);
    reg_value *v = k ? value_find(k, n) : NULL;
    if (!path)
        REG_LEAVE(ERROR_INVALID_HANDLE);
    if (!v)
        REG_LEAVE(ERROR_FILE_NOT_FOUND);
    if (type)
        *type = v->type;
    if (!cb)
        REG_LEAVE(data ? ERROR_INVALID_PARAMETER : ERROR_SUCCESS);
    if (data && *cb < v->len) {
        *cb = v->len;
        REG_LEAVE(ERROR_MORE_DATA);
    }
    if (data)
        memcpy(data, v->data, v->len);
    *cb = v->len;
    REG_LEAVE(ERROR_SUCCESS);
}

EXPORT int32_t CeRegSetValueEx(uint32_t hKey, const wchar16 *name, int32_t res, int32_t type,
                               const uint8_t *data, int32_t cb)
{
    (void)res;
    char n[1024];
    REG_ENTER();
    const char *path = key_path(hKey);
    reg_key *k = path ? reg_add(path) : NULL;
    name_of(name, n, sizeof n);
    if (!k || cb < 0 || (cb > 0 && !data))
        REG_LEAVE(ERROR_INVALID_PARAMETER);
    if (value_set(k, n, (uint32_t)type, data, (uint32_t)cb) != 0 || reg_save() != 0)
        REG_LEAVE(ERROR_INVALID_PARAMETER);
    REG_LEAVE(ERROR_SUCCESS);
}

/* Names of the keys directly below path, each once, in file order. */
static size_t child_names(const char *path, char **out, size_t cap)
{
    size_t n = 0, len = strlen(path);
    for (size_t i = 0; i < nkeys; i++) {
        const char *p = keys[i].path;
        if (strncasecmp(p, path, len) != 0 || p[len] != '\\')
            continue;
        p += len + 1;
        size_t cl = strcspn(p, "\\");
        int dup = 0;
        for (size_t j = 0; j < n && !dup; j++)
            dup = strlen(out[j]) == cl && strncasecmp(out[j], p, cl) == 0;
        if (!dup && n < cap)
            out[n++] = strndup(p, cl);
    }
    return n;
}

static void free_names(char **names, size_t n)
{
    for (size_t i = 0; i < n; i++)
        free(names[i]);
}

EXPORT int32_t CeRegQueryInfoKey(uint32_t hKey, wchar16 *cls, uint32_t *cchClass, uint32_t *res,
                                 uint32_t *subKeys, uint32_t *maxSubKeyLen, uint32_t *maxClassLen,
                                 uint32_t *values, uint32_t *maxValueNameLen, uint32_t *maxValueLen,
                                 uint32_t *secDesc, ce_filetime *lastWrite)
{
    (void)res;
    char *names[512];
    REG_ENTER();
    const char *path = key_path(hKey);
    if (!path)
        REG_LEAVE(ERROR_INVALID_HANDLE);
    reg_key *k = reg_find(path);
    size_t nsub = child_names(path, names, 512);
    uint32_t maxSub = 0, maxName = 0, maxLen = 0;
    for (size_t i = 0; i < nsub; i++) {
        wchar16 w[1024];
        uint32_t l = (uint32_t)to_utf16(names[i], w, 1024);
        maxSub = l > maxSub ? l : maxSub;
    }
    free_names(names, nsub);
    for (size_t i = 0; k && i < k->nvalues; i++) {
        wchar16 w[1024];
        uint32_t l = (uint32_t)to_utf16(k->values[i].name, w, 1024);
        maxName = l > maxName ? l : maxName;
        maxLen = k->values[i].len > maxLen ? k->values[i].len : maxLen;
    }
    if (cls && cchClass && *cchClass)
        cls[0] = 0;
    if (cchClass) *cchClass = 0;
    if (subKeys) *subKeys = (uint32_t)nsub;
    if (maxSubKeyLen) *maxSubKeyLen = maxSub;
    if (maxClassLen) *maxClassLen = 0;
    if (values) *values = k ? (uint32_t)k->nvalues : 0;
    if (maxValueNameLen) *maxValueNameLen = maxName;
    if (maxValueLen) *maxValueLen = maxLen;
    if (secDesc) *secDesc = 0;
    if (lastWrite) memset(lastWrite, 0, sizeof *lastWrite);
    REG_LEAVE(ERROR_SUCCESS);
}

EXPORT int32_t CeRegEnumValue(uint32_t hKey, uint32_t index, wchar16 *name, uint32_t *cchName,
                              uint32_t *res, uint32_t *type, uint8_t *data, uint32_t *cb)
{
    (void)res;
    REG_ENTER();
    const char *path = key_path(hKey);
    if (!path || !name || !cchName)
        REG_LEAVE(path ? ERROR_INVALID_PARAMETER : ERROR_INVALID_HANDLE);
    reg_key *k = reg_find(path);
    if (!k || index >= k->nvalues)
        REG_LEAVE(ERROR_NO_MORE_ITEMS);
    reg_value *v = &k->values[index];
    wchar16 w[1024];
    size_t l = to_utf16(v->name, w, 1024);
    if (l + 1 > *cchName)
        REG_LEAVE(ERROR_MORE_DATA);
    memcpy(name, w, (l + 1) * 2);
    *cchName = (uint32_t)l;
    if (type)
        *type = v->type;
    if (cb) {
        if (data && *cb < v->len) {
            *cb = v->len;
            REG_LEAVE(ERROR_MORE_DATA);
        }
        if (data)
            memcpy(data, v->data, v->len);
        *cb = v->len;
    }
    REG_LEAVE(ERROR_SUCCESS);
}

/* ---------------------------------------------------------------- remote calls */

#pragma pack(push, 1)
typedef struct {
    uint16_t year, month, dayOfWeek, day, hour, minute, second, millisecond;
} ce_systemtime;

typedef struct {
    ce_systemtime now;
    int32_t bias;
    wchar16 standardName[32];
    ce_systemtime standardDate;
    int32_t standardBias;
    wchar16 daylightName[32];
    ce_systemtime daylightDate;
    int32_t daylightBias;
    uint32_t timeZoneId;
} sk_clock;
#pragma pack(pop)

static void put_time(FILE *fp, const char *label, const ce_systemtime *t)
{
    fprintf(fp, "%s=%04u-%02u-%02u %02u:%02u:%02u.%03u\n", label, t->year, t->month, t->day,
            t->hour, t->minute, t->second, t->millisecond);
}

/* SKRapiSetClock: the device's clock is its clock.txt, rewritten with the time received. */
static int32_t set_clock(const sk_clock *c)
{
    char file[PATH_CAP], name[256];
    if (device_file("clock.txt", file, sizeof file) != 0)
        return ERROR_DEVICE_NOT_CONNECTED;
    FILE *fp = fopen(file, "w");
    if (!fp)
        return ERROR_INVALID_PARAMETER;
    wchar16 w[33];
    put_time(fp, "LocalTime", &c->now);
    fprintf(fp, "Bias=%d\n", c->bias);
    memcpy(w, c->standardName, 64);
    w[32] = 0;
    name_of(w, name, sizeof name);
    fprintf(fp, "StandardName=%s\n", name);
    put_time(fp, "StandardDate", &c->standardDate);
    fprintf(fp, "StandardBias=%d\n", c->standardBias);
    memcpy(w, c->daylightName, 64);
    name_of(w, name, sizeof name);
    fprintf(fp, "DaylightName=%s\n", name);
    put_time(fp, "DaylightDate", &c->daylightDate);
    fprintf(fp, "DaylightBias=%d\n", c->daylightBias);
    fprintf(fp, "TimeZoneId=%u\n", c->timeZoneId);
    fclose(fp);
    return ERROR_SUCCESS;
}

EXPORT int32_t CeRapiInvoke(const wchar16 *dll, const wchar16 *fn, uint32_t cbIn, const uint8_t *in,
                            uint32_t *cbOut, uint8_t **out, void *stream, uint32_t res)
{
    (void)stream; (void)res;
    char d[256], f[256];
    if (cbOut)
        *cbOut = 0;
    if (out)
        *out = NULL;
    name_of(dll, d, sizeof d);
    name_of(fn, f, sizeof f);
    int32_t rc;
    pthread_mutex_lock(&lock);
    if (!device_dir())
        rc = ERROR_DEVICE_NOT_CONNECTED;
    else if (strcasecmp(d, "MilalioCore.dll") != 0)
        rc = ERROR_MOD_NOT_FOUND;
    else if (strcmp(f, "SKRapiSetClock") != 0)
        rc = 127; /* ERROR_PROC_NOT_FOUND */
    else if (!in || cbIn < sizeof(sk_clock))
        rc = ERROR_INVALID_PARAMETER;
    else
        rc = set_clock((const sk_clock *)in);
    pthread_mutex_unlock(&lock);
    last_error = rc;
    return rc == ERROR_SUCCESS ? 0 : E_FAIL;
}
