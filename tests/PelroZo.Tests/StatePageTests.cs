using System;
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
    /// The ScooterState tab watching the scooter stand-in's state broadcasts, and ECU A's
    /// single-command dialog writing ECU A's software version into the speedometer. Each test
    /// opens the Peak channel (the stand-in reloads its memory) and leaves it closed, with the user
    /// "service" logged in.
    /// </summary>
    public class StatePageTests
    {
        #region ScooterState page

        static readonly string[] Lamps =
        {
            "errorBitLED_state_b1", "errorBitLED_state_b3", "errorBitLED_state_b4", "errorBitLED_state_b5", "errorBitLED_state_b6", "errorBitLED_state_b7",
            "errorBitLED_state_error0", "errorBitLED_state_error1", "errorBitLED_state_error2", "errorBitLED_state_error3", "errorBitLED_state_error4", "errorBitLED_state_error5",
            "errorBitLED_state_ble_key0", "errorBitLED_state_ble_key1",
            "errorBitLED_state_a2_detect_state0", "errorBitLED_state_a2_detect_state1", "errorBitLED_state_a2_detect_state2",
            "errorBitLED_drive_control1",
            "errorBitLED_battery_state_500_0", "errorBitLED_battery_state_500_1", "errorBitLED_battery_state_501_0",
            "errorBitLED_battery_state_501_1", "errorBitLED_battery_state_502_0", "errorBitLED_battery_state_502_1",
        };

        /// <summary>
        /// The names of the lamps that are lit now.
        /// </summary>
        static string[] Lit(Page_ScooterState page) => Ui.Read(page, () => Lamps.Where(l => Ui.Field<ErrorBitLED>(page, l)._Value).ToArray());

        static string Engine_Text(Page_ScooterState page) => Ui.Read(page, () => Ui.Field<Label>(Ui.Field<EngineLearnInfo>(page, "engineLearnInfo1"), "label_Info").Text);

        static bool Enabled(Page_ScooterState page, string button) => Ui.Read(page, () => Ui.Field<Button>(page, button).Enabled);

        static void Set_State(uint id, params byte[] data) => Stand.State[id] = data.Concat(new byte[8]).Take(8).ToArray();

        /// <summary>
        /// Stops watching if a failed step left it running, then closes the interface.
        /// </summary>
        static void Done(Page_ScooterState page)
        {
            if (Enabled(page, "button_watch_stop")) Ui.Press(page, "button_watch_stop");
            Stands.Assert(() => !Enabled(page, "button_watch_stop"));
            Ui.Close();
        }

        [Fact]
        public void Watching_follows_the_scooters_broadcasts_and_stop_ends_it()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_ScooterState>(main, "page_ScooterState1");
            try
            {
                Ui.Press(page, "button_watch_start");
                // The data file's state: side stand (0x403 bit 1), interlock closed (0x402 byte 4 = 0x40),
                // key button 1 (0x415 byte 2 bit 1), key (0x61 byte 2 bit 7), battery 0x500 both paths.
                string[] start = { "errorBitLED_state_b1", "errorBitLED_state_ble_key0", "errorBitLED_state_a2_detect_state1",
                    "errorBitLED_drive_control1", "errorBitLED_battery_state_500_0", "errorBitLED_battery_state_500_1" };
                Stands.Assert(() => Lit(page).SequenceEqual(start), 10000);
                Assert.True(Enabled(page, "button_watch_stop"));
                Assert.False(Enabled(page, "button_watch_start"));

                // The scooter changes: brake light fault, front left indicator and low beam faults,
                // key button 2, torque -10 with the key off, interlock charge, battery only
                // charging, engine blocked (VMN LOW).
                Set_State(0x403, 0x80);
                Set_State(0x405, 0x21);
                Set_State(0x415, 0, 0, 0x04);
                Set_State(0x061, 0xF6, 0, 0x00);
                Set_State(0x402, 0, 0, 0, 0, 0x80);
                Stand.Battery.Base_State = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0x08 };
                Stand.Engine.Learn_State = 0x1E;
                string[] changed = { "errorBitLED_state_b7", "errorBitLED_state_error0", "errorBitLED_state_error5", "errorBitLED_state_ble_key1",
                    "errorBitLED_state_a2_detect_state2", "errorBitLED_battery_state_500_1" };
                Stands.Assert(() => Lit(page).SequenceEqual(changed), 10000);
                Assert.Equal("-10", Ui.Read(page, () => Ui.Field<ParameterRow>(page, "parameterRow_drive_control_torque")._Value));
                Stands.Assert(() => Engine_Text(page) == "Block: VMN LOW", 5000);

                Ui.Press(page, "button_watch_stop");
                Stands.Assert(() => Enabled(page, "button_watch_start") && !Enabled(page, "button_watch_stop"));
                Assert.Empty(Lit(page));
                Stands.Assert(() => Engine_Text(page) == "Unknown", 3000);

                // Polling has ended: the scooter goes on broadcasting, the page shows nothing.
                Set_State(0x403, 0xFF);
                Set_State(0x061, 0x05, 0, 0x80);
                Thread.Sleep(2500);
                Assert.Empty(Lit(page));
                Assert.Equal("Unknown", Engine_Text(page));
            }
            finally { Done(page); }
        }

        /// <summary>
        /// Each group shows only what arrived in the last round: a unit that falls silent goes dark
        /// while the others stay lit; only the engine state keeps its last value.
        /// </summary>
        [Fact]
        public void A_unit_that_stops_broadcasting_goes_dark_while_the_others_stay_lit()
        {
            frmMain main = Ui.Opened();
            var page = Ui.Field<Page_ScooterState>(main, "page_ScooterState1");
            try
            {
                Stand.Engine.Learn_State = 0x1E;
                Ui.Press(page, "button_watch_start");
                Stands.Assert(() => Lit(page).Contains("errorBitLED_state_b1") && Lit(page).Contains("errorBitLED_battery_state_500_0"), 10000);
                Stands.Assert(() => Engine_Text(page) == "Block: VMN LOW", 5000);

                Stand.State.TryRemove(0x403, out _);    // state B silent
                Stand.Battery.Transport_Mode = true;     // battery silent
                Stand.Engine.Id_Write = 0x7FF;           // no engine node: no 0x288
                string[] others = { "errorBitLED_state_ble_key0", "errorBitLED_state_a2_detect_state1", "errorBitLED_drive_control1" };
                Stands.Assert(() => Lit(page).SequenceEqual(others), 10000);
                Thread.Sleep(1500);
                Assert.Equal(others, Lit(page));
                Assert.Equal("Block: VMN LOW", Engine_Text(page));

                Set_State(0x403, 0x02);                  // back again
                Stands.Assert(() => Lit(page).Contains("errorBitLED_state_b1"), 10000);
            }
            finally { Done(page); }
        }

        #endregion

        #region ECU A single commands

        static string Text(string key) => string.Format(Localization.Manager.GetText(key), "ECU_A");

        /// <summary>
        /// Opens ECU A's single-command dialog from the main window and clicks its button that
        /// writes ECU A's software version into the speedometer; returns once the dialog's buttons
        /// are free again, with the status log of the run.
        /// </summary>
        static string[] Write_Version_To_Speedometer(frmMain main)
        {
            Stands.Assert(() => Ui.Read(main, () => Ui.Field<Button>(main, "button_single_commands_ecu_a").Enabled));
            Ui.Click(main, "button_single_commands_ecu_a");
            Form dialog = Ui.Dialog<frmSingleCommands_ECU>(f => f.Text == "ECU A");
            var button = Ui.Field<Button>(dialog, "button_sw_version_to_speedometer");
            Stands.Assert(() => Ui.Read(dialog, () => button.Enabled));
            var log = new System.Collections.Concurrent.ConcurrentQueue<string>();
            Gui.Notify.State.NewMsg_Delegate logged = item => log.Enqueue(item.Message);
            Gui.Notify.State.NewStatusLog += logged;
            try
            {
                Ui.Click(dialog, "button_sw_version_to_speedometer");
                Stands.Assert(() => log.Contains(Text("Start_write_0_software_version_in_speedometer")));
                Stands.Assert(() => Ui.Read(dialog, () => button.Enabled), 90000);
            }
            finally { Gui.Notify.State.NewStatusLog -= logged; }
            Ui.Close_Dialog(dialog);
            return log.ToArray();
        }

        static void Close_Dialogs(frmMain main)
        {
            foreach (Form f in Ui.Read(main, () => Application.OpenForms.OfType<frmSingleCommands_ECU>().ToArray()))
                Ui.Do(f, f.Close);
            Ui.Close();
        }

        [Fact]
        public void ECU_A_single_commands_write_ECU_As_software_version_into_the_speedometer()
        {
            frmMain main = Ui.Opened();
            var speedometer = Stand.Units["Speedometer"];
            try
            {
                Assert.False(speedometer.Uds.Dids.ContainsKey(0x4002));
                string[] log = Write_Version_To_Speedometer(main);

                Assert.Contains(string.Format(Localization.Manager.GetText("Writing_0_software_version_1_in_speedometer_successful"), "2.0.0.0", "ECU_A"), log);
                Assert.Equal("2.0.0.0", Encoding.ASCII.GetString(speedometer.Uds.Dids[0x4002]).TrimEnd('\0'));
                // Every unit the command put into its bootloader runs its application again.
                Assert.Equal(Mode.Application, speedometer.Bootloader.Mode);
                Assert.Equal(Mode.Application, Stand.Units["ECU_A"].Bootloader.Mode);
                Assert.Equal(Mode.Application, Stand.Units["ECU_B"].Bootloader.Mode);
            }
            finally { Close_Dialogs(main); }
        }

        /// <summary>
        /// ECU A's version cannot be read: after its three tries the command reports the failure
        /// and writes nothing.
        /// </summary>
        [Fact]
        public void Writing_to_the_speedometer_fails_when_ECU_As_version_cannot_be_read()
        {
            frmMain main = Ui.Opened();
            var speedometer = Stand.Units["Speedometer"];
            try
            {
                Stand.Units["ECU_A"].Uds.Dids.Remove(0x4002);
                string[] log = Write_Version_To_Speedometer(main);

                Assert.Equal(3, log.Count(m => m == Text("Can_not_read_0_software_version")));
                Assert.Contains(Text("Writing_0_software_version_in_speedometer_failed"), log);
                Assert.False(speedometer.Uds.Dids.ContainsKey(0x4002));
                // Each failed try lets the units it put into their bootloaders run again.
                Stands.Assert(() => speedometer.Bootloader.Mode == Mode.Application && Stand.Units["ECU_B"].Bootloader.Mode == Mode.Application);
            }
            finally { Close_Dialogs(main); }
        }

        #endregion
    }
}
