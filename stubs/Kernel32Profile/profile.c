/*
 * Stand-in for the Windows KERNEL32 profile (INI file) functions, for running
 * BRARINIA.ZENRELIA.EBLWeb.Utility's IniFileClass under Mono on Linux. Only the entry points that
 * IniFileClass calls are here. Ansi strings arrive as UTF-8 (Mono's marshalling), W strings as
 * UTF-16. Files are read and written whole; sections and keys match case-insensitively, values are
 * trimmed and lose one pair of enclosing quotes, new lines are written with CRLF.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **line; size_t count, cap; } lines_t;

static void add_line(lines_t *l, size_t at, const char *text, size_t len)
{
    if (l->count == l->cap) {
        l->cap = l->cap ? l->cap * 2 : 16;
        l->line = realloc(l->line, l->cap * sizeof(char *));
    }
    memmove(l->line + at + 1, l->line + at, (l->count - at) * sizeof(char *));
    l->line[at] = strndup(text, len);
    l->count++;
}

static void remove_line(lines_t *l, size_t at)
{
    free(l->line[at]);
    memmove(l->line + at, l->line + at + 1, (l->count - at - 1) * sizeof(char *));
    l->count--;
}

static void free_lines(lines_t *l)
{
    for (size_t i = 0; i < l->count; i++) free(l->line[i]);
    free(l->line);
}

static lines_t read_lines(const char *file)
{
    lines_t l = { 0 };
    FILE *f = fopen(file, "rb");
    if (!f) return l;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    n = (long)fread(buf, 1, n, f);
    fclose(f);
    buf[n] = 0;
    char *p = buf;
    while (*p) {
        char *e = strchr(p, '\n');
        size_t len = e ? (size_t)(e - p) : strlen(p);
        size_t keep = len;
        if (keep > 0 && p[keep - 1] == '\r') keep--;
        add_line(&l, l.count, p, keep);
        p += len + (e ? 1 : 0);
    }
    free(buf);
    return l;
}

static int write_lines(const char *file, lines_t *l)
{
    FILE *f = fopen(file, "wb");
    if (!f) return 0;
    for (size_t i = 0; i < l->count; i++) fprintf(f, "%s\r\n", l->line[i]);
    return fclose(f) == 0;
}

/* Copies the trimmed text s[0..len) into a fresh string. */
static char *trimmed(const char *s, size_t len)
{
    while (len && isspace((unsigned char)*s)) { s++; len--; }
    while (len && isspace((unsigned char)s[len - 1])) len--;
    return strndup(s, len);
}

/* Section name of a "[name]" line, or NULL. */
static char *section_of(const char *line)
{
    while (isspace((unsigned char)*line)) line++;
    if (*line != '[') return NULL;
    const char *end = strchr(line, ']');
    if (!end) return NULL;
    return trimmed(line + 1, end - line - 1);
}

/* Key name of a "key=value" line (NULL for blank and comment lines); *value gets the value. */
static char *key_of(const char *line, char **value)
{
    const char *s = line;
    while (isspace((unsigned char)*s)) s++;
    if (!*s || *s == ';' || *s == '[') return NULL;
    const char *eq = strchr(s, '=');
    if (value) {
        *value = eq ? trimmed(eq + 1, strlen(eq + 1)) : strdup("");
        size_t vl = strlen(*value);
        if (vl >= 2 && ((*value)[0] == '"' || (*value)[0] == '\'') && (*value)[vl - 1] == (*value)[0]) {
            memmove(*value, *value + 1, vl - 2);
            (*value)[vl - 2] = 0;
        }
    }
    return trimmed(s, eq ? (size_t)(eq - s) : strlen(s));
}

/* Index of the header line of section app, or -1. */
static long find_section(lines_t *l, const char *app)
{
    for (size_t i = 0; i < l->count; i++) {
        char *name = section_of(l->line[i]);
        int hit = name && strcasecmp(name, app) == 0;
        free(name);
        if (hit) return (long)i;
    }
    return -1;
}

/* First line after the section that starts at header. */
static size_t section_end(lines_t *l, long header)
{
    size_t i = header + 1;
    for (; i < l->count; i++) {
        char *name = section_of(l->line[i]);
        free(name);
        if (name) break;
    }
    return i;
}

