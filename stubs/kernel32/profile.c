/* Stand-in for Windows kernel32's profile functions (GetPrivateProfileString,
   WritePrivateProfileString, GetPrivateProfileSection) on real .ini files. Strings are the
   UTF-8 Mono marshals; '\' in paths reads as '/'. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char *s, *e; } span;

static span trim(char *s, char *e)
{
    while (s < e && (*s == ' ' || *s == '\t' || *s == '\r')) s++;
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r')) e--;
    return (span){ s, e };
}

static int same(span a, const char *b)
{
    size_t n = strlen(b);
    return (size_t)(a.e - a.s) == n && strncasecmp(a.s, b, n) == 0;
}

static char *fixpath(const char *file)
{
    char *path = strdup(file), *c;
    for (c = path; *c; c++) if (*c == '\\') *c = '/';
    return path;
}

static char *load(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    long n = 0;
    if (f && fseek(f, 0, SEEK_END) == 0) { n = ftell(f); rewind(f); }
    buf = malloc(n + 1);
    n = f ? (long)fread(buf, 1, n, f) : 0;
    buf[n] = 0;
    if (f) fclose(f);
    return buf;
}

/* Reads the line at *p (trimmed into *t) and moves *p past it; 0 at the end. */
static int line(char **p, span *t)
{
    char *s = *p, *e;
    if (!*s) return 0;
    e = strchr(s, '\n');
    *p = e ? e + 1 : s + strlen(s);
    *t = trim(s, e ? e : *p);
    return 1;
}

/* Moves *p past the header of section sec; 0 when there is none. */
static int seek(char **p, const char *sec)
{
    span t;
    char *c;
    while (line(p, &t))
        if (t.s < t.e && *t.s == '[' && (c = memchr(t.s, ']', t.e - t.s)) && same(trim(t.s + 1, c), sec))
            return 1;
    return 0;
}

/* Reads the next key=value line of the section (its start in *ls); 0 at the section's end. */
static int entry(char **p, span *k, span *v, char **ls)
{
    span t;
    char *eq;
    for (*ls = *p; line(p, &t); *ls = *p)
    {
        if (t.s < t.e && *t.s == '[') { *p = *ls; return 0; }
        if (t.s < t.e && *t.s != ';' && (eq = memchr(t.s, '=', t.e - t.s)))
        {
            *k = trim(t.s, eq);
            *v = trim(eq + 1, t.e);
            return 1;
        }
    }
    return 0;
}

/* Copies n bytes of s into out, cut to size-1 bytes (at a character boundary). */
static int put(char *out, int size, const char *s, size_t n)
{
    if (size <= 0) return 0;
    if (n > (size_t)size - 1)
        for (n = size - 1; n && (s[n] & 0xC0) == 0x80; n--);
    memcpy(out, s, n);
    out[n] = 0;
    return (int)n;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *out, int size, const char *file)
{
    char *path = fixpath(file), *buf = load(path), *p = buf, *ls;
    span k, v;
    int n = -1;
    if (sec && key && seek(&p, sec))
        while (n < 0 && entry(&p, &k, &v, &ls))
            if (same(k, key)) n = put(out, size, v.s, v.e - v.s);
    if (n < 0) n = put(out, size, def ? def : "", def ? strlen(def) : 0);
    free(buf);
    free(path);
    return n;
}

unsigned GetPrivateProfileSection(const char *sec, char *out, unsigned size, const char *file)
{
    char *path = fixpath(file), *buf = load(path), *p = buf, *ls;
    span k, v;
    unsigned n = 0, len;
    if (size < 2) return 0;
    if (seek(&p, sec))
        while (entry(&p, &k, &v, &ls))
        {
            len = (k.e - k.s) + 1 + (v.e - v.s);
            if (n + len + 2 > size) { out[n] = 0; n = size - 2; break; }
            n += sprintf(out + n, "%.*s=%.*s", (int)(k.e - k.s), k.s, (int)(v.e - v.s), v.s) + 1;
        }
    out[n] = out[n + 1] = 0;
    free(buf);
    free(path);
    return n;
}

long WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *file)
{
    char *path = fixpath(file), *buf = load(path), *p = buf, *at, *end = NULL, *ls;
    int found = seek(&p, sec);
    span k, v;
    FILE *f;
    at = p;
    while (found && !end && entry(&p, &k, &v, &ls))
        if (same(k, key)) { at = ls; end = p; }
        else at = p;
    f = fopen(path, "wb");
    if (f)
    {
        fwrite(buf, 1, at - buf, f);
        if (at > buf && at[-1] != '\n') fputc('\n', f);
        if (!found) fprintf(f, "[%s]\n", sec);
        if (val) fprintf(f, "%s=%s\n", key, val);
        fputs(end ? end : at, f);
        fclose(f);
    }
    free(buf);
    free(path);
    return f != NULL;
}
