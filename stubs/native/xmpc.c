/*
 * Stand-in for the video player library xmpc.dll. It renders nothing: it plays a clock. It
 * exports the functions of xmpcInterface.cs that the program calls; of the old per-player xmp_*
 * API that is only xmp_toggle_pause, which pauses the one player of the new API.
 *
 * xmpc_play(url, hwnd, present_json) copies url, returns 0 and, on its own thread,
 * reports through the callback registered with xmpc_register_callback, one JSON object per
 * call, each holding only what changed:
 *   {"loadingstep":15}   then, when url is empty or names a local file that does not exist
 *   (a url with a scheme other than file:// counts as existing):
 *   {"playstatue":2,"errcode":3}           errcode 3 = PlayerError.NoSuchFile (the 4th of
 *                                          UnKnowError, SysError, ParamError, NoSuchFile, ...)
 *   else, 100 ms apart: {"loadingstep":95}, then
 *   {"loadingstep":100,"playstatue":1,"duration":60000000,"position":0,"buffer":60000000,
 *    "playbuffer":60000,"volume":100,"mute":0,"pause":0,"play_speed":100,"stuck":0,
 *    "playdown":0,"videoWidth":1280,"videoHeight":720,"trackid":1,"tracks":[{"id":1,
 *    "type":"audio","title":"unknown"},{"id":2,"type":"subtitle","title":"unknown"}]}
 *   then every 200 ms while playing {"position":N}, and at the end
 *   {"position":<duration>,"playdown":1} (no more positions until a seek).
 * Controls answer with: xmpc_pause -> {"pause":0|1}; xmpc_position -> {"position":N} (and
 * "playdown":0 when it leaves the end); xmpc_speed -> {"play_speed":N}; xmpc_volume ->
 * {"volume":N}; xmpc_mute -> {"mute":0|1}; xmpc_track_change -> {"trackid":N};
 * xmpc_subtitle_load of an existing file -> {"tracks":[...]} with the file added as a
 * subtitle track.
 * Units: position, duration, buffer (span buffered ahead; a local file counts as wholly
 * buffered) and xmpc_position's argument are microseconds; playbuffer is milliseconds;
 * speed is a percentage (100 = normal); volume 0..100.
 * From present_json: "start_time" (microseconds), "startup_volume", "speed" (percent).
 * The duration is XMPC_DURATION_S seconds from the environment (default 60).
 * xmpc_stop stops and joins the thread: no callback comes after it returns.
 *
 * xmpc_global_logger(std_level, file_level, path, on) / xmpc_logger_set(on): while on, each
 * call and event (but the 200 ms position ticks) is appended, timestamped, to path (to
 * path/xmpc.log when path is a folder).
 * xmpc_toolbox_thumbnail(src, dst, w, h): one frame of src written to dst as JPEG by ffmpeg,
 * scaled to w x h (0 keeps that side of the source, -1 keeps the aspect ratio).
 */
#include <ctype.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include "run.h"

#define NO_SUCH_FILE 3
#define TICK_US 200000
#define MAX_TRACKS 16

typedef void (*msg_cb)(void *user, const char *msg);

/* ---- log ---- */

static pthread_mutex_t logmu = PTHREAD_MUTEX_INITIALIZER;
static FILE *logf;
static char *logpath, file_level[16] = "info";
static int log_on;

static void logline(const char *fmt, ...)
{
    pthread_mutex_lock(&logmu);
    if (log_on && logpath) {
        char ts[32], line[2048];
        struct timespec t;
        struct tm tm;
        clock_gettime(CLOCK_REALTIME, &t);
        localtime_r(&t.tv_sec, &tm);
        strftime(ts, sizeof ts, "%Y-%m-%d %H:%M:%S", &tm);
        va_list ap;
        va_start(ap, fmt);
        vsnprintf(line, sizeof line, fmt, ap);
        va_end(ap);
        if (!logf)
            logf = fopen(logpath, "a");
        if (logf) {
            fprintf(logf, "%s.%03ld [xmpc] [%s] %s\n", ts, t.tv_nsec / 1000000, file_level, line);
            fflush(logf);
        }
    }
    pthread_mutex_unlock(&logmu);
}

int xmpc_global_logger(const char *stdlvl, const char *filelvl, const char *path, int on)
{
    struct stat st;
    pthread_mutex_lock(&logmu);
    snprintf(file_level, sizeof file_level, "%s", filelvl ? filelvl : "info");
    if (logf)
        fclose(logf);
    logf = NULL;
    free(logpath);
    logpath = NULL;
    if (path && *path) {
        logpath = malloc(strlen(path) + 16);
        strcpy(logpath, path);
        for (char *c = logpath; *c; c++)
            if (*c == '\\')
                *c = '/';
        if (stat(logpath, &st) == 0 && S_ISDIR(st.st_mode))
            strcat(logpath, "/xmpc.log");
    }
    log_on = on != 0;
    int rc = 0;
    if (log_on && logpath && !(logf = fopen(logpath, "a")))
        rc = -1;
    pthread_mutex_unlock(&logmu);
    logline("xmpc_global_logger std=%s file=%s on=%d", stdlvl ? stdlvl : "", file_level, on);
    return rc;
}