/* Appends item plus its NUL to a double-NUL list buffer; returns 0 once the buffer is full. */
static int list_add(char *buf, unsigned int size, unsigned int *used, const char *item)
{
    size_t len = strlen(item);
    if (*used + len + 2 > size) {
        size_t room = size >= *used + 2 ? size - *used - 2 : 0;
        memcpy(buf + *used, item, room);
        *used = size - 2;
        buf[size - 2] = buf[size - 1] = 0;
        return 0;
    }
    memcpy(buf + *used, item, len + 1);
    *used += (unsigned int)len + 1;
    buf[*used] = 0;
    return 1;
}

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def,
                                     char *buf, unsigned int size, const char *file)
{
    if (!buf || size == 0) return 0;
    lines_t l = read_lines(file);
    unsigned int used = 0;
    buf[0] = 0;
    if (size == 1) { free_lines(&l); return 0; }
    if (!app || !key) {
        int ok = 1;
        long header = app ? find_section(&l, app) : -1;
        size_t from = app ? (size_t)(header + 1) : 0, to = app ? (header < 0 ? 0 : section_end(&l, header)) : l.count;
        for (size_t i = from; ok && i < to; i++) {
            char *item = app ? key_of(l.line[i], NULL) : section_of(l.line[i]);
            if (item) ok = list_add(buf, size, &used, item);
            free(item);
        }
        if (size >= 2 && used == 0) buf[1] = 0;
        free_lines(&l);
        return used;
    }
    char *found = NULL;
    long header = find_section(&l, app);
    if (header >= 0) {
        size_t end = section_end(&l, header);
        for (size_t i = header + 1; i < end && !found; i++) {
            char *value = NULL;
            char *name = key_of(l.line[i], &value);
            if (name && strcasecmp(name, key) == 0) found = value; else free(value);
            free(name);
        }
    }
    if (!found) found = trimmed(def ? def : "", def ? strlen(def) : 0);
    size_t len = strlen(found);
    if (len > size - 1) len = size - 1;
    memcpy(buf, found, len);
    buf[len] = 0;
    free(found);
    free_lines(&l);
    return (unsigned int)len;
}

unsigned int GetPrivateProfileStringA(const char *app, const char *key, const char *def,
                                      char *buf, unsigned int size, const char *file)
{
    return GetPrivateProfileString(app, key, def, buf, size, file);
}

unsigned int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    if (!app || !file) return 0;
    lines_t l = read_lines(file);
    long header = find_section(&l, app);
    if (!key) {
        if (header >= 0) {
            size_t end = section_end(&l, header);
            while (end-- > (size_t)header) remove_line(&l, header);
        }
    } else {
        long at = -1;
        size_t end = header >= 0 ? section_end(&l, header) : 0, last = header;
        for (size_t i = header + 1; header >= 0 && i < end && at < 0; i++) {
            char *name = key_of(l.line[i], NULL);
            if (name && strcasecmp(name, key) == 0) at = (long)i;
            if (name) last = i;
            free(name);
        }
        if (at >= 0) remove_line(&l, at);
        if (value) {
            size_t len = strlen(key) + strlen(value) + 2;
            char *line = malloc(len);
            snprintf(line, len, "%s=%s", key, value);
            if (header < 0) {
                size_t hl = strlen(app) + 3;
                char *head = malloc(hl);
                snprintf(head, hl, "[%s]", app);
                add_line(&l, l.count, head, strlen(head));
                add_line(&l, l.count, line, strlen(line));
                free(head);
            } else {
                add_line(&l, at >= 0 ? (size_t)at : last + 1, line, strlen(line));
            }
            free(line);
        }
    }
    int ok = write_lines(file, &l);
    free_lines(&l);
    return ok;
}

static char *utf8_of(const uint16_t *w)
{
    if (!w) return NULL;
    size_t n = 0;
    while (w[n]) n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = 0xC0 | (c >> 6); *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | (c >> 12); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | (c >> 18); *o++ = 0x80 | ((c >> 12) & 0x3F); *o++ = 0x80 | ((c >> 6) & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return out;
}

unsigned int WritePrivateProfileStringW(const uint16_t *app, const uint16_t *key, const uint16_t *value, const uint16_t *file)
{
    char *a = utf8_of(app), *k = utf8_of(key), *v = utf8_of(value), *f = utf8_of(file);
    unsigned int ok = WritePrivateProfileString(a, k, v, f);
    free(a); free(k); free(v); free(f);
    return ok;
}
