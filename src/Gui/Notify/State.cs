using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Gui.Notify
{
    /// <summary>
    /// Status line, status log, progress and access-log indicator of the main window. The log
    /// holds exactly the items raised by NewStatusLog, newest first, at most 100, so it stays in
    /// step with the main window's log list.
    /// </summary>
    public static class State
    {
        public delegate void NewMsg_Delegate(Log.Item msg);
        public delegate void NewProgressValue_Delegate(int value, int max_value);
        public delegate void AccessLog_Delegate(bool active);
        public delegate void SingleButtonUpdateState_Delegate(Devices.Definitions.DeviceType device, Gui.Forms.SingleButtonUpdate.State state, string msg);

        public static event NewMsg_Delegate NewStatusLog;
        public static event NewMsg_Delegate NewStatusText;
        public static event NewProgressValue_Delegate NewProgressValue;
        public static event AccessLog_Delegate NewAccessLog;
        public static event SingleButtonUpdateState_Delegate NewSingleButtonUpdateState;

        private const int Max_Log_Items = 100;
        private static readonly object _lock = new object();
        private static readonly List<Log.Item> _log = new List<Log.Item>();

        public static IEnumerable<Log.Item> Log
        {
            get { lock (_lock) { return _log.ToArray(); } }
        }

        /// <summary>
        /// Shows the message in the status line and logs it; an empty message only clears the
        /// status line.
        /// </summary>
        public static void AddMessage(string msg)
        {
            Notify(msg, Color.White, true);
        }

        public static void AddErrMessage(string msg)
        {
            Notify(msg, Color.LightCoral, true);
        }

        /// <summary>
        /// Logs an error without changing the status line.
        /// </summary>
        public static void AddErrLog(string msg)
        {
            Notify(msg, Color.LightCoral, false);
        }

        public static void SetProgress(int value)
        {
            SetProgress(value, 100);
        }

        public static void SetProgress(int value, int max_value)
        {
            NewProgressValue?.Invoke(value, max_value);
        }

        public static void AccessLog(bool active)
        {
            NewAccessLog?.Invoke(active);
        }

        public static void ClearLoggedMessages()
        {
            lock (_lock) { _log.Clear(); }
        }

        /// <summary>
        /// Raises NewSingleButtonUpdateState; a handler of a control runs on that control's
        /// thread.
        /// </summary>
        public static void ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType device, Gui.Forms.SingleButtonUpdate.State state, string msg)
        {
            var handlers = NewSingleButtonUpdateState;
            if (handlers == null) return;
            foreach (SingleButtonUpdateState_Delegate handler in handlers.GetInvocationList())
            {
                if (handler.Target is Control control && control.InvokeRequired)
                    control.Invoke(handler, device, state, msg);
                else
                    handler(device, state, msg);
            }
        }

        private static void Notify(string msg, Color background, bool status_text)
        {
            Log.Item item = new Log.Item() { Message = msg ?? string.Empty, Background = background };
            if (status_text) NewStatusText?.Invoke(item);
            if (item.Message == string.Empty) return;

            lock (_lock)
            {
                _log.Insert(0, item);
                if (_log.Count > Max_Log_Items) _log.RemoveAt(Max_Log_Items);
            }
            NewStatusLog?.Invoke(item);
        }
    }
}
