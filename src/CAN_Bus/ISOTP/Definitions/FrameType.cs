/*
 * ISO-TP frame kinds. Unknown takes 0, so each value is one above the protocol's own frame-type
 * code.
 */
namespace CAN_Bus.ISOTP.Definitions
{
    public enum FrameType
    {
        Unknown = 0,
        SingleFrame = 1,
        FirstFrame = 2,
        ConsecutiveFrame = 3,
        FlowControl = 4
    }
}
