/*
 * Shared base of the per-task state objects; its TaskState is written to JSON by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AccessHistory.State
{
   public class Base
   {
      #region Properties

      [JsonConverter(typeof(StringEnumConverter))]
      public TaskState State { get; set; }

      #endregion // Properties
   }
}
