using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CAN_Bus;
using Mode = ScooterStandIn.Mode;
using Power = ScooterStandIn.Power;
using Stand = ScooterStandIn.Scooter;
using Xunit;

namespace PelroZo.Tests
{
    /// <summary>
    /// The main window as a user drives it: its buttons, combo boxes and check boxes, on the Peak
    /// stand-in's channel (the scooter on its bus), the Ixxat stand-in's adapter (on the same bus)
    /// and the Virtual interface. Each test leaves the
    /// window as Ui.Main gives it: interface closed, the user "service" logged in.
    /// </summary>
    public class MainTests : IDisposable
    {
        const string PeakChannel = "PCAN_USB 1 (51h)";
        const string VirtualInterface = "Virtual Interface";
        const string IxxatAdapter = "Interface: USB-to-CAN, Serial number: HW000001";
        static readonly string[] Bootloaders = { "Speedometer", "ECU_A", "ECU_B", "TM", "TopCase", "CUOBD" };

        static Control Ctl(Form form, string name) => (Control)Ui.Field(form, name);

        static string Tabs(frmMain main) =>
            Ui.Read(main, () => string.Join(" ", ((TabControl)Ctl(main, "tabControl_Devices")).TabPages.Cast<TabPage>().Select(p => p.Name)));

        static void Select(frmMain main, string combo, string item) => Ui.Do(main, () => ((ComboBox)Ctl(main, combo)).SelectedItem = item);

        /// <summary>
        /// A user's click on a check box: it toggles, then its MouseUp handler runs.
        /// </summary>
        static void Tick(frmMain main, string name) => Ui.Do(main, () =>
        {
            var box = (CheckBox)Ctl(main, name);
            box.Checked = !box.Checked;
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
        });

        static frmMain Started()
        {
            frmMain main = Ui.Main();
            Ui.Clear_Boxes();
            return main;
        }

        static bool Enabled(frmMain main, string control) => Ui.Read(main, () => Ctl(main, control).Enabled);

        // A failed test leaves no interface open for the next one.
        public void Dispose() => Ui.Close();

        [Fact]
        public void Help_opens_the_viewer_on_the_help_file_beside_the_program()
        {
            frmMain main = Started();
            // A viewer that writes down the argument Mono starts it with.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pelrozo-help-" + Guid.NewGuid().ToString("N"))).FullName;
            string viewer = Path.Combine(folder, "viewer"), argument = Path.Combine(folder, "argument");
            File.WriteAllText(viewer, $"#!/bin/sh\nprintf '%s' \"$1\" > '{argument}'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                Ui.Click(main, "button_help");
                Stands.Assert(() => File.Exists(argument));
                string help = File.ReadAllText(argument);
                Assert.True(File.Exists(help), help);
                Assert.Equal("ITSF", new string(File.ReadAllBytes(help).Take(4).Select(b => (char)b).ToArray()));
                Assert.Empty(Ui.Boxes);
            }
            finally { Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null); }
        }

        [Fact]
        public void Start_logs_in_with_the_tabs_the_users_rights_allow_and_logout_closes_and_clears_them()
        {
            frmMain main = Started();
            Assert.Equal("service", Ui.Read(main, () => Ctl(main, "label_logged_user").Text));
            Assert.Contains("tabPage_Accu", Tabs(main));
            Assert.Contains("tabPage_Engine", Tabs(main));
            Ui.Open(PeakChannel);

            Ui.Click(main, "button_logout");
            LogIn login = Ui.Dialog<LogIn>();
            Assert.False(Security.LogIn.Valid || Interface.Opended || Peak.Can.Basic.PeakBus.IsOpen);
            Assert.Equal("", Ui.Read(login, () => Ctl(main, "label_logged_user").Text));
            Assert.False(Ui.Read(login, () => Ctl(main, "tabControl_Devices").Visible));

            // The dealer's default language is German.
            Ui.LogIn("dealer", "Dealer1");
            Stands.Assert(() => Ui.Read(main, () => Ctl(main, "label_logged_user").Text) == "dealer");
            Assert.Equal("Abmelden", Ui.Read(main, () => Ctl(main, "button_logout").Text));
            Assert.True(Ui.Read(main, () => Ctl(main, "tabControl_Devices").Visible) && Enabled(main, "button_open"));
            Assert.DoesNotContain("tabPage_Accu", Tabs(main));
            Assert.DoesNotContain("tabPage_Engine", Tabs(main));
            Assert.Contains("tabPage_Update", Tabs(main));

            Ui.Main();
            Assert.Contains("tabPage_Accu", Tabs(main));
            Assert.Equal("Log out", Ui.Read(main, () => Ctl(main, "button_logout").Text));
            Assert.Empty(Ui.Boxes);
        }

