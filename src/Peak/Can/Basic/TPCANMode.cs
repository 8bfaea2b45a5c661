/*
 * Uses the same values as the STANDARD and EXTENDED members of TPCANMessageType.
 */
namespace Peak.Can.Basic
{
    public enum TPCANMode : byte
    {
        PCAN_MODE_STANDARD = 0x00,
        PCAN_MODE_EXTENDED = 0x02
    }
}
