/*
 * Stand-in for the Windows API functions that the heat-pump program calls through P/Invoke
 * (kernel32, user32, gdi32, shlwapi), doing the same work on Linux: an ini-file reader and
 * writer, the user's locale as an LCID, dlopen/dlclose for LoadLibrary/FreeLibrary, path
 * shortening, an X cursor made from cursor resource bytes, and a layered splash window drawn
 * with Xlib. Mono maps the DLL names to this library through <dllmap> entries in the
 * program's .config files. Strings are the UTF-8 char* that Mono passes for Ansi/Auto.
 * X11, Xcursor and libgdiplus are opened at run time, so no development headers are needed.
 * Each assembly with such imports needs the map in its own config file, e.g. GeoTSol.exe.config:
 *   <dllmap dll="i:kernel32.dll" target="libwinshim.so" os="!windows"/>   (also "i:kernel32",
 *   "i:user32.dll", "i:gdi32.dll", "i:shlwapi.dll"), and QuareTix.GeoTSol.Simulation.dll.config
 *   for "i:kernel32" (LoadLibrary/FreeLibrary).
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))

/* ---------- paths ---------- */

/* A Windows path as a Linux one: backslashes become slashes, and each part that doesn't exist
 * as written is looked up ignoring case. The result is malloc'ed. */
static char *native_path(const char *path)
{
    if (!path) return NULL;
    char *p = strdup(path);
    for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
    struct stat st;
    if (stat(p, &st) == 0) return p;

    char *out = malloc(strlen(p) + 2);
    out[0] = 0;
    const char *rest = p;
    if (*rest == '/') { strcpy(out, "/"); rest++; }
    while (*rest) {
        const char *slash = strchr(rest, '/');
        size_t len = slash ? (size_t)(slash - rest) : strlen(rest);
        char part[1024];
        if (len >= sizeof part) len = sizeof part - 1;
        memcpy(part, rest, len); part[len] = 0;
        char dirpath[4096];
        snprintf(dirpath, sizeof dirpath, "%s", out[0] ? out : ".");
        DIR *d = opendir(dirpath);
        if (d) {
            struct dirent *e;
            while ((e = readdir(d))) if (strcasecmp(e->d_name, part) == 0) { strcpy(part, e->d_name); break; }
            closedir(d);
        }
        size_t ol = strlen(out);
        if (ol > 0 && out[ol - 1] != '/') strcat(out, "/");
        strcat(out, part);
        rest = slash ? slash + 1 : rest + len;
    }
    free(p);
    return out;
}

/* ---------- kernel32: ini files ---------- */

typedef struct { char **lines; int count; } ini_file;

static void ini_load(const char *path, ini_file *ini)
{
    ini->lines = NULL; ini->count = 0;
    FILE *f = fopen(path, "rb");
    if (!f) return;
    char *line = NULL; size_t cap = 0; ssize_t n;
    while ((n = getline(&line, &cap, f)) >= 0) {
        while (n > 0 && (line[n - 1] == '\n' || line[n - 1] == '\r')) line[--n] = 0;
        ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
        ini->lines[ini->count++] = strdup(line);
    }
    free(line);
    fclose(f);
}

