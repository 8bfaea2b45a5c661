namespace Devices.Definitions.UDS
{
    public enum ServiceIdentifier : int
    {
        Bluetoth                 = 0x01,
        Messages                 = 0x02,
        /// <summary>
        /// 0x22 and 0x2E are the UDS read and write data by identifier services. 0x7F marks a
        /// negative response.
        /// </summary>
        ReadDataByIdentifier_22  = 0x22,
        WriteDataByIdentifier_2E = 0x2E,
        Error                    = 0x7F
    }
}
