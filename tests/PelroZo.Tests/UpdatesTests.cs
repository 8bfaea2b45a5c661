using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Mode = ScooterStandIn.Mode;
using Stand = ScooterStandIn.Scooter;
using Xunit;

namespace PelroZo.Tests
{
    /// <summary>
    /// The Updates and VIN tabs, the single-button update and the CAN trace of the main window,
    /// driven through their buttons on the Peak stand-in's channel (the scooter on its bus), with
    /// firmware from the service stand-in's update channel "release" (the users' right
    /// "UpdateChannel"). Results are checked in the scooter stand-in and in the service
    /// stand-in's access log. Each test closes the interface it opened.
    /// </summary>
    public class UpdatesTests : IDisposable
    {
        const int Long = 120000;
        static readonly string Release = Path.Combine(Stands.Repo, "stubs", "Service", "data", "updates", "release");

        readonly frmMain _main;
        readonly int _log_lines;

        public UpdatesTests()
        {
            _main = Ui.Main();
            Ui.Clear_Boxes();
            _log_lines = Stands.Access_Log().Count;
            Ui.Open();
        }

        public void Dispose() => Ui.Close();

        Control Page(string name) => (Control)Ui.Field(_main, name);

        List<string> Logged() => Stands.Logged(_log_lines);

        static byte[] Flashed(string unit) => Stand.Units[unit].Bootloader.Records.SelectMany(r => r.Data).ToArray();

        static byte[] Image(string file) => IntelHexFormat.Parser.Parse(Path.Combine(Release, file))
            .Where(r => r.Record_Type == IntelHexFormat.RecordType.Data).SelectMany(r => r.Data).ToArray();

        static string Did(string unit, ushort did) => Encoding.ASCII.GetString(Stand.Units[unit].Uds.Dids[did]).TrimEnd('\0');

        [Fact]
        public void Local_speedometer_file_is_loaded_and_flashed_and_a_wrongly_named_file_refused()
        {
            var page = Page("page_Updates1");
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"))).FullName;
            byte[] data = Encoding.ASCII.GetBytes("Speedometer_V9.9.0.0 image");
            string content = IntelHexFormat.Parser.CreateHexFileContent(0x08010000, data);
            File.WriteAllText(Path.Combine(folder, "dashboard_V9.9.hex"), content);
            File.WriteAllText(Path.Combine(folder, "Speedometer_V9.9.0.0.hex"), content);

            Ui.Press(page, "button_load_speedometer");
            Ui.Choose_File(Path.Combine(folder, "dashboard_V9.9.hex"));
            Stands.Assert(() => Ui.Boxes.Count == 1);
            Assert.Empty(IntelHexFormat.Records.Speedometer_SW);

            Ui.Press(page, "button_load_speedometer");
            Ui.Choose_File(Path.Combine(folder, "Speedometer_V9.9.0.0.hex"));
            Stands.Assert(() => Ui.Boxes.Count == 2);
            Assert.Equal(new[] { "Error: " + Ui.Text("Wrong_file"), "Info: " + Ui.Text("File_loaded") }, Ui.Boxes);
            Assert.Equal(Path.Combine(folder, "Speedometer_V9.9.0.0.hex"), Ui.Read(page, () => ((Control)Ui.Field(page, "label_update_file_speedometer")).Text));

            Ui.Press(page, "button_update_speedometer");
            Stands.Assert(() => Logged().Count >= 2 && Stand.Units.Values.All(u => u.Running), Long);
            Assert.Equal(data, Flashed("Speedometer"));
            Assert.Equal(0x08010000u, Stand.Units["Speedometer"].Bootloader.Records[0].Address);
            Assert.Equal(new[] { "Speedometer Update Started Speedometer_V9.9.0.0.hex", "Speedometer Update Successful Speedometer_V9.9.0.0.hex" }, Logged());
            Assert.Equal(2, Ui.Boxes.Count);

            // The speedometer reports the version its image names, 9.9.0.0: the channel's 1.2.3.4
            // is not newer, so an update from the channel flashes nothing.
            Ui.Press(page, "button_speedometer_sw_version");
            Stands.Assert(() => Ui.Boxes.Count == 3, 30000);
            Assert.Equal("Info: " + Ui.Text("The_software_version_of_Speedometer_is_0", "9.9.0.0"), Ui.Boxes.Last().Replace("\0", ""));
            Ui.Press(page, "button_clear_filename_speedometer");
            Ui.Press(page, "button_update_speedometer");
            Stands.Assert(() => Ui.Boxes.Count == 4, 30000);
            Assert.Equal("Info: " + Ui.Text("Doesnt_update_the_software_of_speedometer_It_is_up_to_date"), Ui.Boxes.Last());
            Assert.Equal(2, Logged().Count);
        }

