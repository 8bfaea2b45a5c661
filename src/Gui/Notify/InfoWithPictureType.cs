namespace Gui.Notify
{
   /// <summary>
   /// MultipleBatteriesWarning is implicitly 1.
   /// </summary>
   public enum InfoWithPictureType
   {
      Unknown = 0,
      MultipleBatteriesWarning
   }
}
