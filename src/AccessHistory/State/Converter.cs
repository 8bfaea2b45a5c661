using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AccessHistory.State
{
   /// <summary>
   /// Reads back a LogEntry.State written as JSON: {"State":"Started"} and the other task states,
   /// or an Overall ({"State":{"Overall_State":...}}). Any other value stays as Json.NET reads it.
   /// </summary>
   public class Converter
      : JsonConverter
   {
      #region Methods

      public override bool CanWrite => false;

      public override bool CanConvert(Type objectType)
      {
         return objectType == typeof(object);
      }

      public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
      {
         JToken
               token = JToken.Load(reader);
         JObject
               json = token as JObject;

         if (json == null || json["State"] == null)
            return token.ToObject <object>();

         object
               state;
         if (json["State"] is JObject)
            state = new Overall(json["State"]["Overall_State"].ToObject <TaskState>());
         else
            switch (json["State"].ToObject <TaskState>())
            {
               case TaskState.Started:    state = new Started();    break;
               case TaskState.Successful: state = new Successful(); break;
               case TaskState.Error:      state = new Error();      break;
               case TaskState.Finished:   state = new Finished();   break;
               default:                   state = new Base();       break;
            }

         // The constructors copy the current LastErrors; the stored lists replace them.
         if (state is Overall overall)
         {
            overall.Errors.Clear();
            overall.Results.Clear();
         }
         (state as Error)?.Errors.Clear();
         (state as Finished)?.Errors.Clear();
         json.Remove("State");
         serializer.Populate(json.CreateReader(), state);
         return state;
      }

      public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
      {
         throw new NotSupportedException();
      }

      #endregion // Methods
   }
}
