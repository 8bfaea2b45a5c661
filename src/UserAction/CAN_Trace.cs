/*
 * Records received CAN messages into an in-memory list and formats them as text. Start runs a
 * polling loop on the thread pool that adds each batch to TraceList until Stop clears _active.
 * Pause and Restart toggle _paused, which the loop checks on each pass. Stop waits for _finished,
 * which Start sets only after the loop returns. FormattedTraceList builds the text on demand and
 * picks the timestamp style by the type of the current interface.
 */
using CAN_Bus.Common;
using CAN_Bus.Interfaces.Peak;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace UserAction
{
    public static class CAN_Trace
    {
        public static bool _active = false;
        static bool _finished = false;

        static bool _paused = false;

        public static List<CanMessage> TraceList { get; set; } = new List<CanMessage>();

        public static List<string> FormattedTraceList
        {
            get
            {
                if (TraceList != null)
                {
                    // With a Current interface the raw TimeStamp is printed. Any other interface
                    // has it converted to milliseconds through its tick duration.
                    if (CAN_Bus.Interface.Current is Current) { return Format(TraceList); }
                    else { return ToPEAKFormat(TraceList); }
                }

                return null;
            }
        }

        public static async Task<bool> Start()
        {
            Gui.Notify.State.AddMessage(Localization.Manager.GetText("CAN_tracing_started"));

            // Each Start makes a new list, so an earlier trace is dropped, not extended.
            TraceList = new List<CanMessage>();

            _active = true;
            _finished = false;

            // Start's own task does not finish until the loop ends, so a caller awaiting it waits
            // until Stop.
            _finished = await Task.Run(() =>
            {
                // Messages queued before tracing began are thrown away.
                Devices.Common.CAN_Channel.Clear_FIFO();

                bool traceReachLimit = false;
 
                while (_active)
                {
                    if (!_paused)
                    {
                        if (!traceReachLimit)
                        {
                            // The virtual channel answers null instead of an empty array when idle.
                            CanMessage[] messages = Devices.Common.CAN_Channel.Wait_For_Messages(500) ?? new CanMessage[0];

                            int maxMsgCount = 9999999;

                            if ((TraceList.Count() + messages.Count()) <= maxMsgCount)
                            {
                                TraceList.AddRange(messages);                                
                            }
                            else
                            {
                                // Only enough messages to reach the cap are kept. With 9999990
                                // stored and a batch of 20, Take(9) adds nine, and no more batches
                                // are read after that.
                                TraceList.AddRange(messages.Take(maxMsgCount - TraceList.Count()));
                                traceReachLimit = true;
                                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Max_number_of_traced_messages_reached"));
                            }

                            // The running count is posted after every wait, including waits that
                            // returned no messages.
                            Gui.Notify.State.AddMessage(
                                string.Format(Localization.Manager.GetText("Traced_0_messages"), TraceList.Count));
                        }
                    }
                    else
                    {
                        // While paused the channel is still read every 500 ms, but those messages
                        // are dropped, so nothing from the paused period enters TraceList.
                        Devices.Common.CAN_Channel.Wait_For_Messages(500);
                    }
                }

                return true;
            });

            return true;
        }

        public static void Restart()
        {
            Gui.Notify.State.AddMessage(Localization.Manager.GetText("CAN_tracing_restarted"));
            _paused = false;
        }

        public static void Pause()
        {
            _paused = true;

            Gui.Notify.State.AddMessage(Localization.Manager.GetText("CAN_tracing_paused"));
        }

        public static async Task<bool> Stop()
        {   
            // Stop checks _finished every 100 ms. It becomes true only after Start's awaited loop
            // returns, which can take up to one 500 ms wait.
            _paused = false;
            _active = false;

            await Task.Run(async () =>
            {
                while (!_finished)
                {
                    await Task.Delay(100);
                }

                return true;
            });

            Gui.Notify.State.AddMessage(Localization.Manager.GetText("CAN_tracing_stopped"));

            return true;
        }

        private static List<string> ToPEAKFormat(List<CanMessage> canMessages)
        {
            List<string> list = new List<string>();

            int index = 1;

            foreach(CanMessage msg in canMessages)
            {
                // The time column is TimeStamp ticks times Tick_Duration seconds, shown in ms, so
                // with a 0.000001 s tick, 2500000 ticks print as 2500. Identifiers are upper-case
                // hex with no prefix, so 0x1A3 shows as 1A3.
                list.Add(
                    string.Format("{0, 8})   {1, 9}  {2, -5}  {3, 8}  {4}  {5}",
                    index++, 
                    TimeSpan.FromSeconds(CAN_Bus.Interface.Current.Tick_Duration() * msg.TimeStamp).TotalMilliseconds, 
                    "Rx", 
                    string.Format("{0:X}", msg.Identifier),
                    msg.DataLength,
                    Utility.HexConverter.BytesToShortText(msg.Data)
                    ));
            }

            return list;
        }

        private static List<string> Format(List<CanMessage> canMessages)
        {
            List<string> list = new List<string>();

            int index = 1;

            foreach (CanMessage msg in canMessages)
            {
                list.Add(
                    string.Format("{0, 8})   {1, 9}  {2, -5}  {3, 8}  {4}  {5}",
                    index++,
                    msg.TimeStamp,
                    "Rx",
                    string.Format("{0:X}", msg.Identifier),
                    msg.DataLength,
                    Utility.HexConverter.BytesToShortText(msg.Data)
                    ));
            }

            return list;
        }
    }
}
