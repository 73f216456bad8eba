using System;


namespace HauntedHouse.display {
    /**
     * The current state of the display
     */
    interface Display {

        /// <summary>
        /// Size of the area the game draws into, which may differ from the console window size.
        /// </summary>
        int DrawWidth { get; }

        int DrawHeight { get; }

        /// <summary>
        /// True while an interface that pauses ticking is on screen.
        /// </summary>
        bool GameTickingPaused { get; }

        ConsoleInterface ConsoleInterface { get; }

        void draw(GameInstance instance);

        void displayMenu(GameInstance instance, int menu);

        int promptForInt(String prompt);

        /**
         * Gets a character requesting input from the user and reads the keyboard
         */
        string promptForString(string prompt);

        /// <summary>
        /// Delay between game ticks, in milliseconds, chosen by the display.
        /// </summary>
        int getSleepTime();

        /**
         * Displays the interface
         */
        void displayInterface(GameInterface theInterface);
        /// <summary>
        /// Removes the interface shown by displayInterface.
        /// </summary>
        void closeInterface();
        /**
         * Displays the story
         */
        void displayStory(string story);
    }
}
