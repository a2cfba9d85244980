// Stand-in for the Windows DffmpegLib DLL: converts a downloaded video to another
// format by running Debian's ffmpeg program, reporting progress and messages
// through the caller's callbacks.
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <strings.h>
#include <stdarg.h>
#include <stdint.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <signal.h>
#include <spawn.h>
#include <unistd.h>
#include <sys/stat.h>
#include <sys/wait.h>

extern char **environ;

typedef void (*MessageFn)(const char *message);
typedef void (*ProgressFn)(int index, int frameNumber, int fps, int currentDuration, double quality,
                           double bitRate, int64_t currentSize, int totalOutputDuration);

// Same layout as VideoDownload.SOptions
typedef struct
{
    char oFormat[500];
    char oNorm[500];
    char oAudioChannel[500];
    int oAudioSampleRate;
    char oVideoFrameSize[500];
    int oVideoFrameRate;
    char oAspectRatio[500];
    int oVideoBitRate;
    int oAudioBitRate;
    char oAudioEncoder[500];
    char oVideoEncoder[500];
    char oOutputFile[500];
} SOptions;

// Output formats: name, ffmpeg muxer, video codec (NULL: audio only), audio codec
typedef struct
{
    const char *name;
    const char *muxer;
    const char *video;
    const char *audio;
} Format;

static const Format formats[] =
{
    { "FLV", "flv", "flv", "libmp3lame" },
    { "AVI", "avi", "mpeg4", "libmp3lame" },
    { "MP4", "mp4", "libx264", "aac" },
    { "WMV", "asf", "wmv2", "wmav2" },
    { "3GP", "3gp", "h263", "aac" },
    { "PSP", "psp", "mpeg4", "aac" },
    { "RM10", "rm", "rv10", "ac3" },
    { "RM20", "rm", "rv20", "ac3" },
    { "MPG", "mpeg", "mpeg1video", "mp2" },
    { "MOV", "mov", "libx264", "aac" },
    { "MP3", "mp3", NULL, "libmp3lame" },
};

// Running conversions, so that StopConvert can end them
#define SLOTS 8
static struct
{
    int used;
    int stop;
    pid_t pid;
} slot[SLOTS];
static pthread_mutex_t slotLock = PTHREAD_MUTEX_INITIALIZER;

// Command line under construction
typedef struct
{
    char *v[96];
    int n;
} Args;

static void say(MessageFn fn, const char *fmt, ...)
{
    if (fn == NULL)
    {
        return;
    }
    char *text = NULL;
    va_list ap;
    va_start(ap, fmt);
    int n = vasprintf(&text, fmt, ap);
    va_end(ap);
    if (n >= 0)
    {
        fn(text);
        free(text);
    }
}

static void add(Args *a, const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    if (a->n < 94 && vasprintf(&a->v[a->n], fmt, ap) >= 0)
    {
        a->n++;
    }
    va_end(ap);
    a->v[a->n] = NULL;
}

static void freeArgs(Args *a)
{
    for (int i = 0; i < a->n; i++)
    {
        free(a->v[i]);
    }
    a->n = 0;
}

static int isAuto(const char *s)
{
    return s[0] == '\0' || strcasecmp(s, "Auto") == 0;
}

// Value of the list nearest to v
static int nearest(int v, const int *list, int n)
{
    int best = list[0];
    for (int i = 1; i < n; i++)
    {
        if (abs(list[i] - v) < abs(best - v))
        {
            best = list[i];
        }
    }
    return best;
}

// Largest value of the sorted list not above v, else the smallest
static int notAbove(int v, const int *list, int n)
{
    int best = list[0];
    for (int i = 1; i < n && list[i] <= v; i++)
    {
        best = list[i];
    }
    return best;
}

