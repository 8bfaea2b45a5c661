/*
 * Keeps the most recently read scooter VIN and checks VIN strings. Refresh polls the ECU until it
 * returns data, stores the decoded text through Last so that Changed subscribers are told, and
 * reports progress as State messages. Check works on its own and looks only at the string it is
 * given.
 */
using Gui.Notify;
using System;
using System.Threading;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Scooter
{
    public static class VIN
    {
        public delegate void Changed_Delegate(string vin);
        /// <summary>
        /// Subscribers are called only when Last really changes, because setting the same value
        /// does nothing. It is a public field, so any caller can replace or clear it, and a null
        /// field is skipped.
        /// </summary>
        public static Changed_Delegate Changed;

        static string _last = string.Empty;
        public static string Last
        {
            get { return _last; }

            set
            {
                if (value != _last)
                {   
                    _last = value;

                    Changed?.Invoke(_last);
                }
            }
        }

        public static async Task<string> Refresh()
        {
            State.AddMessage(Localization.Manager.GetText("Reading_scooters_vin"));

            CancellationTokenSource ts = new CancellationTokenSource();
            CancellationToken token = ts.Token;
            // The three-second limit is checked only between read attempts, and the same token is
            // also passed to the read call.
            ts.CancelAfter(3000);

            while(true)
            {
                // A null result means no VIN has been read yet, so the loop tries again.
                byte[] data = await Devices.Common.ECU_A.Read_VIN_Number(token);

                if (data != null)
                {
                    string value = Encoding.ASCII.GetString(data);

                    Last = value;

                    State.AddMessage(String.Format(Localization.Manager.GetText("The_scooters_vin_is_0"), value));

                    return value;
                }

                try
                {
                    // After the deadline the cancellation exception is caught and turned into a
                    // plain Exception, but Last is cleared first so subscribers see an empty VIN.
                    token.ThrowIfCancellationRequested();
                }
                catch
                {
                    State.AddMessage(Localization.Manager.GetText("Reading_scooters_vin_task_cancelled"));
                    Last = string.Empty;
                    throw new Exception(Localization.Manager.GetText("Can_not_read_the_VIN_number"));
                }
            }
        }

        public static bool Check(string vin, bool notify = false)
        {     
            if(notify) { State.AddMessage(String.Format(Localization.Manager.GetText("Check_the_VIN_0"), vin)); }

            if (vin == string.Empty) 
            {
                if(notify) { State.AddErrMessage(Localization.Manager.GetText("The_VIN_number_is_not_defined")); }
                return false;
            }

            if (vin.Length != 17)
            {
                if (notify) { State.AddErrMessage(String.Format(Localization.Manager.GetText("The_VIN_number_0_has_wrong_length_Should_be_17"), vin)); }
                return false;
            } 

            foreach(char length in vin.ToArray())
            {
                int c_code = length;

                // Accepts only ASCII digits (48–57), upper-case letters (65–90) and lower-case
                // letters (97–122). For example, '-' (45) fails the first test and '_' (95) fails
                // the last.
                if (c_code < 48 || c_code > 122 || (c_code > 57 && c_code < 65) || (c_code > 90 && c_code < 97))
                {
                    if (notify) { State.AddErrMessage(String.Format(Localization.Manager.GetText("The_VIN_number_0_is_not_guilty"), vin)); }
                    return false;
                }
            }

            if (notify) { State.AddMessage(String.Format(Localization.Manager.GetText("The_VIN_number_0_is_valid"), vin)); }

            return true;
        }
    }
}
