/*
 * Finished state that carries per-item Results and a copy of LastErrors taken at construction,
 * keyed Err0, Err1 and so on. Messages added to LastErrors later are not included.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AccessHistory.State
{
   public class Finished
      : Base
   {
      #region Fields

      /// <summary>
      /// Filled by callers. For Configure tasks WebLog copies this dictionary into State.Overall.
      /// </summary>
      public Dictionary<string, bool> Results = new Dictionary<string, bool>();

      #endregion // Fields

      #region Properties

      public Dictionary<string, string> Errors { get; set; } = new Dictionary<string, string>();

      #endregion // Properties

      #region Constructors

      public Finished()
      {
         State = TaskState.Finished;
         int
            k = 0;
         foreach (string msg in LastErrors.Messages)
            Errors.Add($"Err{k++}", msg);
      }

      #endregion // Constructors


      #region Methods

      public override string ToString()
      {
         return "Finished";
      }

      #endregion // Methods
   }
}
