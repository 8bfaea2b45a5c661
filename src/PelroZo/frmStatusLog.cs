using Gui;
using Gui.Notify;
using Localization;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelroZo
{
    /// <summary>
    /// Shows the status log of Gui.Notify.State in full length, newest first, and adds the
    /// messages logged while it is open.
    /// </summary>
    public partial class frmStatusLog : Form
    {
        public frmStatusLog()
        {
            InitializeComponent();
            Manager.Set_Control_Language(this, GetType());
        }

        private void frmStatusLog_Load(object sender, EventArgs e)
        {
            foreach (Log.Item item in State.Log)
            {
                listBox_log.Items.Add(item);
            }
            State.NewStatusLog += new State.NewMsg_Delegate(Add_Item);
        }

        private void frmStatusLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            State.NewStatusLog -= new State.NewMsg_Delegate(Add_Item);
        }

        private void Add_Item(Log.Item item)
        {
            if (IsDisposed) { return; }
            if (InvokeRequired)
            {
                try { Invoke(new Action<Log.Item>(Add_Item), item); } catch { }
                return;
            }
            listBox_log.Items.Insert(0, item);
        }

        private void listBox_log_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= listBox_log.Items.Count) { return; }
            Log.Item item = (Log.Item)listBox_log.Items[e.Index];
            using (SolidBrush back = new SolidBrush(item.Background))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            e.Graphics.DrawString(item.Message, e.Font, Brushes.Black, new PointF(e.Bounds.X, e.Bounds.Y));
            e.DrawFocusRectangle();
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