static void ini_free(ini_file *ini)
{
    for (int i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

static const char *skip_ws(const char *s) { while (*s == ' ' || *s == '\t') s++; return s; }

/* The section name of a "[name]" line (copied into buf), or 0. */
static int section_of(const char *line, char *buf, size_t size)
{
    const char *s = skip_ws(line);
    if (*s != '[') return 0;
    const char *end = strchr(s, ']');
    if (!end) return 0;
    s = skip_ws(s + 1);
    size_t len = (size_t)(end - s);
    while (len > 0 && (s[len - 1] == ' ' || s[len - 1] == '\t')) len--;
    if (len >= size) len = size - 1;
    memcpy(buf, s, len); buf[len] = 0;
    return 1;
}

/* Splits "key = value"; key and value are trimmed, value loses surrounding quotes. */
static int key_of(const char *line, char *key, size_t ksize, char *value, size_t vsize)
{
    const char *s = skip_ws(line);
    if (*s == ';' || *s == '#' || *s == '[' || *s == 0) return 0;
    const char *eq = strchr(s, '=');
    if (!eq) return 0;
    size_t kl = (size_t)(eq - s);
    while (kl > 0 && (s[kl - 1] == ' ' || s[kl - 1] == '\t')) kl--;
    if (kl >= ksize) kl = ksize - 1;
    memcpy(key, s, kl); key[kl] = 0;
    const char *v = skip_ws(eq + 1);
    size_t vl = strlen(v);
    while (vl > 0 && (v[vl - 1] == ' ' || v[vl - 1] == '\t')) vl--;
    if (vl >= 2 && ((v[0] == '"' && v[vl - 1] == '"') || (v[0] == '\'' && v[vl - 1] == '\''))) { v++; vl -= 2; }
    if (vl >= vsize) vl = vsize - 1;
    memcpy(value, v, vl); value[vl] = 0;
    return 1;
}

/* Copies text into the caller's buffer of size bytes, cut whole characters short to fit;
 * list mode ends every entry with NUL and the list with a second NUL. */
static int copy_out(char *buf, int size, const char *text)
{
    if (!buf || size <= 0) return 0;
    int len = (int)strlen(text);
    if (len > size - 1) {
        len = size - 1;
        while (len > 0 && ((unsigned char)text[len] & 0xC0) == 0x80) len--; /* no half UTF-8 character */
    }
    memcpy(buf, text, (size_t)len);
    buf[len] = 0;
    return len;
}

static int list_out(char *buf, int size, char **items, int count)
{
    if (!buf || size < 2) return 0;
    int pos = 0;
    for (int i = 0; i < count; i++) {
        int len = (int)strlen(items[i]);
        if (pos + len + 2 > size) { buf[pos] = 0; if (pos + 1 < size) buf[pos + 1] = 0; return size - 2; }
        memcpy(buf + pos, items[i], (size_t)len);
        pos += len;
        buf[pos++] = 0;
    }
    buf[pos] = 0;
    if (pos == 0 && size > 1) buf[1] = 0;
    return pos;
}

/* Reads a value (or, with key NULL, the key names of a section; with section NULL, the section
 * names). Returns the number of bytes copied without the closing NUL; a missing value gives the
 * default with trailing blanks removed. */
EXPORT int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                   char *buf, int size, const char *file)
{
    char *path = native_path(file);
    ini_file ini;
    ini_load(path ? path : "", &ini);
    free(path);
    char cur[1024] = "", k[1024], v[4096];
    int in = 0, result = -1;
    char **names = NULL; int n = 0;

    for (int i = 0; i < ini.count && result < 0; i++) {
        if (section_of(ini.lines[i], cur, sizeof cur)) {
            in = section && strcasecmp(cur, section) == 0;
            if (!section) { names = realloc(names, sizeof(char *) * (n + 1)); names[n++] = strdup(cur); }
            continue;
        }
        if (!in || !key_of(ini.lines[i], k, sizeof k, v, sizeof v)) continue;
        if (!key) { names = realloc(names, sizeof(char *) * (n + 1)); names[n++] = strdup(k); }
        else if (strcasecmp(k, key) == 0) result = copy_out(buf, size, v);
    }
    if (!section || !key) result = list_out(buf, size, names, n);
    else if (result < 0) {
        char d[4096];
        snprintf(d, sizeof d, "%s", def ? def : "");
        size_t dl = strlen(d);
        while (dl > 0 && d[dl - 1] == ' ') d[--dl] = 0;
        result = copy_out(buf, size, d);
    }
    for (int i = 0; i < n; i++) free(names[i]);
    free(names);
    ini_free(&ini);
    return result;
}

EXPORT int GetPrivateProfileStringA(const char *s, const char *k, const char *d, char *b, int n, const char *f)
{
    return GetPrivateProfileString(s, k, d, b, n, f);
}

/* Sets a value, adding the section or key when missing; value NULL deletes the key, key NULL
 * deletes the whole section. The file is made if it doesn't exist. Returns 1, or 0 on failure. */
EXPORT long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    if (!section || !file) return 0;
    char *path = native_path(file);
    ini_file ini;
    ini_load(path, &ini);
    FILE *f = NULL;
    char cur[1024] = "", k[1024], v[4096];
    int in = 0, found_section = 0, done = 0, last_in_section = -1;
    char **out = malloc(sizeof(char *) * (ini.count + 3));
    int m = 0;

    for (int i = 0; i < ini.count; i++) {
        const char *line = ini.lines[i];
        if (section_of(line, cur, sizeof cur)) {
            if (in && !done && key && value) { /* key was not in the section: add it at its end */
                char *nl = malloc(strlen(key) + strlen(value) + 2);
                sprintf(nl, "%s=%s", key, value);
                /* insert after the last non-empty line of the section */
                int at = last_in_section + 1;
                memmove(out + at + 1, out + at, sizeof(char *) * (size_t)(m - at));
                out[at] = nl; m++;
                done = 1;
            }
            in = strcasecmp(cur, section) == 0;
            if (in) { found_section = 1; last_in_section = m; }
            if (in && !key) { done = 1; continue; } /* drop the section header */
            out[m++] = strdup(line);
            continue;
        }
        if (in && !key) continue; /* drop the section's lines */
        if (in && key_of(line, k, sizeof k, v, sizeof v) && strcasecmp(k, key) == 0) {
            done = 1;
            if (!value) continue;
            char *nl = malloc(strlen(k) + strlen(value) + 2);
            sprintf(nl, "%s=%s", k, value);
            out[m++] = nl;
            last_in_section = m - 1;
            continue;
        }
        out[m++] = strdup(line);
        if (in && *skip_ws(line)) last_in_section = m - 1;
    }
    out = realloc(out, sizeof(char *) * (size_t)(m + 3));
    if (in && !done && key && value) {
        char *nl = malloc(strlen(key) + strlen(value) + 2);
        sprintf(nl, "%s=%s", key, value);
        int at = last_in_section + 1;
        memmove(out + at + 1, out + at, sizeof(char *) * (size_t)(m - at));
        out[at] = nl; m++;
        done = 1;
    }
    if (!found_section && key && value) {
        char *h = malloc(strlen(section) + 3);
        sprintf(h, "[%s]", section);
        out[m++] = h;
        char *nl = malloc(strlen(key) + strlen(value) + 2);
        sprintf(nl, "%s=%s", key, value);
        out[m++] = nl;
    }

    long ok = 0;
    f = fopen(path, "wb");
    if (f) {
        for (int i = 0; i < m; i++) fprintf(f, "%s\r\n", out[i]);
        ok = fclose(f) == 0;
    }
    for (int i = 0; i < m; i++) free(out[i]);
    free(out);
    ini_free(&ini);
    free(path);
    return ok;
}

