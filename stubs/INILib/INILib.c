// Stand-in for the Windows INILib DLL: reads and writes Windows-style INI files
// (sections, key=value lines, ';' comments) for the program running under Mono.
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <limits.h>
#include <pthread.h>

// One file held as an array of lines without their line ends
typedef struct
{
    char **line;
    int count;
    int cap;
} Lines;

// Growing text buffer for the joined results
typedef struct
{
    char *s;
    size_t len;
    size_t cap;
} Text;

static pthread_mutex_t iniLock = PTHREAD_MUTEX_INITIALIZER;

// malloc'd copy, the Mono marshaller frees returned strings
static char *copyOf(const char *s, size_t n)
{
    char *r = malloc(n + 1);
    if (r == NULL)
    {
        return NULL;
    }
    memcpy(r, s, n);
    r[n] = '\0';
    return r;
}

// Backslashes of the Windows path become folder separators
static char *unixPath(const char *ini)
{
    char *p = copyOf(ini, strlen(ini));
    for (char *c = p; c != NULL && *c != '\0'; c++)
    {
        if (*c == '\\')
        {
            *c = '/';
        }
    }
    return p;
}

// Trims spaces and tabs in place, returns the start
static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t')
    {
        s++;
    }
    size_t n = strlen(s);
    while (n > 0 && (s[n - 1] == ' ' || s[n - 1] == '\t' || s[n - 1] == '\r'))
    {
        s[--n] = '\0';
    }
    return s;
}

static void addLine(Lines *ls, char *l)
{
    if (ls->count == ls->cap)
    {
        ls->cap = ls->cap ? ls->cap * 2 : 64;
        ls->line = realloc(ls->line, sizeof(char *) * ls->cap);
    }
    ls->line[ls->count++] = l;
}

static void freeLines(Lines *ls)
{
    for (int i = 0; i < ls->count; i++)
    {
        free(ls->line[i]);
    }
    free(ls->line);
}

// Reads the file into lines (LF or CRLF ends), 0 when it can't be opened
static int loadLines(const char *ini, Lines *ls)
{
    memset(ls, 0, sizeof(*ls));
    if (ini == NULL)
    {
        return 0;
    }
    char *path = unixPath(ini);
    FILE *f = fopen(path, "rb");
    free(path);
    if (f == NULL)
    {
        return 0;
    }
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *all = malloc(size > 0 ? size + 1 : 1);
    size_t got = size > 0 ? fread(all, 1, size, f) : 0;
    fclose(f);
    all[got] = '\0';
    char *p = all;
    // skip a UTF-8 byte order mark
    if (got >= 3 && memcmp(p, "\xEF\xBB\xBF", 3) == 0)
    {
        p += 3;
    }
    while (*p != '\0')
    {
        char *end = strchr(p, '\n');
        size_t n = end ? (size_t)(end - p) : strlen(p);
        size_t m = n;
        if (m > 0 && p[m - 1] == '\r')
        {
            m--;
        }
        addLine(ls, copyOf(p, m));
        p += end ? n + 1 : n;
    }
    free(all);
    return 1;
}

// Section name of a "[name]" line (trimmed copy), NULL for other lines
static char *sectionName(const char *line)
{
    char *t = copyOf(line, strlen(line));
    char *s = trim(t);
    char *close = strchr(s, ']');
    if (*s != '[' || close == NULL)
    {
        free(t);
        return NULL;
    }
    *close = '\0';
    char *r = copyOf(trim(s + 1), strlen(trim(s + 1)));
    free(t);
    return r;
}

// Splits a "key=value" line into trimmed copies, 0 for comments and other lines
static int keyValue(const char *line, char **key, char **value)
{
    const char *s = line;
    while (*s == ' ' || *s == '\t')
    {
        s++;
    }
    const char *eq = strchr(s, '=');
    if (*s == ';' || *s == '[' || eq == NULL)
    {
        return 0;
    }
    char *k = copyOf(s, eq - s);
    char *v = copyOf(eq + 1, strlen(eq + 1));
    *key = copyOf(trim(k), strlen(trim(k)));
    *value = copyOf(trim(v), strlen(trim(v)));
    free(k);
    free(v);
    return 1;
}

