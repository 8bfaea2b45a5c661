/*
 * Lists Data in the list box as hex rows of seven bytes each. The save button writes the whole
 * array as Intel HEX content starting at DataAddress. The form closes after saving, and also when
 * the save dialog is cancelled.
 */
using Localization;
using System;
using System.Linq;
using System.Windows.Forms;

namespace PelroZo
{
    public partial class frmLargeData : Form
    {
        public frmLargeData()
        {
            InitializeComponent();
            Manager.Set_Control_Language(this, GetType());
        }

        public byte[] Data { get; set; }
        public uint DataAddress { get; set; }

        private void frmLargeData_Load(object sender, EventArgs e)
        {
            if (Data != null)
            {
                // Each pass shows the next seven bytes. For example, 16 bytes give rows starting
                // at 0, 7 and 14, with lengths 7, 7 and 2.
                for (int i = 0; i < Data.Length; i += 7)
                {
                    byte[] data1 = Data.Skip(i).ToArray();
                    byte[] data2 = new byte[0];
                    // The last row takes whatever is left when fewer than seven bytes remain.
                    if (data1.Length < 7)
                    {
                        data2 = data1;
                    }
                    else
                    {
                        data2 = data1.Take(7).ToArray();
                    }
                    listBox_Data.Items.Add(Utility.HexConverter.BytesToText(data2));
                }
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = string.Format("(.hex)|*.hex");
            sfd.ShowDialog();
            // A cancelled dialog leaves FileName empty, so nothing is written.
            if (sfd.FileName != string.Empty)
            {
                string file = IntelHexFormat.Parser.CreateHexFileContent(DataAddress, Data);
                System.IO.File.WriteAllText(sfd.FileName, file);
                Gui.Notify.MsgBox.Info(Manager.GetText("Finished"));
            }
            Close();
        }
    }
}
