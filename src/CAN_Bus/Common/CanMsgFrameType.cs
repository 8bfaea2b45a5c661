/*
 * Kinds of CAN message frames, numbered explicitly from 0 to 6.
 */
namespace CAN_Bus.Common
{
    public enum CanMsgFrameType
    {
        Data = 0,
        Info = 1,
        Error = 2,
        Status = 3,
        Wakeup = 4,
        TimeOverrun = 5,
        TimeReset = 6
    }
}
