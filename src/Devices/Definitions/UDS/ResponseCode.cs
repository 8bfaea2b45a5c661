/*
 * Values 0x11 to 0x72 match the UDS negative response codes; for example, 0x31 is
 * Request_Out_Of_Range. The values 0x01 to 0x0C are named here for key and speedometer errors.
 */
namespace Devices.Definitions.UDS
{
   public enum ResponseCode : int
   {
      Unknown                                 = 0x00,
      Save_Key_Bondingdata_Error              = 0x01,
      Save_Key_Number_Error                   = 0x02,
      Save_Speedometer_Bondingdata_Error      = 0x05,
      Read_Save_Speedometer_Keyname_Error     = 0x06,
      Error_Transfer_Data_To_Speedometer      = 0x09,
      Timeout_Error_Key                       = 0x0C,
      Service_Not_Supported                   = 0x11,
      Subfunction_Not_Supported               = 0x12,
      Message_Length_Format_Incorrect         = 0x13,
      Busy                                    = 0x21,
      Condictions_Not_Correct                 = 0x22,
      Request_Out_Of_Range                    = 0x31,
      General_Programming_Failure             = 0x72
   }
}
