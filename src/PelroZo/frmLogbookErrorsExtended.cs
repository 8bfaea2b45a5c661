using Localization;
using System;
using System.Windows.Forms;
using Gui.Controls.Simple.Logbook.Error;

namespace PelroZo
{
    /// <summary>
    /// Shows the details of one logbook error record: its time, its description and every
    /// decoded value with its unit.
    /// </summary>
    public partial class frmLogbookErrorsExtended : Form
    {
        public frmLogbookErrorsExtended()
        {
            InitializeComponent();
            Manager.Set_Control_Language(this, GetType());
        }

        /// <summary>
        /// Must be set before the form is shown.
        /// </summary>
        public Package ErrorPackage { get; set; }

        private void frmLogbookErrorsExtended_Load(object sender, EventArgs e)
        {
            dataGridView_Infos.Columns[0].HeaderText = Manager.GetText("Name");
            dataGridView_Infos.Columns[1].HeaderText = Manager.GetText("Value");
            dataGridView_Infos.Columns[2].HeaderText = Manager.GetText("Unit");

            if (ErrorPackage != null)
            {
                label_Error.Text = string.Format("{0}   {1}", ErrorPackage.Timestamp, ErrorPackage.BasicDescription);
                foreach (Info info in ErrorPackage.Infos)
                {
                    dataGridView_Infos.Rows.Add(info.Name, Convert.ToString(info.Value), info.Unit);
                }
            }
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
