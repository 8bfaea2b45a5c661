/*
 * Layout states of the user interface. They cover initialisation, device erase, upload and enter,
 * per-device update and file loading, login, CAN trace and scooter watching. Unknown is 0, which
 * is also the default value of a LayoutState variable.
 */
namespace Gui
{
   /// <summary>
   /// Values are explicit from 0 to 38, so any stored or compared numbers stay fixed if members are
   /// reordered.
   /// </summary>
   public enum LayoutState
   {
      Unknown                             = 0,
      Initialised                         = 1,
      Interface_Initialised               = 2,
      Device_Erases                       = 3,
      Device_Uploades                     = 4,
      Device_Busy                         = 5,
      Device_Enter                        = 6,
      Device_Write_SW_Vers_To_Speedometer = 7,
      /// <summary>
      /// For each device, Loads_File is one above Updates, for example Speedometer 8 and 9, ECU_A
      /// 11 and 12, Engine 30 and 31.
      /// </summary>
      Speedometer_Updates                 = 8,
      Speedometer_Loads_File              = 9,
      Speedometer_Version_Request         = 10,
      ECU_A_Updates                       = 11,
      ECU_A_Loads_File                    = 12,
      ECU_B_Updates                       = 13,
      ECU_B_Loads_File                    = 14,
      Tel_Mod_Updates                     = 15,
      Tel_Mod_Loads_File                  = 16,
      Accu_Updates                        = 17,
      Accu_Loads_File                     = 18,
      Accu_Display_Updates                = 19,
      Accu_Display_Loads_File             = 20,
      /// <summary>
      /// Flash_Initialised sits between the Accu_Display and TopCase pairs, so TopCase starts at 22
      /// rather than 21.
      /// </summary>
      Flash_Initialised                   = 21,
      TopCase_Updates                     = 22,
      TopCase_Loads_File                  = 23,
      CUOBD_Updates                       = 24,
      CUOBD_Loads_File                    = 25,
      UserLogIn                           = 26,
      UserLoggedIn                        = 27,
      Learn_Engine                        = 28,
      UICultureChanged                    = 29,
      Engine_Updates                      = 30,
      Engine_Loads_File                   = 31,
      Engine_Parameter_Change             = 32,
      CAN_Trace_Run                       = 33,
      CAN_Trace_Pause                     = 34,
      Scooter_State_Watching              = 35,
      Device_Updates                      = 36,
      /// <summary>
      /// Started and Interface_Closed are the two highest values; a new member needs 39 or above to
      /// leave the stored numbers unchanged.
      /// </summary>
      Started                             = 37,
      Interface_Closed                    = 38
   }
}
