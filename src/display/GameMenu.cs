using System.Collections.Generic;

namespace HauntedHouse.display
{
    /// <summary>
    /// A text menu: a title over a list of items to pick from.
    /// </summary>
    class GameMenu
    {
        readonly string title;
        public string Title
        {
            get
            {
                return title;
            }
        }

        readonly List<GameMenuItem> menuItems = new List<GameMenuItem>();
        public List<GameMenuItem> MenuItems
        {
            get
            {
                return menuItems;
            }
        }

        public GameMenu(string title)
        {
            this.title = title;
        }
    }
}
