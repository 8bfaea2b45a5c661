using Gui.Forms;
using Gui.Forms.Dialogs;
using Gui.Notify;
using Ixxat.Vci4;
using SymbolicName;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PelroZo
{
    public partial class Page_Accu : Gui.Controls.PageControl
    {
        /// <summary>
        /// Reads parameters through local helpers that share failed_reads, param_nr and results, so
        /// calls must run one after another, since the dictionary is not thread-safe and a
        /// duplicate key makes Add throw.
        /// </summary>
        async Task<bool> Read_Param_List(Task<bool> task, Dictionary<string, bool> results = null, int failed_reads_max = 0)
        {
            // Counts consecutive failed reads; any successful read resets it to zero.
            int failed_reads = 0;
            if (results == null) { results = new Dictionary<string, bool>(); }
            double param_nr = 0;
            // Expected number of reads, used only as the progress total; raise it when adding
            // reads.
            double param_count = 2;
            bool read_parameter_list_success = true;
            CancellationToken cancel_token = this.CancelToken.Token;

            // Reads one parameter as an integer, records the outcome in results and advances
            // progress even on failure.
            Task<int> Read_Int(short param_index, byte param_subindex, string param_text, CancellationToken cancel)
            {
                return Task.Run(() =>
                {
                    try
                    {
                        // Check if the task has been cancelled, hand over exception if so
                        try { cancel.ThrowIfCancellationRequested(); }
                        catch { failed_reads = 0; throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled")); }

                        // Read value
                        byte[] param = Devices.Common.Accu.Read_Parameter(param_index, param_subindex);

                        // Convert value and append result
                        int valueInt = 0;
                        if (param != null)
                        {
                            // Lengths 3 and 5 are truncated to their first 2 or 4 bytes; other
                            // lengths leave the value at zero.
                            switch (param.Length)
                            {
                                case 1:
                                    valueInt = param[0];
                                    break;

                                case 2:
                                case 3:
                                    valueInt = BitConverter.ToUInt16(param.ToArray(), 0);
                                    break;

                                case 4:
                                case 5:
                                    valueInt = BitConverter.ToInt32(param.ToArray(), 0);
                                    break;
                            }

                            // A 4-byte value is also shown as four ASCII characters, highest byte
                            // first: 0x41424344 shows "ABCD".
                            if (param.Length == 4)
                            {
                                byte[] result = BitConverter.GetBytes(valueInt).Reverse().ToArray();
                                results.Add($"Parameter '{param_text} {Encoding.ASCII.GetString(new byte[] { result[0] })}" +
                                    $"{Encoding.ASCII.GetString(new byte[] { result[1] })}" +
                                    $"{Encoding.ASCII.GetString(new byte[] { result[2] })}" +
                                    $"{Encoding.ASCII.GetString(new byte[] { result[3] })}'.", true);
                            }

                            else
                            {
                                results.Add($"Parameter '{param_text} {valueInt.ToString()}'.", true);
                            }
                            failed_reads = 0;
                        }
                        else
                        {
                            throw new Exception("Null_Answer");
                        }

                        return valueInt;
                    }
                    catch (Exception ex)
                    {
                        Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                        results.Add($"Parameter '{param_text}'.", false);
                        // With failed_reads_max 0 the first failure cancels; with 2 the third
                        // consecutive failure cancels and earlier ones rethrow the original error.
                        if (++failed_reads > failed_reads_max)
                        {
                            failed_reads = 0;
                            throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled") + " " + Localization.Manager.GetText("Too_many_failed_read_attempts_one_after_another"));
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                    finally
                    {
                        // Runs on success, failure and cancellation, so progress counts every
                        // attempted parameter.
                        param_nr++;
                        Gui.Notify.State.SetProgress((int)param_nr, (int)param_count);
                    }
                });
            }

            // Reads raw bytes with up to 10 attempts of 100 each before giving up and returning
            // null.
            Task<byte[]> Read_Bytes(short param_index, byte param_subindex, string param_text, CancellationToken cancel)
            {
                return Task.Run(() =>
                {
                    // Create result variable
                    byte[] param = null;
                    int counter = 0;
                    int counter_max = 10;

                    // Loops until bytes arrive, the attempt limit is reached or cancellation is
                    // requested between attempts.
                    while (true)
                    {
                        // Read bytes
                        try
                        {
                            param = Devices.Common.Accu.Read_Parameter(param_index, param_subindex, 100L);
                            if (param == null)
                            {
                                counter++;
                            }

                            // Reset counters if message is received
                            else { failed_reads = 0; break; }
                        }

                        // Evaluate exceptions
                        catch (Exception ex)
                        {
                            Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                            counter++;
                        }

                        // Stop if counter punches max
                        if (counter >= counter_max)
                        {
                            // Running out of attempts marks the whole list as failed and counts as
                            // one consecutive failure.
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

                    // The limit check runs after the retry loop, so a final failure past the limit
                    // throws instead of returning null.
                    if (failed_reads > failed_reads_max)
                    {
                        throw new Exception(Localization.Manager.GetText("Action_canceled") + " " + Localization.Manager.GetText("Too_many_failed_read_attempts_one_after_another"));
                    }

                    // Increment progress
                    param_nr++;
                    Gui.Notify.State.SetProgress((int)param_nr, (int)param_count);


                    // Return result
                    return param;
                });
            }

            // True only when the version bytes were read and the version is at least 3.21; a null
            // read gives false.
            async Task<bool> Read_BMS_Software_Version()
            {
                // Read version bytes
                byte[] param = await Read_Bytes(0x2080, 0x01, "BMS Software Version", cancel_token);

                // Return result
                return (param != null) && new Version(new Gui.Forms.Accu.Version() { Bytes = param }.ToString()) >= new Version("3.21");
            }

            return true;
        }
    }
}