        [Fact]
        public void After_login_each_tab_shows_its_own_page_on_its_first_visit()
        {
            frmMain main = Started();
            Ui.Click(main, "button_logout");
            Ui.LogIn("service", "Service1");
            Stands.Assert(() => Security.LogIn.Valid);
            var tabs = (TabControl)Ctl(main, "tabControl_Devices");
            foreach (TabPage page in Ui.Read(main, () => tabs.TabPages.Cast<TabPage>().ToArray()))
            {
                Ui.Do(main, () => tabs.SelectedTab = page);
                Assert.Equal(page.Name, Ui.Read(main, () => string.Join(" ", tabs.TabPages.Cast<TabPage>().Where(p => p.Visible).Select(p => p.Name))));
            }
        }

        [Fact]
        public void Peak_channel_and_Virtual_interface_open_and_close_and_show_the_line_state()
        {
            frmMain main = Started();
            foreach (var (entry, state) in new[] { (PeakChannel, "No error"), (VirtualInterface, "LineStatus: opened") })
            {
                Ui.Open(entry);
                Stands.Assert(() => Ui.Read(main, () => Ctl(main, "label_line_state").Text) == state);
                Assert.Equal(entry == PeakChannel, Peak.Can.Basic.PeakBus.IsOpen);
                Assert.False(Enabled(main, "button_open") || Enabled(main, "comboBox_interface"));

                Ui.Close();
                Assert.Equal("", Ui.Read(main, () => Ctl(main, "label_line_state").Text));
                Assert.False(Peak.Can.Basic.PeakBus.IsOpen);
                Stands.Assert(() => Enabled(main, "button_open") && !Enabled(main, "button_close"));
            }
            Assert.Empty(Ui.Boxes);
        }

        [Fact]
        public async System.Threading.Tasks.Task Enter_Go_and_Start_scooter_switch_the_units_with_the_frames_in_the_debug_window()
        {
            frmMain main = Started();
            Ui.Open(PeakChannel);
            bool Units(Mode mode) => Bootloaders.All(u => Stand.Units[u].Bootloader.Mode == mode);
            Tick(main, "checkBox_debug");
            Tick(main, "checkBox_debug_tx");
            Assert.True(Gui.Notify.Debug.Show_Tx);
            frmDebug debug = Ui.Dialog<frmDebug>();

            Ui.Click(main, "button_enter");
            Stands.Assert(() => Units(Mode.Bootloader) && Enabled(main, "button_go"));
            string version = await Devices.Common.ECU_A.Bootloader_Version(new CancellationTokenSource(5000).Token);
            Assert.Equal("BL_V1.0.0.1", version.TrimEnd('\0'));
            Stands.Assert(() => Ui.Read(debug, () => Ctl(debug, "richTextBox_Log").Text).Contains("Rx: Id = 1553, Data = 79"));

            Ui.Click(debug, "button_close");
            Stands.Assert(() => Ui.Find<frmDebug>() == null);
            Assert.False(Ui.Read(main, () => ((CheckBox)Ctl(main, "checkBox_debug")).Checked) || Gui.Notify.Debug.Show);
            Tick(main, "checkBox_debug_tx");
            Assert.False(Gui.Notify.Debug.Show_Tx);

            Ui.Click(main, "button_go");
            Stands.Assert(() => Units(Mode.Application) && Enabled(main, "button_enter"));

            Stand.ECU_A_Power = Power.Off;
            Ui.Click(main, "button_start_scooter");
            Stands.Assert(() => Stand.ECU_A_Power == Power.On && Enabled(main, "button_enter"));

            Ui.Close();
            Assert.Empty(Ui.Boxes);
        }

