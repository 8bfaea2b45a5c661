/*
 * Writes access-log entries to a per-day JSON file in a Log folder next to the entry assembly. Add
 * and Add_Accu build a LogEntry, clear LastErrors and hand the entry to Append. Append loads the
 * whole file and then takes one of two paths. A Started entry is appended and its Log_Id is kept
 * in _start_guid. Any other state overwrites State and Task_Info of the entry whose Log_Id equals
 * _start_guid, so one record per task ends up holding its latest state. The Started call must
 * therefore come before its follow-ups. Failures are shown through Gui.Notify and returned as
 * false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Devices.Definitions;
using Gui.Notify;
using Localization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Scooter;
using UserAction;

namespace AccessHistory
{
   public static class FileLog
   {
      #region Fields

      /// <summary>
      /// Log_Id of the last Started entry that Append wrote in this process, and the target for
      /// every later non-Started entry; it is Guid.Empty until the first start.
      /// </summary>
      private static Guid _start_guid;

      #endregion // Fields

      #region Methods

      /// <summary>
      /// Returns false without writing when check_vin is set, the state is not an Error and
      /// VIN.Check rejects VIN.Last. Error states are written even when the VIN fails the check.
      /// SNR is always taken from VIN.Last.
      /// </summary>
      public static bool Add(string user, TaskType task_type, DeviceType device, TaskInfo.Base info, State.Base state, bool check_vin = false)
      {
         try
         {
            if (check_vin && ! (state is State.Error) && !VIN.Check(VIN.Last, false))
               return false;
   
            LogEntry
                  log_entry = new LogEntry
                              {
                                    User      = user,
                                    SNR       = VIN.Last,
                                    Date_Time = Log.GetDateTime(),
                                    Task_Type = task_type,
                                    Device    = device,
                                    Task_Info = info,
                                    State     = state
                              };

            // Only a Started entry gets its Log_Id here; Append either matches other entries to
            // the start or gives them a fresh id.
            if (state is State.Started)
               log_entry.Log_Id = Guid.NewGuid();

            // The state object was built by the caller before this call, so an Error or Finished
            // state has already copied the messages; clearing now keeps them from carrying into
            // the next entry.
            LastErrors.Clear();
            string
                  filename = GetFilename();

            Append(filename, log_entry);
            return true;
         }
         catch (Exception ex)
         {
            Gui.Notify.State.AddErrMessage(ex.Message);
            return false;
         }
      }

      /// <summary>
      /// Works like Add, but the serial number comes from the caller instead of VIN.Last and is
      /// never checked.
      /// </summary>
      public static bool Add_Accu(string user, string snr, TaskType task_type, DeviceType device, TaskInfo.Base info, State.Base state)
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

            if (state is State.Started)
               log_entry.Log_Id = Guid.NewGuid();

            LastErrors.Clear();
            string
                  filename = GetFilename();

            Append(filename, log_entry);
            return true;
         }
         catch (Exception ex)
         {
            Gui.Notify.State.AddErrMessage(ex.Message);
            return false;
         }
      }

      /// <summary>
      /// Rewrites the whole day's file for every call, so the cost grows with that day's entry
      /// count. A missing or empty file starts from an empty list.
      /// </summary>
      private static void Append(string filename, LogEntry log_entry)
      {
         List <LogEntry>
               log_entries = new List <LogEntry>();

         if (File.Exists(filename))
         {
            string
                  json = File.ReadAllText(filename);

            if (json != string.Empty)
            {
               // Reading back the polymorphic State and Task_Info values uses the State and
               // TaskInfo converters; GetJson writes without them.
               JsonSerializerSettings
                     settings = new JsonSerializerSettings
                                {
                                      Converters = {new State.Converter(), new TaskInfo.Converter()}
                                };

               log_entries = JsonConvert.DeserializeObject <List <LogEntry>>(json, settings);
            }
         }

         if (log_entry.State is State.Started)
         {
            log_entries.Add(log_entry);
            File.WriteAllText(filename, GetJson(log_entries));
            Gui.Notify.State.AddMessage(Manager.GetText("Log_is_written"));
            // Stored only after the write has succeeded, so if the write throws, follow-ups still
            // target the previous start.
            _start_guid = log_entry.Log_Id;
         }
         else
         {
            LogEntry
                  le = null;

            // Finds the first entry carrying the remembered start id.
            foreach (LogEntry entry in log_entries)
            {
               if (entry.Log_Id == _start_guid)
               {
                  le = entry;
                  break;
               }
            }

            if (le != null)
            {
               // User, SNR, Date_Time and the type fields keep their values from the start entry;
               // only State and Task_Info are replaced.
               le.State     = log_entry.State;
               le.Task_Info = log_entry.Task_Info;
               File.WriteAllText(filename, GetJson(log_entries));
               Gui.Notify.State.AddMessage(Manager.GetText("Log_is_written"));
            }
            else
            {
               // Reached when no start matches, for example when no Started entry was written
               // since launch, or when midnight passed: the start then sits in the previous day's
               // file, because GetFilename switched names. The entry becomes its own record.
               log_entry.Log_Id = Guid.NewGuid();
               log_entries.Add(log_entry);
               File.WriteAllText(filename, GetJson(log_entries));
               Gui.Notify.State.AddMessage(Manager.GetText("Log_is_written"));
            }
         }
      }

      /// <summary>
      /// Returns &lt;entry assembly folder&gt;\Log\AccessLog_&lt;dd.MM.yyyy&gt;.json built from
      /// today's local date, and creates the Log folder on first use, then pauses 250 ms.
      /// </summary>
      private static string GetFilename()
      {
         string
               date_string = DateTime.Today.ToString("dd.MM.yyyy");

         string
               log_dir = $"{Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)}\\Log";

         if (! Directory.Exists(log_dir))
         {
            Directory.CreateDirectory(log_dir);
            Thread.Sleep(250);
         }

         return $"{log_dir}\\AccessLog_{date_string}.json";
      }

      /// <summary>
      /// Indented output keeps each entry readable in the log file.
      /// </summary>
      private static string GetJson(List <LogEntry> entries)
      {
         return JsonConvert.SerializeObject(entries, Formatting.Indented);
      }

      #endregion // Methods
   }
}
