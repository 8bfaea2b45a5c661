/*
 * The values after Unknown are implicit: Connected is 1, LastLearned 2 and LastDeleted 3.
 */
namespace Gui.Controls.Simple.BLE_Key
{
   public enum BLE_KeyDisplayType
   {
      Unknown = 0,
      Connected,
      LastLearned,
      LastDeleted
   }
}
