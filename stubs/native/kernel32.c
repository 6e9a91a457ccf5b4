/*
 * Stand-in for Windows' kernel32.dll: GetUserDefaultUILanguage, and GetPrivateProfileString /
 * WritePrivateProfileString (INI files) with Windows' semantics for what the callers use.
 * Strings are UTF-8 (Mono's ANSI). Paths may use '\' as separator; it is mapped to '/'.
 * Section and key names match without regard to ASCII case. The callers read and write one
 * plain value under a key; deleting keys or sections and listing them are not done.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* LANGID from the locale in LC_ALL, else LC_MESSAGES, else LANG. Returned as int because the
 * C# declaration reads 4 bytes. */
int GetUserDefaultUILanguage(void)
{
    const char *names[] = { "LC_ALL", "LC_MESSAGES", "LANG" };
    for (int i = 0; i < 3; i++) {
        const char *v = getenv(names[i]);
        if (!v || !*v)
            continue;
        if (!strncmp(v, "zh_CN", 5))
            return 0x0804;
        if (!strncmp(v, "zh_TW", 5))
            return 0x0404;
        return 0x0409;
    }
    return 0x0409;
}

static char *unix_path(const char *p)
{
    char *s = strdup(p);
    for (char *c = s; *c; c++)
        if (*c == '\\')
            *c = '/';
    return s;
}

/* Whole file in memory (NUL-terminated), or NULL when it cannot be read. */
static char *read_file(const char *path, size_t *len)
{
    char *u = unix_path(path);
    FILE *f = fopen(u, "rb");
    free(u);
    if (!f)
        return NULL;
    size_t cap = 4096, n = 0, r;
    char *buf = malloc(cap);
    while ((r = fread(buf + n, 1, cap - n - 1, f)) > 0) {
        n += r;
        if (cap - n - 1 == 0)
            buf = realloc(buf, cap *= 2);
    }
    fclose(f);
    buf[n] = 0;
    *len = n;
    return buf;
}

static void trim(const char **b, const char **e)
{
    while (*b < *e && isspace((unsigned char)**b))
        (*b)++;
    while (*e > *b && isspace((unsigned char)(*e)[-1]))
        (*e)--;
}

static int same(const char *b, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - b) == n && strncasecmp(b, name, n) == 0;
}

/* One line of an INI file: [b,e) without the line end; next = start of the following line.
 * kind: 0 other, 1 section header (name in [nb,ne)), 2 key=value (key [nb,ne), value [vb,ve)). */
struct line { const char *b, *e, *next, *nb, *ne, *vb, *ve; int kind; };

static void parse_line(const char *p, const char *end, struct line *l)
{
    const char *nl = memchr(p, '\n', end - p);
    l->b = p;
    l->next = nl ? nl + 1 : end;
    l->e = nl ? nl : end;
    if (l->e > p && l->e[-1] == '\r')
        l->e--;
    const char *s = p, *e = l->e;
    trim(&s, &e);
    l->kind = 0;
    if (s < e && *s == '[') {
        const char *c = memchr(s, ']', e - s);
        l->nb = s + 1;
        l->ne = c ? c : e;
        trim(&l->nb, &l->ne);
        l->kind = 1;
    } else if (s < e) {
        const char *eq = memchr(s, '=', e - s);
        if (!eq)
            return;
        l->nb = s, l->ne = eq, l->vb = eq + 1, l->ve = e;
        trim(&l->nb, &l->ne);
        trim(&l->vb, &l->ve);
        l->kind = 2;
    }
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    const char *vb = def, *ve = def + strlen(def);
    size_t len = 0;
    char *buf = read_file(file, &len);
    if (buf) {
        int in = 0;
        struct line l;
        for (const char *p = buf, *end = buf + len; p < end; p = l.next) {
            parse_line(p, end, &l);
            if (l.kind == 1)
                in = same(l.nb, l.ne, section);
            else if (l.kind == 2 && in && same(l.nb, l.ne, key)) {
                vb = l.vb, ve = l.ve;
                break;
            }
        }
    }
    size_t n = ve - vb < size ? (size_t)(ve - vb) : (size_t)size - 1;
    memcpy(ret, vb, n);
    ret[n] = 0;
    free(buf);
    return (int)n;
}

/* Sets key=val in section (adding the section at the end when missing). Creates the file, not
 * its folder. Returns 1 on success, 0 on failure, as a 64-bit value (the C# declaration
 * returns long). */
int64_t WritePrivateProfileString(const char *section, const char *key, const char *val,
                                  const char *file)
{
    size_t len = 0;
    char *buf = read_file(file, &len);
    if (!buf)
        buf = calloc(1, 1);
    const char *nl = strstr(buf, "\r\n") || !len ? "\r\n" : "\n";
    const char *end = buf + len;
    const char *cut_b = NULL, *cut_e = NULL;    /* the key's line */
    const char *ins = NULL;                     /* insert point for a new key in its section */
    int in = 0;
    struct line l;
    for (const char *p = buf; p < end && !cut_b; p = l.next) {
        parse_line(p, end, &l);
        if (l.kind == 1) {
            in = !ins && same(l.nb, l.ne, section);
            if (in)
                ins = l.next;
        } else if (in && l.kind == 2 && same(l.nb, l.ne, key))
            cut_b = l.b, cut_e = l.next;
        else if (in && l.kind == 2)
            ins = l.next;
    }

    char *u = unix_path(file);
    FILE *f = fopen(u, "wb");
    int ok = 0;
    if (f) {
        if (cut_b) {                    /* replace the existing line */
            fwrite(buf, 1, cut_b - buf, f);
            fprintf(f, "%s=%s%s", key, val, nl);
            fwrite(cut_e, 1, end - cut_e, f);
        } else if (ins) {               /* new key at the end of its section */
            fwrite(buf, 1, ins - buf, f);
            if (ins[-1] != '\n')
                fputs(nl, f);
            fprintf(f, "%s=%s%s", key, val, nl);
            fwrite(ins, 1, end - ins, f);
        } else {                        /* new section at the end of the file */
            fwrite(buf, 1, len, f);
            if (len && buf[len - 1] != '\n')
                fputs(nl, f);
            fprintf(f, "[%s]%s%s=%s%s", section, nl, key, val, nl);
        }
        ok = fclose(f) == 0;
    }
    free(u);
    free(buf);
    return ok;
}
