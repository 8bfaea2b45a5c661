using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AccessHistory.TaskInfo
{
   /// <summary>
   /// Reads back a LogEntry.Task_Info: File ({"Filename":...}), Parameters ({"Items":{...}}) or
   /// None ({}).
   /// </summary>
   public class Converter
      : JsonConverter
   {
      #region Methods

      public override bool CanWrite => false;

      public override bool CanConvert(Type objectType)
      {
         return objectType == typeof(Base);
      }

      public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
      {
         JObject
               json = JObject.Load(reader);
         Base
               info;
         if (json["Filename"] != null)
            info = new File();
         else if (json["Items"] != null)
            info = new Parameters();
         else
            info = new None();

         serializer.Populate(json.CreateReader(), info);
         return info;
      }

      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         throw new NotSupportedException();
      }

      #endregion // Methods
   }
}
