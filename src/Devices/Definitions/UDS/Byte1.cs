/*
 * Members share the values 0x02, 0x03, 0x04 and 0x05; for example, Akku equals
 * Brightness_Auto_Active. Such members cannot be told apart once they are stored.
 */
namespace Devices.Definitions.UDS
{
    public enum Byte1 : int
    {
        Vin_Number             = 0x01,
        Menue                  = 0x02,
        TopCase                = 0x03,
        Akku                   = 0x04,
        Key                    = 0x11,
        Brightness_Auto_Active = 0x04,
        Brightness             = 0x05,
        ECU_A_Software_Version = 0x02,
        ECU_B_Software_Version = 0x03,
        TM_Software_Version    = 0x05,
        Speedometer_Software_Version = 0x03,
        CUOBD_Software_Version = 0x06
    }
}
