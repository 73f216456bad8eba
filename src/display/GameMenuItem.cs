using System;

namespace HauntedHouse.display
{
    /// <summary>
    /// One entry of a GameMenu, with the action run when it is picked.
    /// </summary>
    class GameMenuItem
    {
        readonly string text;
        public string Text
        {
            get
            {
                return text;
            }
        }

        readonly Func<bool> action;

        /// <param name="action">Runs when the item is picked; returning true closes the menu</param>
        public GameMenuItem(string text, Func<bool> action)
        {
            this.text = text;
            this.action = action;
        }

        public bool ItemSelected()
        {
            return action();
        }
    }
}