// Starts a program found on PATH, stdin from /dev/null, stdout/stderr to the given fds
static pid_t spawn(char **argv, int outFd, int errFd)
{
    posix_spawn_file_actions_t fa;
    posix_spawnattr_t attr;
    sigset_t none;
    sigset_t deflt;
    pid_t pid;
    posix_spawn_file_actions_init(&fa);
    posix_spawn_file_actions_addopen(&fa, 0, "/dev/null", O_RDONLY, 0);
    posix_spawn_file_actions_adddup2(&fa, outFd, 1);
    posix_spawn_file_actions_adddup2(&fa, errFd, 2);
    // the child gets no blocked signals and default SIGPIPE/SIGINT/SIGTERM handling
    posix_spawnattr_init(&attr);
    sigemptyset(&none);
    sigemptyset(&deflt);
    sigaddset(&deflt, SIGPIPE);
    sigaddset(&deflt, SIGINT);
    sigaddset(&deflt, SIGTERM);
    posix_spawnattr_setsigmask(&attr, &none);
    posix_spawnattr_setsigdefault(&attr, &deflt);
    posix_spawnattr_setflags(&attr, POSIX_SPAWN_SETSIGMASK | POSIX_SPAWN_SETSIGDEF);
    int rc = posix_spawnp(&pid, argv[0], &fa, &attr, argv, environ);
    posix_spawn_file_actions_destroy(&fa);
    posix_spawnattr_destroy(&attr);
    return rc == 0 ? pid : -1;
}

static void waitChild(pid_t pid, int *status)
{
    while (waitpid(pid, status, 0) < 0 && errno == EINTR)
    {
    }
}

// Asks ffprobe for the duration (ms) and the video frame rate of a file
static void probe(const char *file, int *durationMs, double *fps)
{
    Args a = { { NULL }, 0 };
    int fd[2];
    char out[4096];
    size_t len = 0;
    *durationMs = 0;
    *fps = 0;
    add(&a, "ffprobe");
    add(&a, "-v");
    add(&a, "error");
    add(&a, "-select_streams");
    add(&a, "v:0");
    add(&a, "-show_entries");
    add(&a, "format=duration:stream=r_frame_rate");
    add(&a, "-of");
    add(&a, "default=nw=1");
    add(&a, "%s", file);
    int null = open("/dev/null", O_WRONLY | O_CLOEXEC);
    if (null >= 0 && pipe2(fd, O_CLOEXEC) == 0)
    {
        pid_t pid = spawn(a.v, fd[1], null);
        close(fd[1]);
        ssize_t n;
        while ((n = read(fd[0], out + len, sizeof(out) - 1 - len)) != 0)
        {
            if (n > 0)
            {
                len += n;
            }
            else if (errno != EINTR)
            {
                break;
            }
        }
        close(fd[0]);
        if (pid > 0)
        {
            int status;
            waitChild(pid, &status);
        }
    }
    if (null >= 0)
    {
        close(null);
    }
    freeArgs(&a);
    out[len] = '\0';
    char *p = strstr(out, "duration=");
    if (p != NULL && p[9] != 'N')
    {
        *durationMs = (int)(atof(p + 9) * 1000 + 0.5);
    }
    p = strstr(out, "r_frame_rate=");
    if (p != NULL)
    {
        double num = atof(p + 13);
        char *slash = strchr(p, '/');
        double den = slash != NULL ? atof(slash + 1) : 1;
        *fps = den > 0 ? num / den : 0;
    }
}

