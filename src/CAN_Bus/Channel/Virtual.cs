using CAN_Bus.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CAN_Bus.Channel
{
    /// <summary>
    /// In-memory CAN channel. Every channel on one Virtual interface receives the messages of the
    /// others, through SendMessageEvent.
    /// </summary>
    public class Virtual : Base
    {
        private Interfaces.Virtual _can_interface;
        /// <summary>
        /// Concurrent because the interface raises the send event on the sender's thread while this
        /// channel reads on its own.
        /// </summary>
        private ConcurrentQueue<CanMessage> _message_buffer = new ConcurrentQueue<CanMessage>();      

        public Virtual(Interfaces.Virtual intf)
        {
            _can_interface = intf;
            // Subscribes in the constructor, so messages sent before construction are never
            // received. Dispose has to unsubscribe, or the interface keeps this channel alive.
            _can_interface.SendMessageEvent += ReceiveMessage_Handler;
        }

        #region common public

        /// <summary>
        /// Dispose of the current channel disconnecting to the interface and releasing handles.
        /// </summary>
        public override void Dispose()
        {
            _can_interface.SendMessageEvent -= ReceiveMessage_Handler;
        }

        /// <summary>
        /// Transmits a message over the CAN bus.
        /// </summary>
        /// <param name="id">The message ID.</param>
        /// <param name="data">The data content of the message.</param>
        /// <returns>True if the message could be transmitted.</returns>
        public override bool TransmitData(uint id, byte[] data)
        {
            // FrameType and DataLength are left at their defaults here. The waits compare
            // FrameType with Data and use Data.Length, so the default must stay Data for replies
            // to match.
            return _can_interface.SendMessage(new CanMessage()
            {
                Identifier = id,
                Data = data,
                ExtendedFrameFormat = false,
                Sender = this
            });
        }

        /// <summary>
        /// Transmits a message over the CAN bus.
        /// </summary>
        /// <param name="id">The message ID.</param>
        /// <param name="data">The data content of the message.</param>
        /// <returns>True if the message could be transmitted.</returns>
        public override bool TransmitDataExtended(uint id, byte[] data)
        {
            return _can_interface.SendMessage(new CanMessage()
            {
                Identifier = id,
                Data = data,
                ExtendedFrameFormat = true,
                Sender = this
            });
        }

        /// <summary>
        /// Empties only messages already buffered. Anything delivered during or after the loop
        /// stays.
        /// </summary>
        public override void Clear_FIFO()
        {
            CanMessage message;
            while (_message_buffer.TryDequeue(out message))
            {
            }
        }

        /// <summary>
        /// Collect data from CAN bus.
        /// </summary>
        /// <param name="collect_ids">Array of CAN bus IDs to collect the data from.</param>
        /// <param name="time_out">The timeout.</param>
        /// <returns>`null` when the request has timed out.</returns>
        public override Task<List<CanMessage>> Collect_Data_Async(uint[] collect_ids, long time_out)
        {
            bool IsIdRegistered(uint id)
            {
                foreach (uint collect_id in collect_ids)
                    if (collect_id == id)
                        return true;

                return false;
            }

            // Same filtering as the Peak channel. Frames of other ids are consumed and lost.
            return Task.Run(() =>
            {
                CanMessage[] messages = Wait_For_Messages(time_out);
                if (messages != null)
                {
                    List<CanMessage> rx_messages = new List<CanMessage>();

                    //Check
                    foreach (CanMessage msg in messages)
                        if (IsIdRegistered(msg.Identifier))
                            rx_messages.Add(msg);

                    if (rx_messages.Count() > 0)
                        return rx_messages;
                }

                return null;
            });
        }

        #endregion

        #region Waiting Methods:

        /// <summary>
        /// Waits on own until any message is received.
        /// </summary>
        /// <param name="time_out">The maximum time to wait.</param>
        /// <returns>The messages received.</returns>        
        public override CanMessage[] Wait_For_Messages(long time_out)
        {
            List<CanMessage> results = new List<CanMessage>();

            //Take timestamp
            DateTime start = DateTime.Now;

            do
            {
                // Uses timeout 0, so each pass is a single non-blocking dequeue and the loop is
                // timed only by time_out.
                CanMessage msg = ReadMessage(0);
                if (msg != null)
                    results.Add(msg);

                DateTime now = DateTime.Now;
                TimeSpan delta = now.Subtract(start);
                if (delta.TotalMilliseconds >= time_out)
                    break;
            } while (true);

            // Returns null, not an empty array, when nothing arrived.
            if (results.Count() > 0)
                return results.ToArray();
            else
                return null;
        }

        /// <summary>
        /// Waits until an message with the matching id of the ack/nack sign is received.
        /// </summary>
        /// <param name="id">The CAN_BUS id to look for.</param>       
        /// <param name="cancellationToken">A cancellation token to cancel the task.</param>
        /// <param name="ack_sign">Sign to watch for a positive result.</param>
        /// <param name="nack_sign">Sign to watch for a negative result.</param>
        /// <returns>True if an ack signal has been received. False if either a nack signal has been received or the task has been aborted.</returns>
        public override bool Wait_For_ACK(uint id, CancellationToken cancellationToken, byte ack_sign, byte nack_sign)
        {
            // Each ReadMessage blocks up to 100 ms, so cancellation is noticed within about that
            // long. Without ACK, NACK or cancellation it never returns.
            while (true)
            {
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (System.OperationCanceledException)
                {
                    Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_ACK_task_cancelled"));
                    AccessHistory.Log.Error("'Waiting for ACK' task cancelled!");
                    return false;
                }

                CanMessage rx_message = ReadMessage();
                if (rx_message != null)
                {
                    if (Gui.Notify.Debug.Show)
                    {
                        Gui.Notify.Debug.AddMessage(string.Format(Localization.Manager.GetText("Wait_for_ACK_Got_Message_0"), rx_message.ToString()));
                    }
                    //If the ID matches
                    if (rx_message.Identifier == id)
                    {
                        if (Gui.Notify.Debug.Show)
                        {
                            Gui.Notify.Debug.AddMessage(string.Format(Localization.Manager.GetText("Wait_for_ACK_Got_Answer_0"), rx_message.ToString()));
                        }
                        //Look for a data byte stream
                        if (rx_message.FrameType == CanMsgFrameType.Data)
                        {
                            // Data.Length is used because virtual messages carry only their real
                            // bytes and DataLength is not set by TransmitData.
                            if (rx_message.Data.Length >= 1)
                            {
                                if (rx_message.Data[0] == ack_sign)
                                {
                                    return true;
                                }
                                else if (rx_message.Data[0] == nack_sign)
                                {
                                    // A NACK ends the loop and returns false, the same as
                                    // cancellation.
                                    break;
                                };
                            };
                        };
                    };
                };
            }

            return false;
        }

        /// <summary>
        /// Waits until an message with the matching id of the ack/nack sign is received.
        /// </summary>
        /// <param name="id">The CAN_BUS id to look for.</param>       
        /// <param name="time_out">The maximum time to wait.</param>
        /// <param name="ack_sign">Sign to watch for a positive result.</param>
        /// <param name="nack_sign">Sign to watch for a negative result.</param>
        /// <returns>True if an ack signal has been received. False if either a nack signal has been received or the task has timed out.</returns>
        public override bool Wait_For_ACK(uint id, long time_out, byte ack_sign, byte nack_sign)
        {
            CanMessage rx_message;
            //Take timestamp
            DateTime start = DateTime.Now;

            // Because of ReadMessage's 100 ms default wait, a time_out below 100 can still block
            // about 100 ms before timing out.
            do
            {
                rx_message = ReadMessage();
                if (rx_message != null)
                {
                    //If the ID matches
                    if (rx_message.Identifier == id)
                    {
                        //If the message is of built in Frame Type Data
                        if (rx_message.FrameType == CanMsgFrameType.Data)
                        {
                            //If the data length is atleast 1 byte
                            if (rx_message.Data.Length >= 1)
                            {
                                //If the ACK Sign has been received
                                if (rx_message.Data[0] == ack_sign)
                                    return true;

                                //If the NACK Sign has been received
                                else if (rx_message.Data[0] == nack_sign)
                                    return false;
                            }
                        };
                    };
                };

                //Update timestamp
                DateTime now = DateTime.Now;

                //Calculate Delta to timestamp
                TimeSpan delta = now.Subtract(start);
                if (delta.TotalMilliseconds >= time_out)
                    break;
            } while (true);

            //Add event log;
            Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Wait_For_ACK_task_timeout"));
            AccessHistory.Log.Error("'Wait_For_ACK' task timeout!");
            return false;
        }

        /// <summary>
        /// Waits until an message with the matching id is received.
        /// </summary>
        /// <param name="id">The CAN_BUS id to look for.</param>       
        /// <param name="cancellationToken">A cancellation token to cancel the task.</param>
        /// /// <returns>Message data bytes.</returns>
        public override byte[] Wait_For_Data(uint id, CancellationToken cancellationToken)
        {
            while (true)
            {
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (OperationCanceledException)
                {
                    Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_data_task_cancelled"));
                    AccessHistory.Log.Error("'Waiting for data' task cancelled!");
                    return null;
                }

                CanMessage rx_message = ReadMessage();
                if (rx_message != null && rx_message.Identifier == id && rx_message.FrameType == CanMsgFrameType.Data)
                {
                    // Returns the sender's own array, not a copy. A change by either side is seen
                    // by the other.
                    return rx_message.Data;
                };
            }
        }

        /// <summary>
        /// Waits until an message with the matching id is received.
        /// </summary>
        /// <param name="id">The CAN_BUS id to look for.</param>     
        /// <param name="time_out">The maximum time to wait.</param>
        /// /// <returns>Message data bytes.</returns>
        public override byte[] Wait_For_Data(uint id, long time_out)
        {
            CanMessage rx_message;

            //Take timestamp
            DateTime start = DateTime.Now;

            do
            {
                rx_message = ReadMessage();
                // Frames of other ids are discarded while waiting. A reply for another request
                // arriving now is lost.
                if (rx_message != null && rx_message.Identifier == id && rx_message.FrameType == CanMsgFrameType.Data)
                {
                    return rx_message.Data;
                };

                //Update timestamp
                DateTime now = DateTime.Now;

                //Calculate Delta to timestamp
                TimeSpan delta = now.Subtract(start);
                if (delta.TotalMilliseconds >= time_out)
                    break;


            } while (true);

            //Add event log;
            Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_data_task_timeout"));
            AccessHistory.Log.Error("'Waiting for data' task timeout!");
            return null;
        }

        #endregion

        #region internal

        /// <summary>
        /// Handle message received by an other virtual can bus.
        /// </summary>
        /// <param name="canMsg">The message received.</param>
        private void ReceiveMessage_Handler(CanMessage canMsg)
        {
            if (canMsg == null)
                return;

            // All channels, including the sender, receive the interface event, so a channel's own
            // transmissions are skipped to avoid hearing itself.
            if (canMsg.Sender != this)
            {
                _message_buffer.Enqueue(canMsg);
            }
        }

        /// <summary>
        /// Reads a message from the buffer.
        /// </summary>
        /// <param name="timeout_ms">The maximum time to wait for a message.</param>
        /// <returns>Returns a message if any are stored in the buffer, returns null if such are OR when collecting previously times out.</returns>
        private CanMessage ReadMessage(int timeout_ms = 100)
        {
            // Busy-polls without sleeping for up to timeout_ms. With timeout 0, it tries to
            // dequeue exactly once.
            DateTime start = DateTime.Now;

            do
            {
                if (_message_buffer.TryDequeue(out CanMessage message))
                    return message;

                //Update timestamp
                DateTime now = DateTime.Now;
                //Calculate Delta to timestamp
                TimeSpan delta = now.Subtract(start);
                if (delta.TotalMilliseconds >= timeout_ms)
                    break;
            }
            while (true);

            return null;
        }

        #endregion
    }
}
