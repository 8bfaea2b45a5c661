/*
 * Drives a one-button software update across a speedometer, ECU A, ECU B, a telemetry module and
 * an accumulator. Start clears any loaded firmware records, counts the telemetry modules and
 * accumulators, and reads each device's version and the latest file version. When any comparison
 * asks for an update, it puts the devices into bootloader mode through Device_Entry, flashes the
 * out-of-date ones and finally sends Go. Cancel is called from outside Start: it sets the shared
 * _cancelled flag and cancels the token source chosen by current_device, and Start polls that flag
 * between steps. Both fields are static, and Start resets _cancelled on entry, so a Cancel issued
 * before Start has no lasting effect.
 */
using IntelHexFormat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UserAction
{
    namespace Update
    {
        /// <summary>
        /// Exposes only Start and Cancel publicly; Device_Entry and CleanVersionString are private
        /// helpers used by Start, and all state lives in the two static fields below.
        /// </summary>
        public static class SingleButton
        {
            /// <summary>
            /// Written by Cancel and read by Start at fixed checkpoints, after each version read
            /// and after each flash. A set flag before flashing ends Start with true, and after a
            /// flash with false. Cancel never clears it; only the next Start does.
            /// </summary>
            private static bool _cancelled = false;
            /// <summary>
            /// Device that Start is currently reading or flashing; Cancel switches on it to pick
            /// the token source. Start assigns it before each read and each flash, and sets it to
            /// TM right before the bootloader entry sequence, so a Cancel during entry targets the
            /// telemetry token source.
            /// </summary>
            private static Devices.Definitions.DeviceType current_device;

            /// <summary>
            /// Starts the device update process for speedometer, ECUs, telemetry module, and accumulator.
            /// </summary>
            /// <returns>False if an update step fails; otherwise, true.</returns>
            public static async System.Threading.Tasks.Task<bool> Start()
            {
                // Start first discards the previously loaded firmware record list and clears the
                // shown file name for each of the five device types, so no record list from an
                // earlier selection remains in these slots.
                IntelHexFormat.Records.Speedometer_SW = new List<IntelHexFormat.Record>();
                Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.Speedometer, "");
                // Accept_Values is false only around the two writes to commissioning text box 1,
                // which is cleared alongside the speedometer reset, and is set to true afterwards
                // whatever its value was before Start.
                Utility.ProgrammConfig.Accept_Values = false;
                Gui.Pages.Page_Commissioning.Set_TextBox_Text(1, "");
                Gui.Pages.Page_Commissioning.Set_TextBox_Color(1, System.Drawing.Color.White);
                Utility.ProgrammConfig.Accept_Values = true;

                // The same reset-and-clear pattern applies to ECU A with commissioning text box 2.
                IntelHexFormat.Records.ECU_A_SW = new List<IntelHexFormat.Record>();
                Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.ECU_A, "");
                Utility.ProgrammConfig.Accept_Values = false;
                Gui.Pages.Page_Commissioning.Set_TextBox_Text(2, "");
                Gui.Pages.Page_Commissioning.Set_TextBox_Color(2, System.Drawing.Color.White);
                Utility.ProgrammConfig.Accept_Values = true;

                // ECU B uses commissioning text box 3 in the same way.
                IntelHexFormat.Records.ECU_B_SW = new List<IntelHexFormat.Record>();
                Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.ECU_B, "");
                Utility.ProgrammConfig.Accept_Values = false;
                Gui.Pages.Page_Commissioning.Set_TextBox_Text(3, "");
                Gui.Pages.Page_Commissioning.Set_TextBox_Color(3, System.Drawing.Color.White);
                Utility.ProgrammConfig.Accept_Values = true;

                // The telemetry module and accumulator only get their record lists and file names
                // reset; no commissioning text box is touched for them.
                IntelHexFormat.Records.Tel_Mod_SW = new List<IntelHexFormat.Record>();
                Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.TM, "");
                IntelHexFormat.Records.Accu_SW = new List<IntelHexFormat.Record>();
                Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.Akku, "");
                // Device_Busy is set here and released before every return statement in Start,
                // including each cancel exit.
                Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
                // The flag is reset only after the record reset, so any Cancel issued before this
                // point is discarded.
                _cancelled = false;
                // Disable is sent with device type Unknown. The matching Enable with Unknown is
                // sent only after a successful bootloader entry, so no Enable is sent on the
                // cancel, no-update and entry-failure paths.
                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Unknown, Gui.Forms.SingleButtonUpdate.State.Disable, "");

                // Only the telemetry and accumulator rows show the searching text, because these
                // are the two device types whose presence is counted below.
                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Update, Localization.Manager.GetText("Searching_devices"));
                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Akku, Gui.Forms.SingleButtonUpdate.State.Update, Localization.Manager.GetText("Searching_devices"));

                // Show progress bar animation while searching devices
                System.Threading.Tasks.Task.Run(() =>
                {
                    // Timed animation: 100 steps of 140 ms take about 14 seconds. The task is
                    // started without being awaited, so it runs alongside the counting and the
                    // later reads and does not follow their real progress.
                    int delay = 140;
                    for (int i = 0; i < 100; i++)
                    {
                        Gui.Notify.State.SetProgress(i, 100);
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(delay);
                    }
                    System.Threading.Thread.Sleep(500);
                    // After the loop and a 500 ms pause, the bar is set back to 0 of 100.
                    Gui.Notify.State.SetProgress(0, 100);
                });

                // Count devices
                var tm_devices_count = await Devices.Common.Tel_Mod.Count_Active() + await Devices.Common.Tel_Mod.Count_BL();
                // The accumulator follows the same rule: only a count of exactly 1 lets it take
                // part in the reads, the comparisons and the flashing.
                var accu_devices_count = await Devices.Common.Accu.Count();

                // Each row goes back to Unknown with the found count as text. The count is shown
                // even when it later excludes the device from the run.
                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Unknown,
                    string.Format(Localization.Manager.GetText("Found_0_devices"), tm_devices_count));
                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Akku, Gui.Forms.SingleButtonUpdate.State.Unknown,
                    string.Format(Localization.Manager.GetText("Found_0_devices"), accu_devices_count));

                // The speedometer phase sets the row to Update, blocks for one second, sets
                // current_device and wakes the device before reading. ECU A and ECU B repeat this
                // shape.
                string device_version_speedometer = string.Empty;
                string file_version_speedometer = string.Empty;

                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Update,
                    Localization.Manager.GetText("Reading_software_version"));
                // Task.Delay(1000).Wait() blocks the calling thread for one second instead of
                // yielding. Every device in the reading phase has one such wait before its read
                // and one after it.
                System.Threading.Tasks.Task.Delay(1000).Wait();
                // current_device is set before the reads, so a Cancel during them cancels
                // Speedometer_TokenSource.
                current_device = Devices.Definitions.DeviceType.Speedometer;

                // Wake_Up is called for the speedometer and for ECU B before their reads; ECU A is
                // read without it.
                Devices.Common.Speedometer.Wake_Up();
                // The device version comes from the device and the file version from the latest
                // available file. Both stay strings and are only compared later, through
                // Software.Should_Update.
                device_version_speedometer = await Software.DeviceVersion_Speedometer();
                file_version_speedometer = await Software.LatestFileVersion_Speedometer();

                // The report nests two templates: the inner one places the file and device
                // versions, and the outer one places that result into the device sentence. The
                // same text goes to the message log and to the device row.
                Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_Speedometer_is_0"),
                    string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")),
                    file_version_speedometer, device_version_speedometer)));
                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Unknown,
                    string.Format(Localization.Manager.GetText("The_software_version_of_Speedometer_is_0"),
                    string.Format(Localization.Manager.GetText("file_0_device_1"), file_version_speedometer, device_version_speedometer)));
                System.Threading.Tasks.Task.Delay(1000).Wait();

                // A cancel noticed during the reading phase returns true after releasing
                // Device_Busy; at this point nothing has been put into bootloader or flashed. The
                // same check follows ECU A, ECU B and, when present, the telemetry module and the
                // accumulator.
                if (_cancelled == true)
                {
                    Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                    return true;
                }

                string device_version_ecu_a = string.Empty;
                string file_version_ecu_a = string.Empty;

                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Update,
                    Localization.Manager.GetText("Reading_software_version"));
                System.Threading.Tasks.Task.Delay(1000).Wait();
                // From here on, a Cancel targets ECU_A_TokenSource.
                current_device = Devices.Definitions.DeviceType.ECU_A;

                device_version_ecu_a = await Software.DeviceVersion_ECU_A();
                file_version_ecu_a = await Software.LatestFileVersion_ECU_A();

                Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_ECU_A_is_0"),
                    string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")),
                    file_version_ecu_a, device_version_ecu_a)));
                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Unknown,
                    string.Format(Localization.Manager.GetText("The_software_version_of_ECU_A_is_0"),
                    string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")),
                    file_version_ecu_a, device_version_ecu_a)));
                System.Threading.Tasks.Task.Delay(1000).Wait();

                if (_cancelled == true)
                {
                    Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                    return true;
                }

                string device_version_ecu_b = string.Empty;
                string file_version_ecu_b = string.Empty;

                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Update,
                    Localization.Manager.GetText("Reading_software_version"));
                System.Threading.Tasks.Task.Delay(1000).Wait();
                current_device = Devices.Definitions.DeviceType.ECU_B;

                // ECU B is woken like the speedometer before its version is read.
                Devices.Common.ECU_B.Wake_Up();
                device_version_ecu_b = await Software.DeviceVersion_ECU_B();
                file_version_ecu_b = await Software.LatestFileVersion_ECU_B();

                Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_ECU_B_is_0"),
                    string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")),
                    file_version_ecu_b, device_version_ecu_b)));
                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Unknown,
                    string.Format(Localization.Manager.GetText("The_software_version_of_ECU_B_is_0"),
                    string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_version_ecu_b, device_version_ecu_b)));
                System.Threading.Tasks.Task.Delay(1000).Wait();

                if (_cancelled == true)
                {
                    Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                    return true;
                }

                // The telemetry and accumulator versions stay empty when their count is not 1.
                // They never reach Should_Update in that case, because every comparison for them
                // sits inside the same count check.
                string device_version_tm = string.Empty;
                string file_version_tm = string.Empty;
                string device_version_accu = string.Empty;
                string file_version_accu = string.Empty;

                // The telemetry read runs only for a count of exactly one. For 0, or for 2 and
                // more, its row keeps the found-count text, and the module is left out of entry,
                // comparison and flashing.
                if (tm_devices_count == 1)
                {
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Update,
                        Localization.Manager.GetText("Reading_software_version"));
                    System.Threading.Tasks.Task.Delay(1000).Wait();
                    current_device = Devices.Definitions.DeviceType.TM;

                    device_version_tm = await Software.DeviceVersion_Tel_Mod();
                    file_version_tm = await Software.LatestFileVersion_Tel_Mod();
                    Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_telemetrie_module_is_0"),
                        string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")),
                        file_version_tm, device_version_tm)));
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Unknown,
                        string.Format(Localization.Manager.GetText("The_software_version_of_telemetrie_module_is_0"),
                        string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_version_tm, device_version_tm)));
                    System.Threading.Tasks.Task.Delay(1000).Wait();

                    if (_cancelled == true)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                        return true;
                    }
                }
                // The accumulator read follows the same exactly-one rule. The accumulator has no
                // bootloader entry step later, only its own update call.
                if (accu_devices_count == 1)
                {
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Akku, Gui.Forms.SingleButtonUpdate.State.Update,
                        Localization.Manager.GetText("Reading_software_version"));
                    System.Threading.Tasks.Task.Delay(1000).Wait();
                    current_device = Devices.Definitions.DeviceType.Akku;

                    device_version_accu = await Software.DeviceVersion_Accu();
                    file_version_accu = await Software.LatestFileVersion_Accu();
                    Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_Accu_is_0"),
                        string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")),
                        file_version_accu, device_version_accu)));
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Akku, Gui.Forms.SingleButtonUpdate.State.Unknown,
                        string.Format(Localization.Manager.GetText("The_software_version_of_Accu_is_0"),
                        string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_version_accu, device_version_accu)));
                    System.Threading.Tasks.Task.Delay(1000).Wait();

                    if (_cancelled == true)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                        return true;
                    }
                }

                // One more blocking second before the update decision.
                System.Threading.Thread.Sleep(1000);

                // Check update requirements
                bool update_required = false;

                // First pass: update_required becomes true if any present device needs an update,
                // and devices that do not are marked Success at once. If an update then follows,
                // the second pass below reports the same up-to-date message again.
                if (Software.Should_Update(device_version_speedometer, file_version_speedometer))
                {
                    update_required = true;
                }
                else
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_speedometer_It_is_up_to_date"));
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Success,
                        Localization.Manager.GetText("Doesnt_update_the_software_of_speedometer_It_is_up_to_date"));
                }

                // The ECU A, ECU B and telemetry device versions go through CleanVersionString
                // before comparison. The speedometer and accumulator versions do not, and file
                // versions are never cleaned; for example, a device string "v2.10-rc" is compared
                // as "2.10".
                if (Software.Should_Update(CleanVersionString(device_version_ecu_a), file_version_ecu_a))
                {
                    update_required = true;
                }
                else
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_A_It_is_up_to_date"));
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Success,
                        Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_A_It_is_up_to_date"));
                }

                if (Software.Should_Update(CleanVersionString(device_version_ecu_b), file_version_ecu_b))
                {
                    update_required = true;
                }
                else
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_B_It_is_up_to_date"));
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Success,
                        Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_B_It_is_up_to_date"));
                }
                if (tm_devices_count == 1)
                {
                    if (Software.Should_Update(CleanVersionString(device_version_tm), file_version_tm))
                    {
                        update_required = true;
                    }
                    else
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_telemetrie_module_It_is_up_to_date"));
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Success,
                            Localization.Manager.GetText("Doesnt_update_the_software_of_telemetrie_module_It_is_up_to_date"));
                    }
                }
                if (accu_devices_count == 1)
                {
                    // The accumulator device version is compared uncleaned, the same as the
                    // speedometer.
                    if (Software.Should_Update(device_version_accu, file_version_accu))
                    {
                        update_required = true;
                    }
                    else
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_accu_It_is_up_to_date"));


                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Akku, Gui.Forms.SingleButtonUpdate.State.Success,
                            Localization.Manager.GetText("Doesnt_update_the_software_of_accu_It_is_up_to_date"));
                    }
                }
                // res stays true when no update is required; Start then skips entry, flashing and
                // Go, and returns true after the final release. It becomes false on any failed
                // upload or failed entry.
                bool res = true;

                if (update_required == true)
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Set_Speeodometer_ECU_A_ECU_B_Top_Case_and_Tel_Module_in_bootloader"));

                            // current_device is TM for the whole entry sequence, so a Cancel there
                            // cancels Tel_Mod_TokenSource, which Device_Entry replaces just before
                            // the telemetry entry call.
                            current_device = Devices.Definitions.DeviceType.TM;
                    // The speedometer, ECU A and ECU B are always asked to enter bootloader, even
                    // when only one device needs an update. The telemetry module joins only when
                    // exactly one was found, and the accumulator has no entry parameter at all.
                    if (await Device_Entry(true, true, true, tm_devices_count == 1))
                    {
                        // Enable with device type Unknown is sent only here, after a successful
                        // entry, undoing the Disable from the start of the run.
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Unknown, Gui.Forms.SingleButtonUpdate.State.Enable, "");

                        // Second pass: Should_Update is called again with the same inputs as the
                        // first pass. Each device that needs an update is flashed in the fixed
                        // order speedometer, ECU A, ECU B, telemetry module, accumulator.
                        if (Software.Should_Update(device_version_speedometer, file_version_speedometer))
                        {
                                    // current_device moves to each device just before its flash,
                                    // so Cancel picks that device's token source.
                                    current_device = Devices.Definitions.DeviceType.Speedometer;
                            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Update_the_software_of_Speedometer"));
                            Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Update,
                                Localization.Manager.GetText("Update_the_software_of_Speedometer"));
                            // A failed upload marks the row Error and sets res to false but does
                            // not stop the sequence; later devices are still checked and flashed.
                            if (await Software.Update_Speedometer(true) == true)
                            {
                                Gui.Notify.State.AddMessage(Localization.Manager.GetText("Speedometer_file_successfully_uploaded"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Success,
                                    Localization.Manager.GetText("Speedometer_file_successfully_uploaded"));
                            }
                            else
                            {
                                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_file"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Error,
                                    Localization.Manager.GetText("Error_uploading_the_file"));
                                res = false;
                            }
                            // A cancel noticed after a flash ends the run with false: the remaining
                            // devices are not flashed and no GO is sent. The only token cancelled
                            // is the one for the device that was active.
                            if (_cancelled == true)
                            {
                                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                                return false;
                            }
                        }
                        else
                        {
                            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_speedometer_It_is_up_to_date"));
                            Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Success,
                                Localization.Manager.GetText("Doesnt_update_the_software_of_speedometer_It_is_up_to_date"));
                        }

                        if (Software.Should_Update(CleanVersionString(device_version_ecu_a), file_version_ecu_a))
                        {
                                    current_device = Devices.Definitions.DeviceType.ECU_A;
                            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Update_the_software_of_ECU_A"));
                            Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Update,
                                Localization.Manager.GetText("Update_the_software_of_ECU_A"));
                            // ECU A, ECU B and the telemetry module are flashed through Full,
                            // while the speedometer and the accumulator are flashed through
                            // Software.
                            if (await Full.ECU_A(true) == true)
                            {
                                Gui.Notify.State.AddMessage(Localization.Manager.GetText("ECU_A_file_successfully_uploaded"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Success,
                                    Localization.Manager.GetText("ECU_A_file_successfully_uploaded"));
                            }
                            else
                            {
                                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_file"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Error,
                                    Localization.Manager.GetText("Error_uploading_the_file"));
                                res = false;
                            }
                            if (_cancelled == true)
                            {
                                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                                return false;
                            }
                        }
                        else
                        {
                            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_A_It_is_up_to_date"));
                            Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Success,
                                Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_A_It_is_up_to_date"));
                        }

                        if (Software.Should_Update(CleanVersionString(device_version_ecu_b), file_version_ecu_b))
                        {
                                    current_device = Devices.Definitions.DeviceType.ECU_B;
                            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Update_the_software_of_ECU_B"));
                            Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Update,
                                Localization.Manager.GetText("Update_the_software_of_ECU_B"));
                            if (await Full.ECU_B(true) == true)
                            {
                                Gui.Notify.State.AddMessage(Localization.Manager.GetText("ECU_B_file_successfully_uploaded"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Success,
                                    Localization.Manager.GetText("ECU_B_file_successfully_uploaded"));
                            }
                            else
                            {
                                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_file"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Error,
                                    Localization.Manager.GetText("Error_uploading_the_file"));
                                res = false;
                            }
                            if (_cancelled == true)
                            {
                                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                                return false;
                            }
                        }
                        else
                        {
                            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_B_It_is_up_to_date"));
                            Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Success,
                                Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_B_It_is_up_to_date"));
                        }

                        if (tm_devices_count == 1)
                        {
                            // The telemetry device version is cleaned here as in the first pass,
                            // so both passes decide on the same strings.
                            if (Software.Should_Update(CleanVersionString(device_version_tm), file_version_tm))
                            {
                                        current_device = Devices.Definitions.DeviceType.TM;
                                Gui.Notify.State.AddMessage(Localization.Manager.GetText("Update_the_software_of_telemetrie_module"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Update,
                                    Localization.Manager.GetText("Update_the_software_of_telemetrie_module"));
                                if (await Full.Tel_Mod(true) == true)
                                {
                                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Telemetrie_Module_file_uploaded_successfully"));
                                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Success,
                                        Localization.Manager.GetText("Telemetrie_Module_file_uploaded_successfully"));
                                }
                                else
                                {
                                    Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_file"));
                                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Error,
                                        Localization.Manager.GetText("Error_uploading_the_file"));
                                    res = false;
                                }
                                if (_cancelled == true)
                                {
                                    Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                                    return false;
                                }
                            }
                            else
                            {
                                Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_telemetrie_module_It_is_up_to_date"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Success,
                                    Localization.Manager.GetText("Doesnt_update_the_software_of_telemetrie_module_It_is_up_to_date"));
                            }

                        }
                        if (accu_devices_count == 1)
                        {
                            // Both this check and the telemetry check repeat the count test, so a
                            // device excluded by its count is never flashed; its row keeps the
                            // found-count text.
                            if (Software.Should_Update(device_version_accu, file_version_accu))
                            {
                                        current_device = Devices.Definitions.DeviceType.Akku;
                                Gui.Notify.State.AddMessage(Localization.Manager.GetText("Update_the_software_of_Accu"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Akku, Gui.Forms.SingleButtonUpdate.State.Update,
                                    Localization.Manager.GetText("Update_the_software_of_Accu"));
                                // Update_Accu takes no argument, unlike the other four flash
                                // calls, which all pass true.
                                if (await Software.Update_Accu() == true)
                                {
                                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Accu_file_uploaded"));
                                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Akku, Gui.Forms.SingleButtonUpdate.State.Success,
                                        Localization.Manager.GetText("Accu_file_uploaded"));
                                }
                                else
                                {
                                    Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_file"));
                                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Akku, Gui.Forms.SingleButtonUpdate.State.Error,
                                        Localization.Manager.GetText("Error_uploading_the_file"));
                                    res = false;
                                }
                                if (_cancelled == true)
                                {
                                    Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                                    return false;
                                }
                            }
                            else
                            {
                                Gui.Notify.State.AddMessage(Localization.Manager.GetText("Doesnt_update_the_software_of_accu_It_is_up_to_date"));
                                Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Akku, Gui.Forms.SingleButtonUpdate.State.Success,
                                    Localization.Manager.GetText("Doesnt_update_the_software_of_accu_It_is_up_to_date"));
                            }
                        }
                        // Device_Go runs once after all flashing, even if single updates failed.
                        // It runs only on the path where the entry sequence succeeded and no
                        // cancel was noticed.
                        await Common.Device_Go(true);
                    }
                    else
                    {
                        // When any entry command fails, nothing is flashed and Go is not sent; an
                        // error box is shown and Start returns false.
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Command_Entry_fails"));
                        res = false;
                    }
                }

                // This is the common exit for both the no-update path and the completed flash
                // path.
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                return res;
            }
            /// <summary>
            /// Cancels the current update operation depending on the active device.
            /// </summary>
            public static void Cancel()
            {
                // The flag is set before any token is cancelled. Start therefore sees it at its
                // next checkpoint even when current_device matches no case below, for example
                // Unknown, and no token is cancelled.
                _cancelled = true;

                // Only the token source of the device Start last marked is cancelled; the sources
                // of the other devices are left alone.
                switch (current_device)
                {
                    case Devices.Definitions.DeviceType.Speedometer:
                        Common.Speedometer_TokenSource.Cancel();
                        break;
                    case Devices.Definitions.DeviceType.ECU_A:
                        Common.ECU_A_TokenSource.Cancel();
                        break;
                    case Devices.Definitions.DeviceType.ECU_B:
                        Common.ECU_B_TokenSource.Cancel();
                        break;
                    case Devices.Definitions.DeviceType.TM:
                        Common.Tel_Mod_TokenSource.Cancel();
                        break;
                    case Devices.Definitions.DeviceType.Akku:
                        Common.Accu_TokenSource.Cancel();
                        break;
                }
            }

            /// <summary>
            /// Performs the bootloader entry sequence for selected devices.
            /// </summary>
            /// <param name="speedometer">Indicates whether to set the speedometer in bootloader mode.</param>
            /// <param name="ecu_a">Indicates whether to set the ECU A in bootloader mode.</param>
            /// <param name="ecu_b">Indicates whether to set the ECU B in bootloader mode.</param>
            /// <param name="telemetrie_module">Indicates whether to set the telemetry module in bootloader mode.</param>
            /// <returns>True if all entry commands succeed; otherwise, false.</returns>
            private static async System.Threading.Tasks.Task<bool> Device_Entry(bool speedometer, bool ecu_a, bool ecu_b, bool telemetrie_module)
            {
                // res starts true and is combined with &= after each entry. One failure keeps it
                // false while the remaining selected entries still run.
                var res = true;
                // progress_max counts the selected devices, so each entry advances the bar by one
                // step. From Start it is 4 when one telemetry module was found and 3 otherwise.
                int progress_max = 0;
                int progress_act = 0;
                if (speedometer == true)
                {
                    progress_max++;
                }
                if (ecu_a == true)
                {
                    progress_max++;
                }
                if (ecu_b == true)
                {
                    progress_max++;
                }
                if (telemetrie_module == true)
                {
                    progress_max++;
                }
                if (speedometer == true)
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Set_speeodometer_in_bootloader"));
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Update,
                   Localization.Manager.GetText("Set_speeodometer_in_bootloader"));
                    // The task is awaited before Result is read, so Result returns the finished
                    // value without blocking.
                    var task = Devices.Common.Speedometer.Entry();
                    await task;
                    res &= task.Result;
                    if (task.Result == true)
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Entry_command_successful"));
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Unknown,
                            Localization.Manager.GetText("Entry_command_successful"));
                    }
                    else
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Entry_command_failed"));
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Speedometer, Gui.Forms.SingleButtonUpdate.State.Error,
                            Localization.Manager.GetText("Entry_command_failed"));
                    }
                    // Progress advances whether the entry succeeded or failed; with four selected
                    // devices, the bar shows 1 of 4 after the speedometer.
                    progress_act++;
                    Gui.Notify.State.SetProgress(progress_act, progress_max);
                }


                if (ecu_a == true)
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Set_ECU_A_in_bootloader"));
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Update,
                   Localization.Manager.GetText("Set_ECU_A_in_bootloader"));
                    // The ECU A and ECU B entries take no token, unlike the telemetry entry below.
                    var task = Devices.Common.ECU_A.Entry();
                    await task;
                    res &= task.Result;
                    if (task.Result == true)
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Entry_command_successful"));
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Unknown,
                            Localization.Manager.GetText("Entry_command_successful"));
                    }
                    else
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Entry_command_failed"));
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_A, Gui.Forms.SingleButtonUpdate.State.Error,
                            Localization.Manager.GetText("Entry_command_failed"));
                    }
                    progress_act++;
                    Gui.Notify.State.SetProgress(progress_act, progress_max);
                }
                if (ecu_b == true)
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Set_ECU_B_in_bootloader"));
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Update,
                   Localization.Manager.GetText("Set_ECU_B_in_bootloader"));
                    var task = Devices.Common.ECU_B.Entry();
                    await task;
                    res &= task.Result;
                    if (task.Result == true)
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Entry_command_successful"));
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Unknown,
                            Localization.Manager.GetText("Entry_command_successful"));
                    }
                    else
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Entry_command_failed"));
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.ECU_B, Gui.Forms.SingleButtonUpdate.State.Error,
                            Localization.Manager.GetText("Entry_command_failed"));
                    }
                    progress_act++;
                    Gui.Notify.State.SetProgress(progress_act, progress_max);
                }
                if (telemetrie_module == true)
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Set_Telemetriemodule_in_bootloader"));
                    Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Update,
                   Localization.Manager.GetText("Set_Telemetriemodule_in_bootloader"));
                    // A fresh token source replaces the previous Tel_Mod_TokenSource before the
                    // telemetry entry. A Cancel issued during this call, with current_device at
                    // TM, reaches the token passed here.
                    Common.Tel_Mod_TokenSource = new CancellationTokenSource();
                    var task = Devices.Common.Tel_Mod.Entry(Common.Tel_Mod_TokenSource.Token);

                    await task;
                    res &= task.Result;
                    if (task.Result == true)
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Entry_command_successful"));
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Unknown,
                            Localization.Manager.GetText("Entry_command_successful"));
                    }
                    else
                    {
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Entry_command_failed"));
                        Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.TM, Gui.Forms.SingleButtonUpdate.State.Error,
                            Localization.Manager.GetText("Entry_command_failed"));
                    }
                    progress_act++;
                    Gui.Notify.State.SetProgress(progress_act, progress_max);
                    // This early return is checked only in the telemetry block, and res also
                    // carries failures from all earlier entries. For example, a failed speedometer
                    // entry with a successful telemetry entry returns false here and skips the 500
                    // ms wait; without the telemetry flag, a failure falls through and returns
                    // false after the wait.
                    if (res == false)
                    {
                        Gui.Notify.State.AddMessage(string.Empty);
                        Gui.Notify.State.SetProgress(0, 100);
                        return res;
                    }
                }
                // Half-second pause on a pool thread. Awaiting it leaves the calling thread free,
                // unlike the blocking waits in Start.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(500);
                });
                // The message line and the progress bar are cleared on both exits of Device_Entry.
                Gui.Notify.State.AddMessage(string.Empty);
                Gui.Notify.State.SetProgress(0, 100);
                return res;
            }

            /// <summary>
            /// Removes non-numeric characters from a version string.
            /// </summary>
            /// <param name="version">The version string to clean.</param>
            /// <returns>The cleaned version string containing only digits and dots.</returns>
            private static string CleanVersionString(string version)
            {
                // Builds the result by appending each kept character. An empty input returns an
                // empty string, and a null input throws a NullReferenceException in the foreach.
                string out_string = string.Empty;
                foreach (var c in version)
                {
                    // Keeps the ten ASCII digits and the dot in their original order and drops
                    // everything else, so "1.2 build 7" becomes "1.27" and "V03.01" becomes
                    // "03.01".
                    if ("1234567890.".Contains(c))
                    {
                        out_string += c.ToString();
                    }
                }
                return out_string;
            }

            /// <summary>
            /// Declares a parameterless void delegate type nested in SingleButton.
            /// </summary>
            public delegate void Step_Delegate();
        }
    }
}