EXPORT long WritePrivateProfileStringA(const char *s, const char *k, const char *v, const char *f)
{
    return WritePrivateProfileString(s, k, v, f);
}

/* ---------- kernel32: locale and libraries ---------- */

static const struct { const char *name; int lcid; } lcids[] = {
    {"de_DE", 0x0407}, {"de_AT", 0x0C07}, {"de_CH", 0x0807}, {"de_LU", 0x1007}, {"de", 0x0407},
    {"en_US", 0x0409}, {"en_GB", 0x0809}, {"en_AU", 0x0C09}, {"en_CA", 0x1009}, {"en_IE", 0x1809}, {"en", 0x0409},
    {"fr_FR", 0x040C}, {"fr_BE", 0x080C}, {"fr_CH", 0x100C}, {"fr", 0x040C},
    {"it_IT", 0x0410}, {"it_CH", 0x0810}, {"it", 0x0410},
    {"es_ES", 0x0C0A}, {"es", 0x0C0A}, {"nl_NL", 0x0413}, {"nl_BE", 0x0813}, {"nl", 0x0413},
    {"pl_PL", 0x0415}, {"cs_CZ", 0x0405}, {"ro_RO", 0x0418}, {"pt_PT", 0x0816}, {"pt_BR", 0x0416},
    {"da_DK", 0x0406}, {"sv_SE", 0x041D}, {"fi_FI", 0x040B}, {"nb_NO", 0x0414}, {"hu_HU", 0x040E},
    {"sk_SK", 0x041B}, {"sl_SI", 0x0424}, {"hr_HR", 0x041A}, {"tr_TR", 0x041F}, {"ru_RU", 0x0419},
    {"el_GR", 0x0408}, {"bg_BG", 0x0402}, {"uk_UA", 0x0422}, {"zh_CN", 0x0804}, {"ja_JP", 0x0411},
};