// Adds the ffmpeg options for the format and the options of the caller
static void buildArgs(Args *a, const Format *f, const SOptions *opt, const char *input,
                      const char *output, int threadCount, double sourceFps)
{
    const char *vcodec = isAuto(opt->oVideoEncoder) ? f->video : opt->oVideoEncoder;
    const char *acodec = isAuto(opt->oAudioEncoder) ? f->audio : opt->oAudioEncoder;
    add(a, "ffmpeg");
    add(a, "-nostdin");
    add(a, "-y");
    add(a, "-hide_banner");
    add(a, "-nostats");
    add(a, "-v");
    add(a, "error");
    add(a, "-progress");
    add(a, "pipe:1");
    add(a, "-i");
    add(a, "%s", input);
    if (threadCount > 0)
    {
        add(a, "-threads");
        add(a, "%d", threadCount);
    }
    if (f->video == NULL)
    {
        add(a, "-map");
        add(a, "0:a:0");
        add(a, "-vn");
    }
    else
    {
        add(a, "-map");
        add(a, "0:v:0?");
        add(a, "-map");
        add(a, "0:a:0?");
        add(a, "-c:v");
        add(a, "%s", vcodec);
        add(a, "-pix_fmt");
        add(a, "yuv420p");
        // frame size: H.263 takes only its standard sizes, rv10/rv20 want multiples of 16/4
        int w = 0;
        int h = 0;
        int align = strcmp(vcodec, "rv10") == 0 ? 16 : strcmp(vcodec, "rv20") == 0 ? 4 : 2;
        if (!isAuto(opt->oVideoFrameSize) && sscanf(opt->oVideoFrameSize, "%dx%d", &w, &h) != 2)
        {
            w = 0;
        }
        if (strcmp(vcodec, "h263") == 0)
        {
            static const int size263[5][2] = { { 128, 96 }, { 176, 144 }, { 352, 288 }, { 704, 576 }, { 1408, 1152 } };
            int i = 0;
            while (w > 0 && i < 4 && w >= size263[i + 1][0] && h >= size263[i + 1][1])
            {
                i++;
            }
            i = w > 0 ? i : 1;
            w = size263[i][0];
            h = size263[i][1];
        }
        add(a, "-vf");
        if (w > 0 && h > 0)
        {
            w = (w + align / 2) / align * align;
            h = (h + align / 2) / align * align;
            add(a, "scale=%d:%d", w, h);
        }
        else
        {
            add(a, "scale=trunc(iw/%d)*%d:trunc(ih/%d)*%d", align, align, align, align);
        }
        // frame rate, from the norm when not given; MPEG-1 takes only its standard rates
        double fps = opt->oVideoFrameRate;
        if (fps <= 0 && strcasecmp(opt->oNorm, "PAL") == 0)
        {
            fps = 25;
        }
        else if (fps <= 0 && strcasecmp(opt->oNorm, "NTSC") == 0)
        {
            fps = 30000.0 / 1001;
        }
        if (strcmp(vcodec, "mpeg1video") == 0 || strcmp(vcodec, "mpeg2video") == 0)
        {
            static const char *rateText[] = { "24000/1001", "24", "25", "30000/1001", "30", "50", "60000/1001", "60" };
            static const double rate[] = { 23.976, 24, 25, 29.97, 30, 50, 59.94, 60 };
            double want = fps > 0 ? fps : (sourceFps > 0 ? sourceFps : 25);
            int best = 0;
            for (int i = 1; i < 8; i++)
            {
                if ((rate[i] - want) * (rate[i] - want) < (rate[best] - want) * (rate[best] - want))
                {
                    best = i;
                }
            }
            add(a, "-r");
            add(a, "%s", rateText[best]);
        }
        else if (opt->oVideoFrameRate > 0)
        {
            add(a, "-r");
            add(a, "%d", opt->oVideoFrameRate);
        }
        else if (fps > 0)
        {
            add(a, "-r");
            add(a, "%s", fps == 25 ? "25" : "30000/1001");
        }
        if (!isAuto(opt->oAspectRatio))
        {
            add(a, "-aspect");
            add(a, "%s", opt->oAspectRatio);
        }
        if (opt->oVideoBitRate > 0)
        {
            add(a, "-b:v");
            add(a, "%dk", opt->oVideoBitRate);
        }
    }
    add(a, "-c:a");
    add(a, "%s", acodec);
    if (strcasecmp(opt->oAudioChannel, "Mono") == 0)
    {
        add(a, "-ac");
        add(a, "1");
    }
    else if (strcasecmp(opt->oAudioChannel, "Stereo") == 0)
    {
        add(a, "-ac");
        add(a, "2");
    }
    // sample rate: MP3 in FLV, AC-3 and MP2 accept only some rates
    static const int flvRates[] = { 11025, 22050, 44100 };
    static const int ac3Rates[] = { 32000, 44100, 48000 };
    static const int mp2Rates[] = { 16000, 22050, 24000, 32000, 44100, 48000 };
    int flvMp3 = strcmp(f->muxer, "flv") == 0 && strcmp(acodec, "libmp3lame") == 0;
    int rate = opt->oAudioSampleRate;
    if (rate > 0 && flvMp3)
    {
        rate = nearest(rate, flvRates, 3);
    }
    else if (rate > 0 && strcmp(acodec, "ac3") == 0)
    {
        rate = nearest(rate, ac3Rates, 3);
    }
    else if (rate > 0 && strcmp(acodec, "mp2") == 0)
    {
        rate = nearest(rate, mp2Rates, 6);
    }
    if (rate > 0)
    {
        add(a, "-ar");
        add(a, "%d", rate);
    }
    else if (flvMp3)
    {
        add(a, "-af");
        add(a, "aformat=sample_rates=44100|22050|11025");
    }
    // audio bit rate: MP2 allows only the bit rates of its tables
    int bitRate = opt->oAudioBitRate;
    if (bitRate > 0 && strcmp(acodec, "mp2") == 0)
    {
        static const int mpeg1[] = { 32, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 384 };
        static const int mpeg2[] = { 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };
        bitRate = (rate > 0 && rate < 32000) ? notAbove(bitRate, mpeg2, 14) : notAbove(bitRate, mpeg1, 14);
    }
    if (bitRate > 0)
    {
        add(a, "-b:a");
        add(a, "%dk", bitRate);
    }
    add(a, "-f");
    add(a, "%s", f->muxer);
    add(a, "%s", output);
}

