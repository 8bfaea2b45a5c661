/*
 * Drives firmware updates and version checks for several vehicle units that the program reaches
 * over a shared CAN channel. Each unit's parsed hex records are kept in static lists on Records.
 * Load methods parse a picked file or a downloaded stream into those lists. The full update flows
 * for ECU A, ECU B, the telemetrie module, the speedometer and the accu reuse a loaded list or
 * download one, log a Started entry, flash the unit and log the outcome. TopCase and CUOBD updates
 * flash an already loaded list without logging. Version helpers read the running version from a
 * unit and the newest version from server file names, and Should_Update compares the two.
 */
using Devices.Definitions;
using Devices.Engine;
using Gui.Notify;
using IntelHexFormat;
using Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using static Gui.Pages;
using AccessHistory;
using Remote;
using Utility;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using State = Gui.Notify.State;

namespace UserAction.Update
{
    /// <summary>
    /// All members are static and share state held on other classes: record lists on Records, file
    /// names on Catche, token sources on Common and device objects on Devices.Common. Two runs for
    /// the same unit therefore use one record list, and a later run overwrites the token source the
    /// earlier run stored.
    /// </summary>
    public static class Software
    {
        #region "ECU A"

        /// <summary>
        /// Loads a file for ecu a update
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool Load_ECU_A_Update_File(string filename)
        {
            // The file is accepted only when its whole path, lowercased, contains "ecu_a"
            // somewhere, so a folder name can satisfy the check as well as the file name. filename
            // must not be null, because ToLower runs before the try block and its exception is not
            // caught here.
            if (filename.ToLower().Contains("ecu_a"))
            {
                try
                {
                    // Set marks the layout as busy loading ECU A. The Release at the end of the
                    // method runs on every false return, so the busy state is cleared whether
                    // parsing throws, yields null or yields an empty list.
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Loads_File);

                    // When Parse returns, its result replaces the stored list even if it is empty.
                    // When Parse throws, the previous list stays in place. Update_ECU_A treats a
                    // null or empty list as "nothing loaded" and downloads a file instead.
                    Records.ECU_A_SW = Parser.Parse(filename);
                    if (Records.ECU_A_SW != null && Records.ECU_A_SW.Count > 0)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Errors from a user-picked file are shown in a message box, while the stream
                    // loader below writes them to the status log instead.
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Loads_File);
            return false;
        }

        /// <summary>
        /// Loads ECU A Update from Stream
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static bool Load_File_Stream_ECU_A(Stream stream)
        {
            // Works like the file loader but skips the name check, and its caller in this class is
            // Update_ECU_A with a downloaded stream. A null stream skips parsing and returns false
            // after clearing the busy state.
            if (stream != null)
            {
                try
                {
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Loads_File);

                    Records.ECU_A_SW = Parser.Parse(stream);
                    if (Records.ECU_A_SW != null && Records.ECU_A_SW.Count > 0)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // The exception text goes to the status error log, so a bad download does not
                    // open a dialog in the middle of an update run.
                    State.AddErrMessage(ex.Message);
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Loads_File);
            return false;
        }