// Does this "[name]" line open the wanted section
static int isSection(const char *line, const char *section)
{
    char *name = sectionName(line);
    int same = name != NULL && strcasecmp(name, section) == 0;
    free(name);
    return name != NULL ? (same ? 1 : -1) : 0;
}

// Finds the value of a key (malloc'd) or NULL
static char *findValue(const char *ini, const char *section, const char *ident)
{
    Lines ls;
    char *found = NULL;
    if (section == NULL || ident == NULL || !loadLines(ini, &ls))
    {
        return NULL;
    }
    int inside = 0;
    for (int i = 0; i < ls.count && found == NULL; i++)
    {
        int sec = isSection(ls.line[i], section);
        char *k;
        char *v;
        if (sec != 0)
        {
            inside = sec > 0;
        }
        else if (inside && keyValue(ls.line[i], &k, &v))
        {
            if (strcasecmp(k, ident) == 0)
            {
                found = v;
            }
            else
            {
                free(v);
            }
            free(k);
        }
    }
    freeLines(&ls);
    return found;
}

static void addText(Text *t, const char *s)
{
    size_t n = strlen(s);
    if (t->len + n + 3 > t->cap)
    {
        t->cap = (t->len + n + 3) * 2;
        t->s = realloc(t->s, t->cap);
    }
    if (t->len > 0)
    {
        memcpy(t->s + t->len, "\r\n", 2);
        t->len += 2;
    }
    memcpy(t->s + t->len, s, n);
    t->len += n;
    t->s[t->len] = '\0';
}

// Text result, never NULL
static char *takeText(Text *t)
{
    return t->s != NULL ? t->s : copyOf("", 0);
}

char *ReadString(const char *ini, const char *Section, const char *Ident, const char *DefaultValue)
{
    pthread_mutex_lock(&iniLock);
    char *v = findValue(ini, Section, Ident);
    pthread_mutex_unlock(&iniLock);
    if (v != NULL)
    {
        return v;
    }
    return DefaultValue != NULL ? copyOf(DefaultValue, strlen(DefaultValue)) : copyOf("", 0);
}

int ReadInteger(const char *ini, const char *Section, const char *Ident, int DefaultValue)
{
    pthread_mutex_lock(&iniLock);
    char *v = findValue(ini, Section, Ident);
    pthread_mutex_unlock(&iniLock);
    if (v == NULL)
    {
        return DefaultValue;
    }
    // decimal, or hex written as 0x.. or $..
    const char *s = v;
    int neg = (*s == '-');
    if (*s == '-' || *s == '+')
    {
        s++;
    }
    int base = 10;
    if (*s == '$')
    {
        base = 16;
        s++;
    }
    else if (s[0] == '0' && (s[1] == 'x' || s[1] == 'X'))
    {
        base = 16;
        s += 2;
    }
    char *end;
    long long n = (*s != '\0' && isxdigit((unsigned char)*s)) ? strtoll(s, &end, base) : 0;
    int ok = *s != '\0' && isxdigit((unsigned char)*s) && *end == '\0';
    free(v);
    if (neg)
    {
        n = -n;
    }
    if (!ok || n < INT_MIN || n > INT_MAX)
    {
        return DefaultValue;
    }
    return (int)n;
}

