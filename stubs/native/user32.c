/*
 * Stand-in for Windows' user32.dll: ShowCursor keeps the cursor display counter (starts at 0,
 * +1 on show, -1 on hide, returns the new count). There is no Windows message queue or mouse
 * capture here, so PostMessage, SendMessage and ReleaseCapture do nothing and return 0.
 */
#include <stdint.h>

static int cursor_count;

int ShowCursor(int show)
{
    return __atomic_add_fetch(&cursor_count, show ? 1 : -1, __ATOMIC_SEQ_CST);
}

int PostMessage(void *hwnd, unsigned int msg, uintptr_t wparam, intptr_t lparam)
{
    (void)hwnd, (void)msg, (void)wparam, (void)lparam;
    return 0;
}

intptr_t SendMessage(void *hwnd, unsigned int msg, uintptr_t wparam, intptr_t lparam)
{
    (void)hwnd, (void)msg, (void)wparam, (void)lparam;
    return 0;
}

int ReleaseCapture(void)
{
    return 0;
}
