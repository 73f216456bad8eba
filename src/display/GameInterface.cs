namespace HauntedHouse.display
{
    /**
     * Indicates an object which takes up the screen, such as an inventory screen or start screen
     */
    interface GameInterface
    {
        /// <summary>
        /// When true, the game does not advance while this interface is shown.
        /// </summary>
        bool PausesGameTicking { get; }
        bool IsFullScreen { get; }
        /// <summary>
        /// When true, the screen stays until the player chooses to continue.
        /// </summary>
        bool BlockForContinue { get; }

        void drawToText(ColoredDrawingGrid grid);
    }
}
