/*
 * Device modes, numbered explicitly from 0 to 3.
 */
namespace Devices.Virtual
{
    public enum ModeType
    {
        Unknown = 0x00,
        Entry1 = 0x01,
        Bootloader = 0x02,
        Operation = 0x03
    }
}
