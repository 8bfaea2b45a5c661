/*
 * Every value is above 0x7FF, so these are 29-bit extended identifiers and must be sent as
 * extended frames. Each device has a Write id and a Read id.
 */
namespace Devices.Definitions.UDS
{
    public enum CAN_Id : int
    {
        Write_Speedometer  = 0x1BC00803,
        Read_Speedometer   = 0x1BC01801,
        Write_ECU_A        = 0x1BC00001,
        Read_ECU_A         = 0x1BC00800,
        Write_ECU_B        = 0x1BC00802,
        Read_ECU_B         = 0x1BC01001,
        Write_TM           = 0x1BC00004,
        Read_TM            = 0x1BC02000,
        Write_CUOBD        = 0x1BC00024,
        Read_CUOBD         = 0x1BC12000,
        Write_KeyReader    = 0x1BC00036,
        Read_KeyReader     = 0x1BC1B000
    }
}
