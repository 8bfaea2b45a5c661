/*
 * Five members share 0x40, so they compare equal at runtime, and ToString gives one name for all
 * of them.
 */
namespace Devices.Definitions.UDS
{
    public enum Byte0 : int
    {
        Byte0_20Hex             = 0x20,
        Byte0_40Hex             = 0x40,
        Speedometer_Parameter   = 0x10,
        ECU_A_Software_Version  = 0x40,
        ECU_B_Software_Version  = 0x40,
        TM_Software_Version     = 0x40,
        Speedometer_Software_Version = 0x00,
        CUOBD_Software_Version  = 0x40
    }
}
