using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ScooterStandIn;
using Stand = ScooterStandIn.Scooter;
using Xunit;

namespace PelroZo.Tests
{
    /// <summary>
    /// The battery (Accu) page, its dialogs (parameter list, results, logbook details) and the
    /// battery's single-command dialog, driven through their buttons on the Peak channel that the
    /// main window opens (the scooter stand-in on its bus, from scooter.json).
    /// </summary>
    public class AccuPageTests : IDisposable
    {
        readonly frmMain _main;
        readonly Control _page;

        public AccuPageTests()
        {
            _main = Ui.Open();
            _page = (Control)Ui.Field(_main, "page_Accu1");
            Ui.Clear_Boxes();
        }

        public void Dispose() => Ui.Close();

        T Get<T>(string name, Control owner = null) => Ui.Field<T>(owner ?? _page, name);

        static string Temp_Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "accu-" + Guid.NewGuid().ToString("N"))).FullName;

        [Fact]
        public void Settings_and_parameter_list_are_read_shown_in_the_list_dialog_and_saved_as_json()
        {
            // J1: the header button reads the settings into the page, then the list.
            Ui.Press(_page, "button_read_accu_parameter");
            var rows = Ui.Results(180000);
            Assert.All(rows, r => Assert.True(r.Value, r.Key));
            Assert.True(rows["Parameter List"]);

            Assert.Equal(new[] { 1, 0, 1, 0, 0 }, new[] { "beep_on_deep_discharge", "can_resistor_active", "tm_supply_active", "tm_supply_deactivated_for_10_s", "admin_discharge_lock" }
                .Select(n => Ui.Read(_page, () => Get<ParameterList>("parameterList_accu_" + n)._Item_Number)));
            Assert.Equal(new float[] { 5, 10, 10080, 12000, 29000, 28500, 100 }, new[] { "beep_on_time", "text_time", "charge_fast_period", "charge_current_fast", "charge_fast_max_capacity", "charge_current_max", "max_charge_percentage" }
                .Select(n => Ui.Read(_page, () => Get<IntParameterInput>("intParameterInput_accu_" + n)._Value)));
            Assert.Equal(new decimal[] { 255, 128, 0, 300 }, new[] { "R", "G", "B", "lighting_time" }
                .Select(n => Ui.Read(_page, () => Get<NumericUpDown>("numericUpDown_accu_lightstrip_cmd_" + n).Value)));
            Assert.Equal("PZ01", string.Concat(Enumerable.Range(1, 4).Select(i => Ui.Read(_page, () => Get<TextBox>("textBox_accu_four_char_display_" + i).Text))));

            // J2: the list dialog shows the decoded values.
            Ui.Press(_page, "button_Parameter_List");
            var list = Ui.Dialog<frmAccuParameters>();
            Assert.Equal("1804200001", Ui.Read(list, () => Get<ParameterRow>("parameterRow_SerialNumber", list)._Value));
            Assert.Equal("2.0.0.0", Ui.Read(list, () => Get<ParameterRow>("parameterRow_BMS_SoftwareVersion", list)._Value));
            Assert.Equal("28500", Ui.Read(list, () => Get<ParameterRow>("parameterRow_ChargeCurrentMax", list)._Value));
            var cells = Get<DataGridView>("dataGridView_Cell", list);
            Assert.Equal(14, Ui.Read(list, () => cells.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow)));
            Assert.Equal(new object[] { "1", "3735", "3445", "3843" }, Ui.Read(list, () => cells.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()));
            var errors = Get<ComboBox>("comboBox_ErrorNumber", list);
            Ui.Do(list, () => errors.SelectedIndex = 0);
            string error_1 = Ui.Read(list, () => Get<Label>("label_SelectedError", list).Text);
            Assert.Equal("262094", Ui.Read(list, () => Get<Label>("label_SelectedErrorSeconds", list).Text));
            Ui.Close_Dialog(list);

            // J3: the page proposes serial number and date as the name; saved where the user says.
            string file = Path.Combine(Temp_Folder(), "battery.json");
            Ui.Press(_page, "button_save_accu_parameter");
            Assert.Equal($"1804200001_{DateTime.Now:yyyy.MM.dd}_Parameter.json", Ui.Choose_File(file));
            Stands.Assert(() => Ui.Boxes.Contains(Ui.Text("Info") + ": " + Ui.Text("File_written")));
            var json = JObject.Parse(File.ReadAllText(file));
            Assert.Equal("1804200001", (string)json["Serial Number"]);
            Assert.Equal("PZ01", (string)json["Four_Characters_For_Display"]);
            Assert.Equal("R:255, G:128, B:0, Lighting-Time:300", (string)json["Battery_Lightstrip_Command"]);
            Assert.Equal("28500", (string)json["Charge_Current_Max"]);
            // BMS State 00 00 00 F0: bits 28-31, of the split flags only bit 31.
            Assert.Equal("True", (string)json["BMS_State_FastChargeStateTimeout"]);
            Assert.Equal("False", (string)json["BMS_State_FETDischarge"]);
            // Error seconds are folded into their error and get no key of their own.
            Assert.Null(json["Error 1 Seconds"]);
            // The list shows "name: time" and the seconds apart; the file adds them to the time.
            var culture = Ui.Read(_main, () => System.Threading.Thread.CurrentThread.CurrentUICulture);
            string[] error = error_1.Split(new[] { ": " }, 2, StringSplitOptions.None);
            Assert.Equal(error[0] + ": " + DateTime.Parse(error[1], culture).AddSeconds(262094).ToString(culture), (string)json["Error 1"]);
        }

        [Fact]
        public void Settings_four_characters_and_lightstrip_written_on_the_page_reach_the_battery()
        {
            Battery battery = Stand.Battery;
            // J4: lists write their item number, numbers their bytes; a list without a value is
            // not written.
            battery.Parameters[Battery.Key(0x0C, 0x04)] = new byte[] { 9 };
            Ui.Do(_page, () =>
            {
                Get<ParameterList>("parameterList_accu_beep_on_deep_discharge")._Item_Number = 0;
                Get<ParameterList>("parameterList_accu_admin_discharge_lock")._Item_Number = 1;
                Get<ParameterList>("parameterList_accu_tm_supply_deactivated_for_10_s").Set_NoValue();
                Get<IntParameterInput>("intParameterInput_accu_beep_on_time")._Value = 7;
                Get<IntParameterInput>("intParameterInput_accu_charge_current_max")._Value = 30000;
                Get<IntParameterInput>("intParameterInput_accu_text_time")._Value = 20;
            });
            Ui.Press(_page, "button_write_accu_parameter");
            var rows = Ui.Results();
            Assert.All(rows, r => Assert.True(r.Value, r.Key));
            Assert.Equal(new byte[] { 0 }, battery.Get(0x0C, 0x01));
            Assert.Equal(new byte[] { 1 }, battery.Get(0x11, 0x01));
            Assert.Equal(new byte[] { 9 }, battery.Get(0x0C, 0x04));
            Assert.Equal(new byte[] { 7 }, battery.Get(0x0E, 0x01));
            Assert.Equal(new byte[] { 0x30, 0x75 }, battery.Get(0x10, 0x05));
            Assert.Equal(new byte[] { 20, 0 }, battery.Get(0x0F, 0x01));

            // J5: the characters go out last first, as the read shows the high byte in box 1.
            void Characters(string text) => Ui.Do(_page, () =>
            {
                for (int i = 1; i <= 4; i++) Get<TextBox>("textBox_accu_four_char_display_" + i).Text = i <= text.Length ? text[i - 1].ToString() : "";
            });
            Characters("ABCD");
            Ui.Press(_page, "button_write_accu_four_char");
            Assert.All(Ui.Results(), r => Assert.True(r.Value, r.Key));
            Assert.Equal(Encoding.ASCII.GetBytes("DCBA"), battery.Get(0x0F, 0x02));
            // Three characters: refused, nothing sent.
            Characters("XYZ");
            Ui.Press(_page, "button_write_accu_four_char");
            Stands.Assert(() => Ui.Boxes.Any(b => b.StartsWith(Ui.Text("Error") + ":")));
            Assert.Equal(Encoding.ASCII.GetBytes("DCBA"), battery.Get(0x0F, 0x02));

            // J6: R, G, B, then the lighting time high byte first.
            Ui.Do(_page, () =>
            {
                Get<NumericUpDown>("numericUpDown_accu_lightstrip_cmd_R").Value = 10;
                Get<NumericUpDown>("numericUpDown_accu_lightstrip_cmd_G").Value = 20;
                Get<NumericUpDown>("numericUpDown_accu_lightstrip_cmd_B").Value = 30;
                Get<NumericUpDown>("numericUpDown_accu_lightstrip_cmd_lighting_time").Value = 500;
            });
            Ui.Press(_page, "button_write_accu_lightstrip");
            Assert.All(Ui.Results(), r => Assert.True(r.Value, r.Key));
            Assert.Equal(new byte[] { 10, 20, 30, 0x01, 0xF4 }, battery.Get(0x0D, 0x01));
        }

        static byte[] Entry(DateTime utc, uint code) =>
            BitConverter.GetBytes((int)(utc - new DateTime(1970, 1, 1)).TotalSeconds).Reverse()
                .Concat(BitConverter.GetBytes(code).Reverse()).ToArray();

        static byte[] Big_Endian(int offset, byte[] value, byte[] into)
        {
            Array.Copy(value, 0, into, offset, value.Length);
            return into;
        }

        [Fact]
        public void Logbook_file_is_loaded_into_states_warnings_and_errors_with_error_details()
        {
            // The logbook's layout: a header record, 640 state records and 256 warning records
            // of two 8-byte entries each, then errors of 16 records (256 bytes) each.
            var t1 = new DateTime(2024, 5, 1, 10, 0, 0);
            var t2 = new DateTime(2024, 5, 2, 11, 30, 0);
            byte[] empty = Enumerable.Repeat((byte)0xFF, 8).ToArray();
            byte[] states = Entry(t1, 7).Concat(Entry(t2, 2)).Concat(Enumerable.Repeat(empty, 1278).SelectMany(e => e)).ToArray();
            byte[] warnings = Entry(t2, 256).Concat(Enumerable.Repeat(empty, 511).SelectMany(e => e)).ToArray();
            byte[] error = new byte[256];
            Big_Endian(0, new byte[] { 0, 3 }, error);
            Big_Endian(2, Entry(t1, 0).Take(4).ToArray(), error);
            Big_Endian(6, new byte[] { 0, 1 }, error);
            Big_Endian(38, new byte[] { 0x0F, 0xA0 }, error);
            Big_Endian(92, new byte[] { 0xFF, 0xFF, 0xFC, 0x18 }, error);
            Big_Endian(104, new byte[] { 0x00, 0xFA }, error);
            string file = Path.Combine(Temp_Folder(), "logbook.hex");
            File.WriteAllText(file, IntelHexFormat.Parser.CreateHexFileContent(0, states.Concat(warnings).Concat(error).ToArray()));

            var logbook = Get<Logbook>("logbook1");
            Ui.Press(logbook, "button_Load");
            Ui.Choose_File(file);
            var state_grid = Get<DataGridView>("dataGridView_State", logbook);
            var warning_grid = Get<DataGridView>("dataGridView_Warnings", logbook);
            var error_grid = Get<DataGridView>("dataGridView_Errors", logbook);
            Stands.Assert(() => Ui.Read(logbook, () => error_grid.Rows.Count) > 0);
            Assert.Empty(Ui.Boxes);

            // Rows as "time | text", newest first.
            List<string> Rows(DataGridView grid) => Ui.Read(logbook, () => grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => $"{r.Cells[0].Value:s} | {r.Cells[1].Value}").ToList());
            string At(DateTime utc, string text) => $"{utc.ToLocalTime():s} | {text}";
            var state_rows = Rows(state_grid);
            Assert.Equal(1280, state_rows.Count);
            Assert.Equal(new[] { At(t2, "Battery Command Goto 'Sleep'"), At(t1, "Battery State 'Active'") }, state_rows.Take(2));
            Assert.Equal(1278, state_rows.Count(r => r.EndsWith("| No State logged")));
            var warning_rows = Rows(warning_grid);
            Assert.Equal(512, warning_rows.Count);
            Assert.Equal(At(t2, "Warning Code '256'."), warning_rows[0]);
            Assert.Equal(511, warning_rows.Count(r => r.EndsWith("| No Warning logged")));
            Assert.Equal(new[] { At(t1, "Cell Overvoltage 1") }, Rows(error_grid));

            // The detail button of the error row opens its decoded values.
            error_grid.BeginInvoke(new Action(() =>
            {
                error_grid.Rows[0].Selected = true;
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(error_grid, new object[] { new DataGridViewCellEventArgs(2, 0) });
            }));
            var details = Ui.Dialog<frmLogbookErrorsExtended>();
            var infos = Ui.Read(details, () => Get<DataGridView>("dataGridView_Infos", details).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .ToDictionary(r => (string)r.Cells[0].Value, r => $"{r.Cells[1].Value} {r.Cells[2].Value}"));
            Assert.Contains("Cell Overvoltage 1", Ui.Read(details, () => Get<Label>("label_Error", details).Text));
            Assert.Equal("3 ", infos["Error Counter"]);
            Assert.Equal("4000 mV", infos["Actual Voltage Cell 1"]);
            Assert.Equal("-1000 mA", infos["Actual Current (BQ76940)"]);
            Assert.Equal("250 0.1°C", infos["Actual Temperature Cell (Position 1)"]);
            Ui.Close_Dialog(details);

            // A short dump: its states, and a notice each that warnings and errors are missing.
            File.WriteAllText(file, IntelHexFormat.Parser.CreateHexFileContent(0, states.Take(48).ToArray()));
            Ui.Press(logbook, "button_Load");
            Ui.Choose_File(file);
            Stands.Assert(() => Ui.Boxes.Count == 2);
            Assert.EndsWith(Ui.Text("There_are_no_warnings_process_will_be_aborted"), Ui.Boxes.First());
            Assert.EndsWith(Ui.Text("There_are_no_errors_process_will_be_aborted"), Ui.Boxes.Last());
            Assert.Equal(6, Rows(state_grid).Count);
            Assert.Contains(At(t1, "Battery State 'Active'"), Rows(state_grid));
            Assert.Empty(Rows(warning_grid));
            Assert.Empty(Rows(error_grid));
        }

        [Fact]
        public void Single_commands_switch_the_battery_to_its_bootloader_and_upload_read_and_delete_a_site()
        {
            byte[] image = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7 + 1)).ToArray();
            var saved = IntelHexFormat.Records.Accu_SW;
            IntelHexFormat.Records.Accu_SW = Stands.Hex_Records(0x08004000, image);
            FlashTarget bms = Stand.Battery.Bms;
            try
            {
                Ui.Press(_main, "button_single_commands_accu");
                var dialog = Ui.Dialog<frmSingleCommands_Accu>();
                string ok = Ui.Text("Info") + ": " + Ui.Text("Command_successful");
                void Step(string button, int boxes)
                {
                    Ui.Press(dialog, button);
                    Stands.Assert(() => Ui.Boxes.Count >= boxes, 40000);
                }

                Step("button_bootloader_mode", 1);
                Assert.Equal(ok, Ui.Boxes.Last());
                Assert.Equal(Mode.Bootloader, bms.Mode);

                // Boot info sets the site size and divides the loaded image into its sites.
                Step("button_bootloader_info", 3);
                Assert.Contains("Device Id: 4.19", Ui.Boxes.ElementAt(1));
                Assert.Equal(Ui.Text("Info") + ": " + string.Format(Ui.Text("actual_flash_site_size_is_0"), 2048), Ui.Boxes.ElementAt(2));

                // Site 1 of the image is the page at 0x08004800: the image's rest, filled up.
                Ui.Do(dialog, () => Get<NumericUpDown>("numericUpDown_upload_site", dialog).Value = 1);
                Step("button_upload_site", 4);
                Assert.Equal(ok, Ui.Boxes.Last());
                Assert.Equal(image.Skip(2048).Concat(Enumerable.Repeat((byte)0xFF, 2048 - 452)), bms.Sites[0x08004800]);

                // Read and delete count sites from the flash start: 9 is 0x08004800.
                Ui.Do(dialog, () => Get<NumericUpDown>("numericUpDown_read_site", dialog).Value = 9);
                Ui.Press(dialog, "button_read_site");
                var data = Ui.Dialog<frmLargeData>(ms: 20000);
                Assert.Equal(bms.Sites[0x08004800], Ui.Read(data, () => data.Data));
                Assert.Equal(Utility.HexConverter.BytesToText(image.Skip(2048).Take(7).ToArray()), Ui.Read(data, () => Get<ListBox>("listBox_Data", data).Items[0]));
                Ui.Close_Dialog(data);

                Ui.Do(dialog, () => Get<NumericUpDown>("numericUpDown_delete_site", dialog).Value = 9);
                Step("button_delete_site", 5);
                Assert.Equal(ok, Ui.Boxes.Last());
                Assert.False(bms.Sites.ContainsKey(0x08004800));

                Step("button_start_application", 6);
                Assert.Equal(ok, Ui.Boxes.Last());
                Stands.Assert(() => bms.Mode == Mode.Application);
                Ui.Close_Dialog(dialog);
            }
            finally
            {
                IntelHexFormat.Records.Accu_SW = saved;
            }
        }
    }
}
