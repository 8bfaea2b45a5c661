using Gui.Notify;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UserAction.Config
{
    /// <summary>
    /// Moves parameter sets between the pages, files and units. ECU A, CUOBD and the speedometer
    /// are written with UDS 0x2E at the identifiers their pages read with 0x22, in the same byte
    /// layout and scaling, so a download followed by an upload leaves the unit unchanged. The
    /// engine controller is read and written with SDO-like 8-byte frames. Each upload fills
    /// AccessHistory.Catche.Parameter_Results (parameter name, success) for the access log and
    /// returns the result lines the pages show.
    /// </summary>
    public static class Parameter
    {
        #region Properties

        /// <summary>
        /// Every request waits for its answer this long; the user's cancel ends the wait at once.
        /// </summary>
        private const int Request_Timeout = 1000;

        /// <summary>
        /// Object of the engine controller whose subindex n holds the object index of parameter
        /// number n (two bytes, little-endian).
        /// </summary>
        private const ushort Engine_Parameter_Index_Table = 0x2F00;

        #endregion

        #region Engine

        /// <summary>
        /// Reads one object of the engine controller. Returns the whole 8-byte answer (command,
        /// index, subindex, four value bytes), or null on an abort answer, a timeout or cancel.
        /// </summary>
        public static byte[] Read_Engine_Parameter(ushort index, byte subindex, CancellationToken cancel)
        {
            byte[] response = Engine_Request(new byte[] { 0x40, (byte)index, (byte)(index >> 8), subindex, 0x00, 0x00, 0x00, 0x00 }, cancel);

            // An upload answer has 0x4n as command byte (0x4F, 0x4B, 0x47, 0x43: 1 to 4 bytes).
            if (response != null && (response[0] & 0xF0) == 0x40)
            {
                return response;
            }
            return null;
        }

        /// <summary>
        /// Reads which object index the controller uses for parameter number nr; the index is in
        /// bytes 4 and 5 of the answer, little-endian.
        /// </summary>
        public static byte[] Read_Engine_Parameter_Index(byte nr, CancellationToken cancel)
        {
            return Read_Engine_Parameter(Engine_Parameter_Index_Table, nr, cancel);
        }

        /// <summary>
        /// Writes the four value bytes to one object of the engine controller and waits for the
        /// confirmation (0x60). The controller takes writes only for about 2 s after a release.
        /// </summary>
        public static bool Write_Engine_Parameter(ushort index, byte subindex, byte[] value, CancellationToken cancel)
        {
            byte[] data = (value ?? new byte[0]).Concat(new byte[4]).Take(4).ToArray();
            byte[] response = Engine_Request(new byte[] { 0x22, (byte)index, (byte)(index >> 8), subindex, data[0], data[1], data[2], data[3] }, cancel);

            return response != null && response[0] == 0x60;
        }

        /// <summary>
        /// Sets the given values (parameter name, raw value) into EngineParam.List and writes all
        /// initialized, writable parameters with EngineParam.List.WriteItems: open, one release
        /// and write per parameter, save. Cancel through Common.Engine_TokenSource.
        /// </summary>
        public static async Task<bool> Write_Engine_Parameters(Dictionary<string, object> parameters)
        {
            Common.Engine_TokenSource = new CancellationTokenSource();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                if (!EngineParam.List.SetValueByName(parameter.Key, Convert.ToString(parameter.Value, CultureInfo.CurrentCulture)))
                {
                    State.AddErrMessage(string.Format(Localization.Manager.GetText("Could_not_write_the_parameter_0"), parameter.Key));
                }
            }

            return await EngineParam.List.WriteItems(Common.Engine_TokenSource.Token);
        }

        /// <summary>
        /// Loads raw parameter values from a CSV file of Utility.CSV: a header block "[...;Name;
        /// ...;Value;...]" and one row per parameter. Each value found is set into
        /// EngineParam.List and marks the parameter as initialized, so it is written with the next
        /// write. Returns false if the file has no such rows or a row could not be set.
        /// </summary>
        public static bool Load_Engine_Parameters(string filename)
        {
            List<Utility.CSV.Block> blocks = Utility.CSV.Parser.ParseFile(filename);
            if (blocks == null)
            {
                return false;
            }

            bool result = true;
            int loaded = 0;

            foreach (Utility.CSV.Block block in blocks)
            {
                // Blocks without both columns (e.g. the text before the first '[') are skipped.
                if (!block.Header.Items.Contains("Name") || !block.Header.Items.Contains("Value"))
                {
                    continue;
                }

                foreach (Utility.CSV.Line row in block.Value_Rows)
                {
                    string name = row.Item("Name");
                    if (EngineParam.List.SetValueByName(name, row.Item("Value")))
                    {
                        EngineParam.List.GetItemByName(name).Initialized = true;
                        loaded++;
                    }
                    else
                    {
                        State.AddErrMessage(string.Format(Localization.Manager.GetText("Could_not_load_the_parameter_0"), name));
                        result = false;
                    }
                }
            }

            if (loaded == 0)
            {
                State.AddErrMessage(Localization.Manager.GetText("No_parameter_found_in_the_file"));
                return false;
            }
            return result;
        }

        #endregion

        #region ECU A

        /// <summary>
        /// Loads a file written by the ECU page (save button or state snapshot) into the page,
        /// through Page_ECU.Set_Parameter; keys the page does not know are ignored.
        /// </summary>
        public static bool Load_ECU_A_Config_File(string filename)
        {
            Dictionary<string, object> konfig = Read_Config_File(filename);
            if (konfig == null)
            {
                return false;
            }

            foreach (KeyValuePair<string, object> parameter in konfig)
            {
                Gui.Pages.Page_ECU.Set_Parameter(parameter.Key, parameter.Value ?? new EmptyParam());
            }
            return true;
        }

        /// <summary>
        /// Writes every parameter of the ECU page that holds a value and that the user may
        /// execute to ECU A (and the ABS flag to CUOBD), as the page's download reads them. Cancel
        /// through Common.ECU_A_TokenSource. Runs on the caller's thread between the awaits, so
        /// the page's controls are read on the UI thread.
        /// </summary>
        public static async Task<Dictionary<string, bool>> Upload_ECU_A_Parameter()
        {
            PelroZo.Page_ECU page = Gui.Pages.Page_ECU;
            Devices.ECU_A ecu_a = Devices.Common.ECU_A;
            Dictionary<string, bool> results = new Dictionary<string, bool>();
            Upload upload = new Upload(results, 37);

            Common.ECU_A_TokenSource = new CancellationTokenSource();
            CancellationTokenSource cancel = Common.ECU_A_TokenSource;

            bool Right(string control)
            {
                return Security.GuiPolicy.Manager.Have_Execute_Right(nameof(PelroZo.Page_ECU), control);
            }

            byte[] Bytes_Int16(float value)
            {
                return BitConverter.GetBytes((short)Math.Round(value));
            }

            byte[] Bytes_UInt16(float value)
            {
                return BitConverter.GetBytes((ushort)Math.Round(value));
            }

            byte[] Bytes_UInt32(float value)
            {
                return BitConverter.GetBytes((uint)Math.Round(value));
            }

            try
            {
                // The same probe as the download: does ECU A echo the identifier in its answers?
                bool with_id = false;
                bool ecu_a_responds;
                try
                {
                    with_id = await ecu_a.UDS_Response_With_Id(Timeout(cancel), 0x40, 0x11);
                    ecu_a_responds = true;
                }
                catch
                {
                    State.AddErrMessage("ECU A doesn't respond!");
                    results.Add("ECU A parameters", false);
                    ecu_a_responds = false;
                }

                if (ecu_a_responds)
                {
                    async Task Byte_Parameter(string key, string control, bool valid, string text, byte b0, byte b1, int value)
                    {
                        if (valid && Right(control))
                        {
                            await upload.Write(key, text, value, cancel, token => ecu_a.Write_ByteParameter(b0, b1, (byte)value, token, with_id));
                        }
                    }

                    async Task Bytes_Parameter(string key, string control, bool valid, string text, byte b0, byte b1, float value, byte[] bytes)
                    {
                        if (valid && Right(control))
                        {
                            await upload.Write(key, text, value, cancel, token => ecu_a.Write_SingleParameter(b0, b1, bytes, token, with_id));
                        }
                    }

                    await Byte_Parameter("Key", "parameterList_ecu_a_Key", page.Parameter_Key_Valid, "Key", 0x40, 0x11, page.Parameter_Key);
                    // List item 0 means no default (device value 255), item n is device value n - 1.
                    await Byte_Parameter("Default_Drive_Mode", "parameterList_def_drive_mode", page.Parameter_Def_Drive_Mode_Valid, Localization.Manager.GetText("Default_Drive_Mode"), 0x42, 0x04,
                        page.Parameter_Def_Drive_Mode == 0 ? 255 : page.Parameter_Def_Drive_Mode - 1);
                    // List item n is device value n + 1.
                    await Byte_Parameter("Lenkerschloß", "parameterList_lenkerschloss", page.Parameter_Lenkerschloss_Valid, Localization.Manager.GetText("Steering_lock_activation"), 0x42, 0x05,
                        page.Parameter_Lenkerschloss + 1);
                    await Byte_Parameter("Key_Buttons", "parameterList_ecu_a_key_buttons", page.Parameter_Key_Buttons_Valid, "Key_Buttons", 0x42, 0x0A, page.Parameter_Key_Buttons);
                    await Byte_Parameter("Autopower_Off", "parameterList_ecu_a_autopower_off", page.Parameter_Autopower_Off_Valid, "Autopower Off", 0x42, 0x0C, page.Parameter_Autopower_Off);
                    await Bytes_Parameter("Wheel_Size", "intParameterInput_ecu_a_wheel_size", page.Parameter_Wheel_Size_Valid, Localization.Manager.GetText("Wheelsize"), 0x42, 0x02,
                        page.Parameter_Wheel_Size, Bytes_Int16(page.Parameter_Wheel_Size));
                    // The unit takes max speed in tenths of the shown value.
                    await Bytes_Parameter("Max_Speed", "intParameterInput_ecu_a_max_speed", page.Parameter_Max_Speed_Valid, Localization.Manager.GetText("Maximum_Speed"), 0x42, 0x01,
                        page.Parameter_Max_Speed, Bytes_Int16(page.Parameter_Max_Speed * 10));
                    await Bytes_Parameter("Max_Power", "intParameterInput_ecu_a_max_power", page.Parameter_Max_Power_Valid, Localization.Manager.GetText("Maximum_Power"), 0x42, 0x03,
                        page.Parameter_Max_Power, Bytes_UInt16(page.Parameter_Max_Power));
                    await Byte_Parameter("On_Off_Feedback", "digital4Input_on_off_feedback", page.Parameter_On_Off_Feedback_Valid, "On_Off_Feedback", 0x42, 0x0B, page.Parameter_On_Off_Feedback);

                    // Per drive mode (ECO 0x0n, Sport 0x1n, Comfort 0x2n, Rain 0x3n): torque,
                    // current, speed (four bytes), drag torque, braking torque.
                    var modes = new[]
                    {
                        new { Name = "ECO", Base = (byte)0x00, Values = new[] { page.Parameter_Max_Torque_ECO_Mode, page.Parameter_Max_Current_ECO_Mode, page.Parameter_Max_Speed_ECO_Mode, page.Parameter_Drag_Torque_ECO_Mode, page.Parameter_Braking_Tourque_ECO_Mode },
                              Valid = new[] { page.Parameter_Max_Torque_ECO_Mode_Valid, page.Parameter_Max_Current_ECO_Mode_Valid, page.Parameter_Max_Speed_ECO_Mode_Valid, page.Parameter_Drag_Torque_ECO_Mode_Valid, page.Parameter_Braking_Tourque_ECO_Mode_Valid } },
                        new { Name = "Sport", Base = (byte)0x10, Values = new[] { page.Parameter_Max_Torque_Sport_Mode, page.Parameter_Max_Current_Sport_Mode, page.Parameter_Max_Speed_Sport_Mode, page.Parameter_Drag_Torque_Sport_Mode, page.Parameter_Braking_Tourque_Sport_Mode },
                              Valid = new[] { page.Parameter_Max_Torque_Sport_Mode_Valid, page.Parameter_Max_Current_Sport_Mode_Valid, page.Parameter_Max_Speed_Sport_Mode_Valid, page.Parameter_Drag_Torque_Sport_Mode_Valid, page.Parameter_Braking_Tourque_Sport_Mode_Valid } },
                        new { Name = "Comfort", Base = (byte)0x20, Values = new[] { page.Parameter_Max_Torque_Comfort_Mode, page.Parameter_Max_Current_Comfort_Mode, page.Parameter_Max_Speed_Comfort_Mode, page.Parameter_Drag_Torque_Comfort_Mode, page.Parameter_Braking_Tourque_Comfort_Mode },
                              Valid = new[] { page.Parameter_Max_Torque_Comfort_Mode_Valid, page.Parameter_Max_Current_Comfort_Mode_Valid, page.Parameter_Max_Speed_Comfort_Mode_Valid, page.Parameter_Drag_Torque_Comfort_Mode_Valid, page.Parameter_Braking_Tourque_Comfort_Mode_Valid } },
                        new { Name = "Rain", Base = (byte)0x30, Values = new[] { page.Parameter_Max_Torque_Rain_Mode, page.Parameter_Max_Current_Rain_Mode, page.Parameter_Max_Speed_Rain_Mode, page.Parameter_Drag_Torque_Rain_Mode, page.Parameter_Braking_Tourque_Rain_Mode },
                              Valid = new[] { page.Parameter_Max_Torque_Rain_Mode_Valid, page.Parameter_Max_Current_Rain_Mode_Valid, page.Parameter_Max_Speed_Rain_Mode_Valid, page.Parameter_Drag_Torque_Rain_Mode_Valid, page.Parameter_Braking_Tourque_Rain_Mode_Valid } }
                    };
                    string[] mode_parameters = { "Max_Torque", "Max_Current", "Max_Speed", "Drag_Torque", "Braking_Tourque" };

                    foreach (var mode in modes)
                    {
                        for (int i = 0; i < mode_parameters.Length; i++)
                        {
                            string key = string.Format("{0}_{1}_Mode", mode_parameters[i], mode.Name);
                            float value = mode.Values[i];
                            await Bytes_Parameter(key, "intParameterInput_" + key, mode.Valid[i], Localization.Manager.GetText(key), 0x43, (byte)(mode.Base + i + 1),
                                value, i == 2 ? Bytes_UInt32(value) : Bytes_Int16(value));
                        }
                    }

                    await Bytes_Parameter("Mileage", "intParameterInput_ecu_a_mileage", page.Parameter_Mileage_Valid, "Mileage", 0x42, 0x08,
                        page.Parameter_Mileage, Bytes_UInt32(page.Parameter_Mileage));

                    // Key IDs go to (0x41, slot); an empty slot (null) is not sent. Six bytes do
                    // not fit one frame, so they are sent segmented.
                    if (Right("BLEKeyView"))
                    {
                        byte[][] key_ids = { page.BLE_Key_ID0, page.BLE_Key_ID1, page.BLE_Key_ID2, page.BLE_Key_ID3, page.BLE_Key_ID4, page.BLE_Key_ID5 };
                        for (byte slot = 0; slot < key_ids.Length; slot++)
                        {
                            byte[] key_id = key_ids[slot];
                            if (key_id != null)
                            {
                                byte id_byte1 = slot;
                                await upload.Write("BLE_Key_ID" + slot, Localization.Manager.GetText("BLE_Key_ID_" + slot), Utility.HexConverter.BytesToShortText(key_id), cancel,
                                    async token => Positive_Write_Response(await ecu_a.Send_Large_Data(0x2E, 0x41, id_byte1, key_id, token)));
                            }
                        }
                    }
                }

                if (page.Parameter_CUOBD_ABS_Built_In_Valid && Right("parameterList_cuobd_abs_built_in"))
                {
                    Devices.ECU cuobd = Devices.Common.CUOBD;
                    int value = page.Parameter_CUOBD_ABS_Built_In;
                    await upload.Write("CUOBD_ABS_Built_In", "CUOBD_ABS_Built_In", value, cancel, async token =>
                        await cuobd.Write_ByteParameter(0x44, 0x01, (byte)value, token, await cuobd.UDS_Response_With_Id(Timeout(cancel), 0x44, 0x01)));
                }
            }
            finally
            {
                State.SetProgress(0, 100);
            }

            if (cancel.IsCancellationRequested)
            {
                State.AddErrMessage(Localization.Manager.GetText("Action_canceled"));
            }
            return results;
        }

        #endregion

        #region Speedometer

        /// <summary>
        /// Loads a file written by the speedometer page into the page, through
        /// Page_Speedometer.Set_Parameter; keys the page does not know are ignored.
        /// </summary>
        public static bool Load_Speedometer_Config_File(string filename)
        {
            Dictionary<string, object> konfig = Read_Config_File(filename);
            if (konfig == null)
            {
                return false;
            }

            foreach (KeyValuePair<string, object> parameter in konfig)
            {
                object value = parameter.Value ?? new EmptyParam();
                // The file holds the device's language number (from 1), the list counts from 0.
                if (parameter.Key == "Language" && !(value is EmptyParam))
                {
                    value = Convert.ToInt32(value) - 1;
                }
                Gui.Pages.Page_Speedometer_Control.Set_Parameter(parameter.Key, value);
            }
            return true;
        }

        /// <summary>
        /// Writes every parameter of the speedometer page that holds a value and that the user
        /// may execute, as the page's download reads them. With verify each value is read back
        /// and compared. Cancel through Common.Speedometer_TokenSource. Runs on the caller's
        /// thread between the awaits, so the page's controls are read on the UI thread.
        /// </summary>
        public static async Task<Dictionary<string, bool>> Upload_Speedometer_Parameter(bool verify)
        {
            PelroZo.Page_Speedometer page = Gui.Pages.Page_Speedometer_Control;
            Devices.Speedometer speedometer = Devices.Common.Speedometer;
            Dictionary<string, bool> results = new Dictionary<string, bool>();
            Upload upload = new Upload(results, 27);

            Common.Speedometer_TokenSource = new CancellationTokenSource();
            CancellationTokenSource cancel = Common.Speedometer_TokenSource;

            bool Right(string control)
            {
                return Security.GuiPolicy.Manager.Have_Execute_Right(nameof(PelroZo.Page_Speedometer), control);
            }

            // One byte, read back with Read_ByteParameter.
            async Task Byte_Parameter(string key, string control, bool valid, string text, byte b0, byte b1, int value)
            {
                if (valid && Right(control))
                {
                    await upload.Write(key, text, value, cancel, async token =>
                        await speedometer.Write_ByteParameter(b0, b1, (byte)value, token)
                        && (!verify || await speedometer.Read_ByteParameter(b0, b1, Timeout(cancel)) == (byte)value));
                }
            }

            // A number of length bytes, big-endian, read back with Read_SingleParameter.
            async Task Number_Parameter(string key, string control, bool valid, string text, byte b0, byte b1, float value, int length)
            {
                if (valid && Right(control))
                {
                    byte[] bytes = BitConverter.GetBytes((int)Math.Round(value)).Take(length).Reverse().ToArray();
                    await upload.Write(key, text, value, cancel, async token =>
                        await speedometer.Write_SingleParameter(b0, b1, bytes, token)
                        && (!verify || (await speedometer.Read_SingleParameter(b0, b1, Timeout(cancel))).Take(length).SequenceEqual(bytes)));
                }
            }

            try
            {
                // The list counts languages from 0, the device from 1.
                await Byte_Parameter("Language", "parameterList_speedometer_language", page.Parameter_Language_Valid, Localization.Manager.GetText("Language_selection"), 16, 1, page.Parameter_Language + 1);
                await Byte_Parameter("Blinker", "parameterList_speedometer_blinker", page.Parameter_Blinker_Valid, Localization.Manager.GetText("Blinker"), 16, 2, page.Parameter_Blinker);
                await Byte_Parameter("Brightness", "parameterList_speedometer_brightness", page.Parameter_Brightness_Valid, Localization.Manager.GetText("Brightness"), 16, 4, page.Parameter_Brightness);
                await Byte_Parameter("Time", "parameterList_speedometer_time", page.Parameter_Time_Valid, Localization.Manager.GetText("Time_of_day"), 16, 6, page.Parameter_Time);
                await Byte_Parameter("Left_Corner", "parameterList_speedometer_left_corner", page.Parameter_Left_Corner_Valid, Localization.Manager.GetText("Selection_left_corner"), 16, 7, page.Parameter_Left_Corner);
                await Byte_Parameter("Right_Corner", "parameterList_speedometer_right_corner", page.Parameter_Right_Corner_Valid, Localization.Manager.GetText("Selection_right_corner"), 16, 8, page.Parameter_Right_Corner);
                await Byte_Parameter("Version", "parameterList_speedometer_version", page.Parameter_Version_Valid, Localization.Manager.GetText("Speedometer_Version"), 32, 1, page.Parameter_Version);
                await Byte_Parameter("Menue", "parameterList_speedometer_menue", page.Parameter_Menue_Valid, Localization.Manager.GetText("Menue"), 32, 2, page.Parameter_Menue);
                await Byte_Parameter("TopCase", "parameterList_speedometer_topcase", page.Parameter_TopCase_Valid, Localization.Manager.GetText("Top_Case"), 32, 3, page.Parameter_TopCase);
                await Byte_Parameter("Accu", "parameterList_speedometer_accu", page.Parameter_Accu_Valid, Localization.Manager.GetText("Accu_shelf_symbol"), 32, 4, page.Parameter_Accu);
                await Byte_Parameter("Control_Pad", "parameterList_speedometer_control_pad", page.Parameter_Control_Pad_Valid, Localization.Manager.GetText("Control_pad_button"), 32, 5, page.Parameter_Control_Pad);
                await Byte_Parameter("Unit", "parameterList_speedometer_unit", page.Parameter_Unit_Valid, Localization.Manager.GetText("Unit_display"), 32, 21, page.Parameter_Unit);
                await Byte_Parameter("ABS_Built_In", "parameterList_abs_built_in", page.Parameter_ABS_Built_In_Valid, Localization.Manager.GetText("ABS_Built_In"), 32, 6, page.Parameter_ABS_Built_In);

                await Byte_Parameter("Volume", "intParameterInput_speedometer_volume", page.Parameter_Volume_Valid, Localization.Manager.GetText("Volume"), 16, 3, (int)page.Parameter_Volume);
                await Byte_Parameter("Brightness_Value", "intParameterInput_speedometer_brightness", page.Parameter_Brightness_Value_Valid, Localization.Manager.GetText("Brightness_percent"), 16, 5, (int)page.Parameter_Brightness_Value);
                await Byte_Parameter("Distance_Warning", "intParameterInput_speedometer_distance_warning", page.Parameter_Distance_Warning_Valid, Localization.Manager.GetText("Reach_warning"), 16, 9, (int)page.Parameter_Distance_Warning);
                await Byte_Parameter("Minimum_Brightness", "intParameterInput_speedometer_min_brightness", page.Parameter_Minimum_Brightness_Valid, Localization.Manager.GetText("Minimum_Brightness"), 32, 16, (int)page.Parameter_Minimum_Brightness);
                await Byte_Parameter("Ambient_Dark", "intParameterInput_speedometer_ambient_dark", page.Parameter_Ambient_Dark_Valid, Localization.Manager.GetText("Ambient_Dark"), 32, 17, (int)page.Parameter_Ambient_Dark);
                await Byte_Parameter("Ambient_Bright", "intParameterInput_speedometer_ambient_bright", page.Parameter_Ambient_Bright_Valid, Localization.Manager.GetText("Ambient_Bright"), 32, 18, (int)page.Parameter_Ambient_Bright);
                await Byte_Parameter("Hysterese_Favoriten_Low", "intParameterInput_speedometer_hysteresis_favorite_low", page.Parameter_Hysteresis_Favorite_Low_Valid, Localization.Manager.GetText("Hysterese_Favoriten_Low"), 32, 19, (int)page.Parameter_Hysteresis_Favorite_Low);
                await Byte_Parameter("Hysterese_Favoriten_High", "intParameterInput_speedometer_hysteresis_favorite_high", page.Parameter_Hysteresis_Favorite_High_Valid, Localization.Manager.GetText("Hysterese_Favoriten_High"), 32, 20, (int)page.Parameter_Hysteresis_Favorite_High);

                // The scooter name goes as ASCII text; the device call adds the zero terminator.
                if (page.Parameter_BLE_Scootername_Valid && Right("strParameterInput_BLE_Scootername"))
                {
                    byte[] name = Encoding.ASCII.GetBytes(page.Parameter_BLE_Scootername);
                    await upload.Write("BLE_Scootername", Localization.Manager.GetText("BLE_Scootername"), page.Parameter_BLE_Scootername, cancel, async token =>
                        await speedometer.Write_ASCII_Bytes(48, 1, name, token)
                        && (!verify || (await speedometer.Read_ASCII_Bytes(48, 1, Timeout(cancel)))?.TakeWhile(b => b != 0x00).SequenceEqual(name) == true));
                }

                await Number_Parameter("BLE_Response_Timeout", "intParameterInput_BLE_Response_Timeout", page.Parameter_BLE_Response_Timeout_Valid, Localization.Manager.GetText("BLE_Response_Timeout"), 48, 2, page.Parameter_BLE_Response_Timeout, 4);
                await Number_Parameter("Scan_Authenticate_Window", "intParameterInput_Scan_Auth_Window", page.Parameter_Scan_Authenticate_Window_Valid, Localization.Manager.GetText("Scan_Authenticate_Window"), 48, 64, page.Parameter_Scan_Authenticate_Window, 2);
                await Number_Parameter("Scan_Authenticate_Intervall", "intParameterInput_Scan_Auth_Intervall", page.Parameter_Scan_Authenticate_Intervall_Valid, Localization.Manager.GetText("Scan_Authenticate_Intervall"), 48, 65, page.Parameter_Scan_Authenticate_Intervall, 2);
                await Number_Parameter("Scan_Authenticate_Timeout", "intParameterInput_Scan_Auth_Timeout", page.Parameter_Scan_Authenticate_Timeout_Valid, Localization.Manager.GetText("Scan_Authenticate_Timeout"), 48, 66, page.Parameter_Scan_Authenticate_Timeout, 2);
                await Number_Parameter("Scan_Authenticate_Delay_Between_Scans", "intParameterInput_Scan_Auth_Delay", page.Parameter_Scan_Authenticate_Delay_Between_Scans_Valid, Localization.Manager.GetText("Scan_Authenticate_Delay_between_Scans"), 48, 67, page.Parameter_Scan_Authenticate_Delay_Between_Scans, 2);
            }
            finally
            {
                State.SetProgress(0, 100);
            }

            if (cancel.IsCancellationRequested)
            {
                State.AddErrMessage(Localization.Manager.GetText("Action_canceled"));
            }
            return results;
        }

        #endregion

        #region Private Member

        /// <summary>
        /// Collects the results of one upload: the lines shown to the user and, by parameter name,
        /// AccessHistory.Catche.Parameter_Results for the access log.
        /// </summary>
        private class Upload
        {
            private readonly Dictionary<string, bool> _results;
            private readonly int _count;
            private int _done;

            public Upload(Dictionary<string, bool> results, int count)
            {
                _results = results;
                _count = count;
                AccessHistory.Catche.Parameter_Results.Clear();
            }

            /// <summary>
            /// Runs one write unless the upload was cancelled. A write that throws counts as
            /// failed; its message goes to the status line.
            /// </summary>
            public async Task Write(string key, string text, object value, CancellationTokenSource cancel, Func<CancellationToken, Task<bool>> write)
            {
                if (cancel.IsCancellationRequested)
                {
                    return;
                }

                bool ok = false;
                try
                {
                    // A short gap between the requests on the bus, as in the downloads.
                    await Task.Delay(10);
                    ok = await write(Timeout(cancel));
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(string.Format(Localization.Manager.GetText("Error_occured_processing_parameter_0_1"), text, ex.Message));
                }

                if (ok)
                {
                    _results[string.Format("Parameter '{0} {1}'.", text, value)] = true;
                }
                else
                {
                    _results[string.Format("Parameter '{0}'.", text)] = false;
                    AccessHistory.Log.Error(string.Format("Writing parameter '{0}' fails!", key));
                }
                AccessHistory.Catche.Parameter_Results[key] = ok;

                _done++;
                State.SetProgress(Math.Min(_done, _count), _count);
            }
        }

        /// <summary>
        /// A token that ends after Request_Timeout or when the user cancels.
        /// </summary>
        private static CancellationToken Timeout(CancellationTokenSource cancel)
        {
            CancellationTokenSource timeout = CancellationTokenSource.CreateLinkedTokenSource(cancel.Token);
            timeout.CancelAfter(Request_Timeout);
            return timeout.Token;
        }

        /// <summary>
        /// True for a positive answer (0x6E) to a segmented UDS write.
        /// </summary>
        private static bool Positive_Write_Response(CAN_Bus.ISOTP.Frame.Base response)
        {
            if (response != null && response.Data != null && response.Data.Length >= 1)
            {
                if (response.Data[0] == 0x2E + 0x40)
                {
                    return true;
                }
                if (response.Data[0] == 0x7F && response.Data.Length > 2)
                {
                    State.AddErrMessage(string.Format(Localization.Manager.GetText("UDS_Error_Type_0"), Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                }
            }
            return false;
        }

        /// <summary>
        /// Reads a configuration file written by a page: one JSON object of parameter name and
        /// value. Shows the error and returns null if it cannot be read.
        /// </summary>
        private static Dictionary<string, object> Read_Config_File(string filename)
        {
            try
            {
                Dictionary<string, object> konfig = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(filename));
                if (konfig == null)
                {
                    MsgBox.Error(Localization.Manager.GetText("File_is_empty"));
                }
                return konfig;
            }
            catch (Exception ex)
            {
                MsgBox.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Sends one request to the engine controller and waits for the answer to the same
        /// index and subindex; answers to other objects are skipped. An abort answer (0x80) is
        /// reported and returned; null on timeout or cancel.
        /// </summary>
        private static byte[] Engine_Request(byte[] request, CancellationToken cancel)
        {
            CAN_Bus.Channel.Base channel = Devices.Common.CAN_Channel;

            if (!channel.TransmitData((uint)Devices.Definitions.CAN_Id.WRITE_ENGINE, request))
            {
                return null;
            }

            while (true)
            {
                byte[] response = channel.Wait_For_Data((uint)Devices.Definitions.CAN_Id.READ_ENGINE, cancel);
                if (response == null)
                {
                    return null;
                }

                if (response.Length == 8 && response[1] == request[1] && response[2] == request[2] && response[3] == request[3])
                {
                    if (response[0] == 0x80)
                    {
                        string code = Utility.HexConverter.BytesToText(response.Reverse().Take(4).ToArray());
                        State.AddErrMessage(string.Format(Localization.Manager.GetText("SDO_error_bytes_0"), code));
                        AccessHistory.Log.Error(string.Format("SDO error bytes: '{0}'", code));
                    }
                    return response;
                }
            }
        }

        #endregion
    }
}
