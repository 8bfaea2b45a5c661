/*
 * Summary state that WebLog uses for Configure tasks in place of the caller's state. It wraps the
 * TaskState in a nested object, so the JSON shows Overall_State.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AccessHistory.State
{
   public class Overall
   {
      #region Properties

      /// <summary>
      /// Private nested type, so State serializes as an object holding only Overall_State, written
      /// by name.
      /// </summary>
      private class StateProperty
      {
         #region Fields

         [JsonConverter(typeof(StringEnumConverter))]
         public TaskState Overall_State;

         #endregion // Fields
      }

      public object State { get; set; }
      public Dictionary<string, bool> Results = new Dictionary<string, bool>();
      public Dictionary <string, string> Errors { get; set; } = new Dictionary <string, string>();

      #endregion // Properties

      #region Constructors

      public Overall(TaskState state)
      {
         State = new StateProperty
                 {
                       Overall_State = state
                 };
         // Errors are copied only for Finished and Error; for every other state the dictionary
         // stays empty.
         if(state == TaskState.Finished || state == TaskState.Error)
         {
            int
                  k = 0;
            foreach(string msg in LastErrors.Messages)
               Errors.Add($"Err{k++}", msg);

         }
      }

      #endregion // Constructors


      #region Methods

      public override string ToString()
      {
         return "Overall";
      }

      #endregion // Methods
   }
}
