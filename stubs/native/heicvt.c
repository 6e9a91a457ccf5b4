/*
 * Stand-in for the HEIC converter library heicvt.dll: heic_convert(in, out, quality) turns the
 * HEIC image at in (UTF-8 path) into out, in the format named by out's suffix (.jpg, .png),
 * by running heif-convert (Debian package libheif-examples). quality 0..100 is the JPEG
 * quality; a negative value keeps heif-convert's default. Returns 0 when done, non-zero
 * otherwise.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "run.h"

static char *unix_path(const char *p)
{
    char *s = strdup(p);
    for (char *c = s; *c; c++)
        if (*c == '\\')
            *c = '/';
    return s;
}

int heic_convert(const char *in, const char *out, int quality)
{
    if (!in || !out || !*in || !*out)
        return -1;
    char q[16], *src = unix_path(in), *dst = unix_path(out);
    char *argv[] = { "heif-convert", "-q", q, src, dst, NULL };
    snprintf(q, sizeof q, "%d", quality > 100 ? 100 : quality);
    int rc = quality < 0 ? run((char *[]){ "heif-convert", src, dst, NULL }) : run(argv);
    free(src);
    free(dst);
    return rc;
}
