/*
 * Lets the user pick a .hex logbook file, parses it into records and fills three read-only grids
 * with state, warning and error entries. After the first record is dropped, records are split by
 * position: the first 640 feed the state grid, the next 256 the warning grid, and those from index
 * 896 on (at most 1280) the error grid. State and warning records each give up to two 8-byte
 * entries. Every 16 error records form one package, kept in the row's Tag and opened in a detail
 * dialog from the button column. Each grid is sorted newest first by the timestamp in its first
 * cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gui.Controls;
using Gui.Controls.Simple.Logbook;
using IntelHexFormat;
using Error = Gui.Controls.Simple.Logbook.Error;

namespace PelroZo
{
    public partial class Logbook : SimpleCustomControl
    {
        public Logbook()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Newest entry first, by the timestamp in the first cell (not by its displayed text).
        /// </summary>
        private static readonly System.Collections.IComparer _newest_first =
            Comparer<DataGridViewRow>.Create((a, b) => ((DateTime)b.Cells[0].Value).CompareTo((DateTime)a.Cells[0].Value));

        private void button_Load_Click(object sender, EventArgs e)
        {
            // Any exception from parsing or decoding is shown with its message, and the grids keep
            // whatever rows were added before it.
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = string.Format("(.hex)|*.hex");

                // A cancelled dialog returns Cancel, not Abort, so the empty FileName check is
                // what stops processing in that case.
                if (fileDialog.ShowDialog() != DialogResult.Abort && fileDialog.FileName != string.Empty)
                {
                    List<Record> records = Parser.Parse(fileDialog.FileName);

                    //--- Keine Logbuch-Dateien
                    if (records.Count < 2)
                    {
                        // Fewer than two records means nothing is left once the first record is
                        // skipped.
                        MessageBox.Show(Localization.Manager.GetText("No_state_records_generated_Process_will_be_aborted"));
                    }

                    //--- Statusmeldungen anzeigen
                    dataGridView_State.RowCount = 0;
                    // Setting two columns on every load also drops extra columns from an earlier
                    // load; for the error grid this removes the previous button column before a
                    // new one is added at index 2.
                    dataGridView_State.ColumnCount = 2;
                    dataGridView_State.Columns[0].Name = Localization.Manager.GetText("Timestamp");
                    dataGridView_State.Columns[0].Width = 150;
                    dataGridView_State.Columns[1].Name = Localization.Manager.GetText("State");
                    dataGridView_State.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // Skip(1) drops the first parsed record; each Get method receives the same
                    // list and picks its own window by index.
                    DisplayStateRecords(GetStateRecords(records.Skip(1).ToList()));

                    //--- Warnmeldungen anzeigen
                    dataGridView_Warnings.RowCount = 0;
                    dataGridView_Warnings.ColumnCount = 2;
                    dataGridView_Warnings.Columns[0].Name = Localization.Manager.GetText("Timestamp");
                    dataGridView_Warnings.Columns[0].Width = 150;
                    dataGridView_Warnings.Columns[1].Name = Localization.Manager.GetText("Warning");
                    dataGridView_Warnings.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    DisplayWarningRecords(GetWarningRecords(records.Skip(1).ToList()));

                    //--- Fehlermeldungen anzeigen
                    dataGridView_Errors.RowCount = 0;
                    dataGridView_Errors.ColumnCount = 2;
                    dataGridView_Errors.Columns[0].Name = Localization.Manager.GetText("Timestamp");
                    dataGridView_Errors.Columns[0].Width = 150;
                    dataGridView_Errors.Columns[1].Name = Localization.Manager.GetText("Error");
                    dataGridView_Errors.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    DataGridViewButtonColumn viewDetailColumn = new DataGridViewButtonColumn();
                    viewDetailColumn.FlatStyle = FlatStyle.Popup;
                    viewDetailColumn.DefaultCellStyle.BackColor = Color.WhiteSmoke;
                    dataGridView_Errors.Columns.Add(viewDetailColumn);
                    dataGridView_Errors.Columns[2].HeaderText = Localization.Manager.GetText("Detail");
                    dataGridView_Errors.Columns[2].Width = 70;
                    DisplayErrorRecords(GetErrorRecords(records.Skip(1).ToList()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Localization.Manager.GetText("Error_processing_file_0"), ex.Message));
            }
        }

        private List<Record> GetStateRecords(List<Record> all)
        {
            // A 500-record list is returned whole, a 1000-record list is cut to its first 640, and
            // an empty list yields an empty result.
            if (all.Count > 640)
            {
                return all.Take(640).ToList();
            }
            else if (all.Count > 0)
            {
                return all.ToList();
            }

            return new List<Record>();
        }

        private List<Record> GetWarningRecords(List<Record> all)
        {
            // Warnings are the records at indices 640 to 895, e.g. 700 records give 60 warnings
            // and 1000 records give 256; with 640 or fewer a message is shown and no warnings are
            // returned.
            if (all.Count > 640)
            {
                var warnings = all.Skip(640).ToList();

                if (warnings.Count > 256)
                {
                    return warnings.Take(256).ToList();
                }

                return warnings;
            }

            MessageBox.Show(Localization.Manager.GetText("There_are_no_warnings_process_will_be_aborted"));
            return new List<Record>();
        }

        private List<Record> GetErrorRecords(List<Record> all)
        {
            // 896 is the 640 state records plus the 256 warning records; 1000 records give 104
            // error records, and at most 1280 are kept.
            if (all.Count > 896)
            {
                var errors = all.Skip(896).ToList();

                if (errors.Count >= 1280)
                {
                    return errors.Take(1280).ToList();
                }

                return errors;
            }
            
            MessageBox.Show(Localization.Manager.GetText("There_are_no_errors_process_will_be_aborted"));
            return new List<Record>();
        }

        private void DisplayStateRecords(List<Record> records)
        {
            foreach (Record record in records)
            {
                if (record.Record_Type == RecordType.Data)
                {
                    // A record of at least 8 bytes yields one entry and one of at least 16 yields
                    // two; a 12-byte record gives only one entry, and bytes past 16 are not read.
                    if (record.Data.Length >= 8)
                    {
                        State state1 = new State(record.Data.Take(8).ToArray());

                        dataGridView_State.Rows.Add(state1.Timestamp, state1.BasicDescription);
                    }
                    if (record.Data.Length >= 16)
                    {
                        State state2 = new State(record.Data.Skip(8).Take(8).ToArray());

                        dataGridView_State.Rows.Add(state2.Timestamp, state2.BasicDescription);
                    }
                }
            }

            dataGridView_State.Sort(_newest_first);
        }

        private void DisplayWarningRecords(List<Record> records)
        {
            foreach (Record record in records)
            {
                // Only data records are decoded, using the same 8-byte split as the state grid.
                if (record.Record_Type == RecordType.Data)
                {
                    if (record.Data.Length >= 8)
                    {
                        Warning warning1 = new Warning(record.Data.Take(8).ToArray());

                        dataGridView_Warnings.Rows.Add(warning1.Timestamp, warning1.BasicDescription);
                    }
                    if (record.Data.Length >= 16)
                    {
                        Warning warning2 = new Warning(record.Data.Skip(8).Take(8).ToArray());

                        dataGridView_Warnings.Rows.Add(warning2.Timestamp, warning2.BasicDescription);
                    }
                }
            }

            dataGridView_Warnings.Sort(_newest_first);
        }

        private void DisplayErrorRecords(List<Record> records)
        {
            //--- Je 16 Datensätze bilden einen Logbuch-Eintrag
            while (records.Count() >= 16)
            {
                // Data of the 16 records is concatenated in list order; any leftover under 16 is
                // dropped, e.g. 104 records give 6 packages and 8 records remain unused.
                var group = records.Take(16).ToList();
                byte[] packetData = new byte[0];
                foreach (Record record in group)
                {
                    packetData = packetData.Concat(record.Data).ToArray();
                }

                var package = new Error.Package(packetData);

                dataGridView_Errors.Rows.Add(package.Timestamp, package.BasicDescription);
                // Adding user rows is disabled, so RowCount - 1 is the row just added; the Tag is
                // set before sorting so the package moves with its row.
                dataGridView_Errors.Rows[dataGridView_Errors.RowCount - 1].Tag = package;

                records = records.Skip(16).ToList();
            }

            dataGridView_Errors.Sort(_newest_first);
        }

        private void dataGridView_Errors_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //--- Button Icon einfügen
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                // Default cell parts are painted first so the icon is drawn over the button
                // background.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                Image img = imageList1.Images[0];
                int imgWidth = img.Width;
                int imgHeight = img.Height;

                // The icon is centred in the cell; with a 70-pixel-wide column and a 16-pixel
                // icon, x = Left + (70 - 16) / 2 = Left + 27.
                int x = e.CellBounds.Left + (e.CellBounds.Width - imgWidth) / 2;
                int y = e.CellBounds.Top + (e.CellBounds.Height - imgHeight) / 2;

                e.Graphics.DrawImage(img, new Rectangle(x, y, imgWidth, imgHeight));
                // Marking the event handled stops the grid from painting the cell again over the
                // icon.
                e.Handled = true;
            }
        }

        private void dataGridView_Errors_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // With full-row selection and no multiselect, the selected row is the one whose
                // Detail button was clicked.
                if (e.ColumnIndex == 2 && dataGridView_Errors.SelectedRows.Count > 0)
                {
                    // The Tag holds the package stored by DisplayErrorRecords, so the dialog shows
                    // that row's full data.
                    var errorPackage = (Error.Package)dataGridView_Errors.SelectedRows[0].Tag;

                    frmLogbookErrorsExtended frmExtended = new frmLogbookErrorsExtended();
                     frmExtended.ErrorPackage = errorPackage;  
                    frmExtended.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // A failing cast or dialog is reported with its message instead of leaving the
                // handler.
                MessageBox.Show(string.Format(Localization.Manager.GetText("Details_can_not_be_showed_error_0"), ex.Message));
            }
        }
    }
}
