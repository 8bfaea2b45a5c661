using System;

namespace PelroZo
{
    /// <summary>
    /// Blinking note beside the language box while a language is requested from the service.
    /// The note only changes its text, so the control itself may stay visible.
    /// </summary>
    public partial class LanguageNote : Gui.Controls.SimpleCustomControl
    {
        public LanguageNote()
        {
            InitializeComponent();
        }

        public bool Blinking
        {
            get { return timer_blink.Enabled; }
            set
            {
                if (InvokeRequired)
                {
                    try { Invoke(new Action(() => Blinking = value)); } catch { }
                    return;
                }
                timer_blink.Enabled = value;
                label_note.Text = value ? "Language ..." : string.Empty;
            }
        }

        private void timer_blink_Tick(object sender, EventArgs e)
        {
            label_note.Text = (label_note.Text == string.Empty) ? "Language ..." : string.Empty;
        }
    }
}