void WriteString(const char *ini, const char *Section, const char *Ident, const char *ConstantValue)
{
    if (ini == NULL || Section == NULL || Ident == NULL)
    {
        return;
    }
    const char *value = ConstantValue != NULL ? ConstantValue : "";
    char *newLine = malloc(strlen(Ident) + strlen(value) + 2);
    sprintf(newLine, "%s=%s", Ident, value);
    pthread_mutex_lock(&iniLock);
    Lines ls;
    loadLines(ini, &ls);
    // find the key, or the last non-empty line of the section
    int inside = 0;
    int sectionSeen = 0;
    int keyAt = -1;
    int lastAt = -1;
    for (int i = 0; i < ls.count && keyAt < 0; i++)
    {
        int sec = isSection(ls.line[i], Section);
        char *k;
        char *v;
        if (sec != 0)
        {
            inside = sec > 0;
            if (inside && !sectionSeen)
            {
                sectionSeen = 1;
                lastAt = i;
            }
            else if (inside)
            {
                inside = 0; // only the first section of that name is written
            }
        }
        else if (inside)
        {
            if (ls.line[i][strspn(ls.line[i], " \t")] != '\0')
            {
                lastAt = i;
            }
            if (keyValue(ls.line[i], &k, &v))
            {
                if (strcasecmp(k, Ident) == 0)
                {
                    keyAt = i;
                }
                free(k);
                free(v);
            }
        }
    }
    if (keyAt >= 0)
    {
        free(ls.line[keyAt]);
        ls.line[keyAt] = newLine;
    }
    else if (sectionSeen)
    {
        addLine(&ls, NULL);
        memmove(&ls.line[lastAt + 2], &ls.line[lastAt + 1], sizeof(char *) * (ls.count - lastAt - 2));
        ls.line[lastAt + 1] = newLine;
    }
    else
    {
        char *head = malloc(strlen(Section) + 3);
        sprintf(head, "[%s]", Section);
        addLine(&ls, head);
        addLine(&ls, newLine);
    }
    // write all lines back with CRLF ends
    char *path = unixPath(ini);
    FILE *f = fopen(path, "wb");
    free(path);
    if (f != NULL)
    {
        for (int i = 0; i < ls.count; i++)
        {
            fputs(ls.line[i], f);
            fputs("\r\n", f);
        }
        fclose(f);
    }
    freeLines(&ls);
    pthread_mutex_unlock(&iniLock);
}

void WriteInteger(const char *ini, const char *Section, const char *Ident, int ConstantValue)
{
    char text[16];
    snprintf(text, sizeof(text), "%d", ConstantValue);
    WriteString(ini, Section, Ident, text);
}

// Lists from one file: what 0 = section names, 1 = key names, 2 = key=value lines
static char *listOf(const char *ini, const char *section, int what)
{
    Text t = { NULL, 0, 0 };
    Lines ls;
    if ((what != 0 && section == NULL) || !loadLines(ini, &ls))
    {
        return takeText(&t);
    }
    int inside = 0;
    for (int i = 0; i < ls.count; i++)
    {
        char *k;
        char *v;
        if (what == 0)
        {
            char *name = sectionName(ls.line[i]);
            if (name == NULL)
            {
                continue;
            }
            // a name already listed is not repeated
            int dup = 0;
            for (int j = 0; j < i && !dup; j++)
            {
                char *other = sectionName(ls.line[j]);
                dup = other != NULL && strcasecmp(other, name) == 0;
                free(other);
            }
            if (!dup)
            {
                addText(&t, name);
            }
            free(name);
            continue;
        }
        int sec = isSection(ls.line[i], section);
        if (sec != 0)
        {
            inside = sec > 0;
        }
        else if (inside && keyValue(ls.line[i], &k, &v))
        {
            if (what == 1)
            {
                addText(&t, k);
            }
            else
            {
                char *kv = malloc(strlen(k) + strlen(v) + 2);
                sprintf(kv, "%s=%s", k, v);
                addText(&t, kv);
                free(kv);
            }
            free(k);
            free(v);
        }
    }
    freeLines(&ls);
    return takeText(&t);
}

char *ReadSections(const char *ini)
{
    pthread_mutex_lock(&iniLock);
    char *r = listOf(ini, NULL, 0);
    pthread_mutex_unlock(&iniLock);
    return r;
}

char *ReadSection(const char *ini, const char *Section)
{
    pthread_mutex_lock(&iniLock);
    char *r = listOf(ini, Section, 1);
    pthread_mutex_unlock(&iniLock);
    return r;
}

char *ReadSectionValues(const char *ini, const char *Section)
{
    pthread_mutex_lock(&iniLock);
    char *r = listOf(ini, Section, 2);
    pthread_mutex_unlock(&iniLock);
    return r;
}
