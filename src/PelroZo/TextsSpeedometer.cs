using Gui.Notify;
using Localization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using UserAction.Config;

namespace PelroZo
{
    /// <summary>
    /// Shows the text table of an .xls file (Excel 97-2003) and starts the upload of its texts.
    /// The first sheet is read: its first column holds the text number (0-255 speedometer,
    /// 256-511 ECU_A), each further column one language, in device language order from 1. The
    /// first row holds the column names. Reading needs the Jet 4.0 OLE DB provider (Windows).
    /// </summary>
    public partial class TextsSpeedometer : Form
    {
        #region Properties
        public delegate void StartUpload_Delegate(List<Dictionary<Int32, string>> texts, Form frm);

        /// <summary>
        /// Raised by the upload button with the texts read, one dictionary per language. The
        /// handler closes the dialog.
        /// </summary>
        public event StartUpload_Delegate StartUpload;

        public string Filepath { get; set; }

        private List<Dictionary<Int32, string>> _texts = new List<Dictionary<Int32, string>>();
        #endregion  // Properties

        public TextsSpeedometer()
        {
            InitializeComponent();
        }

        private void TextsSpeedometer_Load(object sender, EventArgs e)
        {
            Manager.Set_Control_Language(this, GetType());
            label_file.Text = Filepath;
            button_upload.Enabled = false;

            try
            {
                // Sheet names end in "$"; other entries are named ranges.
                List<string> sheets = Utility.ExcelFile.GetSheetNames(Filepath);
                string sheet = sheets.FirstOrDefault(name => name.TrimEnd('\'').EndsWith("$")) ?? sheets.FirstOrDefault();
                DataTable table = Utility.ExcelFile.GetSheetData(Filepath, sheet);

                for (int column = 1; column < table.Columns.Count; column++)
                {
                    Dictionary<Int32, string> language = new Dictionary<Int32, string>();
                    foreach (DataRow row in table.Rows)
                    {
                        // Rows without a text number (empty or a note) and empty cells are skipped.
                        int number;
                        if (row[0] is DBNull || row[column] is DBNull || !int.TryParse(Convert.ToString(row[0]), out number))
                        {
                            continue;
                        }
                        language[number] = Convert.ToString(row[column]);
                    }
                    _texts.Add(language);
                }

                Texts.TextList.AddRange(_texts);
                dataGridView_texts.DataSource = table;

                int count = _texts.Sum(language => language.Count);
                label_info.Text = string.Format(Manager.GetText("Languages_0_Texts_1"), _texts.Count, count);
                button_upload.Enabled = count > 0;
            }
            catch (Exception ex)
            {
                label_info.Text = Manager.GetText("Error_reading_text_file");
                MsgBox.Error(string.Format(Manager.GetText("Error_reading_text_file_0"), ex.Message));
            }
        }

        private void button_upload_Click(object sender, EventArgs e)
        {
            StartUpload?.Invoke(_texts, this);
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
