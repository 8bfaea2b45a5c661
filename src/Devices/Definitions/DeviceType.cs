/*
 * Device kinds, written to log JSON by name; the value 9 is skipped.
 */
namespace Devices.Definitions
{
    public enum DeviceType
    {
        Unknown = 0,
        Speedometer = 1,
        ECU_A = 2,
        ECU_B = 3,
        TM = 4,
        Akku = 5,
        Akku_Display = 6,
        Engine = 7,
        TopCase = 8,
        CUOBD = 10
    }
}
