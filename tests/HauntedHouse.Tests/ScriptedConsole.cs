/*
 * Replaces the real console in tests. press and type queue keys and lines ahead of time, and
 * ReadKey and ReadLine consume them in order. Write logs every string and also places its
 * characters on a width-by-height grid, which row and at read back. The justRead flag couples
 * KeyAvailable to ReadKey, so how often the game polls decides when each scripted key is seen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HauntedHouse.display;

namespace HauntedHouse.Tests
{
    /// <summary>
    /// A console that plays back scripted keys and lines, and keeps what is written on a screen of
    /// cells. A key is offered only on the frame after the one that read the last key, so the game
    /// loop's draining of piled-up keys does not swallow the script.
    /// </summary>
    class ScriptedConsole : ConsoleInterface
    {
        readonly Queue<ConsoleKey> keys = new Queue<ConsoleKey>();
        readonly Queue<string> lines = new Queue<string>();
        readonly char[,] screen;
        readonly StringBuilder written = new StringBuilder();
        int left;
        int top;
        bool justRead;

        public ScriptedConsole(int width, int height)
        {
            // The grid is indexed [x, y], so GetLength(0) is the width and GetLength(1) the
            // height. Clear fills it with spaces, so unwritten cells read as ' ' rather than '\0'.
            screen = new char[width, height];
            Clear();
        }

        public ConsoleColor BackgroundColor { get; set; }
        public ConsoleColor ForegroundColor { get; set; }
        public int WindowWidth { get { return screen.GetLength(0); } }
        public int WindowHeight { get { return screen.GetLength(1); } }

        /// <summary>
        /// Every text written since the start, in order.
        /// </summary>
        public string Written { get { return written.ToString(); } }

        /// <summary>
        /// Counts calls to Write, including those made through WriteLine; its public setter lets
        /// callers reset it.
        /// </summary>
        public int Writes { get; set; }

        public ScriptedConsole press(params ConsoleKey[] pressed)
        {
            foreach (ConsoleKey key in pressed)
            {
                keys.Enqueue(key);
            }
            return this;
        }

        public ScriptedConsole type(string line)
        {
            lines.Enqueue(line);
            return this;
        }

        public bool KeyAvailable
        {
            get
            {
                // Every query clears justRead, so the first query after a ReadKey reports false
                // and the next reports true. For example, with C, C queued: read C, then false,
                // then true.
                bool available = !justRead && keys.Count > 0;
                justRead = false;
                return available;
            }
        }

        public ConsoleKeyInfo ReadKey()
        {
            if (keys.Count == 0)
            {
                throw new InvalidOperationException("The script has no more keys.");
            }
            justRead = true;
            ConsoleKey key = keys.Dequeue();
            // The character is the first letter of the enum name in lower case, so ConsoleKey.C
            // gives 'c' and ConsoleKey.Enter gives 'e', with no modifiers set.
            return new ConsoleKeyInfo(key.ToString().ToLower()[0], key, false, false, false);
        }

        public string ReadLine()
        {
            // Queue.Dequeue throws InvalidOperationException when no line has been scripted.
            return lines.Dequeue();
        }

        public void Write(string s)
        {
            Writes++;
            written.Append(s);
            foreach (char c in s)
            {
                if (c == '\n')
                {
                    left = 0;
                    // A newline returns to column 0 of the next row. It stops at the bottom row,
                    // so further lines overwrite that row instead of scrolling.
                    top = Math.Min(top + 1, WindowHeight - 1);
                }
                else if (left < WindowWidth)
                {
                    // Characters past the right edge are dropped from the grid, though the log
                    // still holds them.
                    screen[left++, top] = c;
                }
            }
        }

        public void WriteLine(string s)
        {
            Write(s + "\n");
        }

        public void Clear()
        {
            for (int x = 0; x < WindowWidth; x++)
            {
                for (int y = 0; y < WindowHeight; y++)
                {
                    screen[x, y] = ' ';
                }
            }
            left = 0;
            top = 0;
        }

        public void SetCursorPosition(int left, int top)
        {
            this.left = left;
            this.top = top;
        }

        /// <summary>
        /// One row of the screen as text.
        /// </summary>
        public string row(int y)
        {
            StringBuilder text = new StringBuilder();
            for (int x = 0; x < WindowWidth; x++)
            {
                // Always returns exactly WindowWidth characters, trailing spaces included.
                text.Append(screen[x, y]);
            }
            return text.ToString();
        }

        public char at(int x, int y)
        {
            return screen[x, y];
        }
    }
}
