/*
 * CAN ids for ISO-TP traffic; Speedometer_Wake_Up repeats the value of SPEED_WAKE_UP.
 */
namespace Devices.Definitions.ISOTP
{
    public enum CAN_Id
    {
        Write_Accu    = 0x7C0,
        Read_Accu     = 0x7E0,
        Speedometer_Off = 0x602,
        Speedometer_Wake_Up = 0x601
    }
}
