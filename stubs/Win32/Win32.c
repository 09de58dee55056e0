/*
 * Stands in for the Windows functions the program calls through P/Invoke: user32
 * CreateIconFromResource (the wait cursor built from resource bytes) and kernel32
 * GetPrivateProfileString (reading INI files), in its ANSI and Unicode forms.
 * App.config maps user32/kernel32 to this library with <dllmap>.
 */
#include <ctype.h>
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* ---- user32: CreateIconFromResource ------------------------------------------------------- */

/* The X11 calls are looked up at run time, so the library builds without the X11 headers. */
typedef struct { unsigned long pixel; unsigned short red, green, blue; char flags, pad; } XColor;
typedef void *(*XOpenDisplayFn)(const char *);
typedef unsigned long (*XDefaultRootWindowFn)(void *);
typedef unsigned long (*XCreateBitmapFromDataFn)(void *, unsigned long, const char *, unsigned, unsigned);
typedef unsigned long (*XCreatePixmapCursorFn)(void *, unsigned long, unsigned long, XColor *, XColor *, unsigned, unsigned);
typedef int (*XFreePixmapFn)(void *, unsigned long);
typedef int (*XSyncFn)(void *, int);

static void *display;

static uint32_t le32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t le16(const uint8_t *p) { return p[0] | p[1] << 8; }

/*
 * The bytes are an RT_CURSOR resource (hotspot words, then a DIB whose height counts the XOR and
 * the AND mask) or, with fIcon set, an RT_ICON resource (the DIB alone, hotspot in the middle).
 * Monochrome DIBs become an X cursor on the display the program draws on; its id is the handle.
 */
void *CreateIconFromResource(const uint8_t *bits, uint32_t size, int fIcon, uint32_t ver)
{
    (void)ver;
    const uint8_t *dib = fIcon ? bits : bits + 4;
    if (!bits || size < (uint32_t)(dib - bits) + 40 + 8) return NULL;
    int32_t w = (int32_t)le32(dib + 4), h = (int32_t)le32(dib + 8) / 2;
    uint32_t colors = le32(dib + 32) ? le32(dib + 32) : 2;
    if (le16(dib + 14) != 1 || w <= 0 || h <= 0) return NULL;
    uint32_t stride = ((uint32_t)w + 31) / 32 * 4, xbm = ((uint32_t)w + 7) / 8;
    const uint8_t *xor_mask = dib + le32(dib) + colors * 4, *and_mask = xor_mask + stride * h;
    if (and_mask + stride * h > bits + size) return NULL;
    unsigned hx = fIcon ? w / 2 : le16(bits), hy = fIcon ? h / 2 : le16(bits + 2);

    static void *x11;
    if (!x11 && !(x11 = dlopen("libX11.so.6", RTLD_NOW))) return NULL;
    if (!display && !(display = ((XOpenDisplayFn)dlsym(x11, "XOpenDisplay"))(NULL))) return NULL;

    /* X bitmaps run top-down with the lowest bit first; DIB rows run bottom-up, highest bit first.
       Shown pixels are those with a clear AND bit; the XOR bit picks white over black. */
    char *src = calloc(xbm * h, 1), *msk = calloc(xbm * h, 1);
    for (int y = 0; y < h; y++)
        for (int x = 0; x < w; x++) {
            uint32_t at = (h - 1 - y) * stride + x / 8;
            int bit = 0x80 >> (x % 8);
            if (xor_mask[at] & bit) src[y * xbm + x / 8] |= 1 << (x % 8);
            if (!(and_mask[at] & bit)) msk[y * xbm + x / 8] |= 1 << (x % 8);
        }
    unsigned long root = ((XDefaultRootWindowFn)dlsym(x11, "XDefaultRootWindow"))(display);
    XCreateBitmapFromDataFn bitmap = (XCreateBitmapFromDataFn)dlsym(x11, "XCreateBitmapFromData");
    unsigned long srcPixmap = bitmap(display, root, src, w, h), mskPixmap = bitmap(display, root, msk, w, h);
    XColor white = { 0, 0xffff, 0xffff, 0xffff, 7, 0 }, black = { 0, 0, 0, 0, 7, 0 };
    unsigned long cursor = ((XCreatePixmapCursorFn)dlsym(x11, "XCreatePixmapCursor"))(
        display, srcPixmap, mskPixmap, &white, &black, hx, hy);
    XFreePixmapFn freePixmap = (XFreePixmapFn)dlsym(x11, "XFreePixmap");
    freePixmap(display, srcPixmap);
    freePixmap(display, mskPixmap);
    ((XSyncFn)dlsym(x11, "XSync"))(display, 0);
    free(src);
    free(msk);
    return (void *)cursor;
}

