namespace Peak.Can.Basic
{
    /// <summary>
    /// Values must equal PCAN-Basic's device numbers, because they pass to and from the native
    /// library as one byte.
    /// </summary>
    public enum TPCANDevice : byte
    {
        PCAN_NONE = 0x00,   // Undefined, unknown or not selected PCAN device value
        PCAN_PEAKCAN = 0x01,   // PCAN Non-Plug&Play devices. NOT USED WITHIN PCAN-Basic API
        PCAN_ISA = 0x02,   // PCAN-ISA, PCAN-PC/104
        PCAN_DNG = 0x03,   // PCAN-Dongle
        PCAN_PCI = 0x04,   // PCAN-PCI, PCAN-cPCI, PCAN-miniPCI, PCAN-PCI Express
        PCAN_USB = 0x05,   // PCAN-USB, PCAN-USB Pro
        PCAN_PCC = 0x06,   // PCAN-PC Card
        PCAN_VIRTUAL = 0x07,   // PCAN Virtual hardware. NOT USED WITHIN PCAN-Basic API
        PCAN_LAN = 0x08,   // PCAN Gateway devices
    }
}
