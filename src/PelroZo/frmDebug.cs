/*
 * Shows debug messages in a window. The handler subscribed on load to Debug.NewMessage adds each
 * message, ending in CRLF, to a pending buffer. A one-second timer moves that buffer into the rich
 * text box and into the full log that the copy button puts on the clipboard. Both closing paths
 * detach Debug.NewMessage, set Debug.Show to false, stop the timer and close the form 250 ms
 * later.
 */
using Gui.Notify;
using Localization;
using System;
using System.Windows.Forms;

namespace PelroZo
{
    public partial class frmDebug : Form
    {
        public delegate void BeforeClosing_Delegate();

        public BeforeClosing_Delegate BeforeClosing;
        private string _log_piece = string.Empty;
        private string _log = string.Empty;

        public frmDebug()
        {
            InitializeComponent();
            Manager.Set_Control_Language(this, GetType());
        }

        public void AddDebugInfo(string msg)
        {
            if (null == this) { return; }
            try
            {
                // Marshals the call to the UI thread, so _log_piece is only changed on the thread
                // that also runs the timer tick.
                if (InvokeRequired)
                {
                    Invoke(new Action<string>(AddDebugInfo), msg);
                    return;
                }
                // While the checkbox is cleared, messages are dropped rather than queued.
                if (checkBox_active.Checked)
                {
                    _log_piece += String.Format("{0}{1}", msg, "\r\n");
                }
            }
            catch (Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
        }

        public void Close_Threadsafe()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Close_Threadsafe));
                return;
            }
            Close();
        }

        public void Start_Closing()
        {
            // Assigning null clears every handler on Debug.NewMessage, not only this form's.
            Debug.NewMessage = null;
            Debug.Show = false;
            timer_actualize.Enabled = false;
            // The delayed close goes through Close_Threadsafe so that it works whichever thread
            // runs the callback.
            new Utility.DelayedAction(250, () => {
                Close_Threadsafe();
            });
        }

        private void frmDebug_Load(object sender, EventArgs e)
        {
            Debug.NewMessage += new Debug.NewMsg_Delegate(AddDebugInfo);
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            Debug.NewMessage  = null;
            Debug.Show        = false;
            timer_actualize.Enabled = false;

            // BeforeClosing runs right away, before the 250 ms delayed close.
            BeforeClosing?.Invoke();

            new Utility.DelayedAction(250, () => {
                Close_Threadsafe();
            });
        }

        private void timer_actualize_Tick(object sender, EventArgs e)
        {
            if (_log_piece != string.Empty)
            {
                // Each batch is prefixed with "\n", and its lines already end in CRLF.
                richTextBox_Log.AppendText(String.Format("\n{0}", _log_piece));
                richTextBox_Log.Focus ();
                // _log holds only flushed text, so a copy leaves out messages still pending.
                _log += _log_piece;
                _log_piece = string.Empty;
            }
        }

        private void button_copy_Click(object sender, EventArgs e)
        {
            // Passing true keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(_log, true);
            MsgBox.Info(Manager.GetText("Text_was_copied"));
        }
    }
}