/* ---- kernel32: GetPrivateProfileString ----------------------------------------------------- */

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Finds key in [section] of the INI file; names compare without case and surrounding blanks.
   Gives a copy of the value without surrounding blanks and quotes, or NULL. */
static char *profile_value(const char *section, const char *key, const char *file)
{
    char path[4096], sec[1024], name[1024], line[4096], *found = NULL;
    snprintf(path, sizeof path, "%s", file);
    snprintf(sec, sizeof sec, "%s", section);
    snprintf(name, sizeof name, "%s", key);
    char *want_section = trim(sec), *want_key = trim(name);
    for (char *p = path; *p; p++)
        if (*p == '\\') *p = '/';
    FILE *f = fopen(path, "rb");
    int in_section = 0;
    while (f && !found && fgets(line, sizeof line, f)) {
        char *s = trim(line);
        if (!strncmp(s, "\xef\xbb\xbf", 3)) s = trim(s + 3);
        if (*s == '[') {
            char *end = strchr(s, ']');
            if (end) *end = 0;
            in_section = !strcasecmp(trim(s + 1), want_section);
        } else if (in_section && *s != ';' && strchr(s, '=')) {
            char *eq = strchr(s, '=');
            *eq = 0;
            if (!strcasecmp(trim(s), want_key)) {
                char *v = trim(eq + 1);
                size_t n = strlen(v);
                if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) {
                    v[n - 1] = 0;
                    v++;
                }
                found = strdup(v);
            }
        }
    }
    if (f) fclose(f);
    return found;
}

uint32_t GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                                  char *ret, uint32_t size, const char *file)
{
    if (!ret || !size) return 0;
    char *value = section && key && file ? profile_value(section, key, file) : NULL;
    const char *text = value ? value : def ? def : "";
    size_t n = strlen(text);
    if (!value)
        while (n && text[n - 1] == ' ') n--;
    if (n > size - 1) {
        n = size - 1;
        while (n && ((unsigned char)text[n] & 0xc0) == 0x80) n--;   /* keep UTF-8 characters whole */
    }
    memcpy(ret, text, n);
    ret[n] = 0;
    free(value);
    return (uint32_t)n;
}

/* UTF-16 to UTF-8; the result is freed by the caller. */
static char *to_utf8(const uint16_t *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xd800 && c < 0xdc00 && s[i + 1] >= 0xdc00 && s[i + 1] < 0xe000)
            c = 0x10000 + ((c - 0xd800) << 10) + (s[++i] - 0xdc00);
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xc0 | c >> 6; *o++ = 0x80 | (c & 0x3f); }
        else if (c < 0x10000) { *o++ = 0xe0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3f); *o++ = 0x80 | (c & 0x3f); }
        else { *o++ = 0xf0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3f); *o++ = 0x80 | (c >> 6 & 0x3f); *o++ = 0x80 | (c & 0x3f); }
    }
    *o = 0;
    return out;
}

uint32_t GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *def,
                                  uint16_t *ret, uint32_t size, const uint16_t *file)
{
    if (!ret || !size) return 0;
    char *s = to_utf8(section), *k = to_utf8(key), *d = to_utf8(def), *f = to_utf8(file);
    size_t cap = (size_t)size * 4 + 4;
    char *text = malloc(cap);
    GetPrivateProfileStringA(s, k, d, text, (uint32_t)cap, f);
    /* UTF-8 to UTF-16; a byte that is no UTF-8 (an ANSI file) is taken as Latin-1. */
    uint32_t n = 0;
    for (const uint8_t *p = (const uint8_t *)text; *p && n < size - 1;) {
        uint32_t c = *p, len = 1;
        if (c >= 0xc0 && c < 0xe0 && (p[1] & 0xc0) == 0x80)
            c = (c & 0x1f) << 6 | (p[1] & 0x3f), len = 2;
        else if (c >= 0xe0 && c < 0xf0 && (p[1] & 0xc0) == 0x80 && (p[2] & 0xc0) == 0x80)
            c = (c & 0x0f) << 12 | (p[1] & 0x3f) << 6 | (p[2] & 0x3f), len = 3;
        else if (c >= 0xf0 && (p[1] & 0xc0) == 0x80 && (p[2] & 0xc0) == 0x80 && (p[3] & 0xc0) == 0x80)
            c = (c & 0x07) << 18 | (p[1] & 0x3f) << 12 | (p[2] & 0x3f) << 6 | (p[3] & 0x3f), len = 4;
        if (c >= 0x10000) {
            if (n + 2 > size - 1) break;
            ret[n++] = 0xd800 + ((c - 0x10000) >> 10);
            ret[n++] = 0xdc00 + ((c - 0x10000) & 0x3ff);
        } else
            ret[n++] = c;
        p += len;
    }
    ret[n] = 0;
    free(s); free(k); free(d); free(f); free(text);
    return n;
}
