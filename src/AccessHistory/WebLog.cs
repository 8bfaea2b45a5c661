/*
 * Sends one access-log entry at a time as indented JSON to a remote service through
 * Request.StoreLogs, together with the current login's name and password. Unlike FileLog, each
 * entry of a task goes out as its own record. The records of a task are linked only by sharing the
 * Log_Id created at the last Started state. Returns true only when the reply has ErrorId 0.
 */
using System;
using System.Threading.Tasks;
using Gui.Notify;
using Newtonsoft.Json;
using Remote;
using Remote.Service;
using Security;

namespace AccessHistory
{
   public static class WebLog
   {
      #region Fields

      /// <summary>
      /// Shared Log_Id for all entries since the last Started state; it is Guid.Empty until the
      /// first one.
      /// </summary>
      private static Guid _start_guid;

      #endregion // Fields

      #region Methods

      public static async Task<bool> Add(string user, string snr, TaskType task_type, Devices.Definitions.DeviceType device, TaskInfo.Base info, State.Base state)
      {
         try
         {
            LogEntry
                  log_entry = new LogEntry
                              {
                                    User      = user,
                                    SNR       = snr,
                                    Date_Time = Log.GetDateTime(),
                                    Task_Type = task_type,
                                    Device    = device,
                                    Task_Info = info,
                                    State     = state
                              };
            // For Configure tasks the caller's state is replaced by an Overall summary. Only a
            // Finished state carries its Results across, and that cast needs the object to be a
            // State.Finished.
            if (task_type == TaskType.Configure)
            {
               log_entry.State = new State.Overall(state.State);
               if (state.State == TaskState.Finished)
                  ((State.Overall) log_entry.State).Results = ((State.Finished)state).Results;
            }

            if (state is State.Started)
               _start_guid = Guid.NewGuid();

            // Every entry gets the current id, so all entries between two Started calls share one
            // Log_Id.
            log_entry.Log_Id = _start_guid;
            LastErrors.Clear();
            Response 
                  rsp = await Request.StoreLogs(LogIn.Current?.Name, LogIn.Current?.Pw, GetJson(log_entry));
            // A null reply is reported as a general logging error and returns false.
            if (rsp != null)
            {
               if (rsp?.ErrorId == 0)
               {
                  Gui.Notify.State.AddMessage($"Got response: {rsp}.");
                  return true;
               }
               Gui.Notify.State.AddErrMessage($"Got error response: {rsp}.");
               return false;
            }
            Gui.Notify.State.AddErrMessage("Logging Error.");
            return false;
         }
         catch(Exception ex)
         {
            Gui.Notify.State.AddErrMessage(ex.Message);
            return false;
         }
         
      }

      private static string GetJson(LogEntry entry)
      {
         return JsonConvert.SerializeObject(entry, Formatting.Indented);
      }

      #endregion // Methods
   }

}