int xmpc_logger_set(int on)
{
    pthread_mutex_lock(&logmu);
    log_on = on != 0;
    pthread_mutex_unlock(&logmu);
    logline("xmpc_logger_set %d", on);
    return 0;
}

/* ---- player state, all under mu ---- */

enum { D_PAUSE = 1, D_POS = 2, D_SPEED = 4, D_VOL = 8, D_MUTE = 16, D_TRACK = 32,
       D_TRACKS = 64, D_END = 128 };

struct track { int id; const char *type; char *title; };

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static msg_cb cb;
static void *cb_user;
static pthread_t worker;
static int have_worker;
static unsigned gen;            /* bumped by play and stop; a worker runs while it is its own */
static int ready, paused, ended, speed = 100, volume = 100, muted, trackid = 1;
static int64_t pos, dur, last_us;
static unsigned dirty;
static struct track tracks[MAX_TRACKS];
static int ntracks;

static void init_cv(void)
{
    pthread_condattr_t a;
    pthread_condattr_init(&a);
    pthread_condattr_setclock(&a, CLOCK_MONOTONIC);
    pthread_cond_init(&cv, &a);
}

static int64_t now_us(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (int64_t)t.tv_sec * 1000000 + t.tv_nsec / 1000;
}

/* Moves the position on by the time since the last call, at the current speed. */
static void advance(void)
{
    int64_t t = now_us();
    if (ready && !paused && !ended) {
        pos += (t - last_us) * speed / 100;
        if (pos > dur)
            pos = dur;
    }
    last_us = t;
}

static void clear_tracks(void)
{
    for (int i = 0; i < ntracks; i++) {
        free(tracks[i].title);
    }
    ntracks = 0;
}

static void add_track(const char *type, const char *title)
{
    if (ntracks == MAX_TRACKS)
        return;
    struct track *t = &tracks[ntracks];
    t->id = ntracks ? tracks[ntracks - 1].id + 1 : 1;
    t->type = type;
    t->title = strdup(title);
    ntracks++;
}

/* ---- JSON messages ---- */

static void jkey(FILE *m, const char *k)
{
    fprintf(m, "%s\"%s\":", ftell(m) > 1 ? "," : "", k);
}

static void jint(FILE *m, const char *k, long long v)
{
    jkey(m, k);
    fprintf(m, "%lld", v);
}

static void jstr(FILE *m, const char *s)
{
    fputc('"', m);
    for (; *s; s++) {
        unsigned char c = *s;
        if (c == '"' || c == '\\')
            fprintf(m, "\\%c", c);
        else if (c < 0x20)
            fprintf(m, "\\u%04x", c);
        else
            fputc(c, m);
    }
    fputc('"', m);
}

static void jtracks(FILE *m)
{
    jkey(m, "tracks");
    fputc('[', m);
    for (int i = 0; i < ntracks; i++) {
        fprintf(m, "%s{\"id\":%d,\"type\":\"%s\",\"title\":", i ? "," : "", tracks[i].id,
                tracks[i].type);
        jstr(m, tracks[i].title);
        fputc('}', m);
    }
    fputc(']', m);
}

/* Sends the message; mu is released during the callback so that it may call in again. */
static void emit(FILE *m, char **buf, int tick)
{
    fputc('}', m);
    fclose(m);
    if (!tick)
        logline("event %s", *buf);
    msg_cb f = cb;
    void *u = cb_user;
    pthread_mutex_unlock(&mu);
    if (f)
        f(u, *buf);
    pthread_mutex_lock(&mu);
    free(*buf);
}

static FILE *msg(char **buf)
{
    size_t len;
    FILE *m = open_memstream(buf, &len);
    fputc('{', m);
    return m;
}

/* ---- the playing thread ---- */

struct session { unsigned gen; char *url; };

