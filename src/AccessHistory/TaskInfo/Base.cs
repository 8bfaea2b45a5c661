/*
 * Task detail payloads attached to a LogEntry: an empty base, File with a file name, None, and
 * Parameters with named values. Each one names itself through ToString, which appears in Log.Add's
 * status message.
 */
using System;
using System.Collections.Generic;

namespace AccessHistory.TaskInfo
{
   public class Base
   {
   }

   internal class File
      : Base
   {
      #region Properties

      public string Filename { get; set; } = String.Empty;


      #endregion // Properties


      #region Methods

      public override string ToString()
      {
         return "File";
      }

      #endregion // Methods
   }

   public class None
      : Base
   {
      #region Methods

      public override string ToString()
      {
         return "None";
      }

      #endregion // Methods
   }

   internal class Parameters
      : Base
   {
      #region Properties

      /// <summary>
      /// Values are typed object, so their JSON form depends on each value's runtime type.
      /// </summary>
      public Dictionary <string, object> Items { get; set; } = new Dictionary <string, object>();

      #endregion // Properties


      #region Methods

      public override string ToString()
      {
         return "Parameters";
      }

      #endregion // Methods
   }
}