// Keeps the last bytes of ffmpeg's error output
static void keepTail(char *tail, size_t *len, size_t cap, const char *data, size_t n)
{
    if (n >= cap)
    {
        data += n - cap + 1;
        n = cap - 1;
    }
    if (*len + n >= cap)
    {
        size_t drop = *len + n - cap + 1;
        memmove(tail, tail + drop, *len - drop);
        *len -= drop;
    }
    memcpy(tail + *len, data, n);
    *len += n;
    tail[*len] = '\0';
}

// Runs ffmpeg, forwarding its progress; returns its exit status or -1
static int runFfmpeg(Args *a, int me, ProgressFn progress, int totalMs, char *tail, size_t tailCap)
{
    int outPipe[2];
    int errPipe[2];
    size_t tailLen = 0;
    tail[0] = '\0';
    if (pipe2(outPipe, O_CLOEXEC) != 0)
    {
        return -1;
    }
    if (pipe2(errPipe, O_CLOEXEC) != 0)
    {
        close(outPipe[0]);
        close(outPipe[1]);
        return -1;
    }
    pthread_mutex_lock(&slotLock);
    pid_t pid = slot[me].stop ? -1 : spawn(a->v, outPipe[1], errPipe[1]);
    slot[me].pid = pid > 0 ? pid : 0;
    pthread_mutex_unlock(&slotLock);
    close(outPipe[1]);
    close(errPipe[1]);
    if (pid <= 0)
    {
        close(outPipe[0]);
        close(errPipe[0]);
        return -1;
    }
    // progress lines are "key=value", a block ends with "progress=..."
    struct pollfd pf[2] = { { outPipe[0], POLLIN, 0 }, { errPipe[0], POLLIN, 0 } };
    char line[1024];
    size_t lineLen = 0;
    int frame = 0;
    int fps = 0;
    int doneMs = 0;
    double quality = 0;
    double bitRate = 0;
    int64_t size = 0;
    while (pf[0].fd >= 0 || pf[1].fd >= 0)
    {
        if (poll(pf, 2, -1) < 0)
        {
            if (errno == EINTR)
            {
                continue;
            }
            break;
        }
        char buf[4096];
        if (pf[1].fd >= 0 && pf[1].revents != 0)
        {
            ssize_t n = read(pf[1].fd, buf, sizeof(buf));
            if (n > 0)
            {
                keepTail(tail, &tailLen, tailCap, buf, n);
            }
            else if (n == 0 || errno != EINTR)
            {
                close(pf[1].fd);
                pf[1].fd = -1;
            }
        }
        if (pf[0].fd < 0 || pf[0].revents == 0)
        {
            continue;
        }
        ssize_t n = read(pf[0].fd, buf, sizeof(buf));
        if (n <= 0)
        {
            if (n == 0 || errno != EINTR)
            {
                close(pf[0].fd);
                pf[0].fd = -1;
            }
            continue;
        }
        for (ssize_t i = 0; i < n; i++)
        {
            if (buf[i] != '\n')
            {
                if (lineLen < sizeof(line) - 1)
                {
                    line[lineLen++] = buf[i];
                }
                continue;
            }
            line[lineLen] = '\0';
            lineLen = 0;
            char *eq = strchr(line, '=');
            if (eq == NULL)
            {
                continue;
            }
            *eq = '\0';
            const char *v = eq + 1;
            size_t keyLen = strlen(line);
            if (strcmp(line, "frame") == 0)
            {
                frame = atoi(v);
            }
            else if (strcmp(line, "fps") == 0)
            {
                fps = (int)(atof(v) + 0.5);
            }
            else if (strcmp(line, "bitrate") == 0)
            {
                bitRate = atof(v);
            }
            else if (strcmp(line, "total_size") == 0)
            {
                size = atoll(v);
            }
            else if (strcmp(line, "out_time_us") == 0)
            {
                long long us = atoll(v);
                doneMs = us > 0 ? (int)(us / 1000) : 0;
            }
            else if (strncmp(line, "stream_", 7) == 0 && keyLen > 2 && strcmp(line + keyLen - 2, "_q") == 0)
            {
                quality = atof(v);
            }
            else if (strcmp(line, "progress") == 0 && progress != NULL)
            {
                progress(0, frame, fps, doneMs, quality, bitRate, size, totalMs);
            }
        }
    }
    pthread_mutex_lock(&slotLock);
    slot[me].pid = 0;
    pthread_mutex_unlock(&slotLock);
    int status = 0;
    waitChild(pid, &status);
    return WIFEXITED(status) ? WEXITSTATUS(status) : -1;
}

