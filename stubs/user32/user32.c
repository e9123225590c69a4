/*
 * A stand-in for Windows' user32.dll, so that the macro runs where there is no Windows and no game.
 * It exports only the entry points that MacroHelper imports. The open windows are the lines of the
 * text file that USER32_STUB_WINDOWS names, one window a line: handle, owning process id, title,
 * separated by spaces; the file is read anew on each call. Each posted message is appended to the
 * file that USER32_STUB_LOG names as one line: handle, message id, wParam.
 *
 * Build: gcc -shared -fPIC -o stubs/user32/libuser32.so stubs/user32/user32.c
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int (*enum_windows_proc)(void *hwnd, intptr_t lparam);

struct window
{
    uintptr_t handle;
    unsigned int pid;
    char title[256];
};

/* Reads the next window of the list; returns 0 at its end. */
static int next_window(FILE *file, struct window *w)
{
    char line[512];
    int used;
    while (fgets(line, sizeof line, file))
    {
        line[strcspn(line, "\r\n")] = '\0';
        if (sscanf(line, "%lu %u %n", &w->handle, &w->pid, &used) == 2)
        {
            snprintf(w->title, sizeof w->title, "%s", line + used);
            return 1;
        }
    }
    return 0;
}

static FILE *open_windows(void)
{
    const char *path = getenv("USER32_STUB_WINDOWS");
    return path ? fopen(path, "r") : NULL;
}

/* Finds the listed window with that title, or with that handle when title is NULL; returns 0
 * when there is none. */
static int find_window(uintptr_t handle, const char *title, struct window *w)
{
    FILE *file = open_windows();
    int found = 0;
    if (!file)
    {
        return 0;
    }
    while (!found && next_window(file, w))
    {
        found = title ? strcmp(w->title, title) == 0 : w->handle == handle;
    }
    fclose(file);
    return found;
}

void *FindWindowA(const char *class_name, const char *window_name)
{
    struct window w;
    (void)class_name;
    return window_name && find_window(0, window_name, &w) ? (void *)w.handle : NULL;
}

int EnumWindows(enum_windows_proc proc, intptr_t lparam)
{
    struct window w;
    FILE *file = open_windows();
    if (!file)
    {
        return 0;
    }
    while (next_window(file, &w) && proc((void *)w.handle, lparam))
    {
    }
    fclose(file);
    return 1;
}

unsigned int GetWindowThreadProcessId(void *hwnd, unsigned int *pid)
{
    struct window w;
    if (!find_window((uintptr_t)hwnd, NULL, &w))
    {
        return 0;
    }
    if (pid)
    {
        *pid = w.pid;
    }
    /* The list holds no thread ids; the process id stands in for the thread's. */
    return w.pid;
}

/* Every listed window is open and shown. */
int IsWindowVisible(void *hwnd)
{
    struct window w;
    return find_window((uintptr_t)hwnd, NULL, &w);
}

int PostMessageA(void *hwnd, unsigned int msg, uintptr_t wparam, intptr_t lparam)
{
    struct window w;
    const char *path = getenv("USER32_STUB_LOG");
    FILE *log;
    (void)lparam;
    if (!find_window((uintptr_t)hwnd, NULL, &w) || !path || !(log = fopen(path, "a")))
    {
        return 0;
    }
    fprintf(log, "%lu 0x%04X 0x%02lX\n", (unsigned long)w.handle, msg, (unsigned long)wparam);
    fclose(log);
    return 1;
}