        /// <summary>
        /// Updates the ecu a of the vehicle. skip_bootloader_mode says true for develop mode, because then the concerning device is still in bootloader mode.
        /// </summary>
        /// <param name="skip_bootloader_mode"></param>
        /// <returns></returns>
        public static async Task<bool> Update_ECU_A(bool skip_bootloader_mode = false)
        {
            // Posts the start text and waits 500 ms before any file or device work begins.
            Gui.Notify.State.AddMessage(Manager.GetText("Start_Default_Update"));
            await Task.Delay(500);

            // A new token source is stored on Common at the start of every run, so code holding
            // Common.ECU_A_TokenSource can cancel it. The token is only read from it when
            // Update_Device is called further down.
            Common.ECU_A_TokenSource = new CancellationTokenSource();

            // Load file
            try
            {
                // Records already loaded through Load_ECU_A_Update_File are flashed as they are,
                // and the newest file is downloaded only when nothing is loaded. If the download
                // gives null or the stream does not parse, the run does not stop here. It still
                // writes the Started entry and then ends in the "Invalid file." branch below.
                if (Records.ECU_A_SW == null || Records.ECU_A_SW.Count == 0)
                {
                    State.AddMessage(Manager.GetText("ECU_A_file_download_started"));

                    // Files.GetFileStream picks the file for the device type.
                    // Files.Last_Downloaded holds its name afterwards, and the next lines read
                    // that name.
                    Stream stream = await Files.GetFileStream(DeviceType.ECU_A);

                    if (stream != null && Load_File_Stream_ECU_A(stream))
                    {
                        // The file name is shown on the updates page and copied to Catche only
                        // after a successful download and parse. For a locally loaded file, the
                        // log entries below use whatever name Catche already holds.
                        Page_Updates.Set_Filename(DeviceType.ECU_A, Files.Last_Downloaded);
                        Catche.FileForUpdateECU_A = Files.Last_Downloaded;

                        State.AddMessage(Manager.GetText("ECU_A_file_loaded"));
                    }

                    State.AddMessage(string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions thrown by the download reach this catch, and they end the run
                // before anything is logged. Parse errors are handled inside
                // Load_File_Stream_ECU_A and surface as an empty or unchanged list.
                State.AddMessage(string.Empty);
                State.SetProgress(0);
                State.AddErrMessage(ex.Message);
                return false;
            }

            // End Load file
            State.SetProgress(0);

            // The Started entry is written before the unit is touched, and if it cannot be written
            // the update is refused entirely. Only this entry's result is checked. The Successful
            // and Error entries later on are awaited, but their results are not looked at.
            if (!await Log.Add(TaskType.Update,
                DeviceType.ECU_A,
                new AccessHistory.TaskInfo.File()
                {
                    Filename = Catche.FileForUpdateECU_A
                },
                new AccessHistory.State.Started()))
            {
                State.AddMessage(string.Empty);
                State.SetProgress(0);
                MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                return false;
            }

            // Update ECU_A

            Devices.Common.CAN_Channel.Clear_FIFO();

            // The CAN receive FIFO has just been cleared, before any bootloader command goes out.
            // This list check then decides between flashing and the "Invalid file." branch.
            if (Records.ECU_A_SW != null && Records.ECU_A_SW.Count > 0)
            {
                // With skip_bootloader_mode the entry command is not sent, because the unit is
                // expected to be in bootloader mode already. The || short-circuits, so
                // Device_Entry is not awaited at all in that case. Otherwise Device_Entry(true)
                // must return true before anything is uploaded.
                if (skip_bootloader_mode || await Common.Device_Entry(true))
                {
                    State.AddMessage(Manager.GetText("Start_upload_ECU_A"));

                    // Update_Device receives the records as passed through Records.Reorder, while
                    // the erase sectors come from Get_Erase_Sectors_ECU on the same stored list.
                    // The token from this run's source lets the transfer be cancelled.
                    if (await Common.Update_Device(Records.Reorder(Records.ECU_A_SW), Devices.Common.ECU_A, Common.Get_Erase_Sectors_ECU(Records.ECU_A_SW), Common.ECU_A_TokenSource.Token))
                    {
                        if (!skip_bootloader_mode)
                        {
                            // Device_Go is sent only when this method sent the entry command
                            // itself. A unit that started in bootloader mode is left there.
                            await Common.Device_Go(true);
                        }

                        await Log.Add(TaskType.Update,
                            DeviceType.ECU_A,
                            new AccessHistory.TaskInfo.File()
                            {
                                Filename = Catche.FileForUpdateECU_A
                            },
                            new AccessHistory.State.Successful());

                        State.AddMessage(Manager.GetText("ECU_A_file_successfully_uploaded"));

                        State.AddMessage(string.Empty);
                        State.SetProgress(0);

                        return true;
                    }
                    else
                    {
                        // An upload failure is logged as Error without a reason text, and the user
                        // sees the plain upload error message.
                        await Log.Add(TaskType.Update,
                            DeviceType.ECU_A,
                            new AccessHistory.TaskInfo.File()
                            {
                                Filename = Catche.FileForUpdateECU_A
                            },
                            new AccessHistory.State.Error());

                        State.AddMessage(Manager.GetText("Error_uploading_the_file"));

                        State.AddMessage(string.Empty);
                        State.SetProgress(0);

                        return false;
                    }
                }
                else
                {
                    State.AddMessage(string.Empty);
                    State.SetProgress(0);

                    // A failed entry command is reported but no Error entry is written. For such a
                    // run the access log holds only the Started entry.
                    State.AddErrMessage(Manager.GetText("Entry_command_failed"));

                    return false;
                }
            }
            else
            {
                // Reached when the list is still null or empty after the optional download, for
                // example when the server returned no stream. The Error entry carries the text
                // "Invalid file." and the user is asked to select a valid hex file.
                await Log.Add(TaskType.Update,
                    DeviceType.ECU_A,
                    new AccessHistory.TaskInfo.File()
                    {
                        Filename = Catche.FileForUpdateECU_A
                    },
                    new AccessHistory.State.Error("Invalid file."));

                State.AddMessage(string.Empty);
                State.SetProgress(0);

                State.AddErrMessage(Manager.GetText("Please_select_a_valid_hex_file_for_ECU_A_first"));

                return false;
            }
        }

        /// <summary>
        /// Updates the ecu a of the vehicle during commissioning.
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> Update_ECU_A_For_Commissionning()
        {
            // Commissioning variant for ECU A. It flashes whatever is in Records.ECU_A_SW, with no
            // download, no access-log entries and no Device_Go afterwards, and it always sends the
            // entry command first. The list is handed straight to Reorder and
            // Get_Erase_Sectors_ECU without a null or empty check.
            Common.ECU_A_TokenSource = new CancellationTokenSource();

            if (await Common.Device_Entry(true))
            {
                if (await Common.Update_Device(Records.Reorder(Records.ECU_A_SW), Devices.Common.ECU_A, Common.Get_Erase_Sectors_ECU(Records.ECU_A_SW), Common.ECU_A_TokenSource.Token))
                {
                    State.SetProgress(0);

                    State.AddMessage(string.Empty);
                    return true;
                }
            }

            // A failed entry command and a failed upload both end here with the same message.
            State.AddErrMessage(Manager.GetText("Error_uploading_the_file"));

            State.SetProgress(0);
            return false;
        }

        /// <summary>
        /// Gets the software version of ecu_a.
        /// </summary>
        /// <returns></returns>
        public static async Task<string> DeviceVersion_ECU_A()
        {
            byte[] message = null;

            // The receive FIFO is cleared before the version request, so the read starts from an
            // empty queue.
            Devices.Common.CAN_Channel.Clear_FIFO();

            State.AddMessage(Manager.GetText("Read_software_version_of_ECU_A"));

            // The token source cancels itself after 3000 ms, which bounds how long the read may
            // wait. A null reply becomes an empty string, and Should_Update reads that as "device
            // version unknown" and answers true.
            message = await Devices.Common.ECU_A.Read_Software_Version(new CancellationTokenSource(3000).Token);

            if (message != null)
            {
                // The reply is decoded as ASCII. For example, the bytes 0x31 0x2E 0x32 0x2E 0x30
                // give "1.2.0", which Should_Update can parse as a System.Version.
                return Encoding.ASCII.GetString(message);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the latest file version from the server.
        /// </summary>
        /// <returns></returns>
        public static Task<string> LatestFileVersion_ECU_A()
        {
            // The server lookup runs on a thread-pool thread, and the returned task carries its
            // result. Every exception, including a name that FileVersion cannot parse, is logged
            // and turned into an empty string. Should_Update takes an empty string as "no valid
            // file on server".
            return Task.Run<string>(() =>
            {
                try
                {
                    State.AddMessage(Manager.GetText("Check_the_software_version_on_the_server"));

                    // GetLatestFilename is given the text "ECU_A_V" and true, and it returns
                    // string.Empty when no name can be read. FileVersion then turns the name into
                    // a version, and the version's ToString is returned.
                    string last_server_file = Files.GetLatestFilename("ECU_A_V", true);
                    if (last_server_file != string.Empty)
                    {
                        var last_file_version = new FileVersion(last_server_file);
                        string tmp = last_file_version.Version.ToString();

                        State.AddMessage(string.Format(Manager.GetText("Last_server_filename_is_0"), last_server_file));

                        return tmp;
                    }
                    else
                    {
                        State.AddMessage(Manager.GetText("Can_not_read_the_filename_from_the_server"));

                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }

                return string.Empty;
            });
        }
        #endregion

        #region "ECU B"

        /// <summary>
        /// Load and validate a f ile from local file system
        /// </summary>
        public static bool Load_ECU_B_Update_File(string filename)
        {
            // The lowercased path must contain "ecu_b". As with ECU A, a null filename throws
            // before the try block.
            if (filename.ToLower().Contains("ecu_b"))
            {
                try
                {
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_B_Loads_File);

                    // A successful parse replaces Records.ECU_B_SW, which Update_ECU_B then
                    // flashes without downloading. A thrown parse error leaves the previous list
                    // in place.
                    Records.ECU_B_SW = Parser.Parse(filename);
                    if (Records.ECU_B_SW != null && Records.ECU_B_SW.Count > 0)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Loads_File);
            return false;
        }

        /// <summary>
        /// Stream counterpart of Load_ECU_B_Update_File, without the name check. Update_ECU_B uses
        /// it for the downloaded file, and errors go to the status log rather than a message box.
        /// </summary>
        public static bool Load_File_Stream_ECU_B(Stream stream)
        {
            if (stream != null)
            {
                try
                {
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_B_Loads_File);

                    Records.ECU_B_SW = Parser.Parse(stream);
                    if (Records.ECU_B_SW != null && Records.ECU_B_SW.Count > 0)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Loads_File);
            return false;
        }

        /// <summary>
        /// Updates the ecu_b of the vehicle. skip_bootloader_mode says true for develop mode, because then the concerning device is still in bootloader mode.
        /// </summary>
        /// <param name="skip_bootloader_mode"></param>
        /// <returns></returns>
        public static async Task<bool> Update_ECU_B(bool skip_bootloader_mode = false)
        {

            // Runs the same sequence as Update_ECU_A, using ECU B's record list, token source,
            // Catche file name and texts: optional download, checked Started log entry, entry
            // command unless skipped, upload, Device_Go and a final log entry.
            Gui.Notify.State.AddMessage(Manager.GetText("Start_Default_Update"));
            await Task.Delay(500);
            Common.ECU_B_TokenSource = new CancellationTokenSource();

            // Load file
            try
            {
                // A null or empty list triggers the download. A download that returns null or
                // fails to parse still leads to the Started entry and then to the "Invalid file."
                // branch.
                if (Records.ECU_B_SW == null || Records.ECU_B_SW.Count == 0)
                {
                    State.AddMessage(Manager.GetText("ECU_B_file_download_started"));

                    Stream stream = await Files.GetFileStream(DeviceType.ECU_B);

                    if (stream != null && Load_File_Stream_ECU_B(stream))
                    {
                        Page_Updates.Set_Filename(DeviceType.ECU_B, Files.Last_Downloaded);
                        Catche.FileForUpdateECU_B = Files.Last_Downloaded;

                        State.AddMessage(Manager.GetText("ECU_B_file_loaded"));
                    }

                    State.AddMessage(string.Empty);
                }
            }
            catch (Exception ex)
            {
                State.AddMessage(string.Empty);
                State.SetProgress(0);
                State.AddErrMessage(ex.Message);
                return false;
            }

            // End Load file
            State.SetProgress(0);

            // A Started entry that cannot be written cancels the run before any CAN traffic.
            if (!await Log.Add(TaskType.Update,
                DeviceType.ECU_B,
                new AccessHistory.TaskInfo.File()
                {
                    Filename = Catche.FileForUpdateECU_B
                },
                new AccessHistory.State.Started()))
            {
                State.AddMessage(string.Empty);
                State.SetProgress(0);
                MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                return false;
            }

            // Update ECU_B

            Devices.Common.CAN_Channel.Clear_FIFO();

            if (Records.ECU_B_SW != null && Records.ECU_B_SW.Count > 0)
            {
                // skip_bootloader_mode skips the entry command, and later Device_Go, because the
                // unit is then already in bootloader mode.
                if (skip_bootloader_mode || await Common.Device_Entry(true))
                {
                    State.AddMessage(Manager.GetText("Start_upload_ECU_B"));

                    // The records pass through Records.Reorder, and the erase sectors come from
                    // the same stored list.
                    if (await Common.Update_Device(Records.Reorder(Records.ECU_B_SW), Devices.Common.ECU_B, Common.Get_Erase_Sectors_ECU(Records.ECU_B_SW), Common.ECU_B_TokenSource.Token))
                    {
                        if (!skip_bootloader_mode)
                        {
                            await Common.Device_Go(true);
                        }

                        await Log.Add(TaskType.Update,
                            DeviceType.ECU_B,
                            new AccessHistory.TaskInfo.File()
                            {
                                Filename = Catche.FileForUpdateECU_B
                            },
                            new AccessHistory.State.Successful());

                        State.AddMessage(Manager.GetText("ECU_B_file_successfully_uploaded"));

                        State.AddMessage(string.Empty);
                        State.SetProgress(0);

                        return true;
                    }
                    else
                    {
                        await Log.Add(TaskType.Update,
                            DeviceType.ECU_B,
                            new AccessHistory.TaskInfo.File()
                            {
                                Filename = Catche.FileForUpdateECU_B
                            },
                            new AccessHistory.State.Error());

                        State.AddMessage(Manager.GetText("Error_uploading_the_file"));

                        State.AddMessage(string.Empty);
                        State.SetProgress(0);

                        return false;
                    }
                }
                else
                {
                    State.AddMessage(string.Empty);
                    State.SetProgress(0);

                    // As for ECU A, a failed entry command writes no Error entry to the log.
                    State.AddErrMessage(Manager.GetText("Entry_command_failed"));

                    return false;
                }
            }
            else
            {
                // The list was null or empty even after the download attempt.
                await Log.Add(TaskType.Update,
                    DeviceType.ECU_B,
                    new AccessHistory.TaskInfo.File()
                    {
                        Filename = Catche.FileForUpdateECU_B
                    },
                    new AccessHistory.State.Error("Invalid file."));

                State.AddMessage(string.Empty);
                State.SetProgress(0);

                State.AddErrMessage(Manager.GetText("Please_select_a_valid_hex_file_for_ECU_B_first"));

                return false;
            }
        }

        public static async Task<bool> Update_ECU_B_For_Commissionning()
        {
            // Commissioning variant for ECU B. It flashes the loaded list after an entry command,
            // with no download, logging or Device_Go.
            Common.ECU_B_TokenSource = new CancellationTokenSource();
            if (await Common.Device_Entry(true))
            {
                if (await Common.Update_Device(Records.Reorder(Records.ECU_B_SW), Devices.Common.ECU_B, Common.Get_Erase_Sectors_ECU(Records.ECU_B_SW), Common.ECU_B_TokenSource.Token))
                {
                    State.SetProgress(0);

                    State.AddMessage(string.Empty);
                    return true;
                }
            }

            State.AddErrMessage(Manager.GetText("Error_uploading_the_file"));

            State.SetProgress(0);

            return false;
        }

        /// <summary>
        /// Gets the software version of ecu_b.
        /// </summary>
        /// <returns></returns>
        public static async Task<string> DeviceVersion_ECU_B()
        {
            byte[] message = null;

            Devices.Common.CAN_Channel.Clear_FIFO();

            State.AddMessage(Manager.GetText("Read_software_version_of_ECU_B"));

            // The token source gives up after 3000 ms. A null reply returns an empty string and
            // ASCII bytes are decoded as text.
            message = await Devices.Common.ECU_B.Read_Software_Version(new CancellationTokenSource(3000).Token);

            if (message != null)
            {
                return Encoding.ASCII.GetString(message);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the latest file version from the server.
        /// </summary>
        /// <returns></returns>
        public static Task<string> LatestFileVersion_ECU_B()
        {
            // Runs on the thread pool with the name text "ECU_B_V". Any exception yields an empty
            // string after logging it.
            return Task.Run<string>(() =>
            {
                try
                {
                    State.AddMessage(Manager.GetText("Check_the_software_version_on_the_server"));

                    string last_server_file = Files.GetLatestFilename("ECU_B_V", true);
                    if (last_server_file != string.Empty)
                    {
                        var last_file_version = new FileVersion(last_server_file);
                        string tmp = last_file_version.Version.ToString();

                        State.AddMessage(string.Format(Manager.GetText("Last_server_filename_is_0"), last_server_file));

                        return tmp;
                    }
                    else
                    {
                        State.AddMessage(Manager.GetText("Can_not_read_the_filename_from_the_server"));

                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }

                return string.Empty;
            });
        }
        #endregion

        #region "Telemetrie Module"

        /// <summary>
        /// Updates the the telemetrie module software. skip_bootloader_mode says true for develop mode, because then the concerning device is still in bootloader mode.
        /// </summary>
        /// <param name="skip_bootloader_mode"></param>
        /// <returns></returns>
        public static async Task<bool> Update_TM(bool skip_bootloader_mode = false)
        {
            Gui.Notify.State.AddMessage(Manager.GetText("Start_Default_Update"));
            await Task.Delay(500);

            // Stores the run's first token source on Common. Another one replaces it right before
            // the upload below.
            Common.Tel_Mod_TokenSource = new CancellationTokenSource();

            // Load file
            try
            {
                // The list is reused when loaded, otherwise the file is downloaded and parsed with
                // the private Load_File_Stream_Tel_Mod. That loader does not touch the layout busy
                // state.
                if (Records.Tel_Mod_SW == null || Records.Tel_Mod_SW.Count == 0)
                {
                    State.AddMessage(Manager.GetText("Telemetrie_Module_file_download_started"));

                    Stream stream = await Files.GetFileStream(DeviceType.TM);

                    if (stream != null && Load_File_Stream_Tel_Mod(stream))
                    {
                        Page_Updates.Set_Filename(DeviceType.TM, Files.Last_Downloaded);

                        Catche.FileForUpdateTM = Files.Last_Downloaded;
                        // The same download-started text is posted again once the file has been
                        // loaded and its name recorded.
                        State.AddMessage(Manager.GetText("Telemetrie_Module_file_download_started"));
                    }

                    State.AddMessage(string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Download exceptions end the run before any log entry is written.
                State.AddErrMessage(ex.Message);
                State.AddMessage(string.Empty);
                State.SetProgress(0);

                return false;
            }
            // End Load file
            State.SetProgress(0);

            if (!await Log.Add(TaskType.Update,
                DeviceType.TM,
                new AccessHistory.TaskInfo.File()
                {
                    Filename = Catche.FileForUpdateTM
                },
                new AccessHistory.State.Started()))
            {
                // Unlike the ECU updates, a Started entry that cannot be written stops the run
                // only when Log.Force_Logging_Update_Tel_Mod is set. Otherwise the update goes on
                // without that entry.
                if (Log.Force_Logging_Update_Tel_Mod)
                {
                    State.AddMessage(string.Empty);
                    State.SetProgress(0);
                    MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                    return false;
                }
            }

            // Update TM
            Devices.Common.CAN_Channel.Clear_FIFO();

            if (Records.Tel_Mod_SW != null && Records.Tel_Mod_SW.Count > 0)
            {
                // The entry command is called here with five extra true arguments, where the ECU
                // updates pass a single true. With skip_bootloader_mode it is not sent at all.
                if (skip_bootloader_mode || await Common.Device_Entry(true, true, true, true, true, true))
                {
                    State.AddMessage(Manager.GetText("Start_upload_telemetrie_module"));

                    // The token source on Common is replaced again just before the upload, and the
                    // upload uses the token of this newer source.
                    Common.Tel_Mod_TokenSource = new CancellationTokenSource();

                    if (await Common.Update_Device(Records.Reorder(Records.Tel_Mod_SW), Devices.Common.Tel_Mod, Common.Get_Erase_Sectors_ECU(Records.Tel_Mod_SW), Common.Tel_Mod_TokenSource.Token))
                    {
                        if (!skip_bootloader_mode)
                        {
                            await Common.Device_Go(true);
                        }

                        await Log.Add(TaskType.Update,
                            DeviceType.TM,
                            new AccessHistory.TaskInfo.File()
                            {
                                Filename = Catche.FileForUpdateTM
                            },
                            new AccessHistory.State.Successful());

                        State.AddMessage(Manager.GetText("Telemetrie_Module_file_uploaded_successfully"));

                        State.AddMessage(string.Empty);
                        State.SetProgress(0);

                        return true;
                    }
                    else
                    {
                        await Log.Add(TaskType.Update,
                            DeviceType.TM,
                            new AccessHistory.TaskInfo.File()
                            {
                                Filename = Catche.FileForUpdateTM
                            },
                            new AccessHistory.State.Error());

                        State.AddMessage(string.Empty);
                        State.SetProgress(0);

                        State.AddErrMessage(Manager.GetText("Error_uploading_Telemetrie_Module_file"));

                        return false;
                    }
                }
                else
                {
                    // Unlike the ECU updates, a failed entry command is logged here as an Error
                    // entry.
                    await Log.Add(TaskType.Update,
                        DeviceType.TM,
                        new AccessHistory.TaskInfo.File()
                        {
                            Filename = Catche.FileForUpdateTM
                        },
                        new AccessHistory.State.Error());

                    State.AddMessage(string.Empty);
                    State.SetProgress(0);

                    State.AddErrMessage(Manager.GetText("Telemetrie_Module_can_not_change_to_the_bootloader_mode"));

                    return false;
                }
            }
            else
            {
                // The list was still null or empty after the download attempt, so the Error entry
                // carries "Invalid file.".
                await Log.Add(TaskType.Update,
                    DeviceType.TM,
                    new AccessHistory.TaskInfo.File()
                    {
                        Filename = Catche.FileForUpdateTM
                    },
                    new AccessHistory.State.Error("Invalid file."));

                State.AddMessage(string.Empty);
                State.SetProgress(0);

                State.AddErrMessage(Manager.GetText("Please_select_a_valid_hex_file_for_the_Telemetrie_Module_first"));

                return false;
            }
        }

        /// <summary>
        /// Parses the stream into Records.Tel_Mod_SW and returns true only for a non-null,
        /// non-empty list. Its caller in this class is Update_TM. A parse exception is logged and
        /// leaves the previous list unchanged.
        /// </summary>
        private static bool Load_File_Stream_Tel_Mod(Stream stream)
        {
            if (stream != null)
            {
                try
                {
                    Records.Tel_Mod_SW = Parser.Parse(stream);
                    if (Records.Tel_Mod_SW != null && Records.Tel_Mod_SW.Count > 0)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the software version of telemetrie module
        /// </summary>
        /// <returns></returns>
        public static async Task<string> DeviceVersion_Tel_Mod()
        {
            byte[] message = null;

            Devices.Common.CAN_Channel.Clear_FIFO();

            State.AddMessage(Manager.GetText("Read_software_version_of_telemetrie_module"));

            // The read waits at most 3000 ms through the self-cancelling token source. Unlike the
            // ECU readers, the status line and progress are cleared before the result is returned.
            message = await Devices.Common.Tel_Mod.Read_Software_Version(new CancellationTokenSource(3000).Token);

            State.AddMessage(string.Empty);
            State.SetProgress(0);

            if (message != null)
            {
                return Encoding.ASCII.GetString(message);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the latest file version from the server.
        /// </summary>
        /// <returns></returns>
        public static Task<string> LatestFileVersion_Tel_Mod()
        {
            return Task.Run<string>(() =>
            {
                try
                {
                    State.AddMessage(Manager.GetText("Check_the_software_version_on_the_server"));
                    // Runs on the thread pool with the name text "TM_V". A missing name or any
                    // exception yields an empty string.
                    string last_server_file = Files.GetLatestFilename("TM_V", true);
                    if (last_server_file != string.Empty)
                    {
                        var last_file_version = new FileVersion(last_server_file);
                        string tmp = last_file_version.Version.ToString();
                        State.AddMessage(string.Format(Manager.GetText("Last_server_filename_is_0"), last_server_file));
                        return tmp;
                    }
                    else
                    {
                        State.AddMessage(Manager.GetText("Can_not_read_the_filename_from_the_server"));
                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    Gui.Notify.State.AddErrMessage(ex.Message);
                }

                return string.Empty;
            });
        }
        #endregion

        #region "Speedometer"

        /// <summary>
        /// Loads and validate filepath as a Speedometer software update file.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool Load_Speedometer_Update_File(string filename)
        {
            // The lowercased path must contain "speedometer". Beyond that, the parsed content
            // itself is checked below.
            if (filename.ToLower().Contains("speedometer"))
            {
                try
                {
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Speedometer_Loads_File);

                    Records.Speedometer_SW = Parser.Parse(filename);
                    // Besides being non-null, the list's first record must be an Extended Linear
                    // Address record whose first two data bytes are 0x08 and 0x01. An empty list
                    // makes First() throw, and data shorter than two bytes makes the index throw.
                    // Both exceptions end in the catch's message box and count as rejection.
                    if (Records.Speedometer_SW != null &&
                        Records.Speedometer_SW.First().Record_Type == RecordType.Extended_Linear_Address &&
                        (Records.Speedometer_SW.First().Data[0] == 0x08 &&
                         Records.Speedometer_SW.First().Data[1] == 0x01))
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Speedometer_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }

                // Any rejected or failed parse inside the name-matching branch clears
                // Records.Speedometer_SW, so Update_Speedometer downloads a file instead of
                // flashing the rejected one. A path without "speedometer" leaves the previous list
                // untouched.
                Records.Speedometer_SW = null;
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Speedometer_Loads_File);
            return false;
        }

        /// <summary>
        /// Loads and validate stream as speedometer firmware update file.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static bool Load_File_Stream_Speedometer(Stream stream)
        {
            // Used by Update_Speedometer for the downloaded stream. There is no name check and no
            // layout busy state, and errors go to the status log.
            if (stream != null)
            {
                try
                {
                    Records.Speedometer_SW = Parser.Parse(stream);
                    // The content check matches the file loader's, except that the second data
                    // byte may be 0x01 or 0x00. An empty list or short data throws inside the try
                    // and ends as a rejection.
                    if (Records.Speedometer_SW != null &&
                        Records.Speedometer_SW.First().Record_Type == RecordType.Extended_Linear_Address &&
                        (Records.Speedometer_SW.First().Data[0] == 0x08) &&
                        (Records.Speedometer_SW.First().Data[1] == 0x01 ||
                         Records.Speedometer_SW.First().Data[1] == 0x00))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }

                // A rejected stream leaves Records.Speedometer_SW null. Update_Speedometer then
                // ends in its "Invalid file." branch.
                Records.Speedometer_SW = null;
            }

            return false;
        }

        /// <summary>
        /// Updates the speedometer software. skip_bootloader_mode says true for develop mode, because then the concerning device is still in bootloader mode.
        /// </summary>
        /// <param name="skip_bootloader_mode"></param>
        /// <param name="cancellation_source"></param>
        /// <returns></returns>
        public static async Task<bool> Update_Speedometer(bool skip_bootloader_mode = false, CancellationTokenSource cancellation_source = null)
        {
            Gui.Notify.State.AddMessage(Manager.GetText("Start_Default_Update"));
            await Task.Delay(500);

            // A caller may pass its own cancellation source so it keeps the handle to cancel the
            // upload. Otherwise a new source is created. Either way it is stored in
            // Common.Speedometer_TokenSource.
            if (cancellation_source == null)
            {
                Common.Speedometer_TokenSource = new CancellationTokenSource();
            }
            else
            {
                Common.Speedometer_TokenSource = cancellation_source;
            }

            // Load file
            try
            {
                // The list is reused when loaded, otherwise downloaded and checked by
                // Load_File_Stream_Speedometer. A failed check does not stop the run here, and the
                // "Invalid file." branch below handles it after the Started entry.
                if (Records.Speedometer_SW == null || Records.Speedometer_SW.Count == 0)
                {
                    State.AddMessage(Manager.GetText("Speedometer_file_download_started"));

                    Stream stream = await Files.GetFileStream(DeviceType.Speedometer);

                    if (stream != null && Load_File_Stream_Speedometer(stream))
                    {
                        Page_Updates.Set_Filename(DeviceType.Speedometer, Files.Last_Downloaded);

                        Catche.FileForUpdateSpeedometer = Files.Last_Downloaded;
                        State.AddMessage(Manager.GetText("Speedometer_file_loaded"));
                    }

                    State.AddMessage(string.Empty);
                }
            }
            catch (Exception ex)
            {
                State.AddMessage(string.Empty);
                State.SetProgress(0);
                State.AddErrMessage(ex.Message);
                return false;
            }
            // End Load file
            State.SetProgress(0);

            // A Started entry that cannot be written always cancels the speedometer update, as it
            // does for the ECUs.
            if (!await Log.Add(TaskType.Update,
                DeviceType.Speedometer,
                new AccessHistory.TaskInfo.File()
                {
                    Filename = Catche.FileForUpdateSpeedometer,
                },
                new AccessHistory.State.Started()))
            {
                State.AddMessage(string.Empty);
                State.SetProgress(0);
                MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                return false;
            }

            // Update Speedometer
            Devices.Common.CAN_Channel.Clear_FIFO();

            if (Records.Speedometer_SW != null && Records.Speedometer_SW.Count > 0)
            {
                // skip_bootloader_mode skips the entry command here and Device_Go after the
                // upload.
                if (skip_bootloader_mode || await Common.Device_Entry(true))
                {
                    State.AddMessage(Manager.GetText("Start_upload_Speedometer"));

                    // Unlike the ECUs, the records are passed in their stored order without
                    // Records.Reorder, and the erase sectors are the fixed set 3, 4, 5, 6 and 7
                    // rather than derived from the records.
                    if (await Common.Update_Device(Records.Speedometer_SW, Devices.Common.Speedometer, erase_sectors: new[] { (byte)3, (byte)4, (byte)5, (byte)6, (byte)7 }, cancellationToken: Common.Speedometer_TokenSource.Token))
                    {
                        if (!skip_bootloader_mode)
                        {
                            await Common.Device_Go(true);
                        }

                        await Log.Add(TaskType.Update,
                            DeviceType.Speedometer,
                            new AccessHistory.TaskInfo.File()
                            {
                                Filename = Catche.FileForUpdateSpeedometer,
                            },
                            new AccessHistory.State.Successful());

                        // On success only the status is cleared, and no "uploaded" text is posted
                        // for the speedometer.
                        State.AddMessage(string.Empty);
                        State.SetProgress(0);

                        return true;
                    }
                    else
                    {
                        await Log.Add(TaskType.Update,
                            DeviceType.Speedometer,
                            new AccessHistory.TaskInfo.File()
                            {
                                Filename = Catche.FileForUpdateSpeedometer,
                            },
                            new AccessHistory.State.Error());

                        // An upload failure is logged as Error, and here too no text of its own is
                        // posted.
                        State.AddMessage(string.Empty);
                        State.SetProgress(0);

                        return false;
                    }
                }
                else
                {
                    State.AddMessage(string.Empty);
                    State.SetProgress(0);

                    State.AddErrMessage(Manager.GetText("Entry_command_failed"));

                    return false;
                }
            }
            else
            {
                await Log.Add(TaskType.Update,
                    DeviceType.Speedometer,
                    new AccessHistory.TaskInfo.File()
                    {
                        Filename = Catche.FileForUpdateSpeedometer,
                    },
                    new AccessHistory.State.Error("Invalid file."));

                State.AddMessage(string.Empty);
                State.SetProgress(0);

                State.AddErrMessage(Manager.GetText("Please_select_a_valid_hex_file_for_speedometer_first"));

                return false;
            }
        }

        /// <summary>
        /// Commissioning variant for the speedometer. It flashes the loaded list with the fixed
        /// erase sectors, without an entry command, Device_Go, download or log entries, and it
        /// shows failures in a message box.
        /// </summary>
        public static async Task<bool> Update_Speedometer_For_Commissionning()
        {
            Common.Speedometer_TokenSource = new CancellationTokenSource();

            if (await Common.Update_Device(Records.Speedometer_SW, Devices.Common.Speedometer, erase_sectors: new[] { (byte)3, (byte)4, (byte)5, (byte)6, (byte)7 }, cancellationToken: Common.Speedometer_TokenSource.Token))
            {
                State.SetProgress(0);

                State.AddMessage(string.Empty);
                return true;
            }
            else
            {
                MsgBox.Error(Manager.GetText("Error_uploading_the_file"));
                State.SetProgress(0);

                return false;
            }
        }

        /// <summary>
        /// Gets the software version of speedometer
        /// </summary>
        /// <returns></returns>
        public static async Task<string> DeviceVersion_Speedometer()
        {
            Devices.Common.CAN_Channel.Clear_FIFO();

            State.AddMessage(Manager.GetText("Read_software_version_of_speedometer"));

            // Uses Try_Read_Software_Version with a 5000 ms limit, longer than the 3000 ms used
            // for the other units. A null reply gives an empty string.
            byte[] message = await Devices.Common.Speedometer.Try_Read_Software_Version(new CancellationTokenSource(5000).Token);

            if (message != null)
            {
                return Encoding.ASCII.GetString(message);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the latest file version from the server.
        /// </summary>
        /// <returns></returns>
        public static Task<string> LatestFileVersion_Speedometer()
        {
            return Task.Run<string>(() =>
            {
                try
                {
                    State.AddMessage(Manager.GetText("Check_the_software_version_on_the_server"));
                    // Runs on the thread pool with the name text "Speedometer_V". A missing name
                    // or any exception yields an empty string.
                    string last_server_file = Files.GetLatestFilename("Speedometer_V", true);
                    if (last_server_file != string.Empty)
                    {
                        var last_file_version = new FileVersion(last_server_file);
                        string tmp = last_file_version.Version.ToString();
                        State.AddMessage(string.Format(Manager.GetText("Last_server_filename_is_0"), last_server_file));

                        return tmp;
                    }
                    else
                    {
                        State.AddMessage(Manager.GetText("Can_not_read_the_filename_from_the_server"));

                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }

                return string.Empty;
            });
        }
        #endregion

        #region "Accu"

        /// <summary>
        /// Updates the accu
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> Update_Accu()
        {
            Gui.Notify.State.AddMessage(Manager.GetText("Start_Default_Update"));
            await Task.Delay(500);
            // A new accu token source is stored on Common. Update_Accu_Flash_Sites below receives
            // the whole source, not just its token.
            Common.Accu_TokenSource = new CancellationTokenSource();

            // Load file
            try
            {
                if (Records.Accu_SW == null || Records.Accu_SW.Count == 0)
                {
                    State.AddMessage(Manager.GetText("The_download_of_accu_file_started"));

                    Stream stream = await Files.GetFileStream(DeviceType.Akku);
                    // Unlike the other units, a null download stream ends the run at once with an
                    // error. A stream that fails to parse does not, and the empty or unchanged
                    // list is then rejected by Update_Accu_Flash_Sites.
                    if (stream != null)
                    {
                        if (Load_File_Stream_Accu(stream))
                        {
                            Page_Updates.Set_Filename(DeviceType.Akku, Files.Last_Downloaded);
                            Catche.FileForUpdateAkku = Files.Last_Downloaded;
                            State.AddMessage(Manager.GetText("Accu_file_downloaded"));
                        }
                    }
                    else
                    {
                        State.AddErrMessage(Manager.GetText("Please_select_a_valid_hex_file_for_accu"));

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Download exceptions are logged and end the run. The status line and progress are
                // left as they are.
                State.AddErrMessage(ex.Message);
                return false;
            }
            // End Load file

            State.AddMessage(string.Empty);
            State.SetProgress(0);

            if (!await Log.Add(TaskType.Update,
                DeviceType.Akku,
                new AccessHistory.TaskInfo.File()
                {
                    Filename = Catche.FileForUpdateAkku
                },
                new AccessHistory.State.Started()))
            {
                // A Started entry that cannot be written stops the run only when
                // Log.Force_Logging_Update_Accu is set, the same rule as for the telemetrie
                // module.
                if (Log.Force_Logging_Update_Accu)
                {
                    MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                    return false;
                }
            }

            // Update Accu

            Devices.Common.CAN_Channel.Clear_FIFO();

            // The accu does not use Common.Device_Entry, Update_Device or Device_Go.
            // Update_Accu_Flash_Sites handles bootloader mode, erasing, writing, read-back, the
            // start address and the restart on its own.
            if (await Update_Accu_Flash_Sites(Devices.Common.Accu, Common.Accu_TokenSource, records: Records.Accu_SW))
            {
                await Log.Add(TaskType.Update,
                    DeviceType.Akku,
                    new AccessHistory.TaskInfo.File()
                    {
                        Filename = Catche.FileForUpdateAkku
                    },
                    new AccessHistory.State.Successful());

                State.AddMessage(Manager.GetText("Accu_file_uploaded"));

                return true;
            }
            else
            {
                // Failure text has already been posted by Update_Accu_Flash_Sites, so only the
                // Error entry is written here.
                await Log.Add(TaskType.Update,
                    DeviceType.Akku,
                    new AccessHistory.TaskInfo.File()
                    {
                        Filename = Catche.FileForUpdateAkku
                    },
                    new AccessHistory.State.Error());

                return false;
            }
        }

        /// <summary>
        /// Tries to load the speicifed stream as the firmware update file for the accu
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static bool Load_File_Stream_Accu(Stream stream)
        {
            // Parses the stream into Records.Accu_SW and returns true only for a non-empty list. A
            // parse exception is logged and leaves the previous list in place.
            if (stream != null)
            {
                try
                {
                    Records.Accu_SW = Parser.Parse(stream);
                    if (Records.Accu_SW != null && Records.Accu_SW.Count > 0)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Uploads the records to the accu flash site by flash site
        /// </summary>
        /// <param name="device"></param>
        /// <param name="cancel"></param>
        /// <param name="records"></param>
        /// <returns></returns>
        public static async Task<bool> Update_Accu_Flash_Sites(Devices.Accu.Bootloader device, CancellationTokenSource cancel, List<Record> records)
        {

            // A null or empty list is rejected before the accu is put into
            // bootloader mode.
            if (records == null || records.Count == 0)
            {
                State.AddErrMessage(Manager.GetText("No_files_for_upload"));
                AccessHistory.Log.Error("No data to upload!");

                return false;
            }

            // The token is taken once from the source and passed to every device call. Cancelling
            // the source stops the retry loops below at their next check.
            var cancel_token = cancel.Token;

            // Asks the accu to enter bootloader mode, with a time_out of 30 * 1000 = 30000. A
            // failure ends the run before any flash site has been created or erased.
            if (!await device.Bootloader_Mode(cancellationToken: cancel_token, time_out: 30 * 1000))
            {
                State.AddErrMessage(Manager.GetText("Boot_info_reading_failed"));
                AccessHistory.Log.Error("Reading of bootinfo fails!");

                return false;
            }

            // The site size reported by the device is stored in the static
            // Devices.Accu.Flash.Site_Size before CreateSites runs, then posted to the status
            // line.
            Devices.Accu.Flash.Site_Size = device.Flashsitesize;
            State.AddMessage(string.Format(Manager.GetText("Got_info_the_flash_site_size_is_0"), Devices.Accu.Flash.Site_Size));

            // Flashsites must be created before any deletion is started. Because after deletion, the application data in the accu is corrupt
            List<Devices.Accu.FlashSite> sites = Devices.Accu.Flash.CreateSites(records, start_address: 0x0800_4000, end_address: 0x0803_57FF);

            // A null site list stops the run while the accu's flash is still untouched, because no
            // site has been erased yet.
            if (sites == null)
            {
                State.AddErrMessage(Manager.GetText("Flash_sites_could_not_be_created"));
                AccessHistory.Log.Error("Flash sites could not be created!");
                return false;
            }

            State.AddMessage(Manager.GetText("Flashsites_created_go_on"));

            State.AddMessage(Manager.GetText("Wait_before_start_to_delete_sites"));

            // Wait 5 seconds
            for (int i = 0; i < 100; ++i)
            {
                // 100 steps of 50 ms, about 5 s, block the calling thread while the progress bar
                // goes from 0 to 99. Application.DoEvents keeps the window processing its messages
                // during the wait. The 500 ms sleep that follows runs on a thread-pool thread and
                // is awaited.
                State.SetProgress(i);

                Application.DoEvents();

                System.Threading.Thread.Sleep(50);
            }
            await Task.Run(() =>
            {
                System.Threading.Thread.Sleep(500);
            });

            State.SetProgress(0);

            // Sites are handled strictly in list order. Each one is erased, then written and read
            // back, and the next site starts only after both steps succeed.
            for (int i = 0; i < sites.Count; ++i)
            {
                // When either step fails, the same site is erased and written again. There is no
                // limit on these rounds, so the loop ends only on success or cancellation, and the
                // FIFO is cleared between rounds.
                while (true)
                {
                    if (await Delete_Accu_Flash_Site(sites.ElementAt(i), device, cancel_token))
                    {
                        if (await Upload_Accu_Flash_Site(sites.ElementAt(i), device, cancel_token))
                        {
                            break;
                        }
                    }

                    // ThrowIfCancellationRequested inside try/catch serves as a cancellation test.
                    // The caught exception becomes a false return, so cancellation never leaves
                    // this method as an exception.
                    try
                    {
                        // Throw a OperationCanceledException when cancel is requested
                        cancel_token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        State.AddErrMessage(Manager.GetText("Action_canceled"));
                        AccessHistory.Log.Error("Delete and upload flash sites cancelled!");

                        State.SetProgress(0);
                        State.AddMessage(string.Empty);
                        return false;
                    }
                    await Task.Run(() => { Devices.Common.CAN_Channel.Clear_FIFO(); });
                }
                // Progress is reported after site i has succeeded, as i of sites.Count. With 4
                // sites the calls are 0, 1, 2 and 3 of 4.
                State.SetProgress(i, sites.Count);
            }

            State.AddMessage(Manager.GetText("Delete_and_upload_sites_successful_go_on"));

            State.SetProgress(0);

            State.AddMessage(Manager.GetText("Wait_before_write_the_start_address_and_start_the_application"));

            for (int i = 0; i < 100; ++i)
            {
                // A second blocking wait of 100 steps of 10 ms, about 1 s, with DoEvents keeping
                // the window responsive, followed by an awaited 500 ms on the thread pool.
                State.SetProgress(i);

                Application.DoEvents();

                System.Threading.Thread.Sleep(10);
            }
            await Task.Run(() =>
            {
                System.Threading.Thread.Sleep(500);
            });

            State.SetProgress(0);

            // The start address is derived from the full record list by
            // Devices.Accu.Flash.Application_Start_Address. After it is written, a 100 ms blocking
            // sleep comes before the start command.
            if (await device.Set_Application_Start_Address(Devices.Accu.Flash.Application_Start_Address(records), cancel_token))
            {
                System.Threading.Thread.Sleep(100);

                // If Start_Application returns false, control falls through to the shared false
                // return. No error text is posted for that case, since the else branch only covers
                // a failed start-address write.
                if (await device.Start_Application(cancel_token))
                {
                    State.SetProgress(0);

                    State.AddMessage(string.Empty);
                    return true;
                }
            }
            else
            {
                State.AddErrMessage(Manager.GetText("Action_not_successful"));

                AccessHistory.Log.Error("Write the start address and start of the application not successfull!");
            }

            State.SetProgress(0);

            State.AddMessage(string.Empty);
            return false;
        }

        /// <summary>
        /// Erases one site, retrying every 10 ms until Delete_FlashSite returns true. The 10 ms
        /// sleep blocks the calling thread. False is returned only when the token has been
        /// cancelled, and exceptions from Delete_FlashSite are not caught.
        /// </summary>
        public static async Task<bool> Delete_Accu_Flash_Site(Devices.Accu.FlashSite site, Devices.Accu.Bootloader device, CancellationToken cancel_token)
        {
            while (true)
            {
                System.Threading.Thread.Sleep(10);
                if (await device.Delete_FlashSite(site, cancel_token))
                {
                    return true;
                }
                else
                {
                    try
                    {
                        // Throw a OperationCanceledException when cancel is requested
                        cancel_token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        AccessHistory.Log.Error("Delete flash sites cancelled!");
                        break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes a site once and then reads it back until the data match. A failed write returns
        /// false at once, and the caller then erases and writes the site again.
        /// </summary>
        public static async Task<bool> Upload_Accu_Flash_Site(Devices.Accu.FlashSite site, Devices.Accu.Bootloader device, CancellationToken cancel_token)
        {
            if (await device.Write_FlashSite(site, cancel_token))
            {
                // The address bytes from BitConverter.GetBytes are reversed, so on a little-endian
                // machine the status text shows the most significant byte first.
                State.AddMessage(string.Format(Manager.GetText("Write_flash_site_0_succeeded"),
                    HexConverter.BytesToShortText(BitConverter.GetBytes(site.Address).Reverse().ToArray())));
                // trials counts failed read-backs, and timeout is the value passed to
                // Read_FlashSite for the next attempt, starting at 1.
                int trials = 0;
                byte timeout = 1;
                Devices.Accu.ReadSiteBuffer.Init();
                while (true)
                {
                    State.AddMessage(string.Format(Manager.GetText("Read_flash_site_0_attempt_1"),
                        HexConverter.BytesToShortText(BitConverter.GetBytes(site.Address).Reverse().ToArray()), trials));


                    // A null reply counts as a failed attempt, just as a reply whose data does not
                    // match does.
                    byte[] data_response = await device.Read_FlashSite(site, cancel_token, timeout);

                    if (data_response != null)
                    {
                        // NormDataEquals compares the reply with the site's data. A mismatch posts
                        // an error and is retried like a missing reply.
                        if (site.NormDataEquals(data_response))
                        {
                            State.AddMessage(string.Format(Manager.GetText("Read_back_flash_site_0_succeeded"),
                                HexConverter.BytesToShortText(BitConverter.GetBytes(site.Address).Reverse().ToArray())));

                            return true;
                        }
                        else
                        {
                            State.AddErrMessage(Manager.GetText("Read_data_doesnt_equal_the_written_site_data"));
                        }
                    }

                    // Cancellation is checked after every failed read-back and returns false
                    // without an exception.
                    try
                    {
                        // Throw a OperationCanceledException when cancel is requested
                        cancel_token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        AccessHistory.Log.Error(string.Format("Reading back flash site {0} cancelled!",
                            HexConverter.BytesToShortText(BitConverter.GetBytes(site.Address).Reverse().ToArray())));
                        return false;
                    }

                    // After 10 reading attampts
                    if (trials >= 10)
                    {
                        State.AddErrMessage(string.Format(Manager.GetText("Reading_of_site_0_fails_after_several_tries_Action_canceled"),
                            HexConverter.BytesToShortText(BitConverter.GetBytes(site.Address).Reverse().ToArray())));

                        AccessHistory.Log.Error(string.Format("Read back of site {0} failed after several attempts! Action cancelled!",
                            HexConverter.BytesToShortText(BitConverter.GetBytes(site.Address).Reverse().ToArray())));
                        return false;
                    }
                    // trials runs from 0 up to 10, which gives 11 read attempts before giving up.
                    // The timeouts used are 1, then 5, 10, 15 and so on up to 50 (trials * 5). The
                    // cap at 100 keeps the value within a byte but is not reached inside these
                    // attempts.
                    trials++;
                    // The FIFO is cleared before each retry, so the next read-back starts from an
                    // empty receive queue.
                    Devices.Common.CAN_Channel.Clear_FIFO();
                    int tmp = trials * 5;
                    timeout = (byte)(tmp > 100 ? 100 : tmp);
                }
            }

            State.AddMessage(string.Format(Manager.GetText("Write_flash_site_0_failed"),
                HexConverter.BytesToShortText(BitConverter.GetBytes(site.Address).Reverse().ToArray())));

            AccessHistory.Log.Error(string.Format("Write flash site {0} failed!",
                HexConverter.BytesToShortText(BitConverter.GetBytes(site.Address).Reverse().ToArray())));

            return false;
        }

        /// <summary>
        /// Gets the software version of accu.
        /// </summary>
        /// <returns></returns>
        public static async Task<string> DeviceVersion_Accu()
        {
            State.AddMessage(Manager.GetText("Read_software_version_of_accu"));
            // The parameter is read on a thread-pool thread by Get_Accu_Version_As_Text. A failed
            // read comes back as an empty string.
            string version = await Get_Accu_Version_As_Text();

            State.AddMessage(string.Empty);
            State.SetProgress(0);

            return version;
        }

        /// <summary>
        /// Gets the latest file version from the server.
        /// </summary>
        /// <returns></returns>
        public static Task<string> LatestFileVersion_Accu()
        {
            return Task.Run<string>(() =>
            {
                try
                {
                    State.AddMessage(Manager.GetText("Check_the_software_version_on_the_server"));
                    // Runs on the thread pool with the name text "Akku_V". A missing name or any
                    // exception yields an empty string.
                    string last_server_file = Files.GetLatestFilename("Akku_V", true);
                    if (last_server_file != string.Empty)
                    {
                        var last_file_version = new FileVersion(last_server_file);
                        string tmp = last_file_version.Version.ToString();
                        State.AddMessage(string.Format(Manager.GetText("Last_server_filename_is_0"), last_server_file));
                        return tmp;
                    }
                    else
                    {
                        State.AddMessage(Manager.GetText("Can_not_read_the_filename_from_the_server"));
                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }

                return string.Empty;
            });
        }
        #endregion

        #region "Accu Display"

        /// <summary>
        /// Gets the software version of accu display
        /// </summary>
        /// <returns></returns>
        public static async Task<string> DeviceVersion_Accu_Display()
        {
            State.AddMessage(Manager.GetText("Read_software_version_of_accu_display"));

            // The display version is read from the accu device object with a different second
            // argument. See Get_Accu_Display_Version_As_Text.
            string version = await Get_Accu_Display_Version_As_Text();

            State.AddMessage(string.Empty);
            State.SetProgress(0);

            return version;
        }

        /// <summary>
        /// Gets the latest file version from the server.
        /// </summary>
        /// <returns></returns>
        public static Task<string> LatestFileVersion_Accu_Display()
        {
            return Task.Run<string>(() =>
            {
                try
                {
                    State.AddMessage(Manager.GetText("Check_the_software_version_on_the_server"));
                    // Runs on the thread pool with the name text "Akku_Display_V". A missing name
                    // or any exception yields an empty string.
                    string last_server_file = Files.GetLatestFilename("Akku_Display_V", true);
                    if (last_server_file != string.Empty)
                    {
                        var last_file_version = new FileVersion(last_server_file);
                        string tmp = last_file_version.Version.ToString();
                        State.AddMessage(string.Format(Manager.GetText("Last_server_filename_is_0"), last_server_file));
                        return tmp;
                    }
                    else
                    {
                        State.AddMessage(Manager.GetText("Can_not_read_the_filename_from_the_server"));
                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }

                return string.Empty;
            });
        }
        #endregion

        #region "TopCase"

        /// <summary>
        /// Loads and validate filepath as a TopCase software update file.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool Load_TopCase_Update_File(string filename)
        {
            // The lowercased path must contain "topcase". A null filename throws before the try
            // block.
            if (filename.ToLower().Contains("topcase"))
            {
                try
                {
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.TopCase_Loads_File);

                    Records.TopCase_SW = Parser.Parse(filename);
                    if (Records.TopCase_SW != null && Records.TopCase_SW.Count > 0)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.TopCase_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.TopCase_Loads_File);
            return false;
        }

        /// <summary>
        /// Loads and validate stream as TopCase firmware update file.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static bool Load_File_Stream_TopCase(Stream stream)
        {
            // Parses a stream into Records.TopCase_SW while the TopCase busy state is set. Unlike
            // the other stream loaders, errors are shown in a message box.
            if (stream != null)
            {
                try
                {
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.TopCase_Loads_File);

                    Records.TopCase_SW = Parser.Parse(stream);
                    if (Records.TopCase_SW != null && Records.TopCase_SW.Count > 0)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.TopCase_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.TopCase_Loads_File);
            return false;
        }

        /// <summary>
        /// Updates the TopCase of the motorcycle. Prerequisit is that all Engine Nodes are connected and ignition is checked on to never end in dark mode.
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> Update_TopCase()
        {
            // The layout busy state is set for the whole upload and released on both outcomes.
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.TopCase_Updates);

            Common.TopCase_TokenSource = new CancellationTokenSource();
            // Flashes the records already loaded, with no download, entry command, Device_Go or
            // log entries. Reorder and Get_Erase_Sectors_ECU receive the stored list as it is.
            if (await Common.Update_Device(Records.Reorder(Records.TopCase_SW), Devices.Common.TopCase, Common.Get_Erase_Sectors_ECU(Records.TopCase_SW), Common.TopCase_TokenSource.Token))
            {
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.TopCase_Updates);

                State.SetProgress(0);

                State.AddMessage(string.Empty);
                return true;
            }
            else
            {
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.TopCase_Updates);

                State.AddErrMessage(Manager.GetText("Error_uploading_the_file"));
                State.SetProgress(0);
                return false;
            }
        }

        /// <summary>
        /// Gets the software version of TopCase
        /// </summary>
        /// <returns></returns>
        public static async Task<string> DeviceVersion_TopCase()
        {
            byte[] message = null;

            Devices.Common.CAN_Channel.Clear_FIFO();

            State.AddMessage(Manager.GetText("Read_software_version_of_TopCase"));

            // The read waits at most 3000 ms, and the status is cleared before the result is
            // returned. A null reply gives an empty string.
            message = await Devices.Common.TopCase.Read_Software_Version(new CancellationTokenSource(3000).Token);

            State.AddMessage(string.Empty);
            State.SetProgress(0);

            if (message != null)
            {
                return Encoding.ASCII.GetString(message);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the latest file version from the server.
        /// </summary>
        /// <returns></returns>
        public static Task<string> LatestFileVersion_TopCase()
        {
            return Task.Run<string>(() =>
            {
                try
                {
                    State.AddMessage(Manager.GetText("Check_the_software_version_on_the_server"));

                    // Runs on the thread pool with the name text "TopCase_V". A missing name or
                    // any exception yields an empty string.
                    string last_server_file = Files.GetLatestFilename("TopCase_V", true);
                    if (last_server_file != string.Empty)
                    {
                        var last_file_version = new FileVersion(last_server_file);
                        string tmp = last_file_version.Version.ToString();

                        State.AddMessage(string.Format(Manager.GetText("Last_server_filename_is_0"), last_server_file));

                        return tmp;
                    }
                    else
                    {
                        State.AddMessage(Manager.GetText("Can_not_read_the_filename_from_the_server"));

                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }

                return string.Empty;
            });
        }
        #endregion

        #region "CUOBD"

        /// <summary>
        /// Loads and validate filepath as a Obd Control Unit software update file.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool Load_CUOBD_Update_File(string filename)
        {
            // The lowercased path must contain "cuobd_v". That is stricter than the other units,
            // whose check leaves out the "_v" part.
            if (filename.ToLower().Contains("cuobd_v"))
            {
                try
                {
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.CUOBD_Loads_File);

                    Records.CUOBD_SW = Parser.Parse(filename);
                    if (Records.CUOBD_SW != null && Records.CUOBD_SW.Count > 0)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Loads_File);
            return false;
        }

        /// <summary>
        /// Loads and validate stream as obd control unit firmware update file.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static bool Load_File_Stream_CUOBD(Stream stream)
        {
            if (stream != null)
            {
                try
                {
                    // Parses a stream into Records.CUOBD_SW while the CUOBD busy state is set.
                    // Errors are shown in a message box.
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.CUOBD_Loads_File);

                    Records.CUOBD_SW = Parser.Parse(stream);
                    if (Records.CUOBD_SW != null && Records.CUOBD_SW.Count > 0)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Loads_File);
            return false;
        }

        /// <summary>
        /// Updates the CUOBD of the motorcycle. Prerequisit is that all Engine Nodes are connected and ignition is checked on to never end in dark mode.
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> Update_CUOBD()
        {
            // The layout busy state covers the whole upload and is released on both outcomes.
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.CUOBD_Updates);

            Common.CUOBD_TokenSource = new CancellationTokenSource();
            // Flashes the loaded records after Reorder, with erase sectors derived from the same
            // list. There is no download, entry command, Device_Go or logging.
            if (await Common.Update_Device(Records.Reorder(Records.CUOBD_SW), Devices.Common.CUOBD, Common.Get_Erase_Sectors_ECU(Records.CUOBD_SW), Common.CUOBD_TokenSource.Token))
            {
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Updates);

                State.SetProgress(0);

                State.AddMessage(string.Empty);
                return true;
            }
            else
            {
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Updates);

                State.AddErrMessage(Manager.GetText("Error_uploading_the_file"));
                State.SetProgress(0);
                return false;
            }
        }

        /// <summary>
        /// Gets the software version of CUOBD
        /// </summary>
        /// <returns></returns>
        public static async Task<string> DeviceVersion_CUOBD()
        {
            byte[] message = null;

            Devices.Common.CAN_Channel.Clear_FIFO();

            State.AddMessage(Manager.GetText("Read_software_version_of_CUOBD"));

            // The read waits at most 3000 ms, and the status is cleared before decoding. A null
            // reply gives an empty string.
            message = await Devices.Common.CUOBD.Read_Software_Version(new CancellationTokenSource(3000).Token);

            State.AddMessage(string.Empty);
            State.SetProgress(0);

            if (message != null)
            {
                return Encoding.ASCII.GetString(message);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the latest file version from the server.
        /// </summary>
        /// <returns></returns>
        public static Task<string> LatestFileVersion_CUOBD()
        {
            return Task.Run<string>(() =>
            {
                try
                {
                    State.AddMessage(Manager.GetText("Check_the_software_version_on_the_server"));

                    // Runs on the thread pool with the name text "CUOBD_V". A missing name or any
                    // exception yields an empty string.
                    string last_server_file = Files.GetLatestFilename("CUOBD_V", true);
                    if (last_server_file != string.Empty)
                    {
                        var last_file_version = new FileVersion(last_server_file);
                        string tmp = last_file_version.Version.ToString();

                        State.AddMessage(string.Format(Manager.GetText("Last_server_filename_is_0"), last_server_file));

                        return tmp;
                    }
                    else
                    {
                        State.AddMessage(Manager.GetText("Can_not_read_the_filename_from_the_server"));

                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(ex.Message);
                }

                return string.Empty;
            });
        }
        #endregion

        #region "Engine"

        public static bool Load_Engine_Update_File(string filename)
        {
            // An engine file is accepted when the lowercased path contains any one of the four
            // prefixes shown.
            if (filename.ToLower().Contains("axm_") ||
                filename.ToLower().Contains("axs_") ||
                filename.ToLower().Contains("a0s_") ||
                filename.ToLower().Contains("a0m_"))
            {
                try
                {
                    Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Engine_Loads_File);

                    // Fills Records.Engine_SW. Update_And_Validate_Engine_Node reads its start
                    // address from that list.
                    Records.Engine_SW = Parser.Parse(filename);
                    if (Records.Engine_SW != null && Records.Engine_SW.Count > 0)
                    {
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Loads_File);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Loads_File);
            return false;
        }

        public static async Task<bool> Update_And_Validate_Engine_Node(Devices.Engine.Cfi_Config config, List<Record> records)
        {
            // A null config or a null or empty list skips all device work and goes straight to the
            // Error log entry at the end. No Started entry is written in that case.
            if (config != null && records != null && records.Count > 0)
            {
                // The upload starts at the first Data record with any nonzero byte, and records
                // before it are dropped. Summing with Sum gives an int, so the sum is above zero
                // exactly when some byte is nonzero. If no such record exists, First throws
                // InvalidOperationException, which this method does not catch.
                int start_index = records.IndexOf(records.First(r =>
                {
                    return r.Record_Type == RecordType.Data && r.Data.Sum(b => b) > 0;
                }));
                // The data bytes of every Data record at or after start_index are joined into one
                // array. Non-data records in that range add nothing.
                byte[] data = records.Where(r => r.Record_Type == RecordType.Data && records.IndexOf(r) >= start_index)
                    .Select(r => r.Data).SelectMany(array => array).ToArray();

                // The address is read from Records.Engine_SW at start_index, not from records, so
                // the two lists must line up. The stored address bytes are reversed before
                // ToUInt16. For example, {0x12, 0x34} becomes {0x34, 0x12}, which a little-endian
                // machine reads as 0x1234.
                UInt32 start_address = BitConverter.ToUInt16(Records.Engine_SW.ElementAt(start_index).Address.Reverse().ToArray(), 0);

                // A Started entry that cannot be written ends the run without an Error entry.
                if (!await Log.Add(TaskType.Update,
                        DeviceType.Engine,
                        new AccessHistory.TaskInfo.File()
                        {
                            Filename = Catche.FileForUpdateEngine
                        },
                        new AccessHistory.State.Started()))
                {
                    State.AddMessage(string.Empty);
                    State.SetProgress(0);
                    MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                    return false;
                }

                Common.Engine_TokenSource = new CancellationTokenSource();

                // The data is written to the node first and then validated against the same bytes
                // and start address, using the config's page size cast to UInt16. A failed write
                // or failed validation both lead to the Error entry below.
                if (await Devices.Engine.Bootloader.Update_Software(config, data, start_address, Common.Engine_TokenSource.Token))
                {
                    if (await Devices.Engine.Bootloader.Validate_Software(config, data, start_address, (UInt16)config.Page_Size, Common.Engine_TokenSource.Token))
                    {
                        await Log.Add(TaskType.Update,
                            DeviceType.Engine,
                            new AccessHistory.TaskInfo.File()
                            {
                                Filename = Catche.FileForUpdateEngine
                            },
                            new AccessHistory.State.Successful());

                        return true;
                    }
                }
            }

            // Reached by invalid arguments, a failed write or a failed validation, and in each
            // case an Error entry is written.
            await Log.Add(TaskType.Update,
                DeviceType.Engine,
                new AccessHistory.TaskInfo.File()
                {
                    Filename = Catche.FileForUpdateEngine
                },
                new AccessHistory.State.Error());

            return false;
        }

        /// <summary>
        /// Gets the level 0 signature from the specified cfi config.
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public static async Task<string> Get_Engine_Bootloader_Signature(Cfi_Config config)
        {
            // config must not be null, since its Device_Node is read before any device call.
            Gui.Notify.State.AddMessage(String.Format(Manager.GetText("Read_Signature_of_Engine_Node_0"), config.Device_Node.ToString()));

            Common.Engine_TokenSource = new CancellationTokenSource();

            // The node must answer WakeUp and then Login before the signature is read. A failure
            // at either step returns an empty string.
            if (await Devices.Engine.Bootloader.WakeUp(Common.Engine_TokenSource.Token, config))
            {
                if (await Devices.Engine.Bootloader.Login(Common.Engine_TokenSource.Token, config))
                {
                    return await Devices.Engine.Bootloader.ReadLevel0Signature(Common.Engine_TokenSource.Token, config);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the engine node bootloader info from the file with the specified file name prefix.
        /// </summary>
        /// <param name="configfile_prefix"></param>
        /// <returns></returns>
        public static async Task<string> Get_Engine_Bootloader_Info(string configfile_prefix)
        {
            // The config file is downloaded on the thread pool using the given prefix. A null
            // stream throws an Exception with localized text, which reaches the caller through the
            // await because nothing here catches it.
            Cfi_Config config = await Task.Run<Cfi_Config>(async () =>
            {
                Stream stream = await Files.GetFileStream_Engine(configfile_prefix);
                if (stream == null)
                {
                    throw new Exception(Manager.GetText("Can_not_download_config_file_Action_will_be_aborted"));
                }

                return new Cfi_Config(stream);
            });

            Gui.Notify.State.AddMessage(string.Format(Manager.GetText("Read_Signature_of_Engine_Node_0"), config.Device_Node.ToString()));

            Common.Engine_TokenSource = new CancellationTokenSource();

            if (await Devices.Engine.Bootloader.WakeUp(Common.Engine_TokenSource.Token, config))
            {
                if (await Devices.Engine.Bootloader.Login(Common.Engine_TokenSource.Token, config))
                {
                    string tmp = Manager.GetText("Signature_0_Version_1");
                    string signature = await Devices.Engine.Bootloader.ReadLevel0Signature(Common.Engine_TokenSource.Token, config);
                    string version = await Devices.Engine.Bootloader.ReadLevel0SoftwareVersion(Common.Engine_TokenSource.Token, config);
                    // Signature and version are trimmed and placed into the localized
                    // "Signature_0_Version_1" template as its two arguments.
                    return string.Format(tmp, signature.Trim(), version.Trim());
                }
            }

            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Decides whether to offer an update. An empty server version means there is nothing to
        /// install, so it informs the user and returns false. An empty device version means the
        /// current version is unknown, so it returns true.
        /// </summary>
        public static bool Should_Update(string device_version, string server_file_version)
        {
            if (server_file_version == string.Empty)
            {
                MsgBox.Info(Manager.GetText("There_is_no_valid_file_on_server"));
                State.AddErrLog(Manager.GetText("There_is_no_valid_file_on_server"));
                return false;
            }

            if (device_version == string.Empty)
            {
                return true;
            }
            else
            {
                try
                {
                    // Both strings are parsed as System.Version, which compares field by field as
                    // numbers. "1.2.10" is newer than "1.2.9", although a string comparison would
                    // say otherwise. A string with a single field such as "5" cannot be parsed, so
                    // the catch shows the error and false is returned.
                    var server_version = new Version(server_file_version);
                    var device_cur_version = new Version(device_version);

                    return (server_version > device_cur_version);
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Try to read the software version of the accu.
        /// </summary>
        /// <returns></returns>
        internal static Task<string> Get_Accu_Version_As_Text()
        {
            return Task.Run(() =>
            {
                try
                {
                    // Reads the parameter with the arguments shown on a thread-pool thread. The
                    // returned bytes are reversed and written in decimal with dots between them,
                    // so {3, 2, 1} becomes "1.2.3", which Should_Update can parse. An empty array
                    // gives an empty string, and any exception gives an empty string too.
                    byte[] version = Devices.Common.Accu.Read_Parameter(0x2080 /*8320*/, 1);
                    if (version != null)
                    {
                        string tmp = string.Empty;
                        foreach (byte versionbyte in version.Reverse().ToArray())
                        {
                            tmp = tmp + versionbyte.ToString() + ".";
                        }

                        tmp = tmp.TrimEnd(new char[] { '.' });

                        return tmp;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                catch
                {
                    return string.Empty;
                }
            });
        }

        /// <summary>
        /// Try to read the software version of the accu display.
        /// </summary>
        /// <returns></returns>
        internal static Task<string> Get_Accu_Display_Version_As_Text()
        {
            return Task.Run(() =>
            {
                try
                {
                    // Same parameter number as the accu version, but with 4 as the second
                    // argument. The bytes are formatted the same way, reversed and dot-separated,
                    // and a failure gives an empty string.
                    byte[] version = Devices.Common.Accu.Read_Parameter(0x2080, 4);
                    if (version != null)
                    {
                        string tmp = string.Empty;
                        foreach (byte versionbyte in version.Reverse())
                        {
                            tmp = tmp + versionbyte.ToString() + ".";
                        }
                        tmp = tmp.TrimEnd(new char[] { '.' });

                        return tmp;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                catch
                {
                    return string.Empty;
                }
            });
        }
    }
}
