using Localization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PelroZo
{
    /// <summary>
    /// Lists the outcome of a parameter read or write, one row per parameter, failures in red.
    /// </summary>
    public partial class UploadResults : Form
    {
        public UploadResults()
        {
            InitializeComponent();
            Manager.Set_Control_Language(this, GetType());
        }

        /// <summary>
        /// Parameter text and whether it was transferred. Must be set before the form is shown.
        /// </summary>
        public Dictionary<string, bool> Results { get; set; }

        private void UploadResults_Load(object sender, EventArgs e)
        {
            dataGridView_Results.Columns[0].HeaderText = Manager.GetText("Parameter");
            dataGridView_Results.Columns[1].HeaderText = Manager.GetText("Result");

            if (Results != null)
            {
                foreach (var result in Results)
                {
                    int row = dataGridView_Results.Rows.Add(result.Key, result.Value ? Manager.GetText("OK") : Manager.GetText("Failed"));
                    dataGridView_Results.Rows[row].DefaultCellStyle.ForeColor = result.Value ? Color.Black : Color.Red;
                }
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
