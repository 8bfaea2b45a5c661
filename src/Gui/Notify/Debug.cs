namespace Gui.Notify
{
    /// <summary>
    /// Text for the debug window; messages are raised only while the window shows them.
    /// </summary>
    public static class Debug
    {
        public delegate void NewMsg_Delegate(string msg);

        public static NewMsg_Delegate NewMessage;

        public static bool Show { get; set; }

        /// <summary>
        /// Also show the frames the program sends.
        /// </summary>
        public static bool Show_Tx { get; set; }

        public static void AddMessage(string msg)
        {
            if (Show) NewMessage?.Invoke(msg);
        }
    }
}
