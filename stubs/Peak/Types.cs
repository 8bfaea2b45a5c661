// Stand-in for the PEAK PCAN-Basic driver (PCANBasic.dll) with one attached PCAN-USB channel,
// whose bus is an in-memory seam (PeakBus) where the scooter stand-in plugs in. This file: the
// status, parameter, bit rate, hardware type and timestamp types the program uses, beside the
// ones already in src/Peak/Can/Basic. No native library is called, so the numbers below are this
// stand-in's own (distinct, flag-like); they are not taken from or checked against PEAK's header.
using System;
using System.Runtime.InteropServices;

namespace Peak.Can.Basic
{
    /// <summary>
    /// Result of every PCANBasic call.
    /// </summary>
    [Flags]
    public enum TPCANStatus : uint
    {
        PCAN_ERROR_OK = 0x00000,
        PCAN_ERROR_XMTFULL = 0x00001,       // Transmit buffer in CAN controller is full
        PCAN_ERROR_OVERRUN = 0x00002,       // CAN controller was read too late
        PCAN_ERROR_BUSLIGHT = 0x00004,      // Bus error: an error counter reached the 'light' limit
        PCAN_ERROR_BUSHEAVY = 0x00008,      // Bus error: an error counter reached the 'heavy' limit
        PCAN_ERROR_BUSOFF = 0x00010,        // Bus error: the CAN controller is in bus-off state
        PCAN_ERROR_ANYBUSERR = PCAN_ERROR_BUSLIGHT | PCAN_ERROR_BUSHEAVY | PCAN_ERROR_BUSOFF | PCAN_ERROR_BUSPASSIVE,
        PCAN_ERROR_QRCVEMPTY = 0x00020,     // Receive queue is empty
        PCAN_ERROR_QOVERRUN = 0x00040,      // Receive queue was read too late
        PCAN_ERROR_QXMTFULL = 0x00080,      // Transmit queue is full
        PCAN_ERROR_REGTEST = 0x00100,       // Test of the CAN controller hardware registers failed
        PCAN_ERROR_NODRIVER = 0x00200,      // Driver not loaded
        PCAN_ERROR_HWINUSE = 0x00400,       // Hardware already in use by a Net
        PCAN_ERROR_NETINUSE = 0x00800,      // A Client is already connected to the Net
        PCAN_ERROR_ILLHW = 0x01400,         // Hardware handle is invalid
        PCAN_ERROR_ILLNET = 0x01800,        // Net handle is invalid
        PCAN_ERROR_ILLCLIENT = 0x01C00,     // Client handle is invalid
        PCAN_ERROR_RESOURCE = 0x02000,      // Resource (FIFO, Client, timeout) cannot be created
        PCAN_ERROR_ILLPARAMTYPE = 0x04000,  // Invalid parameter
        PCAN_ERROR_ILLPARAMVAL = 0x08000,   // Invalid parameter value
        PCAN_ERROR_UNKNOWN = 0x10000,       // Unknown error
        PCAN_ERROR_ILLDATA = 0x20000,       // Invalid data, function, or action
        PCAN_ERROR_BUSPASSIVE = 0x40000,    // Bus error: the CAN controller is error passive
        PCAN_ERROR_ILLMODE = 0x80000,       // Driver object state is wrong for the attempted operation
        PCAN_ERROR_CAUTION = 0x2000000,     // Done, but irregularities were registered
        PCAN_ERROR_INITIALIZE = 0x4000000,  // Channel is not initialized
        PCAN_ERROR_ILLOPERATION = 0x8000000 // Invalid operation
    }

    /// <summary>
    /// Parameters of GetValue/SetValue.
    /// </summary>
    public enum TPCANParameter : byte
    {
        PCAN_DEVICE_NUMBER = 0x01,
        PCAN_5VOLTS_POWER = 0x02,
        PCAN_RECEIVE_EVENT = 0x03,
        PCAN_MESSAGE_FILTER = 0x04,
        PCAN_BUSOFF_AUTORESET = 0x07,
        PCAN_LISTEN_ONLY = 0x08,
        PCAN_LOG_STATUS = 0x0B,
        PCAN_RECEIVE_STATUS = 0x0F,
        PCAN_CONTROLLER_NUMBER = 0x10,
        PCAN_TRACE_STATUS = 0x14,
        PCAN_CHANNEL_IDENTIFYING = 0x19,
        PCAN_CHANNEL_FEATURES = 0x1A,
        PCAN_BITRATE_ADAPTING = 0x1B,
        PCAN_BITRATE_INFO = 0x1C,
        PCAN_BITRATE_INFO_FD = 0x1D,
        PCAN_BUSSPEED_NOMINAL = 0x1E,
        PCAN_BUSSPEED_DATA = 0x1F,
        PCAN_IP_ADDRESS = 0x20,
        PCAN_LAN_SERVICE_STATUS = 0x21,
        PCAN_ALLOW_STATUS_FRAMES = 0x22,
        PCAN_ALLOW_RTR_FRAMES = 0x23,
        PCAN_ALLOW_ERROR_FRAMES = 0x24,
        PCAN_INTERFRAME_DELAY = 0x25,
        PCAN_ATTACHED_CHANNELS_COUNT = 0x2A,
        PCAN_ATTACHED_CHANNELS = 0x2B
    }

    /// <summary>
    /// Bit rate as the controller's BTR0 (high byte) / BTR1 (low byte) register pair at 16 MHz.
    /// </summary>
    public enum TPCANBaudrate : ushort
    {
        PCAN_BAUD_1M = 0x0014,
        PCAN_BAUD_500K = 0x001C,
        PCAN_BAUD_250K = 0x011C,
        PCAN_BAUD_125K = 0x031C
    }

    /// <summary>
    /// Hardware type of Non-Plug&amp;Play hardware; ignored for a PCAN-USB channel.
    /// </summary>
    public enum TPCANType : byte
    {
        PCAN_TYPE_ISA = 0x01,
        PCAN_TYPE_DNG = 0x02
    }

    /// <summary>
    /// Reception time: millis + millis_overflow * 2^32 milliseconds, plus micros microseconds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPCANTimestamp
    {
        public uint millis;
        public ushort millis_overflow;
        public ushort micros;
    }
}
