namespace Devices.Definitions.UDS
{
    public enum Service : int
    {
        Bluetoth     = 0x01,
        Messages     = 0x02,
        /// <summary>
        /// 0x22 and 0x2E are the UDS read and write data by identifier services. 0x7F marks a
        /// negative response.
        /// </summary>
        DataRead     = 0x22,
        DataWrite    = 0x2E,
        Error        = 0x7F
    }
}
