using CAN_Bus.ISOTP.Frame;

using Gui.Notify;
using Localization;
using AccessHistory;

namespace Devices
{
    /// <summary>
    /// Waking this unit takes only a single frame on 0x603, with no follow-up start command.
    /// </summary>
    public class ECU_B : ECU
    {
        public bool Wake_Up()
        {
            State.AddMessage(Manager.GetText("Wake_ECU_B_Up"));

            if (CAN_Channel.TransmitData(0x603, new byte[] { 0x00 }))
            {
                return true;
            }

            State.AddErrMessage(Manager.GetText("Command_Wake_ECU_B_Up_fails"));
            Log.Error("Command 'Wake_ECU_B_Up' fails!");
            return false;
        }
    }
}
