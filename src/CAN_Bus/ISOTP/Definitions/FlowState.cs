/*
 * Flow status values 0 to 2, the same numbers that ISO-TP flow-control frames carry.
 */
namespace CAN_Bus.ISOTP.Definitions
{
    public enum FlowState
    {
        ClearToSend = 0,
        Wait = 1,
        Overflow = 2
    }
}
