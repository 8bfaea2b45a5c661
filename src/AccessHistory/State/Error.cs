/*
 * Error state that copies the current LastErrors messages into Errors under keys Err0, Err1 and so
 * on, in list order.
 */
using System.Collections.Generic;
using System.Linq;

namespace AccessHistory.State
{
   internal class Error
      : Base
   {
      #region Properties

      public Dictionary <string, string> Errors { get; set; } = new Dictionary <string, string>();

      #endregion // Properties

      #region Constructors

      public Error()
      {
         State = TaskState.Error;
         int
               k = 0;
         foreach (string msg in LastErrors.Messages)
            Errors.Add($"Err{k++}", msg);
      }

      /// <summary>
      /// The message joins LastErrors first, so it is included in Errors. Keys come from
      /// Errors.Count, which gives the same Err0, Err1 sequence as the counter in the other
      /// constructor.
      /// </summary>
      public Error(string message)
      {
         LastErrors.Add(message);
         State = TaskState.Error;
         foreach (string msg in LastErrors.Messages)
            Errors.Add($"Err{Errors.Count()}", msg);
      }

      #endregion // Constructors


      #region Methods

      public override string ToString()
      {
         return "Error";
      }

      #endregion // Methods
   }
}
