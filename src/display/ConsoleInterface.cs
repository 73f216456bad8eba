using System;

namespace HauntedHouse.display
{
    /**
     * A interface to exemine the current system configuration and animate accordingly (AND for testing)
     */
    interface ConsoleInterface
    {
        ConsoleColor BackgroundColor { get; set; }
        ConsoleColor ForegroundColor { get; set; }

        Boolean KeyAvailable { get; }
        int WindowWidth { get; }
        int WindowHeight { get; }

        void Write(String s);
        void WriteLine(String s);
        void Clear();
        void SetCursorPosition(int left, int top);
        String ReadLine();
        ConsoleKeyInfo ReadKey();
    }
}
