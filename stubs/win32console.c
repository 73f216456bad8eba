/*
 * Stand-in for the Win32 console-window calls that ConsoleWindowUtilities makes
 * (GetConsoleWindow in kernel32; ShowWindow, GetWindowRect, MoveWindow and
 * SetForegroundWindow in user32), for systems without Win32. App.config maps
 * kernel32.dll and user32.dll to this library through Mono's dllmap.
 * It keeps one console window: whether it is shown, and its rectangle, sized
 * for a console of 90 by 40 cells of 8 by 16 pixels.
 */

typedef struct {
    int left;
    int top;
    int right;
    int bottom;
} RECT;

static RECT console_rect = { 0, 0, 90 * 8 + 16, 40 * 16 + 39 };
static int console_shown = 1;

void *GetConsoleWindow(void)
{
    return &console_rect;
}

/* Returns whether the window was shown before, as Win32 does. */
int ShowWindow(void *window, int command)
{
    int was_shown = console_shown;
    if (window == &console_rect) {
        console_shown = command != 0;
    }
    return was_shown;
}

int GetWindowRect(void *window, RECT *rect)
{
    if (window != &console_rect) {
        return 0;
    }
    *rect = console_rect;
    return 1;
}

int MoveWindow(void *window, int x, int y, int width, int height, int repaint)
{
    (void)repaint;
    if (window != &console_rect) {
        return 0;
    }
    console_rect.left = x;
    console_rect.top = y;
    console_rect.right = x + width;
    console_rect.bottom = y + height;
    return 1;
}

int SetForegroundWindow(void *window)
{
    return window == &console_rect && console_shown;
}