        [Fact]
        public async System.Threading.Tasks.Task Ixxat_adapter_beside_the_Peak_channel_reads_a_version_with_the_frames_sent_in_Debug_Tx()
        {
            frmMain main = Started();
            Assert.Equal(new[] { IxxatAdapter, PeakChannel, VirtualInterface },
                Ui.Read(main, () => ((ComboBox)Ctl(main, "comboBox_interface")).Items.Cast<object>().Select(i => i.ToString().Trim()).ToArray()));
            Ui.Open(IxxatAdapter);
            Assert.IsType<CAN_Bus.Interfaces.Ixxat>(Interface.Current);
            Stands.Assert(() => Ui.Read(main, () => Ctl(main, "label_line_state").Text) == "Started, 250 kbit/s");
            Assert.StartsWith("Load: ", Ui.Read(main, () => Ctl(main, "label_line_busload").Text));
            Tick(main, "checkBox_debug");
            Tick(main, "checkBox_debug_tx");
            frmDebug debug = Ui.Dialog<frmDebug>();

            // ECU A's version is asked for and answered on one id: its request, read back by
            // self reception, is listed but not taken for the answer.
            Ui.Click(main, "button_enter");
            Stands.Assert(() => Bootloaders.All(u => Stand.Units[u].Bootloader.Mode == Mode.Bootloader) && Enabled(main, "button_go"));
            string version = await Devices.Common.ECU_A.Bootloader_Version(new CancellationTokenSource(5000).Token);
            Assert.Equal("BL_V1.0.0.1", version.TrimEnd('\0'));
            string Log() => Ui.Read(debug, () => Ctl(debug, "richTextBox_Log").Text);
            Stands.Assert(() => Log().Contains("Rx: ID 611h, DLC 1, Data 79"));
            Assert.Contains("Rx: ID 611h, DLC 8, Data 00 00 00 00 00 00 00 00, read back (self reception)", Log());

            Ui.Click(debug, "button_close");
            Stands.Assert(() => Ui.Find<frmDebug>() == null);
            Tick(main, "checkBox_debug_tx");
            Ui.Click(main, "button_go");
            Stands.Assert(() => Bootloaders.All(u => Stand.Units[u].Bootloader.Mode == Mode.Application) && Enabled(main, "button_enter"));
            Ui.Close();
            Assert.False(Interface.Opended || Peak.Can.Basic.PeakBus.IsOpen);
            Assert.Equal("", Ui.Read(main, () => Ctl(main, "label_line_state").Text));
            Assert.Empty(Ui.Boxes);
        }

        [Fact]
        public async System.Threading.Tasks.Task Language_change_translates_the_window_caches_the_texts_and_keeps_the_users_default()
        {
            frmMain main = Started();
            string cache = Path.Combine(Utility.ApplicationPath.GetCurrent(), "Langauages", "de.json");
            File.Delete(cache);

            Select(main, "comboBox_language", "deu");
            Stands.Assert(() => Ui.Read(main, () => Ctl(main, "button_logout").Text) == "Abmelden");
            Assert.Equal("Schnittstelle:", Ui.Read(main, () => Ctl(main, "label_interface").Text));
            Assert.Equal("Adapter ausgewählt.", Ui.Read(main, () => Localization.Manager.GetText("Select_Adapter_OK")));
            Assert.Contains("\"Abmelden\"", File.ReadAllText(cache));
            Assert.Equal("deu", await Remote.Service.Request.UserDefaultLanguageName("service", "Service1"));

            Select(main, "comboBox_language", "eng");
            Stands.Assert(() => Ui.Read(main, () => Ctl(main, "button_logout").Text) == "Log out");
            Assert.Equal("eng", await Remote.Service.Request.UserDefaultLanguageName("service", "Service1"));
            Assert.Empty(Ui.Boxes);
        }
    }
}
