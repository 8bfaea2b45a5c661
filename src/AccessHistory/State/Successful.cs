/*
 * Successful state. Unlike Error and Finished, it copies no LastErrors messages.
 */
namespace AccessHistory.State
{
   internal class Successful
      : Base
   {
      #region Constructors

      public Successful()
      {
         State = TaskState.Successful;
      }

      #endregion // Constructors


      #region Methods

      public override string ToString()
      {
         return "Successful";
      }

      #endregion // Methods
   }
}
