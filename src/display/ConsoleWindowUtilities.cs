/*
 * These are thin wrappers over Win32 calls on the window that hosts this process's console:
 * showing or hiding it, reading its screen rectangle, centring it on the primary screen's working
 * area and bringing it to the front. Each method looks the window up again with GetConsoleWindow,
 * so no handle is kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HauntedHouse.display
{
    /// <summary>
    /// Shows, hides, places and focuses the console window through the Win32 console-window calls.
    /// </summary>
    static class ConsoleWindowUtilities
    {
        /// <summary>
        /// These are the show-window command values that ShowWindow takes.
        /// </summary>
        const int SW_HIDE = 0;
        const int SW_SHOW = 5;

        /// <summary>
        /// The fields are laid out sequentially so they match the Win32 RECT that GetWindowRect
        /// fills, in screen pixels.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("kernel32.dll")]
        static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        [DllImport("user32.dll")]
        static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void SetConsoleVisible(bool visible)
        {
            ShowWindow(GetConsoleWindow(), visible ? SW_SHOW : SW_HIDE);
        }

        /// <summary>
        /// Moves the console window to the middle of the primary screen.
        /// </summary>
        public static void CenterConsole()
        {
            RECT rect = GetConsoleRect();
            int width = rect.right - rect.left;
            int height = rect.bottom - rect.top;
            System.Drawing.Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            // The window keeps its size and only its top-left corner moves. For a 1920 by 1040
            // working area at (0, 0) and an 800 by 600 window, the corner goes to (560, 220).
            MoveWindow(GetConsoleWindow(), screen.Left + (screen.Width - width) / 2, screen.Top + (screen.Height - height) / 2, width, height, true);
        }

        public static RECT GetConsoleRect()
        {
            RECT rect;
            GetWindowRect(GetConsoleWindow(), out rect);
            return rect;
        }

        public static void SetFocusOnConsole()
        {
            SetForegroundWindow(GetConsoleWindow());
        }
    }
}
