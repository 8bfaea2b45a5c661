using System;

namespace PelroZo
{
    /// <summary>
    /// Header field that shows the VIN of the connected scooter; an empty VIN shows nothing.
    /// </summary>
    public partial class Scooter_Connection : Gui.Controls.SimpleCustomControl
    {
        public Scooter_Connection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Scooter.VIN.Changed may be raised on a worker thread, so the setter moves to the UI
        /// thread when needed.
        /// </summary>
        public string VIN
        {
            get { return textBox_vin.Text; }
            set
            {
                if (InvokeRequired)
                {
                    try { Invoke(new Action(() => VIN = value)); } catch { }
                    return;
                }
                textBox_vin.Text = value ?? string.Empty;
            }
        }
    }
}