// Path with '/' separators and the extension replaced by ".format" (lower case)
static char *outputPath(const char *src, const char *format, const char *suffix)
{
    const char *slash = strrchr(src, '/');
    const char *dot = strrchr(src, '.');
    size_t base = (dot != NULL && (slash == NULL || dot > slash)) ? (size_t)(dot - src) : strlen(src);
    char *out = malloc(base + strlen(suffix) + strlen(format) + 2);
    memcpy(out, src, base);
    sprintf(out + base, "%s.%s", suffix, format);
    for (char *c = out + base; *c != '\0'; c++)
    {
        *c = (char)tolower((unsigned char)*c);
    }
    return out;
}

int ConvertMovie(int thisDarkness, const char *sourceMovie, MessageFn convertMessage,
                 ProgressFn convertProgress, int threadCount, SOptions *opt)
{
    (void)thisDarkness;
    if (sourceMovie == NULL || opt == NULL)
    {
        say(convertMessage, "conversion: no source file or options given");
        return 1;
    }
    // local copy with every text field ended
    SOptions o = *opt;
    o.oFormat[499] = o.oNorm[499] = o.oAudioChannel[499] = o.oVideoFrameSize[499] = '\0';
    o.oAspectRatio[499] = o.oAudioEncoder[499] = o.oVideoEncoder[499] = '\0';
    const Format *f = NULL;
    for (size_t i = 0; i < sizeof(formats) / sizeof(formats[0]); i++)
    {
        if (strcasecmp(o.oFormat, formats[i].name) == 0)
        {
            f = &formats[i];
        }
    }
    if (f == NULL)
    {
        say(convertMessage, "conversion: unknown format \"%s\"", o.oFormat);
        return 2;
    }
    char *src = strdup(sourceMovie);
    for (char *c = src; *c != '\0'; c++)
    {
        *c = *c == '\\' ? '/' : *c;
    }
    struct stat st;
    if (stat(src, &st) != 0)
    {
        say(convertMessage, "conversion: source file not found: %s", src);
        free(src);
        return 3;
    }
    char *out = outputPath(src, o.oFormat, "");
    char *input = src;
    char *tmp = NULL;
    // converting a file into itself: work from name_tmp.ext
    if (strcmp(out, src) == 0)
    {
        tmp = outputPath(src, o.oFormat, "_tmp");
        if (rename(src, tmp) != 0)
        {
            say(convertMessage, "conversion: cannot rename %s to %s: %s", src, tmp, strerror(errno));
            free(src);
            free(out);
            free(tmp);
            return 4;
        }
        input = tmp;
    }
    int totalMs;
    double sourceFps;
    probe(input, &totalMs, &sourceFps);
    Args a = { { NULL }, 0 };
    buildArgs(&a, f, &o, input, out, threadCount, sourceFps);
    // take a free slot for StopConvert
    int me = -1;
    pthread_mutex_lock(&slotLock);
    for (int i = 0; i < SLOTS && me < 0; i++)
    {
        if (!slot[i].used)
        {
            me = i;
            slot[i].used = 1;
            slot[i].stop = 0;
            slot[i].pid = 0;
        }
    }
    pthread_mutex_unlock(&slotLock);
    int result = 5;
    char tail[4096];
    tail[0] = '\0';
    if (me < 0)
    {
        say(convertMessage, "conversion: too many conversions at once");
    }
    else
    {
        int code = runFfmpeg(&a, me, convertProgress, totalMs, tail, sizeof(tail));
        pthread_mutex_lock(&slotLock);
        int stopped = slot[me].stop;
        slot[me].used = 0;
        pthread_mutex_unlock(&slotLock);
        if (stopped)
        {
            say(convertMessage, "conversion stopped");
            result = 6;
        }
        else if (code != 0 || stat(out, &st) != 0 || st.st_size == 0)
        {
            size_t n = strlen(tail);
            while (n > 0 && (tail[n - 1] == '\n' || tail[n - 1] == '\r' || tail[n - 1] == ' '))
            {
                tail[--n] = '\0';
            }
            say(convertMessage, "conversion to %s failed (ffmpeg exit %d): %s", out, code,
                code == -1 && tail[0] == '\0' ? "cannot run ffmpeg" : tail);
            result = 7;
        }
        else
        {
            result = 0;
        }
    }
    if (result == 0 && tmp != NULL)
    {
        unlink(tmp);
    }
    else if (result != 0 && me >= 0)
    {
        unlink(out); // no half-made output
    }
    freeArgs(&a);
    free(src);
    free(out);
    free(tmp);
    return result;
}

// Ends every running conversion
static int stopAll(void)
{
    int count = 0;
    pthread_mutex_lock(&slotLock);
    for (int i = 0; i < SLOTS; i++)
    {
        if (slot[i].used)
        {
            slot[i].stop = 1;
            if (slot[i].pid > 0)
            {
                kill(slot[i].pid, SIGKILL);
            }
            count++;
        }
    }
    pthread_mutex_unlock(&slotLock);
    return count;
}

void StopConvert(MessageFn convertMessage)
{
    if (stopAll() > 0)
    {
        say(convertMessage, "stopping conversion");
    }
}

void InitLib(const char *ffmpegLibPath, MessageFn convertMessage)
{
    (void)ffmpegLibPath;
    (void)convertMessage;
}

void CloseLib(MessageFn convertMessage)
{
    (void)convertMessage;
    stopAll();
}
