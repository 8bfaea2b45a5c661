/*
 * 11-bit CAN identifiers per device; every value is below 0x800. ECU A, ECU B, Top Case,
 * speedometer, telemetry module and CUOBD each have GO, VERSION, ERASE and WRITE ids plus two
 * ENTER ids. Only ECU A, ECU B and the speedometer also have a WAKE_UP id.
 */
namespace Devices.Definitions
{
    public enum CAN_Id
    {
        // ECU A
        ECU_A_GO = 0x610,
        ECU_A_VERSION = 0x611,
        ECU_A_ERASE = 0x612,
        ECU_A_WRITE = 0x613,
        /// <summary>
        /// The ENTER ids of the speedometer, ECU A, ECU B and the telemetry module share the block
        /// 0x627 to 0x62F; Top Case and CUOBD keep theirs directly after WRITE.
        /// </summary>
        ECU_A_ENTER1 = 0x62A,
        ECU_A_ENTER2 = 0x62B,
        ECU_A_WAKE_UP = 0x600,
        ECU_A_SWITCH_ON = 0x101,

        MILAGE = 0x201,

        // ECU B
        ECU_B_GO = 0x614,
        ECU_B_VERSION = 0x615,
        ECU_B_ERASE = 0x616,
        ECU_B_WRITE = 0x617,
        ECU_B_ENTER1 = 0x62C,
        ECU_B_ENTER2 = 0x62D,
        ECU_B_WAKE_UP = 0x603,
        
        // Top Case
        TopCase_GO = 0x634,
        TopCase_VERSION = 0x635,
        TopCase_ERASE = 0x636,
        TopCase_WRITE = 0x637,
        TopCase_ENTER1 = 0x638,
        TopCase_ENTER2 = 0x639,

        // Speedometer
        SPEED_GO = 0x618,
        SPEED_VERSION = 0x619,
        SPEED_ERASE = 0x620,
        SPEED_WRITE = 0x621,
        SPEED_ENTER1 = 0x627,
        SPEED_ENTER2 = 0x628,
        /// <summary>
        /// Same value as Speedometer_Wake_Up in the ISOTP CAN_Id enum.
        /// </summary>
        SPEED_WAKE_UP = 0x601,

        // Telemetrie Module
        TELEMETRIE_MODULE_GO      = 0x630,
        TELEMETRIE_MODULE_VERSION = 0x631,
        TELEMETRIE_MODULE_ERASE   = 0x632,
        TELEMETRIE_MODULE_WRITE   = 0x633,
        TELEMETRIE_MODULE_ENTER1  = 0x62E,
        TELEMETRIE_MODULE_ENTER2  = 0x62F,

        // CUOBD
        CUOBD_GO                  = 0x63A,
        CUOBD_VERSION             = 0x63B,
        CUOBD_ERASE               = 0x63C,
        CUOBD_WRITE               = 0x63D,
        CUOBD_ENTER1              = 0x63E,
        CUOBD_ENTER2              = 0x63F,

        // UDS
        WRITE_ENGINE              = 0x608,
        READ_ENGINE               = 0x588,
        START_ENGINE              = 0x413,
        RELEASE_ENGINE            = 0x350,

        // Akku
        BATTERY_BASE_Tx           = 0x6C0,
        BATTERY_BASE_Rx           = 0x640
    }
}
