/*
 * Builds the player's sprite once, as four one-character frames chosen by the player's
 * last-direction index, with a cyan foreground. Because that sprite is static, setColor recolors
 * it for every PlayerDefinition at once.
 */
using HauntedHouse.display;

namespace HauntedHouse.model.player
{
    /// <summary>
    /// Handles rendering returning the player's sprite, and changing the player's color.
    /// </summary>
    sealed class PlayerDefinition : Definition
    {
        static readonly Sprite sprite;
        static PlayerDefinition()
        {
            char[][,] textSprites = new char[4][,];
            textSprites[0] = new char[,] { { '^' } };
            textSprites[1] = new char[,] { { '>' } };
            textSprites[2] = new char[,] { { 'V' } };
            textSprites[3] = new char[,] { { '<' } };

            sprite = new Sprite(textSprites, ColorChange.COLOR_CYAN);
        }

        /// <summary>
        /// Uses -1 as the id and the "Player" name, with the shared sprite.
        /// </summary>
        public PlayerDefinition() : base(-1, new LocalizedString("Player"), sprite)
        {
        }

        public void setColor(byte color)
        {
            // Replaces the foreground grids of all four frames with the given code.
            sprite.colorForeground(color);
        }

    }
}
