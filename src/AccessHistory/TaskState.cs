/*
 * Task state recorded in each log entry and written to JSON by name.
 */
namespace AccessHistory
{
   public enum TaskState
   {
      Unknown    = 0,
      Started    = 1,
      Successful = 2,
      Error      = 3,
      Finished   = 4,
      ReadVIN    = 5
   }
}
