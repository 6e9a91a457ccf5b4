/*
 * Stand-in for Windows' shell32.dll: SHChangeNotify. There is no Explorer to tell, so each
 * notification is appended as one line "event<TAB>flags<TAB>path" (event and flags in hex) to
 * the file named by the environment variable SHELL_NOTIFY_LOG, when it is set. The callers
 * pass SHCNF_PATHW: the first item is a UTF-16 path (the CharSet.Unicode declaration), the
 * second is null.
 */
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* Appends UTF-16 text s to out (UTF-8); unpaired surrogates become U+FFFD. */
static size_t utf16_to_utf8(const uint16_t *s, char *out, size_t cap)
{
    size_t n = 0;
    for (; *s && n + 4 < cap; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        else if (c >= 0xD800 && c < 0xE000)
            c = 0xFFFD;
        if (c < 0x80)
            out[n++] = c;
        else if (c < 0x800)
            out[n++] = 0xC0 | c >> 6, out[n++] = 0x80 | (c & 0x3F);
        else if (c < 0x10000)
            out[n++] = 0xE0 | c >> 12, out[n++] = 0x80 | (c >> 6 & 0x3F),
            out[n++] = 0x80 | (c & 0x3F);
        else
            out[n++] = 0xF0 | c >> 18, out[n++] = 0x80 | (c >> 12 & 0x3F),
            out[n++] = 0x80 | (c >> 6 & 0x3F), out[n++] = 0x80 | (c & 0x3F);
    }
    return n;
}

void SHChangeNotify(int32_t event, uint32_t flags, const void *item1, const void *item2)
{
    const char *log = getenv("SHELL_NOTIFY_LOG");
    if (!log || !*log)
        return;
    char line[16384];
    size_t cap = sizeof line - 1, n;
    (void)item2;
    n = snprintf(line, cap, "0x%08x\t0x%08x\t", (unsigned)event, flags);
    n += utf16_to_utf8(item1, line + n, cap - n);
    line[n++] = '\n';
    int fd = open(log, O_WRONLY | O_CREAT | O_APPEND, 0644);
    if (fd >= 0) {
        if (write(fd, line, n) < 0) { /* nothing to report to */ }
        close(fd);
    }
}
