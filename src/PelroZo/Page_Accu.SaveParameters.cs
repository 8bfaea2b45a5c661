/*
 * Saves the battery parameters last read into _parameters_read to a JSON file the user picks,
 * together with the values currently entered in several controls on the page. The click handler
 * first copies each read parameter into a working dictionary. It splits the BMS, voltage, current,
 * temperature and hardware state words into one Bit entry per flag, and then appends the control
 * values. Each entry is then turned into text by its own ToString. Error entries are paired with
 * the ErrorSeconds entry of the same index, and the resulting name-to-text map is written as
 * indented JSON. Exceptions raised while building or writing are shown in an error box, not
 * rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Gui.Forms.Accu;

namespace PelroZo
{
    public partial class Page_Accu : Gui.Controls.PageControl
    {
        /// <summary>
        /// Runs only once parameters have been read. A null _parameters_read stops here with an
        /// error, while an empty dictionary still gets through and saves just the control values.
        /// </summary>
        private void button_save_accu_parameter_Click(object sender, EventArgs e)
        {
            if (_parameters_read == null)
            {
                Gui.Notify.MsgBox.Error("No parameters to save!");
                return;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Fallback used in the suggested file name when the read parameters carry no "Serial
            // Number" entry.
            string serialNumber = "Unknown";

            if (_parameters_read.ContainsKey("Serial Number"))
            {
                serialNumber = _parameters_read["Serial Number"].ToString();
            }

            // Suggested name is serial, then the current local date as year.month.day, then
            // "_Parameter.json". For example, serial 1234 gives
            // "1234_<year>.<month>.<day>_Parameter.json".
            string filename = string.Format("{0}_{1}_Parameter.json", serialNumber, DateTime.Now.ToString("yyyy.MM.dd"));
            // Limits the dialog to .json files. The description and pattern are both
            // "*.json"-based, so the save box lists only JSON files.
            saveFileDialog.Filter = string.Format("(.json)|*.json");
            saveFileDialog.FileName = filename;

            // Cancelling the dialog leaves the handler without writing anything or showing a
            // message.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog.FileName != string.Empty)
                {
                    // Everything from here to the write runs inside this try block. Duplicate
                    // keys, missing state bits and failed casts all end in the catch below. The
                    // file is written only as the last step, so a failure leaves no partial file.
                    try
                    {
                        // Holds the raw values keyed by name. Add throws on a duplicate key, so a
                        // read parameter whose name matches a derived name (for example
                        // "Beep_On_Time" or "BMS_State_FETCharge") aborts the save.
                        Dictionary<string, Raw> save_params = new Dictionary<string, Raw>();

                        // Finds the ErrorSeconds entry with the given index in save_params. It is
                        // only called after the dictionary is complete, so it sees every entry. It
                        // returns null when no entry matches.
                        ErrorSeconds GetErrorSeconds(byte index)
                        {

                            // Matches the exact type only, so subclasses of ErrorSeconds are not
                            // found. The whole dictionary is scanned on every call, once per Error
                            // entry.
                            var list = save_params.ToList().Where(pb => pb.Value.GetType() == typeof(ErrorSeconds)).Select(pw => (ErrorSeconds)pw.Value).ToList();

                            if (list == null)
                            {
                                return null;
                            }

                            // The first entry with a matching Index wins if several share it; none
                            // gives null.
                            return list.Where(ss => ss.Index == index).FirstOrDefault();
                        }

                        // Each read parameter is copied first, and its derived flag entries are
                        // added straight after it.
                        foreach (var parameter in _parameters_read)
                        {
                            #region short version
                            // The packed value is kept as well as the individual flags split out
                            // of it below.
                            save_params.Add(parameter.Key, parameter.Value);

                            if (parameter.Key == "BMS State")
                            {


                                // BitArray numbers bits from the least significant bit of byte 0,
                                // so bit 8 is the lowest bit of byte 1. For example, a first byte
                                // of 0x03 sets bits 0 and 1, giving FETDischarge = 1 and FETCharge
                                // = 1. Bit 31 needs at least four bytes; fewer throw
                                // ArgumentOutOfRangeException, which the catch reports. Indices
                                // not listed, such as 6 or 8 to 11, are not saved as separate
                                // flags.
                                BitArray bitArray_1 = new BitArray(_parameters_read["BMS State"].Bytes);
                                // Each flag is stored as a one-byte Bit holding 0 or 1.
                                save_params.Add("BMS_State_FETDischarge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[0] ? 1 : 0) } });
                                save_params.Add("BMS_State_FETCharge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[1] ? 1 : 0) } });
                                save_params.Add("BMS_State_Predischarge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[2] ? 1 : 0) } });
                                save_params.Add("BMS_State_Precharge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[3] ? 1 : 0) } });
                                save_params.Add("BMS_State_BatteryCharging", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[4] ? 1 : 0) } });
                                save_params.Add("BMS_State_BatteryDischarging", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[5] ? 1 : 0) } });
                                save_params.Add("BMS_State_BalancingActive", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[7] ? 1 : 0) } });
                                save_params.Add("BMS_State_FunctionalStateFETCharge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[12] ? 1 : 0) } });
                                save_params.Add("BMS_State_FunctionalStateFETDischarge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[13] ? 1 : 0) } });
                                save_params.Add("BMS_State_SafetyStateFETCharge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[14] ? 1 : 0) } });
                                save_params.Add("BMS_State_SafetyStateFETDischarge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[15] ? 1 : 0) } });
                                save_params.Add("BMS_State_FunctionalStateFETPredischarge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[16] ? 1 : 0) } });
                                save_params.Add("BMS_State_SafetyStateFETPredischarge", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[17] ? 1 : 0) } });
                                save_params.Add("BMS_State_CapacityLearningCycle", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[20] ? 1 : 0) } });
                                save_params.Add("BMS_State_BatteryRelaxed", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[21] ? 1 : 0) } });
                                save_params.Add("BMS_State_BatteryFullyDischarged", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[22] ? 1 : 0) } });
                                save_params.Add("BMS_State_BatteryFullyCharged", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[23] ? 1 : 0) } });
                                save_params.Add("BMS_State_FastChargeStateTimeout", new Bit() { Bytes = new byte[] { (byte)(bitArray_1[31] ? 1 : 0) } });
                            }

                            if (parameter.Key == "Voltage State")
                            {
                                // The highest voltage flag read is bit 23, so this state needs at
                                // least three bytes.
                                BitArray bitArray_2 = new BitArray(_parameters_read["Voltage State"].Bytes);
                                save_params.Add("Voltage_State_ImplausibleVoltageCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[2] ? 1 : 0) } });
                                save_params.Add("Voltage_State_ImplausibleVoltageBattery", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[3] ? 1 : 0) } });
                                save_params.Add("Voltage_State_ShutdownvoltageCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[6] ? 1 : 0) } });
                                save_params.Add("Voltage_State_DeepvoltageCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[7] ? 1 : 0) } });
                                save_params.Add("Voltage_State_UndervoltagePackOut", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[10] ? 1 : 0) } });
                                save_params.Add("Voltage_State_OvervoltagePackOut", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[11] ? 1 : 0) } });
                                save_params.Add("Voltage_State_UndervoltageBattery", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[14] ? 1 : 0) } });
                                save_params.Add("Voltage_State_OvervoltageBattery", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[15] ? 1 : 0) } });
                                save_params.Add("Voltage_State_UndervoltageAFECell", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[17] ? 1 : 0) } });
                                save_params.Add("Voltage_State_Undervoltage2Cell", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[18] ? 1 : 0) } });
                                save_params.Add("Voltage_State_Undervoltage1Cell", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[19] ? 1 : 0) } });
                                save_params.Add("Voltage_State_OvervoltageAFECell", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[21] ? 1 : 0) } });
                                save_params.Add("Voltage_State_Overvoltage2Cell", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[22] ? 1 : 0) } });
                                save_params.Add("Voltage_State_Overvoltage1Cell", new Bit() { Bytes = new byte[] { (byte)(bitArray_2[23] ? 1 : 0) } });
                            }

                            if (parameter.Key == "Current State")
                            {
                                // The current flags reach bit 15, so two bytes are enough here.
                                BitArray bitArray_3 = new BitArray(_parameters_read["Current State"].Bytes);
                                save_params.Add("Current_State_ImplausibleCurrent", new Bit() { Bytes = new byte[] { (byte)(bitArray_3[3] ? 1 : 0) } });
                                save_params.Add("Current_State_ShortcircuitDischargeAFE", new Bit() { Bytes = new byte[] { (byte)(bitArray_3[7] ? 1 : 0) } });
                                save_params.Add("Current_State_OvercurrentDischargeAFE", new Bit() { Bytes = new byte[] { (byte)(bitArray_3[8] ? 1 : 0) } });
                                save_params.Add("Current_State_OvercurrentDischarge3", new Bit() { Bytes = new byte[] { (byte)(bitArray_3[9] ? 1 : 0) } });
                                save_params.Add("Current_State_OvercurrentDischarge2", new Bit() { Bytes = new byte[] { (byte)(bitArray_3[10] ? 1 : 0) } });
                                save_params.Add("Current_State_OvercurrentDischarge1", new Bit() { Bytes = new byte[] { (byte)(bitArray_3[11] ? 1 : 0) } });
                                save_params.Add("Current_State_OvercurrentCharge2", new Bit() { Bytes = new byte[] { (byte)(bitArray_3[14] ? 1 : 0) } });
                                save_params.Add("Current_State_OvercurrentCharge1", new Bit() { Bytes = new byte[] { (byte)(bitArray_3[15] ? 1 : 0) } });
                            }

                            if (parameter.Key == "Temperature State")
                            {
                                // The temperature flags go up to bit 23, which needs three bytes.
                                // Each under/over pair sits on adjacent bits.
                                BitArray bitArray_4 = new BitArray(_parameters_read["Temperature State"].Bytes);
                                save_params.Add("Temperature_State_UndertemperatureShunt", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[2] ? 1 : 0) } });
                                save_params.Add("Temperature_State_OvertemperatureShunt", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[3] ? 1 : 0) } });
                                save_params.Add("Temperature_State_UndertemperatureMosfet", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[4] ? 1 : 0) } });
                                save_params.Add("Temperature_State_OvertemperatureMosfet", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[5] ? 1 : 0) } });
                                save_params.Add("Temperature_State_UndertemperatureAFE", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[8] ? 1 : 0) } });
                                save_params.Add("Temperature_State_OvertemperatureAFE", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[9] ? 1 : 0) } });
                                save_params.Add("Temperature_State_Undertemperature_uC", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[10] ? 1 : 0) } });
                                save_params.Add("Temperature_State_Overtemperature_uC", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[11] ? 1 : 0) } });
                                save_params.Add("Temperature_State_UndertemperatureCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[14] ? 1 : 0) } });
                                save_params.Add("Temperature_State_OvertemperatureCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[15] ? 1 : 0) } });
                                save_params.Add("Temperature_State_UndertemperatureDischargeCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[18] ? 1 : 0) } });
                                save_params.Add("Temperature_State_OvertemperatureDischargeCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[19] ? 1 : 0) } });
                                save_params.Add("Temperature_State_UndertemperatureChargeCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[22] ? 1 : 0) } });
                                save_params.Add("Temperature_State_OvertemperatureChargeCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_4[23] ? 1 : 0) } });
                            }

                            if (parameter.Key == "Hardware State")
                            {
                                // The hardware flags read go up to bit 17, so at least three bytes
                                // are needed.
                                BitArray bitArray_5 = new BitArray(_parameters_read["Hardware State"].Bytes);
                                save_params.Add("Hardware_State_BadConnectionTemperature", new Bit() { Bytes = new byte[] { (byte)(bitArray_5[2] ? 1 : 0) } });
                                save_params.Add("Hardware_State_BadConnectionCell", new Bit() { Bytes = new byte[] { (byte)(bitArray_5[3] ? 1 : 0) } });
                                save_params.Add("Hardware_State_WrongCellcount", new Bit() { Bytes = new byte[] { (byte)(bitArray_5[7] ? 1 : 0) } });
                                save_params.Add("Hardware_State_Supply3V3Failure", new Bit() { Bytes = new byte[] { (byte)(bitArray_5[12] ? 1 : 0) } });
                                save_params.Add("Hardware_State_Supply5VFailure", new Bit() { Bytes = new byte[] { (byte)(bitArray_5[13] ? 1 : 0) } });
                                save_params.Add("Hardware_State_CommunicationBQ769X0Fail", new Bit() { Bytes = new byte[] { (byte)(bitArray_5[16] ? 1 : 0) } });
                                save_params.Add("Hardware_State_CommunicationLIS2DHFail", new Bit() { Bytes = new byte[] { (byte)(bitArray_5[17] ? 1 : 0) } });
                            }
                            #endregion
                        }

                        #region long version
                        // The settings come from the page's controls, not from _parameters_read.
                        // Each one is added only when its control holds a value. List selections
                        // are stored as their selected text in the platform default encoding.
                        if (!parameterList_accu_beep_on_deep_discharge.Have_NoValue())
                        {
                            save_params.Add("Beep_On_Deep_Discharge", new Gui.Forms.Accu.String() { Bytes = System.Text.Encoding.Default.GetBytes(parameterList_accu_beep_on_deep_discharge.SelectedText()) });
                        }
                        if (!parameterList_accu_can_resistor_active.Have_NoValue())
                        {
                            save_params.Add("CAN_Resistor_Active", new Gui.Forms.Accu.String() { Bytes = System.Text.Encoding.Default.GetBytes(parameterList_accu_can_resistor_active.SelectedText()) });
                        }
                        if (!parameterList_accu_tm_supply_active.Have_NoValue())
                        {
                            save_params.Add("TM_Supply_Active", new Gui.Forms.Accu.String() { Bytes = System.Text.Encoding.Default.GetBytes(parameterList_accu_tm_supply_active.SelectedText()) });
                        }
                        if (!parameterList_accu_tm_supply_deactivated_for_10_s.Have_NoValue())
                        {
                            save_params.Add("TM_Supply_Deactivated_For_10_Seconds", new Gui.Forms.Accu.String() { Bytes = System.Text.Encoding.Default.GetBytes(parameterList_accu_tm_supply_deactivated_for_10_s.SelectedText()) });
                        }
                        if (!parameterList_accu_admin_discharge_lock.Have_NoValue())
                        {
                            save_params.Add("Admin_Discharge_Lock", new Gui.Forms.Accu.String() { Bytes = System.Text.Encoding.Default.GetBytes(parameterList_accu_admin_discharge_lock.SelectedText()) });
                        }
						
						// The cast to byte keeps only the low eight bits, so an entered 300 would
						// be saved as 44 (300 - 256).
						if (!intParameterInput_accu_beep_on_time.Have_NoValue())
                        {
                            save_params.Add("Beep_On_Time", new Gui.Forms.Accu.Byte() { Bytes = new byte[] { (byte)intParameterInput_accu_beep_on_time._Value } });
                        }
                        if (!intParameterInput_accu_text_time.Have_NoValue())
                        {
                            // These inputs go up to 65535 and are read as UInt16, so they are
                            // saved unsigned. The two bytes follow the machine's byte order,
                            // which is little-endian on Windows.
                            save_params.Add("Text_Time", new Gui.Forms.Accu.UInt16() { Bytes = BitConverter.GetBytes((ushort)intParameterInput_accu_text_time._Value) });
                        }
                        // Same unsigned 16-bit packing as Text_Time, applied to the fast-charge
                        // period.
                        if (!intParameterInput_accu_charge_fast_period.Have_NoValue())
                        {
                            save_params.Add("Charge_Fast_Period", new Gui.Forms.Accu.UInt16() { Bytes = BitConverter.GetBytes((ushort)intParameterInput_accu_charge_fast_period._Value) });
                        }
                        if (!intParameterInput_accu_charge_current_fast.Have_NoValue())
                        {
                            save_params.Add("Charge_Current_Fast", new Gui.Forms.Accu.UInt16() { Bytes = BitConverter.GetBytes((ushort)intParameterInput_accu_charge_current_fast._Value) });
                        }
                        if (!intParameterInput_accu_charge_fast_max_capacity.Have_NoValue())
                        {
                            save_params.Add("Charge_Fast_Max_Capacity", new Gui.Forms.Accu.UInt16() { Bytes = BitConverter.GetBytes((ushort)intParameterInput_accu_charge_fast_max_capacity._Value) });
                        }
                        if (!intParameterInput_accu_charge_current_max.Have_NoValue())
                        {
                            save_params.Add("Charge_Current_Max", new Gui.Forms.Accu.UInt16() { Bytes = BitConverter.GetBytes((ushort)intParameterInput_accu_charge_current_max._Value) });
                        }
                        // Stored as a single byte like Beep_On_Time, so values above 255 wrap in
                        // the same way.
                        if (!intParameterInput_accu_max_charge_percentage.Have_NoValue())
                        {
                            save_params.Add("Max_Charge_Percentage", new Gui.Forms.Accu.Byte() { Bytes = new byte[] { (byte)intParameterInput_accu_max_charge_percentage._Value } });
                        }
                        // Always added, whether or not the lightstrip controls were touched. R =
                        // 255, G = 0, B = 16 and time = 100 give "R:255, G:0, B:16,
                        // Lighting-Time:100". Converting a decimal to byte or short throws
                        // OverflowException when out of range, which the catch reports.
                        save_params.Add("Battery_Lightstrip_Command", new Gui.Forms.Accu.String() { Bytes = System.Text.Encoding.Default.GetBytes(string.Format("R:{0}, G:{1}, B:{2}, Lighting-Time:{3}", (byte)numericUpDown_accu_lightstrip_cmd_R.Value, (byte)numericUpDown_accu_lightstrip_cmd_G.Value, (byte)numericUpDown_accu_lightstrip_cmd_B.Value, (short)numericUpDown_accu_lightstrip_cmd_lighting_time.Value)) });
                        // The four boxes are joined without separators, so an empty box shortens
                        // the string. For example, "A", "", "C" and "D" give "ACD".
                        save_params.Add("Four_Characters_For_Display", new Gui.Forms.Accu.String() { Bytes = System.Text.Encoding.Default.GetBytes(textBox_accu_four_char_display_1.Text + textBox_accu_four_char_display_2.Text + textBox_accu_four_char_display_3.Text + textBox_accu_four_char_display_4.Text) });
                        #endregion


                        // Name-to-text map that is actually serialized. The raw byte values in
                        // save_params never reach the file directly.
                        Dictionary<string, string> parameter_names = new Dictionary<string, string>();

                        foreach (var parameter in save_params)
                        {
                            // The type tests use exact runtime types. ErrorSeconds entries are not
                            // written under their own keys; their content only reaches the file
                            // through the matching Error entry.
                            if (parameter.Value.GetType() == typeof(ErrorSeconds))
                            {
                                // do not save here
                                continue;
                            }
                            else if (parameter.Value.GetType() == typeof(Error))
                            {
                                Error error = (Error)parameter.Value;
                                if (error != null)
                                {
                                    // The Error is formatted together with the ErrorSeconds of the
                                    // same Index, or with null when GetErrorSeconds finds none.
                                    parameter_names.Add(parameter.Key, error.ToString(GetErrorSeconds(error.Index)));
                                }
                                else
                                {
                                    parameter_names.Add(parameter.Key, parameter.Value.ToString());
                                }
                            }
                            else
                            {
                                // Bits, strings, numbers and any other type all use their own
                                // ToString for the saved text.
                                parameter_names.Add(parameter.Key, parameter.Value.ToString());
                            }
                        }

                        // Newtonsoft writes the string dictionary as one JSON object, with one
                        // property per key, indented. WriteAllText replaces any existing file at
                        // that path.
                        File.WriteAllText(saveFileDialog.FileName, Newtonsoft.Json.JsonConvert.SerializeObject(parameter_names, Newtonsoft.Json.Formatting.Indented));
                        // The success text is looked up by key through the localization manager.
                        Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_written"));
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is shown; the stack trace and exception type
                        // are not kept.
                        Gui.Notify.MsgBox.Error(ex.Message);
                    }
                }
            }
        }
    }
}