        [Fact]
        public void ECU_A_update_from_the_users_channel_flashes_updater_bootloader_then_application()
        {
            var page = Page("page_Updates1");
            // Filled at login from the user's right UpdateChannel/release.
            Assert.Equal(new object[] { "release" }, Ui.Read(page, () => ((ComboBox)Ui.Field(page, "comboBox_update_channels")).Items.Cast<object>().ToArray()));
            Assert.Equal("release", Remote.UpdateChannel.List.Selected.Folder);

            // No ECU A image left loaded (a single-button update leaves the channel's): the update
            // takes the channel's files.
            Ui.Press(page, "button_clear_filename_ecu_a");
            Ui.Press(page, "button_update_ecu_a");
            Stands.Assert(() => Logged().Count >= 6 && Stand.ECU_A_Power == ScooterStandIn.Power.Off, Long);

            Assert.Equal(new[] {
                "ECU_A Update Started ECU_A_BL_Updater_V1.0.0.0.hex", "ECU_A Update Successful ECU_A_BL_Updater_V1.0.0.0.hex",
                "ECU_A Update Started ECU_A_BL_V1.0.0.2.hex", "ECU_A Update Successful ECU_A_BL_V1.0.0.2.hex",
                "ECU_A Update Started ECU_A_V2.0.0.1.hex", "ECU_A Update Successful ECU_A_V2.0.0.1.hex" }, Logged());
            Assert.Equal(Image("ECU_A_V2.0.0.1.hex"), Flashed("ECU_A"));
            Assert.Equal(Mode.Application, Stand.Units["ECU_A"].Bootloader.Mode);
            // The ECU A version is copied into the speedometer.
            Assert.Equal(Did("ECU_A", 0x4002), Did("Speedometer", 0x4002));
            Assert.DoesNotContain(Ui.Boxes, b => b.StartsWith("Error"));
        }

        [Fact]
        public void ECU_A_update_from_a_local_application_file_logs_each_flash_under_its_own_file()
        {
            var page = Page("page_Updates1");
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"))).FullName, "ECU_A_V9.9.hex");
            byte[] data = Enumerable.Range(0, 40).Select(i => (byte)(i * 3)).ToArray();
            File.WriteAllText(file, IntelHexFormat.Parser.CreateHexFileContent(0x08010000, data));
            Ui.Press(page, "button_load_ecu_a");
            Ui.Choose_File(file);
            Stands.Assert(() => Ui.Boxes.Count == 1);

            Ui.Press(page, "button_update_ecu_a");
            Stands.Assert(() => Logged().Count >= 6 && Stand.ECU_A_Power == ScooterStandIn.Power.Off, Long);
            Ui.Press(page, "button_clear_filename_ecu_a");
            Assert.Equal(new[] {
                "ECU_A Update Started ECU_A_BL_Updater_V1.0.0.0.hex", "ECU_A Update Successful ECU_A_BL_Updater_V1.0.0.0.hex",
                "ECU_A Update Started ECU_A_BL_V1.0.0.2.hex", "ECU_A Update Successful ECU_A_BL_V1.0.0.2.hex",
                "ECU_A Update Started ECU_A_V9.9.hex", "ECU_A Update Successful ECU_A_V9.9.hex" }, Logged());
            Assert.Equal(data, Flashed("ECU_A"));
        }

        [Fact]
        public void Bootloader_and_software_versions_are_read_and_the_units_left_running()
        {
            var page = Page("page_Updates1");
            void Reads(string button, string text, string value)
            {
                int boxes = Ui.Boxes.Count;
                Ui.Press(page, button);
                Stands.Assert(() => Ui.Boxes.Count > boxes, 30000);
                // The text the page shows, in the user's language, with the value read.
                string shown = Ui.Boxes.Last().Replace("\0", "");
                Assert.Equal("Info: " + Ui.Text(text, value), shown);
                Assert.Contains(value, shown);
            }
            foreach (var (unit, bootloader, software) in new[] { ("Speedometer", "BL_V1.0.0.0", "1.2.3.3"), ("ECU_A", "BL_V1.0.0.1", "2.0.0.0"), ("CUOBD", "BL_V1.0.0.0", "1.0.0.0") })
            {
                string name = unit.ToLower();
                Reads($"button_{name}_version", unit == "Speedometer" ? "Version_0" : $"Bootloader_Version_{unit}_0", bootloader);
                Stands.Assert(() => Stand.Units[unit].Running, 5000);
                Reads($"button_{name}_sw_version", $"The_software_version_of_{unit}_is_0", software);
            }

            // A unit whose bootloader updater runs ("xUy") is left in it: no GO.
            Stand.Units["ECU_A"].Bootloader.Updater_Version = "BL1.0U1.1";
            Stand.Units["ECU_A"].Bootloader.Mode = Mode.Updater;
            Reads("button_ecu_a_version", "Bootloader_Updater_Version_ECU_A_is_0", "BL1.0U1.1");
            Thread.Sleep(500);
            Assert.Equal(Mode.Updater, Stand.Units["ECU_A"].Bootloader.Mode);
        }

