/*
 * Stand-in for the HEIC converter library heicvt.dll: heic_convert(in, out, quality) turns the
 * HEIC image at in (UTF-8 path) into out, in the format named by out's suffix (.jpg, .png),
 * by running heif-convert (Debian package libheif-examples) with its default quality (the
 * caller passes -1). Returns 0 when done, non-zero otherwise.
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
    (void)quality;
    char *src = unix_path(in), *dst = unix_path(out);
    int rc = run((char *[]){ "heif-convert", src, dst, NULL });
    free(src);
    free(dst);
    return rc;
}
