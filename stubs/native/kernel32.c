/*
 * Stand-in for Windows' kernel32.dll: GetUserDefaultUILanguage, and GetPrivateProfileString /
 * WritePrivateProfileString (INI files) with Windows' semantics for what the callers use.
 * Strings are UTF-8 (Mono's ANSI). Paths may use '\' as separator; it is mapped to '/'.
 * Section and key names match without regard to ASCII case. Not done (no caller): listing
 * sections or keys with a NULL section or key on read.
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
    const char *vb = NULL, *ve = NULL;
    char *buf = NULL;
    size_t len = 0;
    if (size <= 0 || !ret)
        return 0;
    if (section && key && file && (buf = read_file(file, &len))) {
        int in = 0;
        struct line l;
        for (const char *p = buf, *end = buf + len; p < end && !vb; p = l.next) {
            parse_line(p, end, &l);
            if (l.kind == 1)
                in = same(l.nb, l.ne, section);
            else if (l.kind == 2 && in && same(l.nb, l.ne, key))
                vb = l.vb, ve = l.ve;
        }
        /* one pair of matching quotes around the value is removed */
        if (vb && ve - vb >= 2 && (*vb == '"' || *vb == '\'') && ve[-1] == *vb)
            vb++, ve--;
    }
    if (!vb) {              /* default, without its trailing blanks */
        vb = def ? def : "";
        ve = vb + strlen(vb);
        while (ve > vb && (ve[-1] == ' ' || ve[-1] == '\t'))
            ve--;
    }
    size_t n = ve - vb;
    if (n > (size_t)size - 1) {
        n = size - 1;
        while (n > 0 && ((unsigned char)vb[n] & 0xC0) == 0x80)
            n--;        /* do not cut a UTF-8 sequence */
    }
    memcpy(ret, vb, n);
    ret[n] = 0;
    free(buf);
    return (int)n;
}

/* Sets key=val in section (adding the section at the end when missing); val NULL deletes the
 * key, key NULL deletes the section. Creates the file, not its folder. Returns 1 on success,
 * 0 on failure, as a 64-bit value (the C# declaration returns long). */
int64_t WritePrivateProfileString(const char *section, const char *key, const char *val,
                                  const char *file)
{
    if (!section || !file)
        return 0;
    size_t len = 0;
    char *buf = read_file(file, &len);
    if (!buf) {
        if (!key || !val)
            return 1;       /* nothing to delete */
        buf = calloc(1, 1);
    }
    const char *nl = strstr(buf, "\r\n") || !len ? "\r\n" : "\n";
    const char *end = buf + len;
    const char *cut_b = NULL, *cut_e = NULL;    /* replaced span */
    const char *sec_b = NULL, *ins = NULL;      /* section start, insert point for a new key */
    int in = 0;
    struct line l;
    for (const char *p = buf; p < end; p = l.next) {
        parse_line(p, end, &l);
        if (l.kind == 1) {
            if (in && !key) {
                cut_e = l.b;
                break;
            }
            in = !sec_b && same(l.nb, l.ne, section);
            if (in)
                sec_b = l.b, ins = l.next;
        } else if (in && l.kind == 2 && key && same(l.nb, l.ne, key)) {
            cut_b = l.b, cut_e = l.next;
            break;
        } else if (in && l.b != l.e) {
            const char *s = l.b, *e = l.e;
            trim(&s, &e);
            if (s < e)
                ins = l.next;
        }
    }
    if (!key && sec_b)
        cut_b = sec_b, cut_e = cut_e ? cut_e : end;

    char *u = unix_path(file);
    FILE *f = NULL;
    int ok = 1;
    if (!cut_b && (!key || !val)) {
        /* the key or section to delete is not there: nothing to write */
    } else if (!(f = fopen(u, "wb"))) {
        ok = 0;
    } else if (cut_b) {                 /* replace or delete an existing line / section */
        fwrite(buf, 1, cut_b - buf, f);
        if (key && val)
            fprintf(f, "%s=%s%s", key, val, nl);
        fwrite(cut_e, 1, end - cut_e, f);
    } else if (sec_b) {                 /* new key at the end of its section */
        fwrite(buf, 1, ins - buf, f);
        if (ins > buf && ins[-1] != '\n')
            fputs(nl, f);
        fprintf(f, "%s=%s%s", key, val, nl);
        fwrite(ins, 1, end - ins, f);
    } else {                            /* new section at the end of the file */
        fwrite(buf, 1, len, f);
        if (len && buf[len - 1] != '\n')
            fputs(nl, f);
        fprintf(f, "[%s]%s%s=%s%s", section, nl, key, val, nl);
    }
    if (f && fclose(f) != 0)
        ok = 0;
    free(u);
    free(buf);
    return ok;
}
