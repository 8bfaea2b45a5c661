/*
 * Coordinates user actions across the devices on the CAN bus: putting them into and out of
 * bootloader mode, erasing and uploading Intel HEX records, reading VINs and the battery serial
 * number, copying a device's software version into the speedometer, and loading the triple-DES key
 * for the last VIN read. Each action reports through State messages and progress, and many also
 * hold the Device_Busy layout state while they run and release it afterwards. At the end they
 * usually clear the message and reset progress to 0 of 100. Some cancellable actions keep their
 * CancellationTokenSource in the static properties below so other code can cancel them. The VIN
 * read from ECU A is stored in Scooter.VIN.Last, and Check_CipherKey later uses that value to
 * fetch and install the matching key.
 */
using Gui.Notify;
using IntelHexFormat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UserAction
{
    public static class Common
    {
        /// <summary>
        /// Read_VIN_ECU_A replaces this with a new source on each call; cancelling it ends that
        /// read's polling loop with an empty string.
        /// </summary>
        public static CancellationTokenSource ECU_A_TokenSource { get; set; } = null;
        public static CancellationTokenSource ECU_B_TokenSource { get; set; } = null;
        public static CancellationTokenSource Speedometer_TokenSource { get; set; } = null;
        /// <summary>
        /// The per-device Device_Entry replaces this when the telemetry module is selected, and
        /// passes its token to Tel_Mod.Entry so that step can be cancelled.
        /// </summary>
        public static CancellationTokenSource Tel_Mod_TokenSource { get; set; } = null;
        public static CancellationTokenSource Accu_TokenSource { get; set; } = null;
        public static CancellationTokenSource Accu_Display_TokenSource { get; set; } = null;
        public static CancellationTokenSource TopCase_TokenSource { get; set; } = null;
        /// <summary>
        /// Read_VIN_CUOBD replaces this on each call; cancelling it makes that read return an empty
        /// string.
        /// </summary>
        public static CancellationTokenSource CUOBD_TokenSource { get; set; } = null;

        public static CancellationTokenSource Engine_TokenSource { get; set; } = null;

        /// <summary>
        /// Puts devices into bootloader one after another: speedometer, ECU A, ECU B (only when
        /// ecu_b is true), top case, telemetry module, CUOBD. The first Entry that returns false
        /// ends the chain, so later devices are not touched and false is returned. After the chain,
        /// the progress sweep and the pause run whatever the result, and only then is Device_Busy
        /// released.
        /// </summary>
        public static async Task<bool> Device_Entry(bool ecu_b = true)
        {
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
            bool res = false;

            if(ecu_b == true)
            {
                State.AddMessage(Localization.Manager.GetText("Set_Speeodometer_ECU_A_ECU_B_Top_Case_and_Tel_Module_in_bootloader"));
                res = await Devices.Common.Speedometer.Entry();
                if (res == true) { res = await Devices.Common.ECU_A.Entry(); }
                if (res == true) { res = await Devices.Common.ECU_B.Entry(); }
                if (res == true) { res = await Devices.Common.TopCase.Entry(); }
                if (res == true) { res = await Devices.Common.Tel_Mod.Entry(); }
                if (res == true) { res = await Devices.Common.CUOBD.Entry(); }
            }
            else
            {
                State.AddMessage(Localization.Manager.GetText("Set_Speeodometer_ECU_A_Top_Case_and_Tel_Module_in_bootloader"));
                res = await Devices.Common.Speedometer.Entry();
                if (res == true) { res = await Devices.Common.ECU_A.Entry(); }
                if (res == true) { res = await Devices.Common.TopCase.Entry(); }
                if (res == true) { res = await Devices.Common.Tel_Mod.Entry(); }
                if (res == true) { res = await Devices.Common.CUOBD.Entry(); }
            }

            // The sweep runs on the calling thread for about two seconds (100 steps of 20 ms);
            // DoEvents lets the form repaint between the Sleep calls so the bar visibly advances.
            for (int i=0; i<100; i++)
            {
                State.SetProgress(i, 100);
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // This 500 ms wait runs on a pool thread, so the caller is awaited rather than held in
            // Sleep.
            await Task.Run(() => { System.Threading.Thread.Sleep(500); });
            State.AddMessage("");
            State.SetProgress(0, 100);
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
            return res;
        }

        /// <summary>
        /// Unlike the other overload, every selected device is tried even after one fails, because
        /// each result is combined into res with the non-short-circuiting &amp; operator. res ends
        /// true only if every selected Entry succeeded. The telemetry module step is the exception:
        /// if res is false there, the method returns at once and skips the top case, CUOBD and the
        /// final pause. This overload neither sets nor releases Device_Busy.
        /// </summary>
        public static async Task<bool> Device_Entry(bool speedometer, bool ecu_a, bool ecu_b, bool telemetrie_module, bool top_case, bool cuobd)
        {
            bool res = true;

            // Progress counts selected devices. With speedometer, ECU A and CUOBD selected,
            // progress_max is 3, and the bar shows 1/3, 2/3 and 3/3 as each step finishes.
            int progress_max = 0;
            int progress_act = 0;

            if (speedometer == true) { progress_max += 1; }
            if (ecu_a == true) { progress_max += 1; }
            if (ecu_b == true) { progress_max += 1; }
            if (telemetrie_module == true) { progress_max += 1; }
            if (top_case == true) { progress_max += 1; }
            if (cuobd == true) { progress_max += 1; }

            if (speedometer == true) 
            { 
                State.AddMessage(Localization.Manager.GetText("Set_speeodometer_in_bootloader"));
                // tmp holds the earlier result, and & still awaits this Entry, so the device is
                // tried even when res is already false.
                bool tmp = res;  
                res = tmp & await Devices.Common.Speedometer.Entry();
                progress_act += 1; State.SetProgress(progress_act, progress_max);
            }

            if (ecu_a == true) 
            {
                State.AddMessage(Localization.Manager.GetText("Set_ECU_A_in_bootloader"));
                bool tmp = res;
                res = tmp & await Devices.Common.ECU_A.Entry();
                progress_act += 1; State.SetProgress(progress_act, progress_max);
            }

            if (ecu_b == true)
            {
                State.AddMessage(Localization.Manager.GetText("Set_ECU_B_in_bootloader"));
                bool tmp = res;
                res = tmp & await Devices.Common.ECU_B.Entry();
                progress_act += 1; State.SetProgress(progress_act, progress_max);
            }

            if (telemetrie_module == true)
            {
                // Tel_Mod_Updates is held only around the telemetry step and is released before
                // the failure check, so the early return below leaves it released.
                Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Tel_Mod_Updates);
                State.AddMessage(Localization.Manager.GetText("Set_Telemetriemodule_in_bootloader"));
                // A fresh source on each run lets other code cancel this step through
                // Tel_Mod_TokenSource.
                Tel_Mod_TokenSource = new CancellationTokenSource();
                bool tmp = res;
                res = tmp & await Devices.Common.Tel_Mod.Entry(Tel_Mod_TokenSource.Token);
                progress_act += 1; State.SetProgress(progress_act, progress_max);
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Tel_Mod_Updates);
                // The early return still clears the message and progress, but skips the top case
                // and CUOBD steps.
                if(res == false) { State.AddMessage(""); State.SetProgress(0, 100); return res; }
            }

            if (top_case == true) 
            {
                State.AddMessage(Localization.Manager.GetText("Set_Top_Case_in_bootloader"));
                bool tmp = res;
                res = tmp & await Devices.Common.TopCase.Entry();
                progress_act += 1; State.SetProgress(progress_act, progress_max);
            }

            if (cuobd == true) 
            { 
                State.AddMessage(Localization.Manager.GetText("Set_CUOBD_in_bootloader")); 
                bool tmp = res;
                res = tmp & await Devices.Common.CUOBD.Entry();
                progress_act += 1; State.SetProgress(progress_act, progress_max);
            }

            await Task.Run(() => { System.Threading.Thread.Sleep(500); });
            State.AddMessage("");
            State.SetProgress(0, 100);

            return res;
        }

        /// <summary>
        /// Brings devices out of bootloader in the same order as Device_Entry. Go is synchronous
        /// and &amp;&amp; short-circuits, so the first false skips the remaining devices; ecu_b
        /// only decides whether ECU B is included. The progress sweep, the pause and the
        /// Device_Busy handling are the same as in Device_Entry.
        /// </summary>
        public static async Task<bool> Device_Go(bool ecu_b = true)
        {
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
            bool res = false;
            if (ecu_b == true)
            {
                State.AddMessage(Localization.Manager.GetText("Bring_Speedoometer_ECU_A_ECU_B_Top_Case_and_Tel_Module_from_bootloader"));
                res = Devices.Common.Speedometer.Go() && Devices.Common.ECU_A.Go() && Devices.Common.ECU_B.Go() && Devices.Common.TopCase.Go() && Devices.Common.Tel_Mod.Go() && Devices.Common.CUOBD.Go();
            }
            else
            {
                State.AddMessage(Localization.Manager.GetText("Bring_Speedoometer_ECU_A_Top_Case_and_Tel_Module_from_bootloader"));
                res = Devices.Common.Speedometer.Go() && Devices.Common.ECU_A.Go() && Devices.Common.TopCase.Go() && Devices.Common.Tel_Mod.Go() && Devices.Common.CUOBD.Go();
            }

            for (int i=0; i<100; i++)
            {
                State.SetProgress(i, 100);
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            await Task.Run(() => { System.Threading.Thread.Sleep(500); });
            State.AddMessage("");
            State.SetProgress(0, 100);
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
            return res;
        }

        /// <summary>
        /// Upload runs only after Erase succeeds, and its result becomes this method's result. A
        /// failed erase is reported as an error and returns false without uploading any records.
        /// </summary>
        public static async Task<bool> Update_Device(List<Record> records, Devices.Device device, byte[] erase_sectors, CancellationToken cancellationToken)
        {
            if (await device.Erase(erase_sectors, cancellationToken))
            {
                State.AddMessage(Localization.Manager.GetText("Erase_command_successful"));
                // Waits one second on the calling thread between the erase and the start of the
                // upload.
                System.Threading.Thread.Sleep(1000);
                State.AddMessage(Localization.Manager.GetText("Start_Upload"));
                return await device.Upload(records, cancellationToken);
            }
            else
            {
                State.AddErrMessage(Localization.Manager.GetText("Erase_command_not_successful"));
                return false;
            }
        }

        /// <summary>
        /// Returns a one-element sector list: 1 when the image's first data lies at address zero,
        /// otherwise 2, which is also the answer for null or empty records. Address zero is found
        /// either from a first Data record whose two address bytes are zero, or from a leading
        /// Extended_Linear_Address record whose first two data bytes and the next Data record's
        /// address bytes are all zero.
        /// </summary>
        public static byte[] Get_Erase_Sectors_ECU(List<Record> records)
        {
            byte erase_sector = 2;
            if (records != null && records.Count > 0)
            {
                // The test is against zero, so the byte order BitConverter uses makes no
                // difference here.
                if ((records.First().Record_Type == RecordType.Data) && (BitConverter.ToInt16(records.First().Address, 0)) == 0x0000) { erase_sector = 1; }
                if ((records.Count > 1) && (records.First().Record_Type == RecordType.Extended_Linear_Address))
                {
                    // Only the first two data bytes of the extended address record are used as the
                    // upper half of the address.
                    byte[] tmp_address = records.First().Data.Take(2).ToArray();
                    int index = 0;
                    Record record_data = null;
                    // Scans forward from the second record to the first Data record. For example,
                    // with [Extended_Linear_Address 00 00, Data at 00 00, ...] the scan stops at
                    // index 1, the four joined bytes 00 00 00 00 read as 0, and sector 1 is
                    // chosen.
                    do
                    {
                        index += 1;
                        if (records[index].Record_Type == RecordType.Data) { record_data = records[index]; break; }
                    } while ((index < records.Count()) && (records[index].Record_Type != RecordType.Data));
                    if ((record_data != null) && (BitConverter.ToInt32(tmp_address.Concat(record_data.Address).ToArray(), 0) == 0x0000))
                    {
                        erase_sector = 1;
                    }
                }
            }
            return new byte[] { erase_sector };
        }

        /// <summary>
        /// Sends the wake-up synchronously, then runs a progress sweep of about one second (100
        /// steps of 10 ms) inside Device_Busy before returning the Wake_Up result.
        /// </summary>
        public static bool Wake_ECU_A_Up()
        {
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
            State.AddMessage(Localization.Manager.GetText("Wake_ECU_A_up"));
            bool tmp_res = Devices.Common.ECU_A.Wake_Up();
            for (int i = 0; i < 100; i++)
            {
                State.SetProgress(i, 100);
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            State.AddMessage("");
            State.SetProgress(0, 100);
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
            return tmp_res;
        }

        /// <summary>
        /// Polls ECU A every 100 ms until a VIN arrives or ECU_A_TokenSource is cancelled. There is
        /// no retry limit, so only cancellation ends a read that never gets an answer. The VIN
        /// bytes are decoded as ASCII and also stored in Scooter.VIN.Last, which Check_CipherKey
        /// compares against the loaded key.
        /// </summary>
        public static async Task<string> Read_VIN_ECU_A()
        {
            ECU_A_TokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = ECU_A_TokenSource.Token;
            Devices.Common.CAN_Channel.Clear_FIFO();
            State.AddMessage(Localization.Manager.GetText("Read_the_VIN_of_ECU_A"));
            while (true)
            {
                System.Threading.Thread.Sleep(100);
                byte[] vin_bytes = await Devices.Common.ECU_A.Read_VIN_Number(cancellationToken);
                if (vin_bytes != null)
                {
                    string vin_str = System.Text.Encoding.ASCII.GetString(vin_bytes);
                    Scooter.VIN.Last = vin_str;
                    State.AddMessage(string.Format(Localization.Manager.GetText("The_VIN_of_ECU_A_is_0"), vin_str));
                    return vin_str;
                }
                // The throw is used only as a check: the catch turns cancellation into an error
                // box, a status message and an empty string, instead of letting an exception reach
                // the caller.
                try { cancellationToken.ThrowIfCancellationRequested(); }
                catch
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Reading_of_the_VIN_cancelled"));
                    State.AddMessage(Localization.Manager.GetText("Reading_of_the_VIN_cancelled"));
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Uses the same polling loop as Read_VIN_ECU_A and is cancelled through CUOBD_TokenSource,
        /// but the VIN is not stored in Scooter.VIN.Last.
        /// </summary>
        public static async Task<string> Read_VIN_CUOBD()
        {
            CUOBD_TokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = CUOBD_TokenSource.Token;
            Devices.Common.CAN_Channel.Clear_FIFO();
            State.AddMessage(Localization.Manager.GetText("Read_the_VIN_of_CUOBD"));
            while (true)
            {
                System.Threading.Thread.Sleep(100);
                byte[] vin_bytes = await Devices.Common.CUOBD.Read_VIN_Number(cancellationToken);
                if (vin_bytes != null)
                {
                    string vin_str = System.Text.Encoding.ASCII.GetString(vin_bytes);
                    State.AddMessage(string.Format(Localization.Manager.GetText("The_VIN_of_CUOBD_is_0"), vin_str));
                    return vin_str;
                }
                try { cancellationToken.ThrowIfCancellationRequested(); }
                catch
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Reading_of_the_VIN_cancelled"));
                    State.AddMessage(Localization.Manager.GetText("Reading_of_the_VIN_cancelled"));
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread and calls Read_Parameter up to 10 times; a null reply and an
        /// exception each count as one failed attempt. The first non-null reply is turned into text
        /// through Gui.Forms.Accu.UInt32 and returned, and after 10 failures the result is an empty
        /// string. Attempts follow each other with no added delay.
        /// </summary>
        public static Task<string> ReadAccuSNR()
        {
            return Task.Run(() =>
            {
                State.AddMessage(Localization.Manager.GetText("Read_SNR"));
                int counter = 0;
                int max_retries = 10;
                byte[] read_data = null;
                do
                {
                    try
                    {
                        read_data = Devices.Common.Accu.Read_Parameter(0x000A, 0x01, 100);
                        if (read_data == null) { counter += 1; }
                        else
                        {
                            Gui.Forms.Accu.UInt32 serial_number = new Gui.Forms.Accu.UInt32() { Bytes = read_data };
                            string resStr = serial_number.ToString();
                            State.AddMessage(string.Format(Localization.Manager.GetText("The_serial_number_of_battery_is_0"), resStr));
                            return resStr;
                        }
                    }
                    catch (Exception ex) { State.AddErrMessage(string.Format(Localization.Manager.GetText("Error_occured_processing_parameter_0_1"), "Accu serial number", ex.Message)); counter += 1; }
                } while (counter < max_retries);
                return string.Empty;
            });
        }

        /// <summary>
        /// Replaces every device's loaded record list with a new empty list and blanks the file
        /// name shown for it on the updates page. For speedometer, ECU A and ECU B it also empties
        /// commissioning text boxes 1, 2 and 3 and sets them back to white.
        /// </summary>
        public static void ClearUpdateFiles()
        {
            //Speedometer
            Records.Speedometer_SW = new List<Record>();
            Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.Speedometer, "");
            // Accept_Values is false while the commissioning box is changed and true again
            // afterwards; the same pair wraps the boxes for ECU A and ECU B.
            Utility.ProgrammConfig.Accept_Values = false;
            Gui.Pages.Page_Commissioning.Set_TextBox_Text(1, "");
            Gui.Pages.Page_Commissioning.Set_TextBox_Color(1, System.Drawing.Color.White);
            Utility.ProgrammConfig.Accept_Values = true;

            //ECU A
            Records.ECU_A_SW = new List<Record>();
            Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.ECU_A, "");
            Utility.ProgrammConfig.Accept_Values = false;
            Gui.Pages.Page_Commissioning.Set_TextBox_Text(2, "");
            Gui.Pages.Page_Commissioning.Set_TextBox_Color(2, System.Drawing.Color.White);
            Utility.ProgrammConfig.Accept_Values = true;

            //ECU B
            Records.ECU_B_SW = new List<Record>();
            Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.ECU_B, "");
            Utility.ProgrammConfig.Accept_Values = false;
            Gui.Pages.Page_Commissioning.Set_TextBox_Text(3, "");
            Gui.Pages.Page_Commissioning.Set_TextBox_Color(3, System.Drawing.Color.White);
            Utility.ProgrammConfig.Accept_Values = true;

            //Telemetrie Module
            Records.Tel_Mod_SW = new List<Record>();
            Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.TM, "");

            //Accu
            Records.Accu_SW = new List<Record>();
            Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.Akku, "");

            //Accu Display
            Records.Accu_Display_SW = new List<Record>();
            Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.Akku_Display, "");

            //Top Case
            Records.TopCase_SW = new List<Record>();
            Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.TopCase, "");

            //CUOBD
            Records.CUOBD_SW = new List<Record>();
            Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.CUOBD, "");

            Records.Engine_SW = new List<Record>();
            Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.Engine, "");
        }

        /// <summary>
        /// Returns true only when more than one telemetry module answers on the bus, counting both
        /// running modules and modules in bootloader, and shows a picture warning first. It returns
        /// false when the check is switched off in the configuration, when at most one module is
        /// found, or when an exception occurs (that exception's message is shown in an error box).
        /// </summary>
        public static async Task<bool> WarnByMultipleTelemetrieModules()
        {
            bool check_off = await Task.Run(() =>
            {
                bool res = false;
                // A missing or unparsable Multiple_TelMod_Check_Off setting counts as false, so
                // the check runs unless the setting parses as true.
                if (bool.TryParse(Utility.ProgrammConfig.Get("Multiple_TelMod_Check_Off"), out res)) { return res; }
                return false;
            });
            if (check_off == false)
            {
                try
                {
                    State.AddMessage(Localization.Manager.GetText("Detect_telemetrie_modules_connected_to_the_CAN_Bus"));
                    // The progress animation is started without await, so it runs for about four
                    // and a half seconds alongside the counting and is not tied to how long the
                    // counting takes.
                    Task.Run(() => { for (int i = 0; i < 100; i++) { State.SetProgress(i, 100); System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(40); }; System.Threading.Thread.Sleep(500); State.SetProgress(0, 100); });
                    int tm_devices_count = await Devices.Common.Tel_Mod.Count_Active();
                    int tm_devices_in_BL_count = await Devices.Common.Tel_Mod.Count_BL();
                    tm_devices_count += tm_devices_in_BL_count;
                    // Modules found in bootloader are sent Go. For example, one running module
                    // plus one in bootloader gives a count of 2, which triggers the warning.
                    if (tm_devices_in_BL_count > 0) { Devices.Common.Tel_Mod.Go(); }
                    if (tm_devices_count > 1)
                    {
                        Gui.Notify.MsgBox.Info_With_Picture(Localization.Manager.GetText("Multiple_Telemetrie_Modules_Warning"), InfoWithPictureType.MultipleBatteriesWarning);
                        State.AddMessage("");
                        return true;
                    }
                    State.AddMessage(Localization.Manager.GetText("Dont_found_multiple_telemetrie_modules_on_CAN Bus_go_on"));
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the software version from device, writes it into the speedometer, then reads it
        /// back to check it, making up to three attempts. speedometer_on records whether the
        /// speedometer answered before any change. On success, cancellation or final failure, a
        /// speedometer that did not answer at the start is put back into bootloader. Returns true
        /// only after the read-back matches; cancellation returns false after undoing this
        /// attempt's bootloader entries.
        /// </summary>
        public static async Task<bool> Write_Device_Software_Version_To_Speedometer(Devices.Device device, CancellationToken cancellationToken)
        {
            State.AddMessage(string.Format(Localization.Manager.GetText("Start_write_0_software_version_in_speedometer"), device.DeviceType.ToString()));
            bool speedometer_on = false;
            // A version reply within 3 seconds sets speedometer_on; a null reply leaves it false.
            byte[] read_version_bytes = await Devices.Common.Speedometer.Try_Read_Software_Version(new CancellationTokenSource(3000).Token);
            if (read_version_bytes != null) { speedometer_on = true; }
            int counter = 0;
            while (counter < 3)
            {
                // These flags record which ECU this attempt put into bootloader, so
                // set_bootloader_off sends Go and Wake_Up only to those ECUs and leaves one that
                // was already in bootloader as it was.
                bool set_bootloader_ecu_a = false;
                bool set_bootloader_ecu_b = false;

                Action set_bootloader_off = new Action(() => 
                {
                    if (set_bootloader_ecu_b == true) { Devices.Common.ECU_B.Go(); Devices.Common.ECU_B.Wake_Up(); }
                    if (set_bootloader_ecu_a == true) { Devices.Common.ECU_A.Go(); Devices.Common.ECU_A.Wake_Up(); }
                });

                // Checked between steps. When the token is cancelled it undoes this attempt's
                // bootloader entries, returns the speedometer to bootloader if it did not answer
                // at the start, reports the cancellation and yields true so the caller returns
                // false.
                Func<Task<bool>> cancelWrite = new Func<Task<bool>>(async () =>
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        set_bootloader_off();
                        if(speedometer_on == false) { await Devices.Common.Speedometer.Entry(); }
                        State.AddErrMessage(string.Format(Localization.Manager.GetText("Writing_0_software_version_in_speedometer_canceled"), device.DeviceType.ToString()));
                        return true;
                    }
                    return false;
                });

                Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
                // On every attempt the speedometer enters bootloader first, before the other ECU
                // is switched.
                await Devices.Common.Speedometer.Entry();
                if (device.Equals(Devices.Common.ECU_B))
                {
                    //For writing to ECU B ECU A needs to be set to bootloader
                    if(await Devices.Common.ECU_A.Is_In_Bootloader_Mode(new CancellationTokenSource(3000).Token) == false)
                    {
                        await Devices.Common.ECU_A.Entry();
                        set_bootloader_ecu_a = true;
                        // Only when ECU A had to be entered does ECU B get Go and Wake_Up before
                        // its version is read.
                        Devices.Common.ECU_B.Go();
                        Devices.Common.ECU_B.Wake_Up();
                    }
                }
                else
                {
                    //For writing to ECU A or Top Case ECU B needs to be set to bootloader
                    if (await Devices.Common.ECU_B.Is_In_Bootloader_Mode(new CancellationTokenSource(3000).Token) == false)
                    {
                        await Devices.Common.ECU_B.Entry();
                        set_bootloader_ecu_b = true;
                        Devices.Common.ECU_A.Go();
                        Devices.Common.ECU_A.Wake_Up();
                    }
                }
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                Devices.Common.CAN_Channel.Clear_FIFO();
                byte[] read_sw_bytes = new byte[0];

                State.AddMessage(string.Format(Localization.Manager.GetText("Read_0_software_version"), device.DeviceType.ToString()));
                // Each read has its own 3-second timeout rather than the caller's token. A null
                // result fails this attempt without any write.
                read_version_bytes = await device.Read_Software_Version(new CancellationTokenSource(3000).Token);
                read_sw_bytes = read_version_bytes;
                if (read_sw_bytes == null)
                {
                    State.AddErrMessage(string.Format(Localization.Manager.GetText("Can_not_read_0_software_version"), device.DeviceType.ToString()));
                    set_bootloader_off();
                    // A speedometer that was answering at the start is brought back out of
                    // bootloader before the next attempt.
                    if (speedometer_on == true) { Devices.Common.Speedometer.Go(); Devices.Common.Speedometer.Wake_Up(); }
                }
                else
                {
                    //Check cancellation and reset bootloader
                    if (await cancelWrite()) { return false; }

                    //Restart Speedometer
                    if(device.Equals(Devices.Common.ECU_B) == true)
                    {
                        Devices.Common.Speedometer.Go();
                        Devices.Common.Speedometer.Wake_Up();
                        // After ECU B's version is read, the restarted speedometer gets three
                        // seconds before the next step; for other devices there is no wait.
                        await Task.Delay(3000);
                    }
                    else
                    {
                        Devices.Common.Speedometer.Go();
                        Devices.Common.Speedometer.Wake_Up();
                    }
                    
                    //Check cancellation and reset bootloader
                    if (await cancelWrite()) { return false; }

                    //ECU A is needed in bootloader
                    if (await Devices.Common.ECU_A.Is_In_Bootloader_Mode(new CancellationTokenSource(3000).Token) == false)
                    {
                        // Setting set_bootloader_ecu_a lets the later cleanup bring ECU A back out
                        // of bootloader.
                        await Devices.Common.ECU_A.Entry();
                        set_bootloader_ecu_a = true;
                    }

                    //Try to write speedometers software version
                    State.AddMessage(string.Format(Localization.Manager.GetText("Write_0_software_version_in_speedometer"), device.DeviceType.ToString()));
                    // The same two UDS software-version bytes from device are passed to both the
                    // write and the read-back.
                    if (await Devices.Common.Speedometer.Write_Device_Software_Version(read_sw_bytes, (byte)device.B0_UDS_SoftwareVersion, (byte)device.B1_UDS_SoftwareVersion, cancellationToken))
                    {
                        //Check cancellation and reset bootloader
                        if (await cancelWrite()) { return false; }

                        byte[] veryfi_read_bytes = await Devices.Common.Speedometer.Read_Device_Software_Version((byte)device.B0_UDS_SoftwareVersion, (byte)device.B1_UDS_SoftwareVersion, cancellationToken);

                        // The read-back passes if it is at least as long as the written bytes and
                        // its leading bytes match them. For example, writing 5 bytes and reading
                        // back 8 compares only the first 5.
                        if ((veryfi_read_bytes != null) && (veryfi_read_bytes.Count() >= read_sw_bytes.Count()) && Utility.ByteArray.Compare(read_sw_bytes, veryfi_read_bytes.Take(read_sw_bytes.Count()).ToArray()))
                        {
                            //Write successful!
                            State.AddMessage(string.Format(Localization.Manager.GetText("Writing_0_software_version_1_in_speedometer_successful"), System.Text.Encoding.ASCII.GetString(read_sw_bytes), device.DeviceType.ToString()));
                            set_bootloader_off();
                            if (speedometer_on == false) { await Devices.Common.Speedometer.Entry(); }
                            return true;
                        }
                    }

                    //Check cancellation and reset bootloader
                    set_bootloader_off();
                    // A failed write or a mismatch ends up here: the ECUs are released first, then
                    // cancellation is checked, and otherwise the loop tries again.
                    if (await cancelWrite()) { return false; }
                }
                // The counter advances after a failed read as well as after a failed write or
                // check, so three failures of any kind end the loop.
                counter += 1;
            }

            //Write failed
            State.AddErrMessage(string.Format(Localization.Manager.GetText("Writing_0_software_version_in_speedometer_failed"), device.DeviceType.ToString()));
            if (speedometer_on == false) { await Devices.Common.Speedometer.Entry(); }
            return false;
        }

        /// <summary>
        /// Makes sure the triple-DES transform holds a key for Scooter.VIN.Last. If no key is
        /// loaded, or the loaded key belongs to another VIN, one is requested from the remote
        /// service with the current login. A key marked New is first written to ECU A, and only
        /// then is the New flag cleared. If that write fails, or no valid key comes back, the
        /// transform is reset to no key, an error box is shown and false is returned. When the
        /// loaded key already matches the VIN, nothing is requested and the result is true.
        /// </summary>
        public static async Task<bool> Check_CipherKey(CancellationToken cancellationToken)
        {
            if ((Security.TripleDes.Transform.Key == null) || (Security.TripleDes.Transform.Key.VIN != Scooter.VIN.Last))
            {
                Security.TripleDes.Key key = await Remote.Service.Request.GetTripleDesKey(Security.LogIn.Current.Name, Security.LogIn.Current.Pw, Scooter.VIN.Last);
                if((key != null) && key.IsValid())
                {
                    if (key.New == true)
                    {
                        if (await Devices.Common.ECU_A.Write_TripleDes_Key(key.GetBytes(), cancellationToken)) { key.New = false; }
                        else
                        {
                            Security.TripleDes.Transform.Init(null);
                            Gui.Notify.MsgBox.Error(string.Format("A key for the VIN {0} can not be loaded to the scooter!", Scooter.VIN.Last));
                            return false;
                        }
                    }
                    Security.TripleDes.Transform.Init(key);
                }
                else
                {
                    Security.TripleDes.Transform.Init(null);
                    Gui.Notify.MsgBox.Error(string.Format("A valid key for the VIN {0} can not be loaded from server!", Scooter.VIN.Last));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the transform, refreshes the VIN through AccessHistory.Log and then runs
        /// Check_CipherKey. On success it waits a second, reads ECU A's stored key, decrypts it
        /// with the loaded transform and shows it as short hex text. It returns true even when the
        /// VIN refresh or the key check fails; only an exception, shown in full in an error box,
        /// gives false.
        /// </summary>
        public static async Task<bool> Test_CipherKey(CancellationToken cancellationToken)
        {
            try
            {
                Security.TripleDes.Transform.Init(null);
                bool res = await AccessHistory.Log.RefreshVIN();
                if (res == true) { res = await Check_CipherKey(cancellationToken); }
                if (res == true)
                {
                    await Task.Delay(1000);
                    Gui.Notify.MsgBox.Info(Utility.HexConverter.BytesToShortText(Security.TripleDes.Transform.Decrypt(await Devices.Common.ECU_A.Read_TripleDes_Key(cancellationToken), 0)));
                }
                return true;
            }
            catch (Exception ex) { Gui.Notify.MsgBox.Error(ex.ToString()); }
            return false;
        }
    }
}
