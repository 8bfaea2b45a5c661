using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Mode = ScooterStandIn.Mode;
using Stand = ScooterStandIn.Scooter;
using Xunit;

namespace PelroZo.Tests
{
    /// <summary>
    /// The ECU, Speedometer and KeyReader pages of the main window and the single-command dialogs,
    /// driven through their buttons on the Peak channel with the scooter stand-in on its bus and
    /// the service stand-in behind the access log. Each test leaves the interface closed and the
    /// user "service" logged in. The Engine and ScooterState pages have their own test classes.
    /// </summary>
    public class PagesTests
    {
        static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pelrozo-pages-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Closes what a failed step left open (result lists, file dialogs, single-command
        /// dialogs), then the interface.
        /// </summary>
        static void Done(frmMain main)
        {
            for (int i = 0; i < 20; i++)
            {
                Form open = Ui.Read(main, () => Application.OpenForms.Cast<Form>().LastOrDefault(f => f != main && !(f is LogIn)));
                if (open == null) break;
                Ui.Do(open, open.Close);
                System.Threading.Thread.Sleep(300);
            }
            Ui.Close();
        }

        /// <summary>
        /// Waits for a message box with the program's text for the key (or the text itself).
        /// </summary>
        static void Box(string text, int ms = 15000)
        {
            string expected = Localization.Manager.GetText(text);
            Stands.Assert(() => Ui.Boxes.Any(b => b.EndsWith(": " + expected)), ms);
        }

        #region ECU page

        [Fact]
        public void Ecu_configuration_downloads_uploads_a_changed_value_and_downloads_it_again()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_ECU>(main, "page_ECU1");
            var wheel = Ui.Field<IntParameterInput>(page, "intParameterInput_ecu_a_wheel_size");
            var keys = Ui.Field<DataGridView>(page, "BLEKeyView");
            var dids = Stand.Units["ECU_A"].Uds.Dids;
            try
            {
                // The connected key (CCK) is the one in the last slot.
                dids[0x4120] = dids[0x4105];
                Ui.Press(page, "button_download_ecu_parameter");
                var rows = Ui.Results();
                Assert.Equal(45, rows.Count);
                Assert.All(rows, r => Assert.True(r.Value, r.Key));
                Assert.Contains(Localization.Manager.GetText("BLE_Key_ID_4_FW") + ": 01 03", rows.Keys);
                // A row per BLE key: ID, firmware and, for the connected key, its charge in italics.
                Assert.Equal(6, Ui.Read(page, () => keys.Rows.Count));
                Assert.Equal(new object[] { "ID5", "C4:7F:51:00:00:06", "01:02", "50" }, Ui.Read(page, () => keys.Rows[5].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()));
                Assert.True(Ui.Read(page, () => keys.Rows[5].DefaultCellStyle.Font.Italic));

                Ui.Do(page, () => wheel._Value = 14);
                Ui.Press(page, "button_upload_ecu_parameter");
                Assert.Contains(Ui.Results(), r => r.Value);
                Assert.Equal(new byte[] { 14, 0 }, Stand.Units["ECU_A"].Uds.Dids[0x4202]);

                Ui.Do(page, () => wheel.Set_NoValue());
                Ui.Press(page, "button_download_ecu_parameter");
                Ui.Results();
                Assert.True(Ui.Read(page, () => page.Parameter_Wheel_Size_Valid));
                Assert.Equal(14f, Ui.Read(page, () => wheel._Value));

                // A connected key in no slot: the user is told, and the download ends without its list.
                dids[0x4120] = new byte[] { 196, 127, 81, 0, 0, 9 };
                Ui.Press(page, "button_download_ecu_parameter");
                string missing = string.Format(Localization.Manager.GetText("The_value_0_of_connected_ble_key_is_not_within_the_already_displayed_keys"), "C4:7F:51:00:00:09");
                Stands.Assert(() => Ui.Boxes.Any(b => b.Contains(missing)), 60000);
                Stands.Assert(() => Ui.Read(page, () => Ui.Field<Button>(page, "button_download_ecu_parameter").Enabled));
                Assert.Null(Ui.Find<UploadResults>());
            }
            finally { Done(main); }
        }

