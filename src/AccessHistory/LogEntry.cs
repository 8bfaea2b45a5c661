/*
 * One access-log record as FileLog and WebLog serialize it. Enums are written by name. State is
 * typed object so it can hold either a State.Base subtype or State.Overall.
 */
using System;
using Devices.Definitions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AccessHistory
{
   public class LogEntry
   {
      public string     User      { get; set; }
      public string     SNR       { get; set; }
      public DateTime   Date_Time { get; set; }
      [JsonConverter(typeof(StringEnumConverter))]
      public TaskType   Task_Type { get; set; }
      [JsonConverter(typeof(StringEnumConverter))]
      public DeviceType Device    { get; set; }
      public TaskInfo.Base Task_Info { get; set; }
      public object     State     { get; set; }
      public Guid Log_Id;
   }
}
