using System.Drawing;

namespace Gui
{
    /// <summary>
    /// Holder of the status log entries that Gui.Notify.State raises. It is not named
    /// Gui.Notify.Log, because files that import Gui.Notify also import AccessHistory.Log.
    /// </summary>
    public static class Log
    {
        public class Item
        {
            public string Message { get; set; }
            public Color Background { get; set; }
        }
    }
}
