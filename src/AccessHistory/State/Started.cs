/*
 * Started state. FileLog and WebLog treat an entry in this state as the start of a task and give
 * it a new Log_Id, which later entries reuse.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AccessHistory.State
{
   public class Started
      : Base
   {
      #region Constructors

      public Started()
      {
         State = TaskState.Started;
      }

      #endregion // Constructors


      #region Methods

      public override string ToString()
      {
         return "Started";
      }

      #endregion // Methods
   }
}
