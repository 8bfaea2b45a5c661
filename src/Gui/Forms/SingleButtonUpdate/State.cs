/*
 * Update, Success and Error take 1 to 3 implicitly; Enable restarts at 10, which makes Disable 11.
 */
namespace Gui.Forms.SingleButtonUpdate
{
   public enum State
   {
      Unknown = 0,
      Update,
      Success,
      Error,
      Enable = 10,
      Disable
   };
}
