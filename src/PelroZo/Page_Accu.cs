/*
 * Reads and writes a battery pack's settings and its diagnostic parameter list through
 * Devices.Common.Accu, and shows them in this page's controls. The read handler first asks for the
 * pack software version. That answer decides whether subindex 0x0C/04 is read and which error and
 * warning record types the list stores. The handler then fills the settings controls and the
 * lightstrip and four-character fields, and finally rebuilds _parameters_read from several hundred
 * single reads. Its two local helpers share a consecutive-failure counter, a progress counter and
 * a results dictionary, so every call is awaited before the next one starts. The three write
 * handlers all go through Run_Accu_Write and Write_Accu_Parameter, which record each outcome for
 * the same UploadResults summary dialog the read shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gui;
using Utility;
using Devices;
using System.Text;
using Gui.Notify;
using Localization;
using Gui.Controls;
using Gui.Forms;

namespace PelroZo
{
    public partial class Page_Accu : PageControl
    {
        /// <summary>
        /// The diagnostic parameter list of the last read, by name. Null until a read has reached
        /// the list; shown by button_Parameter_List and saved by button_save_accu_parameter.
        /// </summary>
        private Dictionary<string, Gui.Forms.Accu.Raw> _parameters_read = null;

        public Page_Accu()
        {
            // Creates the designer controls; it has to run before the Set_NoValue calls below,
            // which use those controls.
            InitializeComponent();

            // Every setting starts without a value, so nothing is written or saved until a read
            // or user input.
            parameterList_accu_beep_on_deep_discharge.Set_NoValue();
            parameterList_accu_can_resistor_active.Set_NoValue();
            parameterList_accu_tm_supply_active.Set_NoValue();
            parameterList_accu_tm_supply_deactivated_for_10_s.Set_NoValue();
            parameterList_accu_admin_discharge_lock.Set_NoValue();
            intParameterInput_accu_beep_on_time.Set_NoValue();
            intParameterInput_accu_text_time.Set_NoValue();
            intParameterInput_accu_charge_fast_period.Set_NoValue();
            intParameterInput_accu_charge_current_fast.Set_NoValue();
            intParameterInput_accu_charge_fast_max_capacity.Set_NoValue();
            intParameterInput_accu_charge_current_max.Set_NoValue();
            intParameterInput_accu_max_charge_percentage.Set_NoValue();
        }

        private void Page_Accu_Load(object sender, EventArgs e)
        {
            // Applies the current language to this page's controls, keyed by the page's runtime
            // type.
            Localization.Manager.Set_Control_Language(this, GetType());
        }

        /// <summary>
        /// The bus buttons are enabled only in Interface_Initialised, following the GUI policy.
        /// Save and the parameter list need no bus and also follow the policy in Initialised. The
        /// busy, update, trace and watching states disable all six; states not listed leave them
        /// as they are. A call from another thread is marshalled to the UI thread.
        /// </summary>
        public void Layout_Changed(Gui.LayoutState state)
        {
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has run this same method with the same state,
                // so the caller returns only after the buttons are set.
                Invoke(new Action<Gui.LayoutState>(Layout_Changed), state);
                return;
            }

            switch (state)
            {
                // Unknown and UserLoggedIn share this group with the busy, update and trace
                // states, so those two states also leave all six buttons off.
                case LayoutState.Unknown:
                case LayoutState.Device_Busy:
                case LayoutState.UserLoggedIn:
                case LayoutState.Speedometer_Updates:
                case LayoutState.Speedometer_Version_Request:
                case LayoutState.ECU_A_Updates:
                case LayoutState.ECU_B_Updates:
                case LayoutState.Tel_Mod_Updates:
                case LayoutState.Accu_Updates:
                case LayoutState.Accu_Display_Updates:
                case LayoutState.TopCase_Updates:
                case LayoutState.CUOBD_Updates:
                case LayoutState.Device_Updates:
                case LayoutState.Learn_Engine:
                case LayoutState.Engine_Updates:
                case LayoutState.CAN_Trace_Run:
                case LayoutState.CAN_Trace_Pause:
                case LayoutState.Scooter_State_Watching:
                    button_read_accu_parameter.Enabled = false;
                    button_write_accu_parameter.Enabled = false;
                    button_write_accu_four_char.Enabled = false;
                    button_write_accu_lightstrip.Enabled = false;
                    button_save_accu_parameter.Enabled = false;
                    button_Parameter_List.Enabled = false;
                    break;

                case LayoutState.Initialised:
                    button_read_accu_parameter.Enabled = false;
                    button_write_accu_parameter.Enabled = false;
                    button_write_accu_four_char.Enabled = false;
                    button_write_accu_lightstrip.Enabled = false;
                    button_save_accu_parameter.Enabled = Security.GuiPolicy.Manager.Enable(this, button_save_accu_parameter);
                    button_Parameter_List.Enabled = Security.GuiPolicy.Manager.Enable(this, button_Parameter_List);
                    break;

                case LayoutState.Interface_Initialised:
                    button_read_accu_parameter.Enabled = Security.GuiPolicy.Manager.Enable(this, button_read_accu_parameter);
                    button_write_accu_parameter.Enabled = Security.GuiPolicy.Manager.Enable(this, button_write_accu_parameter);
                    button_write_accu_four_char.Enabled = Security.GuiPolicy.Manager.Enable(this, button_write_accu_four_char);
                    button_write_accu_lightstrip.Enabled = Security.GuiPolicy.Manager.Enable(this, button_write_accu_lightstrip);
                    button_save_accu_parameter.Enabled = Security.GuiPolicy.Manager.Enable(this, button_save_accu_parameter);
                    button_Parameter_List.Enabled = Security.GuiPolicy.Manager.Enable(this, button_Parameter_List);
                    break;
            }
        }

        /// <summary>
        /// Reads every setting shown on the page and then the full parameter list, one request at a
        /// time. Each await resumes on the UI thread, so the controls are set directly and the
        /// Sleep(10) pauses run there too. In the settings part, a cancel or the failure limit ends
        /// the whole run, while other failures only clear the affected control. In the list part
        /// any exception ends the run, and the summary dialog appears only after the last list
        /// entry has been stored.
        /// </summary>
        private async void button_read_accu_parameter_Click(object sender, EventArgs e)
        {
            // Turns false when a Read_Accu_Parameter call gives up after its ten attempts, the
            // version read before the list included; it becomes the 'Parameter List' entry of the
            // summary.
            bool read_parameter_list_success = true;

            Devices.Common.CAN_Channel.Clear_FIFO();
            // Accu_Updates is one of the states for which Layout_Changed turns all six buttons
            // off; the finally block at the end releases it on every exit path, a cancel included.
            Layout_Mgr.Current.Set(LayoutState.Accu_Updates);

            // A fresh source for each run replaces the shared one in UserAction.Common; only a
            // cancel on this new source reaches CancelToken, and tokens from earlier runs do not
            // affect it.
            UserAction.Common.Accu_TokenSource = new System.Threading.CancellationTokenSource();
            var CancelToken = UserAction.Common.Accu_TokenSource.Token;

            // Collects one entry per setting read, keyed by a text that includes the value and
            // mapped to success; UploadResults shows it at the end. Add throws on a duplicate key.
            // Failure entries use a key without a value, which differs from the success key for
            // the same text.
            Dictionary<string, bool> results = new Dictionary<string, bool>();

            // Progress
            double param_nr = 0;
            // Fixed denominator for the status progress bar; param_nr is raised once per read
            // step, and the finally block resets the bar to 0 of 100.
            double param_count = 961;            

            // Counts failed reads in a row across both helpers; a successful answer in either
            // helper sets it back to 0.
            int failed_reads = 0;
            // Both helpers test with '> failed_reads_max', so the 31st failure in a row ends the
            // run: after 30 failures the counter holds 30, and the next one makes it 31.
            int failed_reads_max = 30;

            // The helpers below share failed_reads, param_nr and results, so calls must run one
            // after another, since the dictionary is not thread-safe and a duplicate key makes Add
            // throw.

            Task<int> Read_Accu_Integer_Parameter(short param_index, byte param_subindex, string param_text, CancellationToken cancel)
            {
                // The pack request runs on a pool thread and the handler awaits the task; because
                // each call is awaited before the next, only one task at a time touches
                // failed_reads, param_nr and results.
                return Task.Run(() =>
                {
                    // Every exception inside this try passes through the catch below, which logs
                    // it, adds a failure entry and counts it. This includes the null answer and
                    // the cancel exception.
                    try
                    {
                        // Check if the task has been cancelled, hand over exception if so
                        try { cancel.ThrowIfCancellationRequested(); }
                        catch { failed_reads = 0; throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled")); }

                        // Read value
                        byte[] param = Devices.Common.Accu.Read_Parameter(param_index, param_subindex);

                        // Convert value and append result
                        int valueInt = 0;
                        // Only a non-null answer gets a value; null is turned into an exception in
                        // the else branch so it is handled like any other failure.
                        if (param != null)
                        {
                            // The answer length picks the width. Lengths not listed here, such as
                            // 0 or 6 and more, leave valueInt at 0 and still count as a success.
                            switch (param.Length)
                            {
                                case 1:
                                    valueInt = param[0];
                                    break;

                                case 2:
                                case 3:
                                    // Two or three bytes give the first two as an unsigned 16-bit
                                    // number in the machine's byte order. On a little-endian
                                    // machine the answer 34 12 gives 0x1234, which is 4660. A
                                    // third byte is ignored.
                                    valueInt = BitConverter.ToUInt16(param.ToArray(), 0);
                                    break;

                                case 4:
                                case 5:
                                    // Four or five bytes give the first four as a signed 32-bit
                                    // number, so 01 00 00 80 becomes 0x80000001, a negative int; a
                                    // fifth byte is ignored.
                                    valueInt = BitConverter.ToInt32(param.ToArray(), 0);
                                    break;
                            }

                            // Every answer of exactly four bytes is logged as four ASCII
                            // characters instead of a number, such as the display characters of
                            // 0x0F/02 read further down.
                            if (param.Length == 4)
                            {
                                // Turning valueInt back into bytes gives the answer bytes again,
                                // and reversing them puts the last answer byte first. The answer
                                // 44 43 42 41 becomes 41 42 43 44 and is logged as 'ABCD'. Bytes
                                // above 0x7F show as '?' in ASCII decoding.
                                byte[] result = BitConverter.GetBytes(valueInt).Reverse().ToArray();
                                results.Add($"Parameter '{param_text} {Encoding.ASCII.GetString(new byte[] { result[0] })}" +
                                    $"{Encoding.ASCII.GetString(new byte[] { result[1] })}" +
                                    $"{Encoding.ASCII.GetString(new byte[] { result[2] })}" +
                                    $"{Encoding.ASCII.GetString(new byte[] { result[3] })}'.", true);
                            }

                            else
                            {
                                // Other lengths log the decoded number after the parameter text,
                                // so the answer 34 12 is logged as 4660.
                                results.Add($"Parameter '{param_text} {valueInt.ToString()}'.", true);
                            }
                            // A good answer ends the run of consecutive failures, including
                            // failures that Read_Accu_Parameter added.
                            failed_reads = 0;
                        }
                        else
                        {
                            // The catch below treats this like a failed request: it is logged,
                            // recorded as false and counted.
                            throw new Exception("Null_Answer");
                        }

                        return valueInt;
                    }
                    catch (Exception ex)
                    {
                        // Logs the parameter text with the exception message; for a cancel the
                        // message is the localized Action_canceled text thrown above.
                        Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                        results.Add($"Parameter '{param_text}'.", false);
                        // Example: after 30 failures in a row the counter is 30; the next failure
                        // raises it to 31, which is above 30. The counter is then reset and the
                        // run ends with OperationCanceledException, which the callers pass on.
                        if (++failed_reads > failed_reads_max)
                        {
                            failed_reads = 0;
                            throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled") + " " + Localization.Manager.GetText("Too_many_failed_read_attempts_one_after_another"));
                        }
                        else
                        {
                            // Below the limit the original exception goes on to the caller, which
                            // clears its own control. The caller continues with the next setting
                            // unless the exception is exactly an OperationCanceledException.
                            throw ex;
                        }
                    }
                    finally
                    {
                        // Runs on success and failure alike, so every settings read moves the
                        // progress bar by one.
                        param_nr++;
                        Gui.Notify.State.SetProgress((int)param_nr, (int)param_count);
                    }
                });
            }

            // Reads one list entry with up to ten attempts and returns the answer bytes, or null
            // when all attempts failed. Unlike the integer helper it never adds to results. Giving
            // up only clears read_parameter_list_success and counts one consecutive failure, and
            // the caller stores the null bytes as they are.
            Task<byte[]> Read_Accu_Parameter(short param_index, byte param_subindex, string param_text, CancellationToken cancel)
            {
                return Task.Run(() =>
                {
                    // Create result variable
                    byte[] param = null;
                    // Attempts made for this parameter; a null answer and an exception from
                    // Read_Parameter each count as one.
                    int counter = 0;
                    int counter_max = 10;

                    // The loop ends by break on the first non-null answer or after the tenth
                    // failed attempt; the cancel check at its end is reached only after a failed
                    // attempt that was not the tenth.
                    while (true)
                    {
                        // Read bytes
                        try
                        {
                            // This is the three-argument Read_Parameter with 100L; the integer
                            // helper and the lightstrip read use the two-argument form.
                            param = Devices.Common.Accu.Read_Parameter(param_index, param_subindex, 100L);
                            if (param == null)
                            {
                                // No answer: the attempt is counted and the loop tries again after
                                // the cancel check.
                                counter++;
                            }

                            // Reset counters if message is received
                            else { failed_reads = 0; break; }
                        }

                        // Evaluate exceptions
                        catch (Exception ex)
                        {
                            // Each attempt that throws logs its own error line, so one parameter
                            // can log up to ten.
                            Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                            counter++;
                        }

                        // Stop if counter punches max
                        if (counter >= counter_max)
                        {
                            // After ten attempts the list is marked incomplete, the
                            // consecutive-failure counter goes up by one, and param stays null for
                            // the caller to store.
                            read_parameter_list_success = false;
                            failed_reads++;
                            break;
                        }

                        // Check if the task has been cancelled, hand over exception if so
                        cancel.ThrowIfCancellationRequested();
                        // Check if the task has been cancelled, hand over exception if so
                        try { cancel.ThrowIfCancellationRequested(); }
                        catch { read_parameter_list_success = false; throw new Exception(Localization.Manager.GetText("Action_canceled")); }
                    }

                    // Checked after every call, success included. A success sets the counter to 0,
                    // so this ends the run only after 31 failures in a row, counting those of the
                    // integer helper. The exception here is a plain Exception, not
                    // OperationCanceledException.
                    if (failed_reads > failed_reads_max)
                    {
                        throw new Exception(Localization.Manager.GetText("Action_canceled") + " " + Localization.Manager.GetText("Too_many_failed_read_attempts_one_after_another"));
                    }

                    // Increment progress
                    param_nr++;
                    // Progress moves only when the call returns normally; the cancel and limit
                    // exceptions leave it unchanged.
                    Gui.Notify.State.SetProgress((int)param_nr, (int)param_count);


                    // Return result
                    return param;
                });
            }

            // True when the 0x2080/01 version is 3.21 or higher. System.Version compares each part
            // as a number, so '3.3' counts as older than '3.21' (minor 3 < 21) and '3.100' as
            // newer. A null answer gives false. Text that System.Version cannot parse throws,
            // which ends the whole read in the outer catch.
            async Task<bool> Read_Accu_Softwareversion()
            {
                // Read version bytes
                byte[] param = await Read_Accu_Parameter(0x2080, 0x01, "BMS Software Version", CancelToken);

                // Return result
                return (param != null) && new System.Version(new Gui.Forms.Accu.Version() { Bytes = param }.ToString()) >= new System.Version("3.21");
            }

            // Everything from here runs inside one try, so the finally always releases the layout
            // state and resets the progress bar.
            try
            {
                // Each request is preceded by Sleep(10), which blocks the UI thread for that time
                // because the handler resumes there after every await.
                System.Threading.Thread.Sleep(10);
                // Read first because the answer decides whether 0x0C/04 is read and which error
                // and warning types the list stores.
                bool new_software_version = await Read_Accu_Softwareversion();

                // Shared by the settings reads below; value holds the last decoded integer and
                // value_raw the last raw answer.
                int value = 0;
                byte[] value_raw = null;

                #region Page_Memory
                // Each setting has its own try: a failed read clears only that control. Only an
                // exact OperationCanceledException, from a cancel or the failure limit, is passed
                // up to end the run.
                try
                {
                    System.Threading.Thread.Sleep(10);
                    value = await Read_Accu_Integer_Parameter(0x0C, 0x01, Manager.GetText("Beep_on_deep_discharge"), CancelToken);
                    // Only 0 and 1 are taken as list items; any other value leaves the list
                    // holding whatever it had before this read.
                    if (value == 0 || value == 1) parameterList_accu_beep_on_deep_discharge._Item_Number = value;
                }
                catch (Exception ex)
                {
                    parameterList_accu_beep_on_deep_discharge.Set_NoValue();
                    // GetType() == typeof compares the exact type; the integer helper throws
                    // OperationCanceledException itself for both a cancel and the failure limit.
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                try
                {
                    System.Threading.Thread.Sleep(10);
                    value = await Read_Accu_Integer_Parameter(0x0C, 0x02, Manager.GetText("Battery_CAN_Resistor_Active"), CancelToken);
                    if (value == 0 || value == 1) parameterList_accu_can_resistor_active._Item_Number = value;
                }
                catch (Exception ex)
                {
                    parameterList_accu_can_resistor_active.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                try
                {
                    System.Threading.Thread.Sleep(10);
                    value = await Read_Accu_Integer_Parameter(0x0C, 0x03, Manager.GetText("TM_Supply_Active"), CancelToken);
                    if (value == 0 || value == 1) parameterList_accu_tm_supply_active._Item_Number = value;
                }
                catch (Exception ex)
                {
                    parameterList_accu_tm_supply_active.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                #region Page_Memory_TM_Supply_Deactivated_for_10_seconds
                try
                {
                    // With software 3.21 or higher this subindex is not requested, and the control
                    // is left without a value, which the write button then skips.
                    if (!new_software_version)
                    {
                        System.Threading.Thread.Sleep(10);
                        value = await Read_Accu_Integer_Parameter(0x0C, 0x04, Manager.GetText("TM_Supply_Deactivated_for_10_seconds"), CancelToken);
                        if (value == 0 || value == 1) parameterList_accu_tm_supply_deactivated_for_10_s._Item_Number = value;
                    }
                    else
                    {
                        parameterList_accu_tm_supply_deactivated_for_10_s.Set_NoValue();

                        // The skipped read still moves the progress bar by one, by hand, since no
                        // helper ran.
                        param_nr++;
                        State.SetProgress((int)param_nr, (int)param_count);                        
                    }
                }
                catch (Exception ex)
                {
                    parameterList_accu_tm_supply_deactivated_for_10_s.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }
                #endregion

                try
                {
                    System.Threading.Thread.Sleep(10);
                    value = await Read_Accu_Integer_Parameter(0x11, 0x01, Manager.GetText("Admin_Discharge_Lock_Deactivated"), CancelToken);
                    if (value == 0 || value == 1) parameterList_accu_admin_discharge_lock._Item_Number = value;
                }
                catch (Exception ex)
                {
                    parameterList_accu_admin_discharge_lock.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                try
                {
                    System.Threading.Thread.Sleep(10);
                    value = await Read_Accu_Integer_Parameter(0x0E, 0x01, Manager.GetText("Beep_on_time"), CancelToken);
                    // Numeric settings take the decoded value as it comes, without the 0-or-1
                    // check the lists get.
                    intParameterInput_accu_beep_on_time._Value = value;
                }
                catch (Exception ex)
                {
                    intParameterInput_accu_beep_on_time.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                try
                {
                    System.Threading.Thread.Sleep(10);
                    // The write side sends text time as two bytes; here an answer of any width the
                    // helper decodes is accepted.
                    value = await Read_Accu_Integer_Parameter(0x0F, 0x01, Manager.GetText("Text_Time"), CancelToken);
                    intParameterInput_accu_text_time._Value = value;
                }
                catch (Exception ex)
                {
                    intParameterInput_accu_text_time.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                try
                {
                    System.Threading.Thread.Sleep(10);
                    value = await Read_Accu_Integer_Parameter(0x10, 0x01, Manager.GetText("Charge_fast_period"), CancelToken);
                    intParameterInput_accu_charge_fast_period._Value = value;
                }
                catch (Exception ex)
                {
                    intParameterInput_accu_charge_fast_period.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                try
                {
                    System.Threading.Thread.Sleep(10);
                    value = await Read_Accu_Integer_Parameter(0x10, 0x02, Manager.GetText("Charge_current_fast"), CancelToken);
                    intParameterInput_accu_charge_current_fast._Value = value;
                }
                catch (Exception ex)
                {
                    intParameterInput_accu_charge_current_fast.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                try
                {
                    System.Threading.Thread.Sleep(10);
                    value = await Read_Accu_Integer_Parameter(0x10, 0x03, Manager.GetText("Charge_fast_max_capacity"), CancelToken);
                    intParameterInput_accu_charge_fast_max_capacity._Value = value;
                }
                catch (Exception ex)
                {
                    intParameterInput_accu_charge_fast_max_capacity.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                try
                {
                    System.Threading.Thread.Sleep(10);
                    // Subindex 0x04 of index 0x10 is not read as a setting; it appears only in the
                    // parameter list, as CHARGE_FAST_CAPACITY.
                    value = await Read_Accu_Integer_Parameter(0x10, 0x05, Manager.GetText("Charge_current_max"), CancelToken);
                    intParameterInput_accu_charge_current_max._Value = value;
                }
                catch (Exception ex)
                {
                    intParameterInput_accu_charge_current_max.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }

                #region Page_Memory_Max_Charge_Percentage
                try
                {
                    System.Threading.Thread.Sleep(10);
                    value = await Read_Accu_Integer_Parameter(0x11, 0x02, Manager.GetText("Max_Charge_Percentage"), CancelToken);
                    intParameterInput_accu_max_charge_percentage._Value = value;
                }
                catch (Exception ex)
                {
                    intParameterInput_accu_max_charge_percentage.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }
                #endregion

                System.Threading.Thread.Sleep(10);
                try
                {
                    // Read directly instead of through a helper. It runs on the UI thread with no
                    // retry and is not counted in failed_reads, and its progress step is added by
                    // hand after the try.
                    value_raw = Devices.Common.Accu.Read_Parameter(0x0D, 0x01).Reverse().ToArray();
                    if (value_raw != null)
                        if (value_raw.Length == 5)
                        {
                            // The answer is reversed first, so index 4 is the first answer byte.
                            // Example: the answer FF 00 80 01 F4 reverses to F4 01 80 00 FF. That
                            // gives R 255, G 0 and B 128, and a lighting time of 0x01F4 = 500 from
                            // F4 and 01 read as a little-endian pair.
                            numericUpDown_accu_lightstrip_cmd_R.Value = value_raw[4];
                            numericUpDown_accu_lightstrip_cmd_G.Value = value_raw[3];
                            numericUpDown_accu_lightstrip_cmd_B.Value = value_raw[2];
                            numericUpDown_accu_lightstrip_cmd_lighting_time.Value = BitConverter.ToUInt16(new byte[] { value_raw[0], value_raw[1] }, 0);

                            // Logs the reversed bytes in hex. An answer of any other length sets
                            // nothing and adds no entry, and the controls keep their earlier
                            // values.
                            results.Add(string.Format("Parameter '{0} [{1}]'.", Manager.GetText("Battery_Lightstrip_Command"), HexConverter.BytesToText(value_raw)), true);
                        }
                }
                catch (Exception ex)
                {
                    // Besides a failed request, a byte or time outside a control's Minimum and
                    // Maximum lands here, because assigning Value then throws
                    // ArgumentOutOfRangeException. This catch passes nothing on, so the run
                    // continues.
                    numericUpDown_accu_lightstrip_cmd_R.Text = "";
                    numericUpDown_accu_lightstrip_cmd_G.Text = "";
                    numericUpDown_accu_lightstrip_cmd_B.Text = "";
                    numericUpDown_accu_lightstrip_cmd_lighting_time.Text = "";

                    State.AddErrMessage(string.Format(Manager.GetText("Error_occured_processing_parameter_0_1"), Manager.GetText("Battery_Lightstrip_Command"), ex.Message));

                    results.Add(string.Format("Parameter '{0}'.", Manager.GetText("Battery_Lightstrip_Command")), false);
                }

                // Counted whether or not the lightstrip read worked.
                param_nr++;
                State.SetProgress((int)param_nr, (int)param_count);

                System.Threading.Thread.Sleep(10);

                #region Page_Memory_Four_Characters_for_Display
                try
                {
                    // Read through the integer helper, so a four-byte answer is logged as text
                    // there and arrives here as an int; its byte order is undone below.
                    value = await Read_Accu_Integer_Parameter(0x0F, 0x02, Manager.GetText("Four_Characters_for_Display"), CancelToken);
                    // Same reversal as the helper's logging: the answer 44 43 42 41 gives value
                    // 0x41424344 and the boxes A, B, C, D. A shorter answer leaves the high bytes
                    // at 0, so a two-byte answer fills the first two boxes with the NUL character.
                    var value_bytes = BitConverter.GetBytes(value).Reverse().ToArray();
                    if (value_bytes.Length == 4)
                    {
                        textBox_accu_four_char_display_1.Text = Encoding.ASCII.GetString(new byte[] { value_bytes[0] });
                        textBox_accu_four_char_display_2.Text = Encoding.ASCII.GetString(new byte[] { value_bytes[1] });
                        textBox_accu_four_char_display_3.Text = Encoding.ASCII.GetString(new byte[] { value_bytes[2] });
                        textBox_accu_four_char_display_4.Text = Encoding.ASCII.GetString(new byte[] { value_bytes[3] });
                    }
                    else
                        MsgBox.Error(string.Format(Manager.GetText("The_value_of_the_parameter_0_is_wrong"), Manager.GetText("Four_Characters_for_Display")));
                }
                catch (Exception ex)
                {
                    // A failure empties all four boxes, and the four-character write then refuses
                    // them until four characters are entered.
                    textBox_accu_four_char_display_1.Text = String.Empty;
                    textBox_accu_four_char_display_2.Text = String.Empty;
                    textBox_accu_four_char_display_3.Text = String.Empty;
                    textBox_accu_four_char_display_4.Text = String.Empty;
                    if (ex.GetType() == typeof(OperationCanceledException))
                        throw;
                }
                #endregion Page_Memory_Four_Characters_for_Display
                #endregion Page_Memory

                State.AddMessage("Reading the Parameter-List. Please wait..");
                // Replaced before the first list request, so after a cancel or an error further
                // down the field holds only the entries read so far.
                _parameters_read = new Dictionary<string, Gui.Forms.Accu.Raw>();

                #region Page_ParameterList
                System.Threading.Thread.Sleep(10);
                // Subindex 0 of index 0x01 is the error counter, and the error records follow at
                // subindices 1 to 255. Every list key is fixed text, so a repeated name would make
                // Add throw and end the read.
                value_raw = await Read_Accu_Parameter(0x01, 0x00, "Error Counter", CancelToken);
                _parameters_read.Add("Error Counter", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                // With a byte counter the bound stays at 254: i runs from 0 to 254 and the
                // subindex i + 1 from 1 to 255. After i = 254 the increment gives 255, the test
                // fails and the loop ends.
                for (byte i = 0; i <= 254; i++)
                {
                    System.Threading.Thread.Sleep(10);
                    value_raw = await Read_Accu_Parameter(0x01, (byte)(i + 1), string.Format("Error {0}", (i + 1)), CancelToken);
                    // Software 3.21 or higher stores NewError without an index; older software
                    // stores Error with its zero-based position.
                    if (new_software_version)
                        _parameters_read.Add(string.Format("Error {0}", (i + 1)), new Gui.Forms.Accu.NewError() { Bytes = value_raw });
                    else
                        _parameters_read.Add(string.Format("Error {0}", (i + 1)), new Gui.Forms.Accu.Error() { Bytes = value_raw, Index = i });
                }

                // Only the older format has the per-error seconds at index 0x02, another 255
                // requests; newer software skips them, so its list is shorter.
                if (!new_software_version)
                {
                    for (byte i = 0; i <= 254; i++)
                    {
                        System.Threading.Thread.Sleep(10);
                        value_raw = await Read_Accu_Parameter(0x02, (byte)(i + 1), string.Format("Error {0} Seconds", (i + 1)), CancelToken);
                        _parameters_read.Add(string.Format("Error {0} Seconds", (i + 1)), new Gui.Forms.Accu.ErrorSeconds() { Bytes = value_raw, Index = i });
                    }
                }

                System.Threading.Thread.Sleep(10);
                // Warnings mirror the errors at index 0x03: the counter sits at subindex 0 and the
                // records at 1 to 255, with no seconds table in either format.
                value_raw = await Read_Accu_Parameter(0x03, (byte)0x00, "Warning Counter", CancelToken);
                _parameters_read.Add("Warning Counter", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                for (byte i = 0; i <= 254; i++)
                {
                    System.Threading.Thread.Sleep(10);
                    value_raw = await Read_Accu_Parameter(0x03, (byte)(i + 1), string.Format("Warning {0}", (i + 1)), CancelToken);
                    if (new_software_version)
                        _parameters_read.Add(string.Format("Warning {0}", (i + 1)), new Gui.Forms.Accu.NewWarning() { Bytes = value_raw });
                    else
                        _parameters_read.Add(string.Format("Warning {0}", (i + 1)), new Gui.Forms.Accu.Warning() { Bytes = value_raw });
                }

                System.Threading.Thread.Sleep(10);
                // From here on, single entries are read in a fixed order. Each wraps the answer
                // bytes, possibly null, in a Gui.Forms.Accu type chosen for that parameter, and
                // its key is the same text passed to the helper for logging.
                value_raw = await Read_Accu_Parameter(0x04, 1, "Max Voltage of akkupack since production", CancelToken);
                _parameters_read.Add("Max Voltage of akkupack since production", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x04, 2, "Min Voltage of akkupack since production", CancelToken);
                _parameters_read.Add("Min Voltage of akkupack since production", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x05, 1, "Max Input Current of akkupack since production", CancelToken);
                _parameters_read.Add("Max Input Current of akkupack since production", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x05, 2, "Max Output Current of akkupack since production", CancelToken);
                _parameters_read.Add("Max Output Current of akkupack since production", new Gui.Forms.Accu.Int32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x06, 1, "Over lifetime charge Input capacity", CancelToken);
                _parameters_read.Add("Over lifetime charge Input capacity", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x06, 2, "Over lifetime charge Output capacity", CancelToken);
                _parameters_read.Add("Over lifetime charge Output capacity", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x06, 3, "Over lifetime discharged capacity", CancelToken);
                _parameters_read.Add("Over lifetime discharged capacity", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x07, 1, "Max Temperature of akkupack since production", CancelToken);
                _parameters_read.Add("Max Temperature of akkupack since production", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x07, 2, "Min Temperature of akkupack since production", CancelToken);
                _parameters_read.Add("Min Temperature of akkupack since production", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x09, 1, "Design Capacity", CancelToken);
                _parameters_read.Add("Design Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x09, 2, "Design Voltage", CancelToken);
                _parameters_read.Add("Design Voltage", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x09, 3, "Full available capacity", CancelToken);
                _parameters_read.Add("Full available capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x09, 4, "Full Charge capacity", CancelToken);
                _parameters_read.Add("Full Charge capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x09, 5, "Relative SoC / remaining Capacity (to full charge capacity)", CancelToken);
                _parameters_read.Add("Relative SoC / remaining Capacity (to full charge capacity)", new Gui.Forms.Accu.Byte() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x09, 6, "Absolute SoC / remaining Capacity (to full available capacity)", CancelToken);
                _parameters_read.Add("Absolute SoC / remaining Capacity (to full available capacity)", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x09, 7, "SOH", CancelToken);
                _parameters_read.Add("SOH", new Gui.Forms.Accu.Byte() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0A, 1, "Serial Number", CancelToken);
                _parameters_read.Add("Serial Number", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0A, 2, "Manufacturer", CancelToken);
                _parameters_read.Add("Manufacturer", new Gui.Forms.Accu.Byte() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0A, 3, "ProductionLocation", CancelToken);
                _parameters_read.Add("ProductionLocation", new Gui.Forms.Accu.Byte() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0A, 4, "CellType", CancelToken);
                _parameters_read.Add("CellType", new Gui.Forms.Accu.Byte() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0A, 5, "BMS_SerialNumber", CancelToken);
                _parameters_read.Add("BMS_SerialNumber", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0A, 6, "Timestamp", CancelToken);
                _parameters_read.Add("Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0B, 1, "Max Acceleration", CancelToken);
                _parameters_read.Add("Max Acceleration", new Gui.Forms.Accu.Byte() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0C, 5, "Humidity Sensor Available", CancelToken);
                _parameters_read.Add("Humidity Sensor Available", new Gui.Forms.Accu.Bit() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0C, 6, "Pressure Sensor Available", CancelToken);
                _parameters_read.Add("Pressure Sensor Available", new Gui.Forms.Accu.Bit() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0C, 7, "CAN Resistore Available", CancelToken);
                _parameters_read.Add("CAN Resistore Available", new Gui.Forms.Accu.Bit() { Bytes = value_raw });                

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x0C, 8, "Beeper Available", CancelToken);
                _parameters_read.Add("Beeper Available", new Gui.Forms.Accu.Bit() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                // The same 0x10 values as the numeric settings above, read again in raw form, plus
                // subindex 4, which the settings part does not read.
                value_raw = await Read_Accu_Parameter(0x10, 1, "CHARGE_FAST_PERIOD", CancelToken);
                _parameters_read.Add("CHARGE_FAST_PERIOD", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x10, 2, "CHARGE_CURRENT_FAST", CancelToken);
                _parameters_read.Add("CHARGE_CURRENT_FAST", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x10, 3, "CHARGE_FAST_MAX_CAPACITY", CancelToken);
                _parameters_read.Add("CHARGE_FAST_MAX_CAPACITY", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x10, 4, "CHARGE_FAST_CAPACITY", CancelToken);
                _parameters_read.Add("CHARGE_FAST_CAPACITY", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x10, 5, "CHARGE_CURRENT_MAX", CancelToken);
                _parameters_read.Add("CHARGE_CURRENT_MAX", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x11, 2, "Max Charge Percentage", CancelToken);
                _parameters_read.Add("Max Charge Percentage", new Gui.Forms.Accu.Byte() { Bytes = value_raw });

                // Per-cell minimum and maximum voltages sit at subindices 1 to 14 of 0x20 and
                // 0x21, using the same byte-counter pattern as the error loop.
                for(byte i=0; i <= 13; i++)
                {
                    System.Threading.Thread.Sleep(10);
                    value_raw = await Read_Accu_Parameter(0x20, (byte)(i + 1), string.Format("Min Cell Voltage {0} since production", (i + 1)), CancelToken);
                    _parameters_read.Add(string.Format("Min Cell Voltage {0} since production", (i + 1)), new Gui.Forms.Accu.UInt16() { Bytes = value_raw });
                }
                for (byte i = 0; i <= 13; i++)
                {
                    System.Threading.Thread.Sleep(10);
                    value_raw = await Read_Accu_Parameter(0x21, (byte)(i + 1), string.Format("Max Cell Voltage {0} since production", (i + 1)), CancelToken);
                    _parameters_read.Add(string.Format("Max Cell Voltage {0} since production", (i + 1)), new Gui.Forms.Accu.UInt16() { Bytes = value_raw });
                }

                // Five charging records at 0x30 to 0x34 share the same six subindices: begin
                // timestamp, start temperature, start capacity, end timestamp, end temperature and
                // end capacity.
                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x30, 1, "Last Charging Begin Timestamp", CancelToken);
                _parameters_read.Add("Last Charging Begin Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x30, 2, "Last Charging Start Temperature", CancelToken);
                _parameters_read.Add("Last Charging Start Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x30, 3, "Last Charging Start Capacity", CancelToken);
                _parameters_read.Add("Last Charging Start Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x30, 4, "Last Charging End Timestamp", CancelToken);
                _parameters_read.Add("Last Charging End Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x30, 5, "Last Charging End Temperature", CancelToken);
                _parameters_read.Add("Last Charging End Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x30, 6, "Last Charging End Capacity", CancelToken);
                _parameters_read.Add("Last Charging End Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x31, 1, "Penultimate Charging Begin Timestamp", CancelToken);
                _parameters_read.Add("Penultimate Charging Begin Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x31, 2, "Penultimate Charging Start Temperature", CancelToken);
                _parameters_read.Add("Penultimate Charging Start Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x31, 3, "Penultimate Charging Start Capacity", CancelToken);
                _parameters_read.Add("Penultimate Charging Start Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x31, 4, "Penultimate Charging End Timestamp", CancelToken);
                _parameters_read.Add("Penultimate Charging End Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x31, 5, "Penultimate Charging End Temperature", CancelToken);
                _parameters_read.Add("Penultimate Charging End Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x31, 6, "Penultimate Charging End Capacity", CancelToken);
                _parameters_read.Add("Penultimate Charging End Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x32, 1, "Third Last Charging Begin Timestamp", CancelToken);
                _parameters_read.Add("Third Last Charging Begin Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x32, 2, "Third Last Charging Start Temperature", CancelToken);
                _parameters_read.Add("Third Last Charging Start Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x32, 3, "Third Last Charging Start Capacity", CancelToken);
                _parameters_read.Add("Third Last Charging Start Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x32, 4, "Third Last Charging End Timestamp", CancelToken);
                _parameters_read.Add("Third Last Charging End Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x32, 5, "Third Last Charging End Temperature", CancelToken);
                _parameters_read.Add("Third Last Charging End Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x32, 6, "Third Last Charging End Capacity", CancelToken);
                _parameters_read.Add("Third Last Charging End Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x33, 1, "Fourth Last Charging Begin Timestamp", CancelToken);
                _parameters_read.Add("Fourth Last Charging Begin Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x33, 2, "Fourth Last Charging Start Temperature", CancelToken);
                _parameters_read.Add("Fourth Last Charging Start Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x33, 3, "Fourth Last Charging Start Capacity", CancelToken);
                _parameters_read.Add("Fourth Last Charging Start Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x33, 4, "Fourth Last Charging End Timestamp", CancelToken);
                _parameters_read.Add("Fourth Last Charging End Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x33, 5, "Fourth Last Charging End Temperature", CancelToken);
                _parameters_read.Add("Fourth Last Charging End Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x33, 6, "Fourth Last Charging End Capacity", CancelToken);
                _parameters_read.Add("Fourth Last Charging End Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x34, 1, "Fifth Last Charging Begin Timestamp", CancelToken);
                _parameters_read.Add("Fifth Last Charging Begin Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x34, 2, "Fifth Last Charging Start Temperature", CancelToken);
                _parameters_read.Add("Fifth Last Charging Start Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x34, 3, "Fifth Last Charging Start Capacity", CancelToken);
                _parameters_read.Add("Fifth Last Charging Start Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x34, 4, "Fifth Last Charging End Timestamp", CancelToken);
                _parameters_read.Add("Fifth Last Charging End Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x34, 5, "Fifth Last Charging End Temperature", CancelToken);
                _parameters_read.Add("Fifth Last Charging End Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x34, 6, "Fifth Last Charging End Capacity", CancelToken);
                _parameters_read.Add("Fifth Last Charging End Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });                

                System.Threading.Thread.Sleep(10);
                // The 0x40 record uses the same six-field layout as the charging records.
                value_raw = await Read_Accu_Parameter(0x40, 1, "Max Time Wihout Charging Begin Timestamp", CancelToken);
                _parameters_read.Add("Max Time Wihout Charging Begin Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x40, 2, "Max Time Wihout Charging Start Temperature", CancelToken);
                _parameters_read.Add("Max Time Wihout Charging Start Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x40, 3, "Max Time Wihout Charging Start Capacity", CancelToken);
                _parameters_read.Add("Max Time Wihout Charging Start Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x40, 4, "Max Time Wihout Charging End Timestamp", CancelToken);
                _parameters_read.Add("Max Time Wihout Charging End Timestamp", new Gui.Forms.Accu.Timestamp() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x40, 5, "Max Time Wihout Charging End Temperature", CancelToken);
                _parameters_read.Add("Max Time Wihout Charging End Temperature", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x40, 6, "Max Time Wihout Charging End Capacity", CancelToken);
                _parameters_read.Add("Max Time Wihout Charging End Capacity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x50, 1, "Over Liftetime maximum temperature MOSFET", CancelToken);
                _parameters_read.Add("Over Liftetime maximum temperature MOSFET", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                // Index 0x51 holds 15 counters at subindices 1 to 15, all stored as UInt16.
                value_raw = await Read_Accu_Parameter(0x51, 1, "Count Overvoltage Cell", CancelToken);
                _parameters_read.Add("Count Overvoltage Cell", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 2, "Count Undervoltage Cell", CancelToken);
                _parameters_read.Add("Count Undervoltage Cell", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 3, "Count Overvoltage Battery", CancelToken);
                _parameters_read.Add("Count Overvoltage Battery", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 4, "Count Undervoltage Battery", CancelToken);
                _parameters_read.Add("Count Undervoltage Battery", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 5, "Counter Overcurrent Charge", CancelToken);
                _parameters_read.Add("Counter Overcurrent Charge", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 6, "Count Overcurrent Discharger Tier 1", CancelToken);
                _parameters_read.Add("Count Overcurrent Discharger Tier 1", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 7, "Count Overcurrent Discharger Tier 2", CancelToken);
                _parameters_read.Add("Count Overcurrent Discharger Tier 2", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 8, "Count Overcurrent Discharger Tier 3", CancelToken);
                _parameters_read.Add("Count Overcurrent Discharger Tier 3", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 9, "Count Shortsircuit", CancelToken);
                _parameters_read.Add("Count Shortsircuit", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 10, "Count Precharge aborted", CancelToken);
                _parameters_read.Add("Count Precharge aborted", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 11, "Count Overtemp Cell Charge", CancelToken);
                _parameters_read.Add("Count Overtemp Cell Charge", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 12, "Count Overtemp Cell Discharge", CancelToken);
                _parameters_read.Add("Count Overtemp Cell Discharge", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 13, "Count Undertemp Cell Charge", CancelToken);
                _parameters_read.Add("Count Undertemp Cell Charge", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 14, "Count Undertemp Cell Discharge", CancelToken);
                _parameters_read.Add("Count Undertemp Cell Discharge", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x51, 15, "Count Overtemp MOSFET", CancelToken);
                _parameters_read.Add("Count Overtemp MOSFET", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                // The state entries from 0x2000 to 0x2004 are stored as Raw bytes with no typed
                // decoding.
                value_raw = await Read_Accu_Parameter(0x2000, 0x01, "BMS State", CancelToken);
                _parameters_read.Add("BMS State", new Gui.Forms.Accu.Raw() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2001, 0x01, "Voltage State", CancelToken);
                _parameters_read.Add("Voltage State", new Gui.Forms.Accu.Raw() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2002, 0x01, "Current State", CancelToken);
                _parameters_read.Add("Current State", new Gui.Forms.Accu.Raw() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2003, 0x01, "Temperature State", CancelToken);
                _parameters_read.Add("Temperature State", new Gui.Forms.Accu.Raw() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2004, 0x01, "Hardware State", CancelToken);
                _parameters_read.Add("Hardware State", new Gui.Forms.Accu.Raw() { Bytes = value_raw });

                // Current cell voltages at 0x2010, subindices 1 to 14, matching the 14 entries of
                // the minimum and maximum tables.
                for (byte i = 0; i <= 13; i++)
                {
                    System.Threading.Thread.Sleep(10);
                    value_raw = await Read_Accu_Parameter(0x2010, (byte)(i + 1), string.Format("Cell Voltage {0}", (i + 1)), CancelToken);
                    _parameters_read.Add(string.Format("Cell Voltage {0}", (i + 1)), new Gui.Forms.Accu.UInt16() { Bytes = value_raw });
                }

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2020, 0x01, "Battery Voltage (BQ)", CancelToken);
                _parameters_read.Add("Battery Voltage (BQ)", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2021, 0x01, "Battery Voltage (UC)", CancelToken);
                _parameters_read.Add("Battery Voltage (UC)", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2022, 0x01, "Fuse Voltage", CancelToken);
                _parameters_read.Add("Fuse Voltage", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2023, 0x01, "Source Voltage", CancelToken);
                _parameters_read.Add("Source Voltage", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2024, 0x01, "Pack Voltage", CancelToken);
                _parameters_read.Add("Pack Voltage", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2029, 0x01, "Reference Voltage", CancelToken);
                _parameters_read.Add("Reference Voltage", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x202A, 0x01, "Supply Voltage 3V3", CancelToken);
                _parameters_read.Add("Supply Voltage 3V3", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x202B, 0x01, "Supply Voltage 5V", CancelToken);
                _parameters_read.Add("Supply Voltage 5V", new Gui.Forms.Accu.UInt32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2030, 0x01, "Current (BQ)", CancelToken);
                _parameters_read.Add("Current (BQ)", new Gui.Forms.Accu.Int32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2031, 0x01, "Current (uC)", CancelToken);
                _parameters_read.Add("Current (uC)", new Gui.Forms.Accu.Int32() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2032, 0x01, "Current Average", CancelToken);
                _parameters_read.Add("Current Average", new Gui.Forms.Accu.Int32() { Bytes = value_raw });                

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2040, 0x01, "Temperature Cell Position 1", CancelToken);
                _parameters_read.Add("Temperature Cell Position 1", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2041, 0x01, "Temperature Cell Position 2", CancelToken);
                _parameters_read.Add("Temperature Cell Position 2", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2042, 0x01, "Temperature Cell Position 3", CancelToken);
                _parameters_read.Add("Temperature Cell Position 3", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2043, 0x01, "Temperature Cell Position 4", CancelToken);
                _parameters_read.Add("Temperature Cell Position 4", new Gui.Forms.Accu.Int16() { Bytes = value_raw });                

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2046, 0x01, "Temperature MOSFET Position 1", CancelToken);
                _parameters_read.Add("Temperature MOSFET Position 1", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2047, 0x01, "Temperature MOSFET Position 2", CancelToken);
                _parameters_read.Add("Temperature MOSFET Position 2", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2049, 0x01, "Temperature Shunt", CancelToken);
                _parameters_read.Add("Temperature Shunt", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x204B, 0x01, "Temperature Board (BQ)", CancelToken);
                _parameters_read.Add("Temperature Board (BQ)", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x204C, 0x01, "Temperature Board (uC)", CancelToken);
                _parameters_read.Add("Temperature Board (uC)", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x204D, 0x01, "Temperature Board (Accelerometer IC)", CancelToken);
                _parameters_read.Add("Temperature Board (Accelerometer IC)", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x204E, 0x01, "Temperature Board (Humidity IC)", CancelToken);
                _parameters_read.Add("Temperature Board (Humidity IC)", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x204F, 0x01, "Temperature Board (Pressure IC)", CancelToken);
                _parameters_read.Add("Temperature Board (Pressure IC)", new Gui.Forms.Accu.Int16() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2050, 0x01, "Pressure", CancelToken);
                _parameters_read.Add("Pressure", new Gui.Forms.Accu.Int16() { Bytes = value_raw });                

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2060, 0x01, "Humidity", CancelToken);
                _parameters_read.Add("Humidity", new Gui.Forms.Accu.UInt16() { Bytes = value_raw });                

                System.Threading.Thread.Sleep(10);
                // Index 0x2080 holds the versions. Subindex 0 is stored as a single byte. Subindex
                // 1 is read a second time here, because the version check at the start does not
                // store it.
                value_raw = await Read_Accu_Parameter(0x2080, 0x00, "BMS Hardware Version", CancelToken);
                _parameters_read.Add("BMS Hardware Version", new Gui.Forms.Accu.Byte() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2080, 0x01, "BMS Software Version", CancelToken);
                _parameters_read.Add("BMS Software Version", new Gui.Forms.Accu.Version() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2080, 0x02, "BMS Bootloader Software Version", CancelToken);
                _parameters_read.Add("BMS Bootloader Software Version", new Gui.Forms.Accu.Version() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2080, 0x03, "Display Hardware Version", CancelToken);
                _parameters_read.Add("Display Hardware Version", new Gui.Forms.Accu.Byte() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2080, 0x04, "Display Software Version", CancelToken);
                _parameters_read.Add("Display Software Version", new Gui.Forms.Accu.Version() { Bytes = value_raw });

                System.Threading.Thread.Sleep(10);
                value_raw = await Read_Accu_Parameter(0x2080, 0x05, "Display Bootloader Software Version", CancelToken);
                _parameters_read.Add("Display Bootloader Software Version", new Gui.Forms.Accu.Version() { Bytes = value_raw });
                #endregion

                // Reached only if no exception ended the list. False means at least one
                // Read_Accu_Parameter call, the version read included, gave up after ten attempts.
                results.Add("Parameter List", read_parameter_list_success);
                // Modal: the handler waits here until the dialog closes, with Accu_Updates still
                // set and the progress bar not yet reset.
                new UploadResults() { Results = results }.ShowDialog();
            }
            catch (Exception ex)
            {
                // A cancel, the failure limit, an unparseable version or a failed Add all end up
                // here. Only the message is logged and no summary is shown, so the settings
                // results collected so far are not displayed.
                State.AddErrMessage(ex.Message);
            }
            finally
            {
                // Runs on every path, so the Accu_Updates state set at the start is released once.
                Layout_Mgr.Current.Release(LayoutState.Accu_Updates);

                State.AddMessage("");
                // Resets the bar regardless of how far param_nr got.
                State.SetProgress(0, 100);
            }
        }

        #region Write

        /// <summary>
        /// Writes the settings of the first two tabs with the indices and sizes their reads use
        /// (one byte for lists and small numbers, two bytes little-endian for the 16-bit values).
        /// A control without a value is not written. Ends with the same summary dialog as the read.
        /// </summary>
        private async void button_write_accu_parameter_Click(object sender, EventArgs e)
        {
            // The lambda only issues writes; clearing the channel, the layout state, the token and
            // the summary dialog are handled by Run_Accu_Write.
            await Run_Accu_Write(async (results, CancelToken) =>
            {
                // The five list settings go first in this order, each skipped when its list has no
                // value; the numeric ones follow.
                await Write_Accu_List_Parameter(0x0C, 0x01, parameterList_accu_beep_on_deep_discharge, Manager.GetText("Beep_on_deep_discharge"), results, CancelToken);
                await Write_Accu_List_Parameter(0x0C, 0x02, parameterList_accu_can_resistor_active, Manager.GetText("Battery_CAN_Resistor_Active"), results, CancelToken);
                await Write_Accu_List_Parameter(0x0C, 0x03, parameterList_accu_tm_supply_active, Manager.GetText("TM_Supply_Active"), results, CancelToken);
                // Has no value with the newer pack software, which does not read it either.
                await Write_Accu_List_Parameter(0x0C, 0x04, parameterList_accu_tm_supply_deactivated_for_10_s, Manager.GetText("TM_Supply_Deactivated_for_10_seconds"), results, CancelToken);
                await Write_Accu_List_Parameter(0x11, 0x01, parameterList_accu_admin_discharge_lock, Manager.GetText("Admin_Discharge_Lock_Deactivated"), results, CancelToken);

                // (byte) keeps only the low eight bits in an unchecked context, so a beep time of
                // 300 is sent as 44 (0x2C).
                if (!intParameterInput_accu_beep_on_time.Have_NoValue())
                    await Write_Accu_Parameter(0x0E, 0x01, new byte[] { (byte)intParameterInput_accu_beep_on_time._Value }, Manager.GetText("Beep_on_time"), results, CancelToken);
                // (ushort) keeps the low 16 bits, and GetBytes puts them low byte first on a
                // little-endian machine. 4660 goes out as 34 12, which the read decodes back to
                // 4660.
                if (!intParameterInput_accu_text_time.Have_NoValue())
                    await Write_Accu_Parameter(0x0F, 0x01, BitConverter.GetBytes((ushort)intParameterInput_accu_text_time._Value), Manager.GetText("Text_Time"), results, CancelToken);
                if (!intParameterInput_accu_charge_fast_period.Have_NoValue())
                    await Write_Accu_Parameter(0x10, 0x01, BitConverter.GetBytes((ushort)intParameterInput_accu_charge_fast_period._Value), Manager.GetText("Charge_fast_period"), results, CancelToken);
                if (!intParameterInput_accu_charge_current_fast.Have_NoValue())
                    await Write_Accu_Parameter(0x10, 0x02, BitConverter.GetBytes((ushort)intParameterInput_accu_charge_current_fast._Value), Manager.GetText("Charge_current_fast"), results, CancelToken);
                if (!intParameterInput_accu_charge_fast_max_capacity.Have_NoValue())
                    await Write_Accu_Parameter(0x10, 0x03, BitConverter.GetBytes((ushort)intParameterInput_accu_charge_fast_max_capacity._Value), Manager.GetText("Charge_fast_max_capacity"), results, CancelToken);
                if (!intParameterInput_accu_charge_current_max.Have_NoValue())
                    await Write_Accu_Parameter(0x10, 0x05, BitConverter.GetBytes((ushort)intParameterInput_accu_charge_current_max._Value), Manager.GetText("Charge_current_max"), results, CancelToken);
                // Sent as one byte, so values above 255 wrap: 256 goes out as 0.
                if (!intParameterInput_accu_max_charge_percentage.Have_NoValue())
                    await Write_Accu_Parameter(0x11, 0x02, new byte[] { (byte)intParameterInput_accu_max_charge_percentage._Value }, Manager.GetText("Max_Charge_Percentage"), results, CancelToken);
            });
        }

        /// <summary>
        /// Writes the text time and the four display characters. The read shows the most
        /// significant byte of 0x0F/02 in box 1, so the characters go out in reverse order: "ABCD"
        /// is sent as 44 43 42 41.
        /// </summary>
        private async void button_write_accu_four_char_Click(object sender, EventArgs e)
        {
            // Only the joined length is checked. Boxes 'AB', '', 'C', 'D' pass as 'ABCD', while
            // boxes left empty after a failed read fail the check.
            string text = textBox_accu_four_char_display_1.Text + textBox_accu_four_char_display_2.Text + textBox_accu_four_char_display_3.Text + textBox_accu_four_char_display_4.Text;
            if (text.Length != 4)
            {
                MsgBox.Error(string.Format(Manager.GetText("The_value_of_the_parameter_0_is_wrong"), Manager.GetText("Four_Characters_for_Display")));
                return;
            }

            await Run_Accu_Write(async (results, CancelToken) =>
            {
                // Text time is written before the characters when it has a value, as the same
                // 0x0F/01 write the settings button does.
                if (!intParameterInput_accu_text_time.Have_NoValue())
                    await Write_Accu_Parameter(0x0F, 0x01, BitConverter.GetBytes((ushort)intParameterInput_accu_text_time._Value), Manager.GetText("Text_Time"), results, CancelToken);
                // ASCII encoding turns characters above 0x7F into '?' (0x3F) before the reversal;
                // 'ABCD' goes out as 44 43 42 41, which the read shows again as A, B, C, D.
                await Write_Accu_Parameter(0x0F, 0x02, Encoding.ASCII.GetBytes(text).Reverse().ToArray(), Manager.GetText("Four_Characters_for_Display"), results, CancelToken);
            });
        }

        /// <summary>
        /// Sends the lightstrip command 0x0D/01 in the byte order its read decodes: R, G, B, then
        /// the lighting time most significant byte first.
        /// </summary>
        private async void button_write_accu_lightstrip_Click(object sender, EventArgs e)
        {
            // All four lightstrip values are written with no no-value check. Casting a decimal
            // Value to byte or ushort throws OverflowException when it is out of range, and
            // Run_Accu_Write reports that.
            await Run_Accu_Write(async (results, CancelToken) =>
            {
                // The read reverses the answer and takes lighting time, B, G and R from it; this
                // builds that reversed form and turns it round.
                byte[] value = BitConverter.GetBytes((ushort)numericUpDown_accu_lightstrip_cmd_lighting_time.Value)
                                           .Concat(new byte[] { (byte)numericUpDown_accu_lightstrip_cmd_B.Value,
                                                                (byte)numericUpDown_accu_lightstrip_cmd_G.Value,
                                                                (byte)numericUpDown_accu_lightstrip_cmd_R.Value })
                                           .Reverse()
                                           .ToArray();
                // Example: R 255, G 0, B 128 and time 500 give F4 01, then 80 00 FF, reversed to
                // FF 00 80 01 F4. That is the same answer the read example decodes.
                await Write_Accu_Parameter(0x0D, 0x01, value, Manager.GetText("Battery_Lightstrip_Command"), results, CancelToken);
            });
        }

        /// <summary>
        /// Runs one of the write buttons' writes with the page busy and a fresh battery cancel
        /// token, then shows what was written in the summary dialog; an error or a cancel is
        /// reported in the status log instead.
        /// </summary>
        private async Task Run_Accu_Write(Func<Dictionary<string, bool>, CancellationToken, Task> write)
        {
            // Same preparation as the read: the CAN FIFO is cleared and Accu_Updates is set before
            // any write, and the finally releases it.
            Devices.Common.CAN_Channel.Clear_FIFO();
            Layout_Mgr.Current.Set(LayoutState.Accu_Updates);

            // Replaces the shared token source; this run only sees a cancel made on the new one.
            UserAction.Common.Accu_TokenSource = new System.Threading.CancellationTokenSource();
            // Filled by Write_Accu_Parameter, one entry per value actually sent.
            Dictionary<string, bool> results = new Dictionary<string, bool>();

            try
            {
                // Awaits the whole sequence; the first exception stops the remaining writes.
                await write(results, UserAction.Common.Accu_TokenSource.Token);
                // Shown only when all writes ran; after an exception the entries already written
                // are not displayed.
                new UploadResults() { Results = results }.ShowDialog();
            }
            catch (Exception ex)
            {
                // Covers the cancel raised before a write and any exception from Write_Parameter
                // or from building the values.
                State.AddErrMessage(ex.Message);
            }
            finally
            {
                // Unlike the read, the progress bar is not touched here, since the writes never
                // set it.
                Layout_Mgr.Current.Release(LayoutState.Accu_Updates);
                State.AddMessage("");
            }
        }

        /// <summary>
        /// Writes the selected item number of an on/off list as one byte; a list without a
        /// selection is skipped.
        /// </summary>
        private async Task Write_Accu_List_Parameter(short param_index, byte param_subindex, ParameterList list, string param_text, Dictionary<string, bool> results, CancellationToken cancel)
        {
            // A list still in the no-value state, from the constructor or a failed read, is
            // skipped, so nothing is written for it.
            if (!list.Have_NoValue())
            {
                // The item number is sent as one byte; the read accepts only 0 and 1 for these
                // lists.
                await Write_Accu_Parameter(param_index, param_subindex, new byte[] { (byte)list._Item_Number }, param_text, results, cancel);
            }
        }

        /// <summary>
        /// Writes one value, logs a failure and records the outcome in results. A requested cancel
        /// stops before the value is sent, and the caller's catch reports it.
        /// </summary>
        private async Task Write_Accu_Parameter(short param_index, byte param_subindex, byte[] value, string param_text, Dictionary<string, bool> results, CancellationToken cancel)
        {
            // Checked once before the request; a cancel while Write_Parameter is running does not
            // interrupt it, and the next call stops instead.
            if (cancel.IsCancellationRequested)
            {
                throw new OperationCanceledException(Manager.GetText("Action_canceled"));
            }

            // Same 10 ms pause as between reads, spent on the calling UI thread.
            System.Threading.Thread.Sleep(10);
            // The write runs on a pool thread; its bool answer decides the log line and the
            // summary entry.
            bool success = await Task.Run(() => Devices.Common.Accu.Write_Parameter(param_index, param_subindex, value));
            // A false answer is logged but does not stop later writes; only exceptions do.
            if (!success)
            {
                State.AddErrMessage(string.Format(Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, Manager.GetText("Wrong_or_no_response")));
            }
            // The key includes the sent bytes as text from HexConverter.BytesToShortText, so
            // different values of one parameter give different keys; a failed write is recorded as
            // false rather than thrown.
            results.Add(string.Format("Parameter '{0} [{1}]'.", param_text, HexConverter.BytesToShortText(value)), success);
        }

        #endregion
    }
}
