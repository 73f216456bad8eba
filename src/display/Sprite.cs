/*
 * Holds one or more character frames of a text sprite, with a background and a foreground color
 * code grid of the same shape for each frame. The three getters pick the frame for an entity: a
 * MobileEntity uses the index of its last direction when more than one frame exists, and every
 * other case uses frame 0. Recoloring replaces a whole color grid set with one uniform color code,
 * built to match each frame's size.
 */
using System;
using System.Linq;
using HauntedHouse.model;
using HauntedHouse.model.player;

namespace HauntedHouse.display
{
    /// <summary>
    /// Handles rendering a text sprite by a given entity.
    /// </summary>
    class Sprite
    {

        /// <summary>
        /// One shared generator for the random foreground picks of the one-argument constructor.
        /// </summary>
        static readonly Random rand = new Random();

        /// <summary>
        /// A single blank frame; the one-argument constructor gives it a random foreground.
        /// </summary>
        public static readonly Sprite DEFAULT_SPRITE = new Sprite(new char[][,] { new char[,] { { ' ' } } });

        readonly char[][,] textSprites;
        public char[][,] TextSprites
        {
            get
            {
                return this.textSprites;
            }
        }

        byte[][,] textBackgroundColors;
        public byte[][,] TextBackgroundColors
        {
            get
            {
                return this.textBackgroundColors;
            }
        }

        byte[][,] textForegroundColors;
        public byte[][,] TextForegroundColors
        {
            get
            {
                return this.textForegroundColors;
            }
        }


        /// <summary>
        /// randomColor(rand, 1) yields 2 to 16, so the random foreground is never null (0) or Black
        /// (1).
        /// </summary>
        public Sprite(char[][,] textSprites) : this(textSprites, ColorChange.randomColor(rand, 1))
        {
        }

        /// <summary>
        /// A background of 0 is the null slot of ColorChange.COLORS, meaning no background color.
        /// </summary>
        public Sprite(char[][,] textSprites, byte foregroundColor) : this(textSprites, 0, foregroundColor)
        {
        }

        public Sprite(char[][,] textSprites, byte backgroundColor, byte foregroundColor)
        {

            this.textSprites = textSprites;
            // The frames must be set before coloring, because color() sizes its grids from them.
            this.colorBackground(backgroundColor);
            this.colorForeground(foregroundColor);

        }

        public void colorBackground(byte colorValue)
        {
            // Replaces the array instead of changing it in place, so a grid fetched earlier keeps
            // the old colors, and callers must fetch it again.
            textBackgroundColors = color(colorValue);
        }

        public void colorForeground(byte colorValue)
        {
            textForegroundColors = color(colorValue);
        }

        /// <summary>
        /// Builds one grid per frame with that frame's dimensions, each cell set to the same code.
        /// For example, four 1×1 frames give four 1×1 grids.
        /// </summary>
        byte[][,] color(byte color)
        {
            byte[][,] colors = new byte[textSprites.Count()][,];
            for (int i = 0; i < textSprites.Count(); i++)
            {
                colors[i] = new byte[textSprites[i].GetLength(0), textSprites[i].GetLength(1)];
                for (int j = 0; j < textSprites[i].GetLength(0); j++)
                {
                    for (int k = 0; k < textSprites[i].GetLength(1); k++)
                    {
                        colors[i][j, k] = color;
                    }
                }
            }
            return colors;
        }

        /// <summary>
        /// Returns the background colors of the sprite for the given entity.
        /// </summary>
        /// <param name="entity">The entity</param>
        /// <returns>The background colors</returns>
        public byte[,] getBackgroundColor(Entity entity)
        {
            // With a single frame, or for an entity that is not mobile, frame 0 is used. Otherwise
            // LastDirection.getIndex() selects the frame and must stay below the number of frames.
            if (this.textSprites.Length == 1 || !(entity is MobileEntity)) {
                return this.textBackgroundColors[0];
            }

            return this.textBackgroundColors[((MobileEntity)entity).LastDirection.getIndex()];
        }

        public byte[,] getForegroundColor(Entity entity)
        {
            if (this.textSprites.Length == 1 || !(entity is MobileEntity))
            {
                return this.textForegroundColors[0];
            }

            return this.textForegroundColors[((MobileEntity)entity).LastDirection.getIndex()];
        }

        public char[,] getTextSprite(Entity entity)
        {
            if (this.textSprites.Length == 1 || !(entity is MobileEntity))
            {
                return this.textSprites[0];
            }

            return this.textSprites[((MobileEntity)entity).LastDirection.getIndex()];
        }
    }
}
