/*
 * Holds the distinct error messages collected between log entries. The state classes copy them,
 * and each log write clears them.
 */
using System.Collections.Generic;
using System.Linq;

namespace AccessHistory
{
   public static class LastErrors
   {
      #region Fields

      public static List <string> Messages = new List <string>();

      #endregion // Fields


      #region Methods

      public static void Add(string message)
      {
         if (! Messages.Any(m => m == message))
            Messages.Add(message);
      }

      public static void Clear()
      {
         Messages.Clear();
      }

      #endregion // Methods
   }
}
