/*
 * Every ConsoleInterface member is passed straight to System.Console, and this class keeps no
 * buffer or state of its own.
 */
using System;

namespace HauntedHouse.display
{
    /// <summary>
    /// The ConsoleInterface over the system console.
    /// </summary>
    class RealConsoleWrapper : ConsoleInterface
    {
        /// <summary>
        /// A colour change affects only the text written after it; cells already on screen keep
        /// their colours.
        /// </summary>
        public ConsoleColor BackgroundColor { get => Console.BackgroundColor; set => Console.BackgroundColor = value; }
        public ConsoleColor ForegroundColor { get => Console.ForegroundColor; set => Console.ForegroundColor = value; }

        public bool KeyAvailable { get => Console.KeyAvailable; }
        public int WindowWidth { get => Console.WindowWidth; }
        public int WindowHeight { get => Console.WindowHeight; }

        public void Write(string s)
        {
            Console.Write(s);
        }

        public void WriteLine(string s)
        {
            Console.WriteLine(s);
        }

        public void Clear()
        {
            Console.Clear();
        }

        public void SetCursorPosition(int left, int top)
        {
            Console.SetCursorPosition(left, top);
        }

        public string ReadLine()
        {
            return Console.ReadLine();
        }

        /// <summary>
        /// Reads a key without echoing it.
        /// </summary>
        public ConsoleKeyInfo ReadKey()
        {
            // Passing true intercepts the key so it is not echoed. The call blocks until a key is
            // pressed.
            return Console.ReadKey(true);
        }
    }
}
