/*
 * Defines the console color codes used across the game, where a byte code is an index into COLORS
 * and 0 maps to null, meaning no color. It also records which type (background or foreground) a
 * change applies to, pairs each light color with its dark twin, and offers random picks, inversion
 * and lookup of a code by a typed name. The name lookup uses reflection over this class's own
 * public static byte fields, so the COLOR_ fields are both the values and the names that users can
 * type.
 */
using System;
using System.Linq;
using System.Reflection;

namespace HauntedHouse
{
    /// <summary>
    /// This class wraps a color change, with it's color/type.
    /// 
    /// It also hold useful information about colors.
    /// </summary>
    sealed class ColorChange
    {

        /// <summary>
        /// Type codes stored in the instance's type field; the class itself does not check that a
        /// given int is one of these two.
        /// </summary>
        public static readonly int TYPE_BACKGROUND = 0;
        public static readonly int TYPE_FOREGROUND = 1;
        /// <summary>
        /// Index 0 is null, so code 0 means "no color" and the real colors run from 1 to 16, in the
        /// same order as the COLOR_ bytes below.
        /// </summary>
        public static readonly ConsoleColor?[] COLORS = new ConsoleColor?[] { null, ConsoleColor.Black, ConsoleColor.Blue, ConsoleColor.Cyan, ConsoleColor.DarkBlue, ConsoleColor.DarkCyan, ConsoleColor.DarkGray, ConsoleColor.DarkGreen, ConsoleColor.DarkMagenta, ConsoleColor.DarkRed, ConsoleColor.DarkYellow, ConsoleColor.Gray, ConsoleColor.Green, ConsoleColor.Magenta, ConsoleColor.Red, ConsoleColor.White, ConsoleColor.Yellow };
        public static readonly byte COLOR_BLACK = 1;
        public static readonly byte COLOR_BLUE = 2;
        public static readonly byte COLOR_CYAN = 3;
        public static readonly byte COLOR_DARKBLUE = 4;
        public static readonly byte COLOR_DARKCYAN = 5;
        public static readonly byte COLOR_DARKGRAY = 6;
        public static readonly byte COLOR_DARKGREEN = 7;
        public static readonly byte COLOR_DARKMAGENTA = 8;
        public static readonly byte COLOR_DARKRED = 9;
        public static readonly byte COLOR_DARKYELLOW = 10;
        public static readonly byte COLOR_GRAY = 11;
        public static readonly byte COLOR_GREEN = 12;
        public static readonly byte COLOR_MAGENTA = 13;
        public static readonly byte COLOR_RED = 14;
        public static readonly byte COLOR_WHITE = 15;
        public static readonly byte COLOR_YELLOW = 16;

        /// <summary>
        /// Each inner array holds a light color first and its dark counterpart second; randomPair
        /// hands one of these arrays out.
        /// </summary>
        public static readonly byte[][] COLOR_PAIRS = {
                                                          new byte[] { COLOR_BLUE, COLOR_DARKBLUE },
                                                          new byte[] { COLOR_CYAN, COLOR_DARKCYAN },
                                                          new byte[] { COLOR_GRAY, COLOR_DARKGRAY },
                                                          new byte[] { COLOR_GREEN, COLOR_DARKGREEN },
                                                          new byte[] { COLOR_MAGENTA, COLOR_DARKMAGENTA },
                                                          new byte[] { COLOR_RED, COLOR_DARKRED },
                                                          new byte[] { COLOR_YELLOW, COLOR_DARKYELLOW }
                                                      };

        /// <summary>
        /// Set once in the constructor and read through Type.
        /// </summary>
        readonly int type;
        public int Type
        {
            get
            {
                return type;
            }
        }


        readonly ConsoleColor color;
        public ConsoleColor Color
        {
            get
            {
                return color;
            }
        }


        public ColorChange(int type, ConsoleColor color)
        {
            this.type = type;
            this.color = color;
        }

        /// <summary>
        /// Returns an inverted color.
        /// </summary>
        /// <param name="color">The color to invert</param>
        /// <param name="inverted">A color representing the inverted color</param>
        public static void invertColor(byte color, out byte inverted)
        {
            // COLORS.Length is 17, so the mapping mirrors the list: 1 (Black) becomes 16 (Yellow),
            // and 2 (Blue) becomes 15 (White).
            inverted = (byte)(COLORS.Length - color);
        }

        /// <summary>
        /// Returns a random dark/light colored pair.
        /// </summary>
        /// <param name="rand">The random instance to use</param>
        public static byte[] randomPair(Random rand)
        {
            // The upper bound of Random.Next is exclusive, so any of the seven pairs can be
            // picked.
            return COLOR_PAIRS[rand.Next(0, COLOR_PAIRS.Count())];
        }

        /// <summary>
        /// Returns a random color.
        /// </summary>
        /// <param name="rand">The random instance to use</param>
        public static byte randomColor(Random rand)
        {
            return randomColor(rand, 0);
        }

        /// <summary>
        /// Returns a random color, skipping the first <code>offset</code> colors.
        /// </summary>
        /// <param name="rand">The random instance to use</param>
        public static byte randomColor(Random rand, int offset)
        {
            // Random.Next excludes COLORS.Count(), which is 17, so the result runs from 1 + offset
            // to 16 and is never 0; for example, offset 1 gives 2 to 16, which skips both null and
            // Black.
            return (byte)rand.Next(1 + offset, COLORS.Count());
        }

        /// <summary>
        /// Returns a color by a given name.
        /// </summary>
        /// <param name="name">The name of the color</param>
        public static byte getColorByName(string name)
        {
            // Only public static fields are gathered; the FieldType checks below then leave just
            // the byte COLOR_ codes, so the int TYPE_ fields and the array fields are never
            // returned.
            FieldInfo[] infos = typeof(ColorChange).GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (FieldInfo info in infos)
            {
                // First pass, exact match: "dark blue" is trimmed, upper-cased and has its spaces
                // removed, giving COLOR_DARKBLUE.
                if (info.FieldType == typeof(byte) && info.Name.Equals("COLOR_" + name.Trim().ToUpper().Replace(" ", "")))
                {
                    return (byte)info.GetValue(null);
                }
            }

            // Second, looser pass, used only when no exact name matched. It accepts a field whose
            // full name contains the typed text, whose name without underscores contains it, or
            // whose part after "COLOR_" equals it, ignoring case. The first field found wins.
            foreach (FieldInfo info in infos)
            {
                if (info.Name.StartsWith("COLOR_") && info.FieldType == typeof(byte))
                {
                    name = name.Trim();
                    String fname = info.Name;
                    // Removes the six characters of the "COLOR_" prefix.
                    String onlyColor = fname.Substring(6);
                    String sname = name.ToUpper().Replace(" ", "");
                    if (fname.Contains(sname) || fname.Replace("_","").Contains(name.ToUpper().Replace(" ", "")) || onlyColor.Equals(sname, StringComparison.OrdinalIgnoreCase))
                    {
                        return (byte)info.GetValue(null);
                    }
                }
            }

            // 0 means no field matched; callers such as the C key handler treat it as "ask again".
            return 0;
        }

    }
}
