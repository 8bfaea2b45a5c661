/*
 * Holds the update channels and which one is selected; Files reads the selected channel's Folder
 * to build its download URLs.
 */
using System.Collections.Generic;
using System.Linq;

namespace Remote.UpdateChannel
{
    public static class List
    {
        public static List<Item> Items { set; get; } = new List<Item>();
        public static int SelectedIndex { set; get; } = -1;
        public static Item Selected
        {
            get
            {
                // Null when SelectedIndex is negative or past the end, for example at -1 or after
                // Init empties Items, since Init leaves SelectedIndex unchanged.
                if (SelectedIndex >= 0 && Items.Count() > SelectedIndex)
                    return Items[SelectedIndex];

                return null;
            }
        }

        public static void Init()
        {
            Items = new List<Item>();
        }
    }

    public class Item
    {
        public string Name { set; get; } = "";

        public string Folder { set; get; } = string.Empty;
    }
}