/* The user's format locale (LC_ALL, LC_NUMERIC or LANG, e.g. "de_DE.UTF-8") as a Windows LCID;
 * "C"/"POSIX" or an unknown one gives en-US. */
EXPORT int GetUserDefaultLCID(void)
{
    const char *names[] = {"LC_ALL", "LC_NUMERIC", "LANG"};
    const char *loc = NULL;
    for (int i = 0; i < 3 && !loc; i++) { const char *v = getenv(names[i]); if (v && *v) loc = v; }
    if (!loc) return 0x0409;
    char l[32];
    size_t len = strcspn(loc, ".@");
    if (len >= sizeof l) len = sizeof l - 1;
    memcpy(l, loc, len); l[len] = 0;
    for (size_t i = 0; i < sizeof lcids / sizeof lcids[0]; i++)
        if (strcmp(lcids[i].name, l) == 0) return lcids[i].lcid;
    l[strcspn(l, "_")] = 0;
    for (size_t i = 0; i < sizeof lcids / sizeof lcids[0]; i++)
        if (strcmp(lcids[i].name, l) == 0) return lcids[i].lcid;
    return 0x0409;
}

/* Loads a library by its (Windows) path. For "x.dll" that isn't there, the Linux builds
 * "libx.so" and "x.so" beside it are tried. NULL when none loads. */
EXPORT void *LoadLibrary(const char *name)
{
    if (!name) return NULL;
    char *path = native_path(name);
    void *h = dlopen(path, RTLD_NOW | RTLD_GLOBAL);
    size_t len = strlen(path);
    if (!h && len > 4 && strcasecmp(path + len - 4, ".dll") == 0) {
        char *slash = strrchr(path, '/');
        const char *base = slash ? slash + 1 : path;
        size_t dirlen = (size_t)(base - path), stem = strlen(base) - 4;
        char *alt = malloc(len + 16);
        sprintf(alt, "%.*slib%.*s.so", (int)dirlen, path, (int)stem, base);
        h = dlopen(alt, RTLD_NOW | RTLD_GLOBAL);
        if (!h) {
            /* the same name ignoring case, e.g. TSolInterface.dll -> libtsolinterface.so */
            for (size_t i = dirlen; alt[i]; i++) alt[i] = (char)tolower((unsigned char)alt[i]);
            h = dlopen(alt, RTLD_NOW | RTLD_GLOBAL);
        }
        if (!h) {
            sprintf(alt, "%.*s%.*s.so", (int)dirlen, path, (int)stem, base);
            h = dlopen(alt, RTLD_NOW | RTLD_GLOBAL);
        }
        free(alt);
    }
    free(path);
    return h;
}

EXPORT void *LoadLibraryA(const char *name) { return LoadLibrary(name); }

EXPORT int FreeLibrary(void *handle) { return handle && dlclose(handle) == 0; }

/* ---------- shlwapi ---------- */

static int utf8_chars(const char *s, size_t bytes)
{
    int n = 0;
    for (size_t i = 0; i < bytes; i++) if (((unsigned char)s[i] & 0xC0) != 0x80) n++;
    return n;
}

/* Shortens a path to at most max-1 characters by putting "..." in place of the folders before
 * the file name, e.g. "/home/u/Projekte/Haus/a.gtprj" -> "/home/u/...\/a.gtprj". */
EXPORT int PathCompactPathEx(char *out, const char *src, unsigned int max, unsigned int flags)
{
    (void)flags;
    if (!out || !src || max == 0) return 0;
    size_t len = strlen(src);
    if ((unsigned)utf8_chars(src, len) < max) { memcpy(out, src, len + 1); return 1; }
    const char *sep = NULL;
    for (const char *c = src; *c; c++) if (*c == '/' || *c == '\\') sep = c;
    const char *file = sep ? sep : src;               /* keeps its separator */
    int filechars = utf8_chars(file, strlen(file));
    int room = (int)max - 1 - 3 - filechars;            /* characters left for the beginning */
    if (room < 0) {
        /* even the file name is too long: "..." and the end of the name */
        int keep = (int)max - 1 - 3;
        if (keep < 0) keep = 0;
        const char *e = src + len;
        int got = 0;
        while (e > src && got < keep) { e--; if (((unsigned char)*e & 0xC0) != 0x80) got++; }
        sprintf(out, "...%s", e);
        return 1;
    }
    size_t b = 0; int got = 0;
    while (b < len && got < room) { b++; while (b < len && ((unsigned char)src[b] & 0xC0) == 0x80) b++; got++; }
    sprintf(out, "%.*s...%s", (int)b, src, file);
    return 1;
}

