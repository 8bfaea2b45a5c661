/*
 * Kind of task logged; the JSON stores the member name, not the number.
 */
namespace AccessHistory
{
   public enum TaskType
   {
      Unknown       = 0,
      Update        = 1,
      Configure     = 2,
      Learn         = 4,
      SavePermanent = 6
   }
}
