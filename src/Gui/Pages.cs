/*
 * Static holders for the application's page controls, one field per page type. All code shares one
 * instance per field, and each field stays null until some code assigns it.
 */
using System.Windows.Forms;
using Localization;


namespace Gui
{
   public static class Pages
   {
      #region Fields

         public static PelroZo.Page_Speedometer   Page_Speedometer_Control;
         public static PelroZo.Page_ECU           Page_ECU;
         public static PelroZo.Page_Updates       Page_Updates;
         public static PelroZo.Page_VIN           Page_VIN;
         public static PelroZo.Page_Engine        Page_Engine;
         public static PelroZo.Page_Commissioning Page_Commissioning;
         public static PelroZo.Page_Accu          Page_Accu;
         public static PelroZo.Page_ScooterState  Page_ScooterState;
      
         public static PelroZo.Page_KeyReader     Page_KeyReader;


      #endregion // Fields
   }
}