EXPORT int PathCompactPathExA(char *o, const char *s, unsigned int m, unsigned int f) { return PathCompactPathEx(o, s, m, f); }

/* ---------- X11 helpers (opened at run time) ---------- */

typedef struct {
    unsigned int version, size, width, height, xhot, yhot, delay;
    unsigned int *pixels;
} XcursorImageRec;

static void *x11, *xcursor;
static void *display;
static void *(*pXOpenDisplay)(const char *);
static int (*pXFlush)(void *);

static int open_display(void)
{
    if (display) return 1;
    if (!x11) x11 = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    if (!x11) return 0;
    pXOpenDisplay = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
    pXFlush = (int (*)(void *))dlsym(x11, "XFlush");
    if (!pXOpenDisplay || !pXFlush) return 0;
    display = pXOpenDisplay(NULL);
    return display != NULL;
}

static uint32_t rd32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t rd16(const uint8_t *p) { return (uint16_t)(p[0] | p[1] << 8); }

/* ---------- user32 ---------- */

/* Makes an X cursor from cursor resource bytes (hot spot, then a DIB with colour and mask
 * rows; a whole .cur file is accepted too). Returns the X cursor id, or NULL. */
EXPORT void *CreateIconFromResource(const uint8_t *bits, uint32_t size, int icon, uint32_t version)
{
    (void)version;
    if (!bits || size < 44) return NULL;
    unsigned xhot = 0, yhot = 0;
    if (rd16(bits) == 0 && rd16(bits + 2) == 2 && rd16(bits + 4) >= 1 && size >= 22) {
        /* a .cur file: the first entry's hot spot and image */
        xhot = rd16(bits + 10); yhot = rd16(bits + 12);
        uint32_t off = rd32(bits + 18);
        if (off >= size) return NULL;
        bits += off; size -= off;
    } else if (!icon) {
        xhot = rd16(bits); yhot = rd16(bits + 2);
        bits += 4; size -= 4;
    }
    if (size < 40 || rd32(bits) < 40) return NULL;
    int32_t w = (int32_t)rd32(bits + 4), h2 = (int32_t)rd32(bits + 8);
    int bpp = rd16(bits + 14);
    uint32_t colors = rd32(bits + 32);
    if (w <= 0 || h2 <= 0 || w > 256) return NULL;
    int h = h2 / 2;
    if (bpp <= 8 && colors == 0) colors = 1u << bpp;
    if (bpp > 8) colors = 0;
    const uint8_t *palette = bits + rd32(bits);
    const uint8_t *xor = palette + 4 * colors;
    size_t xstride = (size_t)((w * bpp + 31) / 32) * 4, astride = (size_t)((w + 31) / 32) * 4;
    const uint8_t *and = xor + xstride * (size_t)h;
    if ((size_t)(and - bits) + astride * (size_t)h > size) return NULL;

    if (!open_display()) return NULL;
    if (!xcursor) xcursor = dlopen("libXcursor.so.1", RTLD_NOW);
    if (!xcursor) return NULL;
    XcursorImageRec *(*create)(int, int) = (XcursorImageRec *(*)(int, int))dlsym(xcursor, "XcursorImageCreate");
    unsigned long (*load)(void *, XcursorImageRec *) = (unsigned long (*)(void *, XcursorImageRec *))dlsym(xcursor, "XcursorImageLoadCursor");
    void (*destroy)(XcursorImageRec *) = (void (*)(XcursorImageRec *))dlsym(xcursor, "XcursorImageDestroy");
    if (!create || !load || !destroy) return NULL;
    XcursorImageRec *img = create(w, h);
    if (!img) return NULL;
    img->xhot = xhot < (unsigned)w ? xhot : 0;
    img->yhot = yhot < (unsigned)h ? yhot : 0;

    int has_alpha = 0;
    if (bpp == 32)
        for (int y = 0; y < h && !has_alpha; y++)
            for (int x = 0; x < w; x++) if (xor[y * xstride + x * 4 + 3]) { has_alpha = 1; break; }
    for (int y = 0; y < h; y++) {
        const uint8_t *row = xor + (size_t)(h - 1 - y) * xstride;          /* rows go bottom-up */
        const uint8_t *mrow = and + (size_t)(h - 1 - y) * astride;
        for (int x = 0; x < w; x++) {
            uint32_t r, g, b, a;
            if (bpp == 32 || bpp == 24) {
                const uint8_t *p = row + x * (bpp / 8);
                b = p[0]; g = p[1]; r = p[2]; a = bpp == 32 && has_alpha ? p[3] : 255;
            } else {
                int idx = bpp == 8 ? row[x] : bpp == 4 ? (row[x / 2] >> (x % 2 ? 0 : 4)) & 15 : (row[x / 8] >> (7 - x % 8)) & 1;
                const uint8_t *c = palette + 4 * idx;
                b = c[0]; g = c[1]; r = c[2]; a = 255;
            }
            if (!has_alpha && ((mrow[x / 8] >> (7 - x % 8)) & 1)) a = 0;   /* mask bit set: transparent */
            img->pixels[y * w + x] = a << 24 | (r * a / 255) << 16 | (g * a / 255) << 8 | (b * a / 255);
        }
    }
    unsigned long cursor = load(display, img);
    destroy(img);
    pXFlush(display);
    return (void *)cursor;
}

