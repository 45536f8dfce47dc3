/* STAND-IN for the two Windows kernel32 profile functions that Tools.IniFile calls through
 * DllImport (GetPrivateProfileString, WritePrivateProfileString), which Mono on Linux lacks.
 * Mapped by the dllmap in Tools.dll.config. It reads and writes the ini file for real:
 * "[section]" headers and "key=value" lines, names compared ignoring case; backslashes in the
 * path are path separators. Text is passed through as the caller's bytes (UTF-8 under Mono). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <fcntl.h>
#include <unistd.h>
#include <sys/file.h>

#define MAXLINES 4096
#define LINELEN 10300

static void fix_path(const char *in, char *out, size_t n)
{
    size_t i;
    for (i = 0; in[i] && i < n - 1; i++)
        out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Reads the file into lines; returns the count, or 0 when it does not exist. */
static int read_lines(const char *path, char **lines)
{
    char buf[LINELEN];
    int n = 0;
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    while (n < MAXLINES && fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        lines[n++] = strdup(buf);
    }
    fclose(f);
    return n;
}

/* Whether line is the header of section. */
static int is_section(const char *line, const char *section)
{
    char tmp[LINELEN], *t;
    strncpy(tmp, line, sizeof tmp - 1);
    tmp[sizeof tmp - 1] = 0;
    t = trim(tmp);
    if (*t != '[') return -1;
    t[strcspn(t, "]")] = 0;
    return strcasecmp(trim(t + 1), section) == 0;
}

/* The value of key when line is "key=value", else NULL (value points into copy). */
static char *key_value(const char *line, const char *key, char *copy)
{
    char *eq;
    strcpy(copy, line);
    eq = strchr(copy, '=');
    if (!eq) return NULL;
    *eq = 0;
    return strcasecmp(trim(copy), key) == 0 ? trim(eq + 1) : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *file)
{
    char path[4096], copy[LINELEN], *lines[MAXLINES], *value = NULL;
    int n, i, in = 0;
    fix_path(file, path, sizeof path);
    n = read_lines(path, lines);
    for (i = 0; i < n; i++) {
        int s = is_section(lines[i], section);
        if (s >= 0) { in = s; continue; }
        if (in && !value && (value = key_value(lines[i], key, copy)) != NULL) break;
    }
    snprintf(ret, size, "%s", value ? value : (def ? def : ""));
    for (i = 0; i < n; i++) free(lines[i]);
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char path[4096], tmp[4200], copy[LINELEN], *lines[MAXLINES];
    int n, i, in = 0, found_section = -1, done = 0, lock;
    FILE *f;
    fix_path(file, path, sizeof path);
    /* Writers take turns (flock on "<ini>.lock"); the new file is written beside the ini and
     * renamed over it, so a reader sees the old or the new file, never a half-written one. */
    snprintf(tmp, sizeof tmp, "%s.lock", path);
    lock = open(tmp, O_RDWR | O_CREAT, 0666);
    if (lock < 0) return 0;
    flock(lock, LOCK_EX);
    n = read_lines(path, lines);
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    f = fopen(tmp, "w");
    if (!f) { close(lock); return 0; }
    for (i = 0; i < n; i++) {
        int s = is_section(lines[i], section);
        if (s >= 0) {
            if (in && !done && val) { fprintf(f, "%s=%s\n", key, val); done = 1; }
            in = s;
            if (s) found_section = i;
        } else if (in && !done && key_value(lines[i], key, copy)) {
            if (val) fprintf(f, "%s=%s\n", key, val);
            done = 1;
            free(lines[i]);
            continue;
        }
        fprintf(f, "%s\n", lines[i]);
        free(lines[i]);
    }
    if (!done && val) {
        if (found_section < 0) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, val);
    }
    done = fclose(f) == 0 && rename(tmp, path) == 0;
    close(lock);
    return done;
}
