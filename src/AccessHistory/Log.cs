/*
 * Keeps the identifier that entries are logged under (Device_Id) and reads it from either the
 * scooter VIN or the battery serial number. Entries go to WebLog on a worker task while the
 * access-log indicator is shown. RefreshVIN or RefreshAccuSNR must run before the Device_Id
 * overload of Add; after a failed refresh Device_Id is empty. Logging_Error holds the outcome of
 * the most recent Add.
 */
using System;
using System.Threading.Tasks;
using Gui.Notify;
using Localization;
using UserAction;

namespace AccessHistory
{
   public static class Log
   {
      #region Properties

      public static bool Force_Logging_Update_Speedometer { get; set; } = false;
      public static bool Force_Logging_Update_Ecu_A       { get; set; } = false;
      public static bool Force_Logging_Update_Ecu_B       { get; set; } = false;
      public static bool Force_Logging_Update_Tel_Mod     { get; set; } = false;
      public static bool Force_Logging_Update_Accu        { get; set; } = false;
      public static bool Force_Logging_Update_Accu_Display{ get; set; } = false;
      public static bool Force_Logging_Update_Top_Case      { get; set; } = false;
      public static bool Force_Logging_Update_CUOBD       { get; set; } = false;

      /// <summary>
      /// True when the latest Add call failed; only the Add overloads set it.
      /// </summary>
      public static bool     Logging_Error { get; private set; } = false;
      public static string   Device_Id     { get; set; } = string.Empty;
      /// <summary>
      /// When true, the Device_Id overload of Add returns true without logging; the overload that
      /// takes snr does not check it.
      /// </summary>
      public static bool     Suppress      { get; set; } = false;
      #endregion // Properties


      #region Methods

      /// <summary>
      /// Tries once. If reading throws, the user is asked to restart the scooter, then Device_Go is
      /// sent, a 1 s wait follows, ECU A is woken up and the read is tried once more. A VIN that
      /// reads but fails VIN.Check ends the method at once, with no retry.
      /// </summary>
      public static async Task <bool> RefreshVIN()
      {
         if (await TryRefreshVIN())
         {
            if (Scooter.VIN.Check(Scooter.VIN.Last, true))
            {
               Device_Id = Scooter.VIN.Last;
               Gui.Notify.State.AddMessage(Manager.GetText("Init_logging_successful"));
               return true;
            }

            Device_Id = "";
            Gui.Notify.State.AddErrMessage(Manager.GetText("Init_logging_failed"));
            return false;
         }

         MsgBox.Error(Manager.GetText("Can_not_read_the_VIN_number_Please_restart_the_scooter_and_press_the_ok_button"));
         await Common.Device_Go(true);
         await Task.Delay(1000);
         Common.Wake_ECU_A_Up();
         
         if (await TryRefreshVIN() && Scooter.VIN.Check(Scooter.VIN.Last, true))
         {
            Device_Id = Scooter.VIN.Last;
            Gui.Notify.State.AddMessage(Manager.GetText("Init_logging_successful"));
            return true;
         }

         Device_Id = "";
         Gui.Notify.State.AddErrMessage(Manager.GetText("Init_logging_failed"));
         return false;
      }

      /// <summary>
      /// An empty serial number counts as failure, and there is no retry.
      /// </summary>
      public static async Task <bool> RefreshAccuSNR()
      {
         string
            Akku_SNR  = await Common.ReadAccuSNR();
         if (Akku_SNR != string.Empty)
         {
            Device_Id = Akku_SNR;
            Gui.Notify.State.AddMessage(Manager.GetText("Init_logging_successful"));
            return true;
         }

         Device_Id = string.Empty;
         Gui.Notify.State.AddErrMessage(Manager.GetText("Can_not_read_the_SNR_number"));
         Gui.Notify.State.AddErrMessage(Manager.GetText("Init_logging_failed"));
         return false;
      }

      /// <summary>
      /// Task.Run with an async lambda unwraps the inner Task&lt;bool&gt;, so the await yields
      /// WebLog's bool. The status line reads, for example, "Log: Started, Update, ECU_A, None".
      /// </summary>
      public static async Task <bool> Add(TaskType task_type, Devices.Definitions.DeviceType device, TaskInfo.Base info, State.Base state)
      {
         if(Suppress)
            return true;

         // WebLog.Add catches its own exceptions and returns false, so the indicator is switched
         // off again after a failed send.
         Gui.Notify.State.AccessLog(true);
         Gui.Notify.State.AddMessage($"Log: {state}, {task_type}, {device}, {info}");
         bool
               result = await Task.Run(() => WebLog
                                           .Add(Security.LogIn.Current.Name, Device_Id, task_type, device, info, state));
         Gui.Notify.State.AccessLog(false);
         Logging_Error = ! result;
         return result;
      }

      public static async Task <bool> Add(string snr, TaskType task_type, Devices.Definitions.DeviceType device, TaskInfo.Base info, State.Base state)
      {
         Gui.Notify.State.AccessLog(true);
         Gui.Notify.State.AddMessage($"Log: {state}, {task_type}, {device}, {info}");
         bool
               result = await Task.Run(() => WebLog
                                           .Add(Security.LogIn.Current.Name, snr, task_type, device, info, state));
         Gui.Notify.State.AccessLog(false);
         Logging_Error = ! result;
         return result;
      }

      /// <summary>
      /// Always returns true; the message only waits in LastErrors, with duplicates dropped, until
      /// the next Error or Finished state copies it.
      /// </summary>
      public static bool Error(string message)
      {
         LastErrors.Add(message);
         return true;
      }

      /// <summary>
      /// Local time; every entry timestamp comes from here.
      /// </summary>
      public static DateTime GetDateTime()
      {
         return DateTime.Now;
      }

      #endregion // Methods


      #region Auxilliary methods

      /// <summary>
      /// Turns an exception from VIN.Refresh into false plus an error message.
      /// </summary>
      internal static async Task<bool> TryRefreshVIN()
      {
         try
         {
            await Scooter.VIN.Refresh();
            return true;
         }
         catch (Exception ex)
         {
            Gui.Notify.State.AddErrMessage(ex.Message);
            return false;
         }
      }
      #endregion // Auxilliary methods
   }
}