/* Device contexts: a small record of what is selected into them. */
typedef struct { uint32_t magic; void *selected; } shim_dc;
#define DC_MAGIC 0x44435348u

EXPORT void *GetDC(void *hwnd)
{
    (void)hwnd;
    shim_dc *dc = calloc(1, sizeof *dc);
    dc->magic = DC_MAGIC;
    return dc;
}

EXPORT int ReleaseDC(void *hwnd, void *hdc)
{
    (void)hwnd;
    shim_dc *dc = hdc;
    if (!dc || dc->magic != DC_MAGIC) return 0;
    dc->magic = 0;
    free(dc);
    return 1;
}

/* ---------- gdi32 ---------- */

EXPORT void *CreateCompatibleDC(void *hdc) { return GetDC(hdc); }
EXPORT int DeleteDC(void *hdc) { return ReleaseDC(NULL, hdc); }

EXPORT void *SelectObject(void *hdc, void *obj)
{
    shim_dc *dc = hdc;
    if (!dc || dc->magic != DC_MAGIC) return NULL;
    void *old = dc->selected;
    dc->selected = obj;
    return old;
}

/* Under Mono an HBITMAP (Bitmap.GetHbitmap) is a libgdiplus image; deleting it disposes it. */
static void *gdip;
static int (*pGdipDisposeImage)(void *);
static int (*pGdipGetPixel)(void *, int, int, uint32_t *);
static int (*pGdipWidth)(void *, unsigned *);
static int (*pGdipHeight)(void *, unsigned *);

static int open_gdiplus(void)
{
    if (!gdip) gdip = dlopen("libgdiplus.so.0", RTLD_NOW);
    if (!gdip) gdip = dlopen("libgdiplus.so", RTLD_NOW);
    if (!gdip) return 0;
    pGdipDisposeImage = (int (*)(void *))dlsym(gdip, "GdipDisposeImage");
    pGdipGetPixel = (int (*)(void *, int, int, uint32_t *))dlsym(gdip, "GdipBitmapGetPixel");
    pGdipWidth = (int (*)(void *, unsigned *))dlsym(gdip, "GdipGetImageWidth");
    pGdipHeight = (int (*)(void *, unsigned *))dlsym(gdip, "GdipGetImageHeight");
    return pGdipDisposeImage && pGdipGetPixel && pGdipWidth && pGdipHeight;
}

EXPORT int DeleteObject(void *obj)
{
    if (!obj || !open_gdiplus()) return 0;
    return pGdipDisposeImage(obj) == 0;
}