static int url_exists(const char *url)
{
    struct stat st;
    const char *p = url;
    if (!*url)
        return 0;
    if (!strncasecmp(url, "file://", 7))
        p = url + 7;
    else if (strstr(url, "://"))
        return 1;
    char *path = strdup(p);
    for (char *c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    int ok = stat(path, &st) == 0 && !S_ISDIR(st.st_mode);
    free(path);
    return ok;
}

/* Waits until the monotonic time deadline (µs) or a control change; 0 when stopped. */
static int wait_until(unsigned g, int64_t deadline, int stop_on_dirty)
{
    while (g == gen && !(stop_on_dirty && dirty)) {
        int64_t t = now_us();
        if (t >= deadline)
            break;
        struct timespec ts = { deadline / 1000000, deadline % 1000000 * 1000 };
        pthread_cond_timedwait(&cv, &mu, &ts);
    }
    return g == gen;
}

static void *play_thread(void *arg)
{
    struct session *s = arg;
    unsigned g = s->gen;
    char *buf;
    FILE *m;
    pthread_mutex_lock(&mu);
    if (g != gen)
        goto out;
    m = msg(&buf);
    jint(m, "loadingstep", 15);
    emit(m, &buf, 0);
    if (g != gen)
        goto out;
    if (!url_exists(s->url)) {
        m = msg(&buf);
        jint(m, "playstatue", 2);
        jint(m, "errcode", NO_SUCH_FILE);
        emit(m, &buf, 0);
        goto out;
    }
    if (!wait_until(g, now_us() + 100000, 0))
        goto out;
    m = msg(&buf);
    jint(m, "loadingstep", 95);
    emit(m, &buf, 0);
    if (!wait_until(g, now_us() + 100000, 0))
        goto out;

    ready = 1;
    dirty = 0;
    last_us = now_us();
    m = msg(&buf);
    jint(m, "loadingstep", 100);
    jint(m, "playstatue", 1);
    jint(m, "duration", dur);
    jint(m, "position", pos);
    jint(m, "buffer", dur);
    jint(m, "playbuffer", dur / 1000);
    jint(m, "volume", volume);
    jint(m, "mute", muted);
    jint(m, "pause", paused);
    jint(m, "play_speed", speed);
    jint(m, "stuck", 0);
    jint(m, "playdown", ended);
    jint(m, "videoWidth", 1280);
    jint(m, "videoHeight", 720);
    jint(m, "trackid", trackid);
    jtracks(m);
    emit(m, &buf, 0);

    int64_t next = now_us() + TICK_US;
    while (wait_until(g, next, 1)) {
        if (dirty) {        /* the controls have already moved the position on */
            unsigned d = dirty;
            dirty = 0;
            m = msg(&buf);
            if (d & D_PAUSE) jint(m, "pause", paused);
            if (d & D_POS) jint(m, "position", pos);
            if (d & D_END) jint(m, "playdown", ended);
            if (d & D_SPEED) jint(m, "play_speed", speed);
            if (d & D_VOL) jint(m, "volume", volume);
            if (d & D_MUTE) jint(m, "mute", muted);
            if (d & D_TRACK) jint(m, "trackid", trackid);
            if (d & D_TRACKS) jtracks(m);
            emit(m, &buf, 0);
        } else if (now_us() >= next) {
            next += TICK_US;
            advance();
            if (!paused && !ended) {
                m = msg(&buf);
                jint(m, "position", pos);
                if (pos >= dur) {
                    ended = 1;
                    jint(m, "playdown", 1);
                }
                emit(m, &buf, !ended);
            }
            if (next < now_us())
                next = now_us() + TICK_US;
        }
    }
out:
    pthread_mutex_unlock(&mu);
    free(s->url);
    free(s);
    return NULL;
}

/* ---- the new API ---- */

static int64_t json_int(const char *json, const char *key, int64_t def)
{
    char pat[64];
    snprintf(pat, sizeof pat, "\"%s\"", key);
    const char *p = json ? strstr(json, pat) : NULL;
    if (!p)
        return def;
    p += strlen(pat);
    while (isspace((unsigned char)*p))
        p++;
    if (*p++ != ':')
        return def;
    while (isspace((unsigned char)*p) || *p == '"')
        p++;
    char *e;
    long long v = strtoll(p, &e, 10);
    return e == p ? def : v;
}

int xmpc_global_init(void)
{
    pthread_once(&once, init_cv);
    logline("xmpc_global_init");
    return 0;
}

int xmpc_register_callback(msg_cb f, void *user)
{
    pthread_once(&once, init_cv);
    pthread_mutex_lock(&mu);
    cb = f;
    cb_user = user;
    pthread_mutex_unlock(&mu);
    logline("xmpc_register_callback %p", (void *)f);
    return 0;
}

static void stop_player(void)
{
    pthread_once(&once, init_cv);
    pthread_mutex_lock(&mu);
    gen++;
    ready = 0;
    pthread_cond_broadcast(&cv);
    int join = have_worker;
    pthread_t t = worker;
    have_worker = 0;
    pthread_mutex_unlock(&mu);
    if (join) {
        if (pthread_equal(t, pthread_self()))
            pthread_detach(t);      /* stopped from its own callback: it ends on return */
        else
            pthread_join(t, NULL);
    }
}

int xmpc_stop(void)
{
    logline("xmpc_stop");
    stop_player();
    return 0;
}

int xmpc_play(const char *url, void *hwnd, const char *present)
{
    (void)hwnd;
    stop_player();
    logline("xmpc_play url=%s present=%s", url ? url : "", present ? present : "");
    const char *d = getenv("XMPC_DURATION_S");
    double secs = d ? strtod(d, NULL) : 0;
    struct session *s = malloc(sizeof *s);
    s->url = strdup(url ? url : "");
    pthread_mutex_lock(&mu);
    s->gen = ++gen;
    dur = (int64_t)((secs > 0 ? secs : 60) * 1e6);
    pos = json_int(present, "start_time", 0);
    pos = pos < 0 ? 0 : pos > dur ? dur : pos;
    volume = (int)json_int(present, "startup_volume", volume);
    speed = (int)json_int(present, "speed", 100);
    if (speed <= 0)
        speed = 100;
    ready = paused = ended = muted = 0;
    dirty = 0;
    trackid = 1;
    clear_tracks();
    add_track("audio", "unknown");
    add_track("subtitle", "unknown");
    int rc = pthread_create(&worker, NULL, play_thread, s);
    have_worker = rc == 0;
    pthread_mutex_unlock(&mu);
    if (rc != 0) {
        free(s->url);
        free(s);
        return -1;
    }
    return 0;
}

/* Applies a control change under mu and wakes the playing thread to report it. */
#define CONTROL(bits, body) do {                    \
        pthread_mutex_lock(&mu);                    \
        advance();                                  \
        body;                                       \
        dirty |= (bits);                            \
        pthread_cond_broadcast(&cv);                \
        pthread_mutex_unlock(&mu);                  \
    } while (0)

