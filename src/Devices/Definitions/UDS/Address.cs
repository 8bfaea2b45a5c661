/*
 * Has no access modifier, so the enum is internal to its assembly.
 */
namespace Devices.Definitions.UDS
{
    enum Address
    {
        Tester = 0x00,
        ECU_A = 0x01,
        ECU_B = 0x02,
        Speedometer = 0x03,
        KeyReader = 0x36
    }
}