typedef struct { int x, y; } POINT_;
typedef struct { int cx, cy; } SIZE_;
typedef struct { uint8_t op, flags, constant_alpha, alpha_format; } BLENDFUNCTION_;

/* Shows the bitmap selected into hdcSrc in the window: its pixels, blended over white by their
 * alpha times the constant alpha (the plain X window has no alpha of its own), are put into the
 * window. The window keeps its place: under Mono the handle is the client window inside the
 * frame, and the callers pass the form's own position. Returns 1, or 0. */
EXPORT int UpdateLayeredWindow(void *hwnd, void *hdcDst, POINT_ *dst, SIZE_ *size, void *hdcSrc,
                               POINT_ *src, int key, BLENDFUNCTION_ *blend, int flags)
{
    (void)hdcDst; (void)dst; (void)key; (void)flags;
    shim_dc *dc = hdcSrc;
    if (!hwnd || !dc || dc->magic != DC_MAGIC || !dc->selected || !open_gdiplus() || !open_display()) return 0;
    unsigned bw = 0, bh = 0;
    pGdipWidth(dc->selected, &bw);
    pGdipHeight(dc->selected, &bh);
    int w = size ? size->cx : (int)bw, h = size ? size->cy : (int)bh;
    int sx = src ? src->x : 0, sy = src ? src->y : 0;
    if (w <= 0 || h <= 0) return 0;

    int (*defScreen)(void *) = (int (*)(void *))dlsym(x11, "XDefaultScreen");
    void *(*defVisual)(void *, int) = (void *(*)(void *, int))dlsym(x11, "XDefaultVisual");
    int (*defDepth)(void *, int) = (int (*)(void *, int))dlsym(x11, "XDefaultDepth");
    void *(*createImage)(void *, void *, unsigned, int, int, char *, unsigned, unsigned, int, int) =
        (void *(*)(void *, void *, unsigned, int, int, char *, unsigned, unsigned, int, int))dlsym(x11, "XCreateImage");
    int (*putImage)(void *, unsigned long, void *, void *, int, int, int, int, unsigned, unsigned) =
        (int (*)(void *, unsigned long, void *, void *, int, int, int, int, unsigned, unsigned))dlsym(x11, "XPutImage");
    int (*destroyImage)(void *) = (int (*)(void *))dlsym(x11, "XDestroyImage");
    void *(*createGC)(void *, unsigned long, unsigned long, void *) = (void *(*)(void *, unsigned long, unsigned long, void *))dlsym(x11, "XCreateGC");
    int (*freeGC)(void *, void *) = (int (*)(void *, void *))dlsym(x11, "XFreeGC");
    if (!defScreen || !defVisual || !defDepth || !createImage || !putImage || !destroyImage || !createGC || !freeGC) return 0;

    int screen = defScreen(display);
    if (defDepth(display, screen) < 24) return 0;
    unsigned long window = (unsigned long)hwnd;

    unsigned ca = blend ? blend->constant_alpha : 255;
    uint32_t *data = malloc((size_t)w * (size_t)h * 4);
    for (int y = 0; y < h; y++)
        for (int x = 0; x < w; x++) {
            uint32_t argb = 0;
            if (sx + x < (int)bw && sy + y < (int)bh) pGdipGetPixel(dc->selected, sx + x, sy + y, &argb);
            unsigned a = (argb >> 24) * ca / 255;
            unsigned r = ((argb >> 16) & 255) * a / 255 + 255 * (255 - a) / 255;
            unsigned g = ((argb >> 8) & 255) * a / 255 + 255 * (255 - a) / 255;
            unsigned b = (argb & 255) * a / 255 + 255 * (255 - a) / 255;
            data[y * w + x] = r << 16 | g << 8 | b;
        }
    /* ZPixmap = 2; 32 bits per pixel, 32-bit padding */
    void *image = createImage(display, defVisual(display, screen), 24, 2, 0, (char *)data, (unsigned)w, (unsigned)h, 32, 0);
    if (!image) { free(data); return 0; }
    void *gc = createGC(display, window, 0, NULL);
    putImage(display, window, gc, image, 0, 0, 0, 0, (unsigned)w, (unsigned)h);
    freeGC(display, gc);
    destroyImage(image); /* frees data too */
    pXFlush(display);
    return 1;
}