void xmpc_pause(int p)
{
    logline("xmpc_pause %d", p);
    CONTROL(D_PAUSE, paused = p != 0);
}

void xmpc_position(int64_t us)
{
    logline("xmpc_position %lld", (long long)us);
    CONTROL(D_POS, {
        pos = us < 0 ? 0 : us > dur ? dur : us;
        if (ended && pos < dur) {
            ended = 0;
            dirty |= D_END;
        }
    });
}

void xmpc_speed(int percent)
{
    logline("xmpc_speed %d", percent);
    if (percent > 0)
        CONTROL(D_SPEED, speed = percent);
}

void xmpc_volume(int v)
{
    logline("xmpc_volume %d", v);
    CONTROL(D_VOL, volume = v < 0 ? 0 : v > 100 ? 100 : v);
}

void xmpc_mute(int on)
{
    logline("xmpc_mute %d", on);
    CONTROL(D_MUTE, muted = on != 0);
}

void xmpc_audio_channel_change(int channel)
{
    logline("xmpc_audio_channel_change %d", channel);
}

void xmpc_track_change(int mediatype, int id)
{
    logline("xmpc_track_change type=%d id=%d", mediatype, id);
    CONTROL(D_TRACK, trackid = id);
}

/* Returns 0 when the file was added as a subtitle track, -1 when it does not exist. */
int xmpc_subtitle_load(const char *path)
{
    logline("xmpc_subtitle_load %s", path ? path : "");
    if (!path || strstr(path, "://") || !url_exists(path))
        return -1;
    const char *base = path + strlen(path);
    while (base > path && base[-1] != '/' && base[-1] != '\\')
        base--;
    CONTROL(D_TRACKS, add_track("subtitle", base));
    return 0;
}

int xmpc_toolbox_thumbnail(const char *src, const char *dst, int w, int h)
{
    logline("xmpc_toolbox_thumbnail %s -> %s %dx%d", src, dst, w, h);
    char *in = malloc(strlen(src) + 6), *out = malloc(strlen(dst) + 6), vf[64];
    sprintf(in, "file:%s", src);
    sprintf(out, "file:%s", dst);
    for (char *c = in; *c; c++)
        if (*c == '\\')
            *c = '/';
    for (char *c = out; *c; c++)
        if (*c == '\\')
            *c = '/';
    snprintf(vf, sizeof vf, "scale=%d:%d", w, h);
    char *argv[] = { "ffmpeg", "-nostdin", "-v", "error", "-y", "-i", in, "-frames:v", "1",
                     "-f", "image2", "-update", "1", "-c:v", "mjpeg", "-vf", vf, out, NULL };
    if (!w && !h)
        argv[15] = out, argv[16] = NULL;    /* no scaling */
    int rc = run(argv);
    logline("xmpc_toolbox_thumbnail ffmpeg exit %d", rc);
    free(in);
    free(out);
    return rc;
}

/* ---- the old per-player API: the program calls only this ---- */

int xmp_toggle_pause(void *h, int p) { (void)h; xmpc_pause(p); return 0; }