        /// <summary>
        /// The single-button update from the Updates page's header, until its window offers OK
        /// (cancelled if it has not finished in time), then closed with OK.
        /// </summary>
        void Single_Button_Update(int ms)
        {
            Ui.Press(Page("page_Updates1"), "button_auto_update");
            var form = Ui.Dialog<frmSingleButtonUpdate>();
            bool Done() => Ui.Read(form, () => ((Control)Ui.Field(form, "button_ok")).Visible);
            try { Stands.Assert(Done, ms); }
            finally
            {
                // Cancel ends the unit being flashed; the run goes on with the next one.
                Stands.Assert(() =>
                {
                    if (!Done() && Ui.Read(form, () => ((Control)Ui.Field(form, "button_cancel")).Enabled)) { Ui.Click(form, "button_cancel"); Thread.Sleep(2000); }
                    return Done();
                }, Long);
                Ui.Click(form, "button_ok");
                Stands.Assert(() => Ui.Find<frmSingleButtonUpdate>() == null);
            }
        }

        void Check_Updated(params (string unit, string file)[] updates)
        {
            foreach (var (unit, file) in updates)
            {
                Assert.Equal(Image(file), Flashed(unit));
                Assert.Equal(Mode.Application, Stand.Units[unit].Bootloader.Mode);
                Assert.Contains($"{unit} Update Started {file}", Logged());
                Assert.Contains($"{unit} Update Successful {file}", Logged());
            }
            Assert.DoesNotContain(Logged(), l => l.Contains(" Error"));
            Assert.Equal("", string.Join(" | ", Ui.Boxes.Where(b => b.StartsWith("Error"))));
        }

        [Fact]
        public void Single_button_update_brings_every_unit_found_to_the_channels_versions()
        {
            // Bootloaders as new as the channel's: only the applications are due.
            foreach (string unit in new[] { "ECU_A", "ECU_B", "TM" }) Stand.Units[unit].Bootloader.Bootloader_Version = "BL_V1.0.0.2";

            Single_Button_Update(Long);

            Check_Updated(("Speedometer", "Speedometer_V1.2.3.4.hex"), ("ECU_A", "ECU_A_V2.0.0.1.hex"), ("ECU_B", "ECU_B_V2.0.0.1.hex"), ("TM", "TM_V2.0.0.1.hex"));
            // The battery answers its heartbeat and is updated too.
            Assert.Equal(new[] { "Akku Update Started Akku_V2.0.0.1.hex", "Akku Update Successful Akku_V2.0.0.1.hex" }, Logged().Where(l => l.StartsWith("Akku ")));

            // The units report the versions they were flashed with: a second run finds them current.
            int logged = Logged().Count;
            Single_Button_Update(Long);
            Assert.Equal(new string[0], Logged().Skip(logged));
        }

        [Fact]
        public void Single_button_update_cancelled_while_a_unit_is_flashed_flashes_no_further_unit()
        {
            foreach (string unit in new[] { "ECU_A", "ECU_B", "TM" }) Stand.Units[unit].Bootloader.Bootloader_Version = "BL_V1.0.0.2";
            Ui.Press(Page("page_Updates1"), "button_auto_update");
            var form = Ui.Dialog<frmSingleButtonUpdate>();
            Stands.Assert(() => Logged().Any(l => l.Contains(" Update Started ")) && Ui.Read(form, () => ((Control)Ui.Field(form, "button_cancel")).Enabled), Long);
            Ui.Click(form, "button_cancel");
            Stands.Assert(() => Ui.Read(form, () => ((Control)Ui.Field(form, "button_ok")).Visible), Long);
            Ui.Click(form, "button_ok");
            Assert.Single(Logged(), l => l.Contains(" Update Started "));
        }

        [Fact]
        public void Single_button_update_renews_outdated_bootloaders_then_the_applications()
        {
            Single_Button_Update(Long);

            Check_Updated(("ECU_A", "ECU_A_V2.0.0.1.hex"), ("ECU_B", "ECU_B_V2.0.0.1.hex"), ("TM", "TM_V2.0.0.1.hex"));
            Assert.Contains("ECU_A Update Successful ECU_A_BL_V1.0.0.2.hex", Logged());
        }