        /// <summary>
        /// A one-byte setting (the key type, DID 40 11) that the page uploads as one byte is shown
        /// with the same value by the next download, whatever the unit pads its answer with.
        /// </summary>
        [Fact]
        public void Ecu_one_byte_setting_downloads_as_it_was_uploaded()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_ECU>(main, "page_ECU1");
            var key = Ui.Field<ParameterList>(page, "parameterList_ecu_a_Key");
            try
            {
                Ui.Do(page, () => key._Item_Number = 0);
                Ui.Press(page, "button_upload_ecu_parameter");
                Assert.Contains(Ui.Results(), r => r.Value && r.Key.Contains("Key"));
                Assert.Equal(new byte[] { 0 }, Stand.Units["ECU_A"].Uds.Dids[0x4011]);

                Ui.Do(page, () => key._Item_Number = 1);
                Ui.Press(page, "button_download_ecu_parameter");
                var results = Ui.Results();
                Assert.Contains("Parameter 'Key 0'.", results.Keys);
                Assert.Equal(0, Ui.Read(page, () => page.Parameter_Key));
            }
            finally { Done(main); }
        }

        /// <summary>
        /// Settings whose read failed (max speed, ECO max speed) have no value, and the next upload
        /// does not send them.
        /// </summary>
        [Fact]
        public void Ecu_settings_whose_read_failed_are_not_uploaded()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_ECU>(main, "page_ECU1");
            var dids = Stand.Units["ECU_A"].Uds.Dids;
            try
            {
                Ui.Do(page, () => Ui.Field<IntParameterInput>(page, "intParameterInput_ecu_a_max_speed")._Value = 20);
                dids.Remove(0x4201);
                dids.Remove(0x4303);
                // An empty key slot (ID3) is read as empty, and does not stop the upload.
                dids[0x4103] = dids[0x4113] = new byte[0];
                Ui.Press(page, "button_download_ecu_parameter");
                Assert.Contains(Ui.Results(), r => !r.Value && r.Key.Contains(Localization.Manager.GetText("Maximum_Speed")));
                Assert.False(Ui.Read(page, () => page.Parameter_Max_Speed_Valid || page.Parameter_Max_Speed_ECO_Mode_Valid));

                Ui.Press(page, "button_upload_ecu_parameter");
                Ui.Results();
                Assert.False(dids.ContainsKey(0x4201) || dids.ContainsKey(0x4303));
            }
            finally { Done(main); }
        }

        [Fact]
        public void Ecu_configuration_is_saved_to_a_file_and_loaded_back()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_ECU>(main, "page_ECU1");
            var wheel = Ui.Field<IntParameterInput>(page, "intParameterInput_ecu_a_wheel_size");
            string file = Path.Combine(Folder, "ecu.json");
            try
            {
                Ui.Do(page, () => { wheel._Value = 15; Ui.Field<ParameterList>(page, "parameterList_ecu_a_Key")._Item_Number = 1; });
                Ui.Press(page, "button_save_ecu_parameter");
                Ui.Choose_File(file);
                Box("File_written");
                JObject saved = JObject.Parse(File.ReadAllText(file));
                Assert.Equal(15, (int)saved["Wheel_Size"]);
                Assert.Equal(1, (int)saved["Key"]);

                Ui.Do(page, () => { wheel.Set_NoValue(); Ui.Field<ParameterList>(page, "parameterList_ecu_a_Key").Set_NoValue(); });
                Ui.Press(page, "button_load_ecu_parameter");
                Ui.Choose_File(file);
                Box("File_loaded");
                Assert.Equal(15f, Ui.Read(page, () => wheel._Value));
                Assert.True(Ui.Read(page, () => page.Parameter_Wheel_Size_Valid && page.Parameter_Key_Valid));
                Assert.Equal(1, Ui.Read(page, () => page.Parameter_Key));
            }
            finally { Done(main); }
        }

        [Fact]
        public void Ecu_state_snapshot_file_holds_the_configuration_the_VIN_and_the_mileage()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_ECU>(main, "page_ECU1");
            string file = Path.Combine(Folder, "state.json");
            try
            {
                Stand.Units["ECU_A"].Uds.Dids[0x4103] = Stand.Units["ECU_A"].Uds.Dids[0x4113] = new byte[0];
                Ui.Press(page, "button_ecu_state_download_ecu_a");
                var results = Ui.Results();
                Assert.True(results[string.Format(Localization.Manager.GetText("VIN_Number_0"), "WPZSTANDIN0000001")]);
                Assert.True(results[string.Format(Localization.Manager.GetText("Milage_0"), Stand.Mileage)]);
                Ui.Choose_File(file);
                Box("File_written");

                JObject saved = JObject.Parse(File.ReadAllText(file));
                Assert.Equal("WPZSTANDIN0000001", ((string)saved["VIN"]).TrimEnd('\0'));
                Assert.Equal(Stand.Mileage, (uint)saved["Mileage"]);
                Assert.NotNull(saved["Wheel_Size"]);
                Assert.Equal("", (string)saved["BLE_Key_ID3"]);
            }
            finally { Done(main); }
        }

        /// <summary>
        /// The access-log entry of an ECU upload holds only the settings that the user may execute:
        /// the dealer may see the max speed and power but not set them.
        /// </summary>
        [Fact]
        public void Ecu_upload_logs_only_the_settings_the_user_may_execute()
        {
            frmMain main = Ui.Open(user: "dealer", password: "Dealer1");
            var page = Ui.Field<Page_ECU>(main, "page_ECU1");
            int logged = Stands.Access_Log().Count;
            try
            {
                Ui.Press(page, "button_download_ecu_parameter");
                Ui.Results();
                Ui.Press(page, "button_upload_ecu_parameter");
                Ui.Results();
                JObject started = null;
                Stands.Assert(() => (started = Stands.Access_Log().Skip(logged).FirstOrDefault(e => $"{e["Device"]} {e["Task_Type"]}" == "ECU_A Configure")) != null, 60000);
                var items = (JObject)started["Task_Info"]["Items"];
                Assert.NotNull(items["Wheel_Size"]);
                Assert.Null(items["Max_Speed"]);
                Assert.Null(items["Max_Power"]);
            }
            finally { Done(main); }
        }

        /// <summary>
        /// The main window's single-command dialogs of the top case (frmSingleCommands) and ECU B
        /// (frmSingleCommands_ECU), with a small firmware image loaded for each.
        /// </summary>
        [Fact]
        public void Single_commands_enter_erase_transfer_and_go_on_the_top_case_and_ECU_B()
        {
            frmMain main = Ui.Opened();
            var top_case = IntelHexFormat.Records.TopCase_SW;
            var ecu_b = IntelHexFormat.Records.ECU_B_SW;
            byte[] image = Enumerable.Range(1, 20).Select(i => (byte)(i * 7)).ToArray();
            string hex = Path.Combine(Folder, "image.hex");
            File.WriteAllText(hex, IntelHexFormat.Parser.CreateHexFileContent(0x08010000, image));
            IntelHexFormat.Records.TopCase_SW = IntelHexFormat.Parser.Parse(hex);
            IntelHexFormat.Records.ECU_B_SW = IntelHexFormat.Parser.Parse(hex);
            try
            {
                foreach (var (button, title, unit) in new[] { ("button_single_commands_topcase", "Top Case", "TopCase"), ("button_single_commands_ecu_b", "ECU B", "ECU_B") })
                {
                    ScooterStandIn.Bootloader bootloader = Stand.Units[unit].Bootloader;
                    Ui.Click(main, button);
                    Form dialog = Ui.Dialog<Form>(f => f.Text == title && (f is frmSingleCommands || f is frmSingleCommands_ECU));

                    Ui.Press(dialog, "button_enter");
                    Box("Entry_command_successful");
                    Assert.Equal(Mode.Bootloader, bootloader.Mode);

                    Ui.Press(dialog, "button_erase");
                    Box("Sectors_are_deleted");
                    Assert.NotEmpty(bootloader.Erased_Sectors);

                    Ui.Press(dialog, "button_transfer");
                    Box("File_uploaded", 30000);
                    Assert.Equal(0x08010000u, bootloader.Records.Min(r => r.Address));
                    Assert.Equal(image, bootloader.Records.OrderBy(r => r.Address).SelectMany(r => r.Data).ToArray());

                    Ui.Press(dialog, "button_go");
                    Stands.Assert(() => bootloader.Mode == Mode.Application);
                    Ui.Close_Dialog(dialog);
                    Ui.Clear_Boxes();
                }
            }
            finally
            {
                IntelHexFormat.Records.TopCase_SW = top_case;
                IntelHexFormat.Records.ECU_B_SW = ecu_b;
                Done(main);
            }
        }

        #endregion

        #region Speedometer page

        [Fact]
        public void Speedometer_settings_and_BLE_keys_download_a_changed_setting_uploads_and_downloads_again()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_Speedometer>(main, "page_Speedometer1");
            var blinker = Ui.Field<ParameterList>(page, "parameterList_speedometer_blinker");
            var speedometer = Stand.Units["Speedometer"].Uds;
            try
            {
                Ui.Press(page, "button_download_speedometer_parameter");
                var rows = Ui.Results();
                Assert.Equal(30, rows.Count);
                Assert.All(rows, r => Assert.True(r.Value, r.Key));
                Assert.Equal(1, Ui.Read(page, () => page.Parameter_Blinker));
                Assert.Equal(30000f, Ui.Read(page, () => page.Parameter_BLE_Response_Timeout));
                Assert.Equal(speedometer.Ble[0x12], Ui.Read(page, () => Ui.Field<BLE_Key>(page, "ble_Key_last_learned")._Value));
                Assert.Equal(speedometer.Ble[0x13], Ui.Read(page, () => Ui.Field<BLE_Key>(page, "ble_Key_last_deleted")._Value));

                Ui.Do(page, () => blinker._Item_Number = 0);
                Ui.Press(page, "button_upload_speedometer_parameter");
                Assert.Contains(Ui.Results(), r => r.Value);
                Assert.Equal(new byte[] { 0 }, speedometer.Dids[0x1002]);

                Ui.Do(page, () => blinker._Item_Number = 1);
                Ui.Press(page, "button_download_speedometer_parameter");
                Ui.Results();
                Assert.Equal(0, Ui.Read(page, () => page.Parameter_Blinker));
            }
            finally { Done(main); }
        }

        [Fact]
        public void Speedometer_settings_are_saved_to_a_file_and_loaded_back()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_Speedometer>(main, "page_Speedometer1");
            var blinker = Ui.Field<ParameterList>(page, "parameterList_speedometer_blinker");
            string file = Path.Combine(Folder, "speedometer.json");
            try
            {
                Ui.Do(page, () => blinker._Item_Number = 1);
                Ui.Press(page, "button_save_speedometer_parameter");
                Ui.Choose_File(file);
                Box("File_written");
                Assert.Equal(1, (int)JObject.Parse(File.ReadAllText(file))["Blinker"]);

                Ui.Do(page, () => blinker.Set_NoValue());
                Ui.Press(page, "button_load_speedometer_parameter");
                Ui.Choose_File(file);
                Box("File_loaded");
                Assert.True(Ui.Read(page, () => page.Parameter_Blinker_Valid));
                Assert.Equal(1, Ui.Read(page, () => page.Parameter_Blinker));
            }
            finally { Done(main); }
        }

        [Fact]
        public void Speedometer_BLE_firmware_update_starts_on_the_speedometer()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_Speedometer>(main, "page_Speedometer1");
            try
            {
                Assert.False(Stand.Units["Speedometer"].Uds.Ble_Update_Started);
                Ui.Press(page, "button_bluetooth_firmvare_update");
                Box("Action_successful");
                Assert.True(Stand.Units["Speedometer"].Uds.Ble_Update_Started);
            }
            finally { Done(main); }
        }

        [Fact]
        public void Speedometer_texts_of_an_xls_are_uploaded_to_the_speedometer_and_ECU_A()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_Speedometer>(main, "page_Speedometer1");
            int logged = Stands.Access_Log().Count;
            try
            {
                Ui.Press(page, "button_texts_speedometer");
                Ui.Choose_File(Path.Combine(Stands.Repo, "tests", "PelroZo.Tests", "Data", "texts.xls"));
                var dialog = Ui.Dialog<TextsSpeedometer>();
                // Rows 1, 2, 257, 300 and a note row; row 2 has no English text.
                Assert.Equal(Ui.Text("Languages_0_Texts_1", 2, 7), Ui.Read(dialog, () => Ui.Field<Label>(dialog, "label_info").Text));
                Assert.Equal(5, Ui.Read(dialog, () => Ui.Field<DataGridView>(dialog, "dataGridView_texts").RowCount));
                Ui.Press(dialog, "button_upload");

                Stands.Assert(() => Stands.Logged(logged).Count == 4, 60000);
                Assert.Equal(new[] { "Speedometer Configure Started", "Speedometer Configure Finished", "ECU_A Configure Started", "ECU_A Configure Finished" }, Stands.Logged(logged));
                Assert.Equal("Hello\0", System.Text.Encoding.ASCII.GetString(Stand.Units["Speedometer"].Uds.Dids[0x0201]));
                Assert.Equal("Tyre pressure low\0", System.Text.Encoding.ASCII.GetString(Stand.Units["ECU_A"].Uds.Dids[0x022C]));
            }
            finally { Done(main); }
        }

        #endregion

        #region KeyReader page

        const string Key_3Des = "00 11 22 33 44 55 66 77 88 99 AA BB CC DD EE FF 10 32 54 76 98 BA DC FE";

        static string Field_Text(Page_KeyReader page, string name) => Ui.Read(page, () => Ui.Field<StrParameterInput>(page, name)._Text);

        static void Type(Page_KeyReader page, string name, string text) => Ui.Do(page, () => Ui.Field<StrParameterInput>(page, name)._Text = text);

        /// <summary>
        /// Writes the 3DES key through the page, as the key reader's key of the following steps.
        /// </summary>
        static void Write_3Des_Key(frmMain main, Page_KeyReader page)
        {
            Type(page, "strParameterInput_3DesKey", Key_3Des);
            Ui.Press(page, "button_write_3DesKey");
            Box("3DesKey successfully writen.");
            Ui.Clear_Boxes();
        }

        [Fact]
        public void KeyReader_3DES_key_is_written_and_read_back_and_a_key_of_wrong_length_is_not_sent()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_KeyReader>(main, "page_KeyReader1");
            var dids = Stand.Units["KeyReader"].Uds.Dids;
            try
            {
                Write_3Des_Key(main, page);
                Assert.Equal(Utility.HexConverter.TextToBytes(Key_3Des.Replace(" ", "")), dids[0x6031]);

                Type(page, "strParameterInput_3DesKey", "");
                Ui.Press(page, "button_read_3DesKey");
                Box(Key_3Des);
                Stands.Assert(() => Field_Text(page, "strParameterInput_3DesKey") == Key_3Des);

                // 16 bytes: not a 3DES key of 24 bytes, nothing goes to the reader.
                Type(page, "strParameterInput_3DesKey", Key_3Des.Substring(0, 47));
                Ui.Press(page, "button_write_3DesKey");
                Stands.Assert(() => Ui.Read(page, () => Ui.Field<Button>(page, "button_write_3DesKey").Enabled));
                Assert.Equal(Utility.HexConverter.TextToBytes(Key_3Des.Replace(" ", "")), dids[0x6031]);
            }
            finally { Done(main); }
        }

        [Fact]
        public void KeyReader_encrypted_access_value_reads_back_as_written()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_KeyReader>(main, "page_KeyReader1");
            const string value = "01 23 45 67 89 AB CD EF";
            try
            {
                Write_3Des_Key(main, page);
                Type(page, "strParameterInput_AppAccessInfo_Flags", value);
                Ui.Press(page, "button_write_AppAccessInfo_Flags");
                Box("Parameter successfully writen.");
                byte[] stored = Stand.Units["KeyReader"].Uds.Dids[0x6001];
                Assert.Equal(8, stored.Length);
                Assert.NotEqual(Utility.HexConverter.TextToBytes(value.Replace(" ", "")), stored);

                Ui.Clear_Boxes();
                Type(page, "strParameterInput_AppAccessInfo_Flags", "");
                Ui.Press(page, "button_read_AppAccessInfo_Flags");
                Stands.Assert(() => Field_Text(page, "strParameterInput_AppAccessInfo_Flags") != "");
                Assert.Equal(value, Field_Text(page, "strParameterInput_AppAccessInfo_Flags"));
            }
            finally { Done(main); }
        }

        [Fact]
        public void KeyReader_firmware_versions_and_bootloader_key_are_read_and_the_bootloader_key_written()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_KeyReader>(main, "page_KeyReader1");
            var dids = Stand.Units["KeyReader"].Uds.Dids;
            string Hex(byte[] bytes) => Utility.HexConverter.BytesToShortText(bytes);
            try
            {
                foreach (var (button, field, did) in new[] {
                    ("button_read_FirmwareVersion_Microcontroller", "strParameterInput_FirmwareVersion_Microcontroller", 0x6041),
                    ("button_read_FirmwareVersion_RFID_IC", "strParameterInput_FirmwareVersion_RFID_IC", 0x6042),
                    ("button_read_BootloaderEnterKey", "strParameterInput_BootloaderEnterKey", 0x6048) })
                {
                    Ui.Press(page, button);
                    Box(Hex(dids[(ushort)did]));
                    Stands.Assert(() => Field_Text(page, field) == Hex(dids[(ushort)did]));
                }

                Type(page, "strParameterInput_BootloaderEnterKey", "A1 B2 C3 D4");
                Ui.Press(page, "button_write_BootloaderEnterKey");
                Box("Parameter successfully writen.");
                Assert.Equal(new byte[] { 0xA1, 0xB2, 0xC3, 0xD4 }, dids[0x6048]);
                Ui.Press(page, "button_read_BootloaderEnterKey");
                Stands.Assert(() => Field_Text(page, "strParameterInput_BootloaderEnterKey") == "A1 B2 C3 D4");
            }
            finally { Done(main); }
        }

        #endregion
    }
}
