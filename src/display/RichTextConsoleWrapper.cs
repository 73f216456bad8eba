/*
 * Write, Clear and SetCursorPosition work on three grids of fixed size, worked out once from the
 * box's size and font. A lock on the character grid guards all three grids, the cursor and
 * renderPending. ReadKey blocks the game's thread on the key queue until keyDown, running on the
 * UI thread, adds a key and pulses. ReadLine is built from ReadKey and Write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace HauntedHouse.display
{
    /// <summary>
    /// A ConsoleInterface over a RichTextBox. The game writes from its own thread into a buffer of
    /// cells, which the UI thread copies into the box; the keys pressed in the box's form are
    /// queued for the game to read.
    /// </summary>
    class RichTextConsoleWrapper : ConsoleInterface
    {
        /// <summary>
        /// The screen colour of each ConsoleColor, in the order of its values.
        /// </summary>
        static readonly Color[] COLORS = {
            Color.Black, Color.Navy, Color.Green, Color.Teal, Color.Maroon, Color.Purple, Color.Olive, Color.Silver,
            Color.Gray, Color.Blue, Color.Lime, Color.Cyan, Color.Red, Color.Magenta, Color.Yellow, Color.White
        };

        readonly RichTextBox textBox;
        readonly int width;
        readonly int height;
        /// <summary>
        /// The grids are indexed [column, row].
        /// </summary>
        readonly char[,] characters;
        readonly ConsoleColor[,] foregrounds;
        readonly ConsoleColor[,] backgrounds;
        /// <summary>
        /// The queue itself is both the lock and the monitor that keyDown and ReadKey share.
        /// </summary>
        readonly Queue<ConsoleKeyInfo> keys = new Queue<ConsoleKeyInfo>();
        int cursorLeft;
        int cursorTop;
        /// <summary>
        /// This is true while a render is queued on the UI thread and has not yet taken its copy of
        /// the grids.
        /// </summary>
        bool renderPending;

        public ConsoleColor BackgroundColor { get; set; }
        public ConsoleColor ForegroundColor { get; set; }

        public bool KeyAvailable
        {
            get
            {
                lock (keys)
                {
                    return keys.Count > 0;
                }
            }
        }

        public int WindowWidth { get { return width; } }
        public int WindowHeight { get { return height; } }

        /// <summary>
        /// Made on the UI thread, with the box already on its form.
        /// </summary>
        public RichTextConsoleWrapper(RichTextBox textBox)
        {
            this.textBox = textBox;
            BackgroundColor = ConsoleColor.Black;
            ForegroundColor = ConsoleColor.Gray;
            textBox.BackColor = COLORS[(int)BackgroundColor];
            // Ten letters are measured and the client width is scaled by ten, so the fraction of a
            // pixel in the cell width is kept. For a box 800 pixels wide and ten letters 90 pixels
            // wide, this gives 800 * 10 / 90 = 88 columns.
            Size cell = TextRenderer.MeasureText("MMMMMMMMMM", textBox.Font);
            width = textBox.ClientSize.Width * 10 / cell.Width;
            // Rows are whole lines of the font's height, for example 400 / 15 = 26 rows.
            height = textBox.ClientSize.Height / textBox.Font.Height;
            characters = new char[width, height];
            foregrounds = new ConsoleColor[width, height];
            backgrounds = new ConsoleColor[width, height];
            // If the box's handle does not exist yet, requestRender queues nothing. The box is
            // then filled by the first render after the handle is made.
            Clear();

            Form form = textBox.FindForm();
            form.KeyPreview = true;
            form.KeyDown += keyDown;
        }

        void keyDown(object sender, KeyEventArgs e)
        {
            // Letters, digits and space carry their character, for ReadLine.
            char character = '\0';
            if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
            {
                // Keys.A to Keys.Z are consecutive, so the offset picks the letter: Shift+B gives
                // 'B' and B alone gives 'b'.
                character = (char)((e.Shift ? 'A' : 'a') + (e.KeyCode - Keys.A));
            }
            else if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
            {
                character = (char)('0' + (e.KeyCode - Keys.D0));
            }
            else if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
            {
                character = (char)('0' + (e.KeyCode - Keys.NumPad0));
            }
            else if (e.KeyCode == Keys.Space)
            {
                character = ' ';
            }
            lock (keys)
            {
                // Other keys carry '\0', which ReadLine skips. The cast keeps the key's code,
                // since both enums number keys by Windows virtual-key codes.
                keys.Enqueue(new ConsoleKeyInfo(character, (ConsoleKey)e.KeyCode, e.Shift, e.Alt, e.Control));
                Monitor.PulseAll(keys);
            }
            e.Handled = true;
        }

        public ConsoleKeyInfo ReadKey()
        {
            lock (keys)
            {
                while (keys.Count == 0)
                {
                    // Wait releases the lock while it blocks, so keyDown can enqueue, and the loop
                    // checks the count again after each wake. Called on the UI thread, this would
                    // wait forever, because keys only arrive from keyDown on that thread.
                    Monitor.Wait(keys);
                }
                return keys.Dequeue();
            }
        }

        /// <summary>
        /// Reads keys up to Enter, showing the characters typed.
        /// </summary>
        public string ReadLine()
        {
            StringBuilder line = new StringBuilder();
            ConsoleKeyInfo key;
            while ((key = ReadKey()).Key != ConsoleKey.Enter)
            {
                // Backspace on an empty line falls through to the next test and, since it carries
                // '\0', is ignored.
                if (key.Key == ConsoleKey.Backspace && line.Length > 0)
                {
                    line.Length--;
                    SetCursorPosition(Math.Max(0, cursorLeft - 1), cursorTop);
                    Write(" ");
                    // Write moved the cursor past the blank, so the cursor steps back once more to
                    // where the next character goes.
                    SetCursorPosition(Math.Max(0, cursorLeft - 1), cursorTop);
                }
                else if (key.KeyChar != '\0')
                {
                    line.Append(key.KeyChar);
                    Write(key.KeyChar.ToString());
                }
            }
            WriteLine("");
            return line.ToString();
        }

        public void Write(string s)
        {
            lock (characters)
            {
                foreach (char character in s)
                {
                    if (character == '\n')
                    {
                        newLine();
                        continue;
                    }
                    characters[cursorLeft, cursorTop] = character;
                    foregrounds[cursorLeft, cursorTop] = ForegroundColor;
                    backgrounds[cursorLeft, cursorTop] = BackgroundColor;
                    // Filling the last column wraps to the next row, and scrolls if that was the
                    // last row.
                    if (++cursorLeft == width)
                    {
                        newLine();
                    }
                }
            }
            requestRender();
        }

        public void WriteLine(string s)
        {
            Write(s + "\n");
        }

        /// <summary>
        /// Moves the cursor to the next line, scrolling the text up from the last line.
        /// </summary>
        void newLine()
        {
            cursorLeft = 0;
            if (++cursorTop < height)
            {
                return;
            }
            // On the last row, each row takes the one below it and the last row is blanked in the
            // current colours. With 25 rows, row 0 is lost and row 24 comes up empty.
            cursorTop = height - 1;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    bool last = y == height - 1;
                    characters[x, y] = last ? ' ' : characters[x, y + 1];
                    foregrounds[x, y] = last ? ForegroundColor : foregrounds[x, y + 1];
                    backgrounds[x, y] = last ? BackgroundColor : backgrounds[x, y + 1];
                }
            }
        }

        public void Clear()
        {
            lock (characters)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Cells take the current colours, so setting BackgroundColor before Clear
                        // paints the whole screen in that colour.
                        characters[x, y] = ' ';
                        foregrounds[x, y] = ForegroundColor;
                        backgrounds[x, y] = BackgroundColor;
                    }
                }
                cursorLeft = 0;
                cursorTop = 0;
            }
            requestRender();
        }

        public void SetCursorPosition(int left, int top)
        {
            lock (characters)
            {
                // This only moves the cursor; nothing is redrawn until the next write.
                cursorLeft = left;
                cursorTop = top;
            }
        }

        /// <summary>
        /// Writes pile up until the UI thread copies the buffer into the box once for all of them.
        /// </summary>
        void requestRender()
        {
            lock (characters)
            {
                // At most one render is queued at a time. Writes made before it runs are all
                // picked up by that one render.
                if (renderPending || !textBox.IsHandleCreated)
                {
                    return;
                }
                renderPending = true;
            }
            textBox.BeginInvoke((MethodInvoker)render);
        }

        void render()
        {
            StringBuilder text = new StringBuilder();
            List<int[]> runs = new List<int[]>();
            lock (characters)
            {
                // The flag is cleared under the lock before copying, so a write made after this
                // copy queues a new render instead of being lost.
                renderPending = false;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // A run holds its start, length, foreground and background.
                        int[] run = runs.Count > 0 ? runs[runs.Count - 1] : null;
                        // A new run starts whenever either colour differs from the previous
                        // cell's. A run can carry on across rows.
                        if (run == null || run[2] != (int)foregrounds[x, y] || run[3] != (int)backgrounds[x, y])
                        {
                            runs.Add(new int[] { text.Length, 0, (int)foregrounds[x, y], (int)backgrounds[x, y] });
                        }
                        runs[runs.Count - 1][1]++;
                        text.Append(characters[x, y]);
                    }
                    text.Append('\n');
                    // Each row's newline joins that row's last run, so the runs cover the text
                    // with no gaps. A single-colour row of 80 cells gives one run of length 81.
                    runs[runs.Count - 1][1]++;
                }
            }
            // Replacing the whole text resets every colour, so each run is then selected and
            // coloured again. This happens on the UI thread, outside the lock.
            textBox.Text = text.ToString();
            foreach (int[] run in runs)
            {
                textBox.Select(run[0], run[1]);
                textBox.SelectionColor = COLORS[run[2]];
                textBox.SelectionBackColor = COLORS[run[3]];
            }
            textBox.Select(0, 0);
        }
    }
}
