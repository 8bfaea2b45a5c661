using System;
using System.Linq;
using System.Threading;

namespace Devices.Engine
{
    public static class Learning
    {
        public static bool Start_Engine()
        {
            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_Engine"));
            // Frames 1 to 4 are sent without checking the result; only the fifth decides success.
            Common.CAN_Channel.TransmitData(1043, new byte[] { 1, 1 });
            Common.CAN_Channel.TransmitData(1043, new byte[] { 2, 1 });
            Common.CAN_Channel.TransmitData(1043, new byte[] { 3, 1 });
            Common.CAN_Channel.TransmitData(1043, new byte[] { 4, 1 });

            bool result = Common.CAN_Channel.TransmitData(1043, new byte[] { 5, 1 });
            if(!result)
            {
                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Start_Engine_fails"));
                AccessHistory.Log.Error("Command 'Start_Engine' fails!");
            }

            return result;
        }

        public static bool Start_Learn_Engine()
        {
            // Learning requires the engine release to succeed first; otherwise nothing is sent.
            if (Release.Release_Engine())
            {
                //Start
                if (Common.CAN_Channel.TransmitData(1544, new byte[] { 0x22, 0x10, 0x10, 0x01, 0x4F, 0x50, 0x45, 0x4E }))
                {
                    // Short pause between the two commands so the receiver can process the first.
                    Thread.Sleep(10);

                    if (Common.CAN_Channel.TransmitData(1544, new byte[] { 0x22, 0xFC, 0x50, 0x01, 0x01, 0x00, 0x00, 0x00 }))
                    {
                        // Expects an eight-byte reply; a first byte below 0x80 counts as success,
                        // exactly 0x80 as an error with the code in the last four bytes, reversed
                        // for display.
                        var response = Common.CAN_Channel.Wait_For_Data(1024 + 392, 1000);
                        if ((response != null) && (response.Count() == 8))
                        {
                            if (response[0] < 0x80)
                            {
                                Release.Start();

                                return true;
                            }
                            else if (response[0] == 0x80)
                            {
                                Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("SDO_error_bytes_0"), Utility.HexConverter.BytesToText(response.Reverse().Take(4).ToArray())));
                                AccessHistory.Log.Error(string.Format("SDO error bytes: '{0}'", Utility.HexConverter.BytesToText(response.Reverse().Take(4).ToArray())));
                            }
                        }
                    }
                }

                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Start_Learn_Engine_fails"));
                AccessHistory.Log.Error("Command 'Start_Learn_Engine' fails!");
                return false;
            }
            else
            {
                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Release_Engine_fails"));
                AccessHistory.Log.Error("Command 'Release_Engine' fails!");
                return false;
            }
        }

        /// <summary>
        /// Stops and releases before sending the end command; the release result is not checked.
        /// </summary>
        public static bool End_Learn_Engine()
        {
            Release.Stop();
            Release.Release_Engine();

            if(Common.CAN_Channel.TransmitData(1544, new byte[] { 0x22, 0xFC, 0x50, 0x01, 0x00, 0x00, 0x00, 0x00 }))
            {
                // Longer timeout than at start, three seconds.
                var response = Common.CAN_Channel.Wait_For_Data(1024 + 392, 3000);
                if ((response != null) && (response.Count() == 8))
                {
                    if (response[0] < 0x80)
                    {
                        Thread.Sleep(10);
                        // Sent only after a successful reply; its transmit result is the return
                        // value.
                        return Common.CAN_Channel.TransmitData(1544, new byte[] { 0x22, 0x10, 0x10, 0x01, 0x43, 0x4C, 0x4F, 0x53 });
                    }
                    else if (response[0] == 0x80)
                    {
                        Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("SDO_error_bytes_0"), Utility.HexConverter.BytesToText(response.Reverse().Take(4).ToArray())));
                        AccessHistory.Log.Error(string.Format("SDO error bytes: '{0}'", Utility.HexConverter.BytesToText(response.Reverse().Take(4).ToArray())));
                    }
                }
            }

            Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_End_Learn_Engine_fails"));
            AccessHistory.Log.Error("Command 'End_Learn_Engine' fails!");
            return false;
        }

        /// <summary>
        /// Returns byte 2 of the next frame on this identifier, or 0xFF after five seconds or on a
        /// frame of three bytes or fewer.
        /// </summary>
        public static byte Get_Engine_Learn_State()
        {
            var response = Common.CAN_Channel.Wait_For_Data(648, 5000);
            if((response != null) && (response.Length > 2))
            {
                return response[2];
            }

            return 0xff;
        }
    }
}