        [Fact]
        public void VIN_is_written_to_and_read_from_speedometer_ECU_A_and_CUOBD_and_an_invalid_one_refused()
        {
            var page = Page("page_VIN1");
            var vin_box = (TextBox)Ui.Field(page, "textBox_vin");
            foreach (var (unit, name, vin) in new[] { ("Speedometer", "speedometer", "WPZTEST11N0000001"), ("ECU_A", "ecu_a", "WPZTEST05N0000002"), ("CUOBD", "cuobd", "WPZTEST05N0000003") })
            {
                Ui.Do(page, () => vin_box.Text = vin);
                int boxes = Ui.Boxes.Count, logged = Logged().Count;
                Ui.Press(page, "button_vin_write_" + name);
                Stands.Assert(() => Ui.Boxes.Count > boxes && Logged().Count >= logged + 2, 30000);
                Assert.Equal("Info: " + Ui.Text("VIN_number_successfully_written"), Ui.Boxes.Last());
                Assert.Equal(vin, Did(unit, 0x4001));
                Assert.Equal(new[] { $"{unit} Configure Started", $"{unit} Configure Finished" }, Logged().Skip(logged));

                Ui.Do(page, () => vin_box.Text = "");
                Ui.Press(page, "button_read_vin_" + name);
                Stands.Assert(() => Ui.Read(page, () => vin_box.Text).TrimEnd('\0') == vin, 30000);
            }
            // The ECU A VIN is the one the program keeps; the CUOBD read leaves it.
            Assert.Equal("WPZTEST05N0000002", Scooter.VIN.Last.TrimEnd('\0'));
            Assert.DoesNotContain(Ui.Boxes, b => b.StartsWith("Error"));

            // 17 letters and digits only: "-" is refused before anything is sent or logged.
            foreach (string invalid in new[] { "WPZ-EST0000000001", "WPZTEST000000001" })
            {
                Assert.False(Scooter.VIN.Check(invalid));
                Ui.Do(page, () => vin_box.Text = invalid);
                int boxes = Ui.Boxes.Count, logged = Logged().Count;
                Ui.Press(page, "button_vin_write_ecu_a");
                Stands.Assert(() => Ui.Boxes.Count > boxes);
                Assert.Equal("Error: " + Ui.Text("Please_enter_valid_VIN_number_and_try_again"), Ui.Boxes.Last());
                Assert.Equal(logged, Logged().Count);
            }
            Assert.Equal("WPZTEST05N0000002", Did("ECU_A", 0x4001));
        }

        [Fact]
        public void CAN_trace_records_while_running_not_while_paused_and_lists_the_frames_at_stop()
        {
            var trace = (Control)Ui.Field(_main, "can_Trace1");
            Control Button(string name) => (Control)Ui.Field(trace, name);
            Assert.True(Ui.Read(trace, () => Button("button_trace_start").Enabled));

            Ui.Press(trace, "button_trace_start");
            Stands.Assert(() => UserAction.CAN_Trace.TraceList.Count > 2);
            Assert.False(Ui.Read(trace, () => Button("button_trace_start").Enabled));
            Assert.False(Ui.Read(_main, () => ((Control)Ui.Field(_main, "button_close")).Enabled));

            Ui.Press(trace, "button_trace_pause");
            Stands.Assert(() => Ui.Read(trace, () => ((CAN_Trace)trace).Paused));
            Thread.Sleep(700);
            int paused = UserAction.CAN_Trace.TraceList.Count;
            Thread.Sleep(1500);
            Assert.Equal(paused, UserAction.CAN_Trace.TraceList.Count);

            Ui.Press(trace, "button_trace_pause");
            Stands.Assert(() => UserAction.CAN_Trace.TraceList.Count > paused + 2);
            Ui.Press(trace, "button_trace_stop");
            var list = Ui.Dialog<Form>(f => f.Name == "frmCAN_Trace");
            var lines = Ui.Read(list, () => ((ListBox)list.Controls["listBox_trace"]).Items.Cast<string>().ToList());
            Assert.Equal(UserAction.CAN_Trace.TraceList.Count, lines.Count);
            // The status log and the list's title report the number of frames.
            string traced = Ui.Text("Traced_0_messages", lines.Count);
            Assert.Contains(lines.Count.ToString(), traced);
            Assert.Equal(traced, Ui.Read(list, () => list.Text));
            Assert.Contains(traced, Gui.Notify.State.Log.Select(i => i.Message));
            // ECU A's mileage (0x201) and the telemetry module's heartbeat (0x540).
            Assert.Contains(lines, l => l.Contains(" 201 "));
            Assert.Contains(lines, l => l.Contains(" 540 "));
            Assert.True(Ui.Read(trace, () => Button("button_trace_start").Enabled && !Button("button_trace_stop").Enabled));
            Assert.True(Ui.Read(_main, () => ((Control)Ui.Field(_main, "button_close")).Enabled));
            Ui.Do(list, list.Close);
        }
    }
}
