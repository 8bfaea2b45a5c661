using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Peak.Can.Basic;
using System.Text;

using CAN_Bus.Common;

namespace CAN_Bus.Channel
{
    /// <summary>
    /// CAN channel on a PCAN-Basic interface. Received frames are read straight from the driver's
    /// receive queue. When the config enables queued reading, ACK and data replies for the current
    /// id are buffered between calls.
    /// </summary>
    public class Peak : Base
    {
        // Properties:
        // ===========
        private Interfaces.Peak.Current _can_interface;
        /// <summary>
        /// Only created when event-based reading is configured; it stays null otherwise, so Dispose
        /// checks it before disposing.
        /// </summary>
        private AutoResetEvent m_ReceiveEvent;

        // PLC Methods:
        // ============
        private uint _queued_id;
        /// <summary>
        /// The id whose replies are held in the two queues below. Waiting on a different id
        /// discards the queue being waited on, so leftover replies never answer the wrong request.
        /// </summary>
        private Queue<byte[]> _rx_data_queue = new Queue<byte[]>();
        /// <summary>
        /// Queued ACK/NACK results for _queued_id, where true means ACK. One read can deliver
        /// several replies; the extras answer later waits in arrival order.
        /// </summary>
        private Queue<bool> _rx_ack_queue = new Queue<bool>();

        // Thread Safe:
        // ============
        private bool _active = true;
        /// <summary>
        /// Serialises transmits, driver reads and Dispose, so no read or write reaches the driver
        /// once _active has been cleared.
        /// </summary>
        private readonly object _lock = new object();

        // CTOR .ctor:
        // ===========

        /// <summary>
        /// Instanciate a connectable Pcan Channel object.
        /// </summary>
        /// <param name="intf">The connected Peak interface to use.</param>
        public Peak(Interfaces.Peak.Current intf)
        {
            // The channel handle of this interface is used for every driver call, so the interface
            // must already be connected.
            _can_interface = intf;
            // Registers a Win32 event that the driver signals when frames arrive. No method here
            // waits on it; reads still poll the queue.
            if (Utility.ProgrammConfig.CAN_Bus_Interface_Event_Based_Reading)
            {                
                m_ReceiveEvent = new AutoResetEvent(false);
                // The handle is narrowed to 32 bits because the driver parameter takes a uint of
                // sizeof(uint) bytes; a 64-bit handle (Mono) keeps its low half instead of throwing.
                uint receiveEventHandle = unchecked((uint)m_ReceiveEvent.SafeWaitHandle.DangerousGetHandle().ToInt64());
                TPCANStatus errorCode = PCANBasic.SetValue(_can_interface.Connected_Channel.channel_handle, TPCANParameter.PCAN_RECEIVE_EVENT, ref receiveEventHandle, sizeof(uint));
                if (errorCode != TPCANStatus.PCAN_ERROR_OK)
                {
                    Gui.Notify.MsgBox.Error(GetFormatedError(errorCode));
                    // A failed registration is only reported. The channel is still constructed and
                    // reading still works by polling.
                    return;
                }
            }
        }

        // Methods:
        // ========

        #region common public

        /// <summary>
        /// Dispose of the current channel disconnecting to the interface and releasing handles.
        /// </summary>
        public override void Dispose()
        {
            lock (_lock)
            {
                // Cleared under the lock, so any transmit or read already running finishes before
                // the event is disposed, and later ones return false or null.
                _active = false;
                
                if (m_ReceiveEvent != null)
                    m_ReceiveEvent.Dispose();
            }
        }

        /// <summary>
        /// Transmits a message over the CAN bus.
        /// </summary>
        /// <param name="id">The message ID.</param>
        /// <param name="data">The data content of the message.</param>
        /// <returns>True if the message could be transmitted.</returns>
        public override bool TransmitData(uint id, byte[] data)
        {
            // Every write runs under the same lock as reads and Dispose, so a disposed channel
            // never writes.
            lock (_lock)
            {
                if (!_active)
                    return false;
                
                // PCAN frames always carry an 8-byte buffer with LEN giving the used part. Data
                // longer than 8 bytes throws an IndexOutOfRangeException in the copy loop; an
                // empty array sends a frame with LEN 0.
                TPCANMsg message = new TPCANMsg
                {
                    DATA = new byte[8],
                    ID = id,
                    LEN = (byte)data.Length,
                    MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD
                };

                for (int i = 0; i < data.Count<byte>(); i++)
                {
                    message.DATA[i] = data[i];
                }

                // Only the driver's status is checked. True means the frame was queued for
                // sending, not that any unit acknowledged it.
                return (PCANBasic.Write(_can_interface.Connected_Channel.channel_handle, ref message) == TPCANStatus.PCAN_ERROR_OK);
            }
        }

        /// <summary>
        /// Transmits a message over the CAN bus.
        /// </summary>
        /// <param name="id">The message ID.</param>
        /// <param name="data">The data content of the message.</param>
        /// <returns>True if the message could be transmitted.</returns>
        public override bool TransmitDataExtended(uint id, byte[] data)
        {
            // Same as TransmitData, except the id is sent as an extended 29-bit identifier.
            lock (_lock)
            {
                if (!_active)
                    return false;


                // As in TransmitData, DATA is fixed at 8 bytes, so more than 8 data bytes throws
                // during the copy.
                TPCANMsg message = new TPCANMsg
                {
                    DATA = new byte[8],
                    ID = id,
                    LEN = (byte)data.Length,
                    MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED
                };

                for (int i = 0; i < data.Count<byte>(); i++)
                {
                    message.DATA[i] = data[i];
                }

                return (PCANBasic.Write(_can_interface.Connected_Channel.channel_handle, ref message) == TPCANStatus.PCAN_ERROR_OK);
            }
        }

        /// <summary>
        /// Reset the FIFO receive buffer erasing all its entries.
        /// </summary>
        public override void Clear_FIFO()
        {
            //Reset Queued Id as well
            _queued_id = 0;
            //Reset PCAN Buffer
            PCANBasic.Reset(_can_interface.Connected_Channel.channel_handle);
        }

        /// <summary>
        /// Collect data from CAN bus.
        /// </summary>
        /// <param name="collect_ids">Array of CAN bus IDs to collect the data from.</param>
        /// <param name="time_out">The timeout.</param>
        /// <returns>`null` when the request has timed out.</returns>
        public override Task<List<CanMessage>> Collect_Data_Async(uint[] collect_ids, long time_out)
        {
            // Linear scan of the requested ids. The list is expected to be short, and duplicates
            // are harmless.
            bool IsIdRegistered(uint id)
            {
                foreach (uint collect_id in collect_ids)
                    if (collect_id == id)
                        return true;

                return false;
            }

            // Blocks a pool thread for the whole time_out, then keeps only frames with a requested
            // id. It returns null rather than an empty list when nothing matched.
            return Task.Run(() =>
            {
                // Frames with ids that are not requested are read and dropped here. They are not
                // available to later waits.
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
            // Polls without sleeping until time_out ms have passed, so it keeps a core busy. It
            // always reads at least once, even when time_out is 0 or negative.
            List<CanMessage> results = new List<CanMessage>();
            //Take timestamp
            DateTime start = DateTime.Now;

            // The config decides between one frame per pass and draining the driver queue per
            // pass. The result is the same, apart from how often the lock is taken.
            do
            {
                if (Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
                {
                    CanMessage msg = ReadMessage();
                    if (msg != null)
                        results.Add(msg);
                }
                else
                {
                    CanMessage[] msgs = ReadMessages();
                    if (msgs != null)
                        foreach (CanMessage msg in msgs)
                            results.Add(msg);
                }

                //Update timestamp
                DateTime now = DateTime.Now;

                //Calculate Delta to timestamp
                TimeSpan delta = TimeSpan.FromTicks(now.Ticks - start.Ticks);
                // Elapsed time comes from wall-clock DateTime.Now, so a system clock change
                // shortens or lengthens the wait.
                if (delta.TotalMilliseconds >= time_out)
                    break;
            } while (true);

            // results is never null, so an empty array is returned when nothing arrived. The
            // Virtual channel returns null instead.
            if (results != null)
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
            // With single reads, every frame read while waiting that is not the ACK/NACK is
            // discarded. This includes data replies for the same id.
            if (Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
            {
                while (true)
                {
                    try
                    {
                        // The token is only checked between polls, and the loop never sleeps.
                        // Without cancellation or a matching reply, this call never returns.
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
                                // Any frame whose first byte equals ack_sign counts as ACK,
                                // whatever its length. In queued mode, only 1-byte frames count.
                                if (rx_message.DataLength >= 1)
                                {
                                    if (rx_message.Data[0] == ack_sign)
                                    {
                                        return true;
                                    }
                                    else if (rx_message.Data[0] == nack_sign)
                                    {
                                        // A NACK leaves the loop and falls through to return
                                        // false, the same result as cancellation.
                                        break;
                                    };
                                };
                            };
                        };
                    };
                }
            }
            else
            {
                // Queued mode keeps frames read while waiting that are not ACK/NACK, so a
                // following Wait_For_Data can still return them.
                return Queued_Wait_For_ACK(id, cancellationToken, ack_sign, nack_sign);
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
            // Timed version of the single-read path above. Frames that are not ACK/NACK are
            // discarded, and a timeout is logged as an error.
            if (Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
            {
                //Take timestamp
                DateTime start = DateTime.Now;
                do
                {
                    CanMessage rx_message = ReadMessage();
                    if (rx_message != null)
                    {
                        //If the ID matches
                        if (rx_message.Identifier == id)
                        {
                            //If the message is of built in Frame Type Data
                            if (rx_message.FrameType == CanMsgFrameType.Data)
                            {
                                //If the data length is atleast 1 byte
                                if (rx_message.DataLength >= 1)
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
                    TimeSpan delta = TimeSpan.FromTicks(now.Ticks - start.Ticks);
                    // With time_out 0, exactly one read is tried before giving up.
                    if (delta.TotalMilliseconds >= time_out)
                        break;
                } while (true);

                Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Wait_For_ACK_task_timeout"));
                AccessHistory.Log.Error("'Wait_For_ACK' task timeout!");
                return false;
            }
            else
            {
                return Queued_Wait_For_ACK(id, time_out, ack_sign, nack_sign);
            }
        }

        /// <summary>
        /// Waits until an message with the matching id is received.
        /// </summary>
        /// <param name="id">The CAN_BUS id to look for.</param>       
        /// <param name="cancellationToken">A cancellation token to cancel the task.</param>
        /// /// <returns>Message data bytes.</returns>
        public override byte[] Wait_For_Data(uint id, CancellationToken cancellationToken)
        {
            // The loop only ends through cancellation or a matching data frame. Frames with other
            // ids are thrown away.
            if (Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)            {
                while (true)                {
                    try   {
                        cancellationToken.ThrowIfCancellationRequested();
                    }
                    catch (OperationCanceledException)
                    {
                        Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_data_task_cancelled"));
                        AccessHistory.Log.Error("'Waiting for data' task cancelled!");
                        return null;
                    }

                    CanMessage rx_message = ReadMessage();
                    if (rx_message != null && rx_message.Identifier == id && rx_message.FrameType == CanMsgFrameType.Data)                    {
                        // Copies only the DataLength bytes in use. PCAN always delivers an 8-byte
                        // DATA buffer; for example, LEN 3 returns a 3-byte array.
                        byte[] data = new byte[rx_message.DataLength];
                        for (int i = 0; i < rx_message.DataLength; i++)                        {
                            data[i] = rx_message.Data[i];
                        }
                        return data;
                    };
                }
            }
            else
            {
                return Queued_Wait_For_Data(id, cancellationToken);
            }
        }

        /// <summary>
        /// Waits until an message with the matching id is received.
        /// </summary>
        /// <param name="id">The CAN_BUS id to look for.</param> 
        /// <param name="time_out">The maximum time to wait.</param>
        /// <returns>Message data bytes.</returns>
        public override byte[] Wait_For_Data(uint id, long time_out)
        {
            // Same matching as the cancellable version, but bounded by time_out ms measured on the
            // wall clock.
            if (Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
            {
                //Take timestamp
                DateTime start = DateTime.Now;

                do
                {
                    CanMessage rx_message = ReadMessage();
                    if (rx_message != null && rx_message.Identifier == id && rx_message.FrameType == CanMsgFrameType.Data)
                    {
                        byte[] data = new byte[rx_message.DataLength];
                        for (int i = 0; i < rx_message.DataLength; i++)
                        {
                            data[i] = rx_message.Data[i];
                        }
                        return data;
                    };
                    //Update timestamp
                    DateTime now = DateTime.Now;

                    //Calculate Delta to timestamp
                    TimeSpan delta = TimeSpan.FromTicks(now.Ticks - start.Ticks);
                    if (delta.TotalMilliseconds >= time_out)
                        break;
                } while (true);

                Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_data_task_timeout"));
                AccessHistory.Log.Error("'Waiting for data' task timeout!");
                return null;
            }
            else
            {
                return Queued_Wait_For_Data(id, time_out);
            }
        }

        /// <summary>
        /// Waits until an message with the matching id is received.
        /// </summary>
        /// <param name="id">The CAN_BUS id to look for.</param>       
        /// <param name="cancellationToken">A cancellation token to cancel the task.</param>
        /// <param name="ack_sign">Sign to watch for a positive result.</param>
        /// <param name="nack_sign">Sign to watch for a negative result.</param>
        /// <returns>True if an ack signal has been received. False if either a nack signal has been received or the task has been aborted.</returns>
        private bool Queued_Wait_For_ACK(uint id, CancellationToken cancellationToken, byte ack_sign, byte nack_sign)
        {
            // Switching ids drops the ACK queue and the data queue left from the previous id.
            if (_queued_id != id)
            {
                _queued_id = id;
                // A new queue is created instead of clearing the old one. Nothing else holds the
                // old instance.
                _rx_ack_queue = new Queue<bool>();
                _rx_data_queue = new Queue<byte[]>();
            }

            //Handle empty stacks first
            if (_rx_ack_queue.Count() > 0)
                return _rx_ack_queue.Dequeue();

            // Each pass drains the driver queue fully. Every matching frame is sorted into ACK
            // results or data, and the loop stops once at least one ACK result exists.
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

                CanMessage[] messages = ReadMessages();

                //If messages has content
                if (messages != null)
                {
                    foreach (CanMessage rx_message in messages)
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
                                //If ack has been found
                                if (rx_message.DataLength == 1 && (rx_message.Data[0] == ack_sign || rx_message.Data[0] == nack_sign))
                                {
                                    if (rx_message.Data[0] == ack_sign)
                                        _rx_ack_queue.Enqueue(true);
                                    else
                                        _rx_ack_queue.Enqueue(false);
                                    continue;
                                }

                                // Frames of the same id that are not ACK/NACK are kept for
                                // Wait_For_Data. Without this, data arriving together with an ACK
                                // would be lost.
                                byte[] data = new byte[rx_message.DataLength];
                                for (int i = 0; i < rx_message.DataLength; i++)
                                {
                                    data[i] = rx_message.Data[i];
                                }
                                _rx_data_queue.Enqueue(data);
                            }
                        };
                    };

                    if (_rx_ack_queue.Count() > 0)
                        break;
                };
            }
            // The oldest reply is returned first. Later replies from the same read stay queued for
            // the next call.
            return _rx_ack_queue.Dequeue();
        }

        /// <summary>
        /// Waits until an message with the matching id of the ack/nack sign is received.
        /// </summary>
        /// <param name="id">The CAN_BUS id to look for.</param>       
        /// <param name="time_out">The maximum time to wait.</param>
        /// <param name="ack_sign">Sign to watch for a positive result.</param>
        /// <param name="nack_sign">Sign to watch for a negative result.</param>
        /// <returns>True if an ack signal has been received. False if either a nack signal has been received or the task has timed out.</returns>
        private bool Queued_Wait_For_ACK(uint id, long time_out, byte ack_sign, byte nack_sign)
        {
            // Same queued matching as the cancellable overload, bounded by time_out.
            if (_queued_id != id)
            {
                _queued_id = id;
                _rx_ack_queue = new Queue<bool>();
                _rx_data_queue = new Queue<byte[]>();
            }

            //Handle empty stacks first
            if (_rx_ack_queue.Count() > 0)
                return _rx_ack_queue.Dequeue();

            //Take timestamp
            DateTime start = DateTime.Now;
            // The timeout is only checked after a full drain and sort, so a long burst of frames
            // can push the return past time_out.
            do
            {
                CanMessage[] messages = ReadMessages();

                //If messages has content
                if (messages != null)
                {
                    foreach (CanMessage rx_message in messages)
                    {
                        //If the ID matches
                        if (rx_message.Identifier == id)
                        {
                            //Look for a data byte stream
                            if (rx_message.FrameType == CanMsgFrameType.Data)
                            {
                                //If ack has been found
                                if (rx_message.DataLength == 1 && (rx_message.Data[0] == ack_sign || rx_message.Data[0] == nack_sign))
                                {
                                    if (rx_message.Data[0] == ack_sign)
                                        _rx_ack_queue.Enqueue(true);
                                    else
                                        _rx_ack_queue.Enqueue(false);
                                    continue;
                                }

                                byte[] data = new byte[rx_message.DataLength];
                                for (int i = 0; i < rx_message.DataLength; i++)
                                {
                                    data[i] = rx_message.Data[i];
                                }

                                _rx_data_queue.Enqueue(data);
                            }
                        };
                    };

                    // Returns as soon as a reply is queued, without waiting out the rest of
                    // time_out.
                    if (_rx_ack_queue.Count() > 0)
                        return _rx_ack_queue.Dequeue();
                };

                //Update timestamp
                DateTime now = DateTime.Now;

                //Calculate Delta to timestamp
                TimeSpan delta = TimeSpan.FromTicks(now.Ticks - start.Ticks);
                if (delta.TotalMilliseconds >= time_out)
                {
                    break;
                }
            } while (true);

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
        private byte[] Queued_Wait_For_Data(uint id, CancellationToken cancellationToken)
        {
            // Switching ids drops only the data queue. ACK results of the previous id stay until
            // the next ACK wait resets that queue.
            if (_queued_id != id)
            {
                _queued_id = id;
                _rx_data_queue = new Queue<byte[]>();
            }

            //Handle empty stacks first
            if (_rx_data_queue.Count() > 0)
                return _rx_data_queue.Dequeue();

            // Every data frame of the id is queued, including 1-byte ACK-looking frames, because
            // no ack/nack filter applies here.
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

                CanMessage[] messages = ReadMessages();

                //If messages has content
                if (messages != null)
                {
                    foreach (CanMessage rx_message in messages)
                    {
                        //If the ID matches
                        if (rx_message.Identifier == id && rx_message.FrameType == CanMsgFrameType.Data)
                        {
                            byte[] data = new byte[rx_message.DataLength];
                            for (int i = 0; i < rx_message.DataLength; i++)
                            {
                                data[i] = rx_message.Data[i];
                            }

                            _rx_data_queue.Enqueue(data);
                        };
                    }
                    // Stops only once something is queued. The surplus frames are returned by
                    // later calls in arrival order.
                    if (_rx_data_queue.Count() > 0)
                        break;
                };
            }
            return _rx_data_queue.Dequeue();
        }

        /// <summary>
        /// Waits until an message with the matching id is received.
        /// </summary>
        /// <param name="id">The CAN_BUS id to look for.</param> 
        /// <param name="time_out">The maximum time to wait.</param>
        /// <returns>Message data bytes.</returns>
        private byte[] Queued_Wait_For_Data(uint id, long time_out)
        {
            // Timed version of the above. A timeout returns null and is logged as an error.
            if (_queued_id != id)
            {
                _queued_id = id;
                _rx_data_queue = new Queue<byte[]>();
            }

            //Handle empty stacks first
            if (_rx_data_queue.Count() > 0)
                return _rx_data_queue.Dequeue();

            //Take timestamp
            DateTime start = DateTime.Now;
            do
            {
                CanMessage[] messages = ReadMessages();

                //If messages has content
                if (messages != null)
                {
                    foreach (CanMessage rx_message in messages)
                    {
                        //If the ID matches
                        if (rx_message.Identifier == id && rx_message.FrameType == CanMsgFrameType.Data)
                        {
                            byte[] data = new byte[rx_message.DataLength];
                            for (int i = 0; i < rx_message.DataLength; i++)
                            {
                                data[i] = rx_message.Data[i];
                            }
                            _rx_data_queue.Enqueue(data);
                        };
                    }

                    if (_rx_data_queue.Count() > 0)
                        return _rx_data_queue.Dequeue();
                };

                //Update timestamp
                DateTime now = DateTime.Now;

                //Calculate Delta to timestamp
                TimeSpan delta = TimeSpan.FromTicks(now.Ticks - start.Ticks);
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
        /// Retrieve the next frame from the receive buffer. Reads it and returns it.
        /// </summary>
        /// <returns>The frame received or null.</returns>
        private CanMessage ReadMessage()
        {
            // Checks the status outside the lock to avoid taking it when the queue is empty.
            // Dispose can still happen in between, which is why _active is checked again.
            if (PCANBasic.GetStatus(_can_interface.Connected_Channel.channel_handle) == TPCANStatus.PCAN_ERROR_QRCVEMPTY)
                return null;

            lock (_lock)
            {
                if (!_active)
                    return null;

                try
                {
                    TPCANStatus result = PCANBasic.Read(_can_interface.Connected_Channel.channel_handle, out TPCANMsg msg, out TPCANTimestamp time_stamp);

                    // Any status other than empty is treated as a frame, including error statuses,
                    // so a failed read still produces a message.
                    if (result != TPCANStatus.PCAN_ERROR_QRCVEMPTY)
                    {
                        var message = ToCommonCanMessage(msg, time_stamp);

                        if (Gui.Notify.Debug.Show)
                            Gui.Notify.Debug.AddMessage("Rx: " + message.ToString());

                        return message;
                    }
                }   
                catch (Exception e)
                {
                    // Driver exceptions are shown to the user and turned into a null result, so
                    // callers keep polling.
                    Gui.Notify.State.AddErrMessage(e.Message);
                }

                return null;
            }
        }         

        /// <summary>
        /// Retrieve all frames from the receive buffer. Reads them and returns them.
        /// </summary>
        /// <returns>The frames received or null.</returns>
        private CanMessage[] ReadMessages()
        {
            // Drains the driver queue under one lock, so frames of one burst come back together
            // and in order.
            if (PCANBasic.GetStatus(_can_interface.Connected_Channel.channel_handle) == TPCANStatus.PCAN_ERROR_QRCVEMPTY)
                return null;

            lock (_lock)
            {
                if (!_active)
                    return null;

                List<CanMessage> messages = new List<CanMessage>();

                try
                {
                    TPCANStatus result = TPCANStatus.PCAN_ERROR_OK;
                    // Reads until the driver reports anything but a frame: the queue is empty, or
                    // an error such as a channel closed meanwhile.
                    do
                    {
                        result = PCANBasic.Read(_can_interface.Connected_Channel.channel_handle, out TPCANMsg msg, out TPCANTimestamp time_stamp);
                        if (result == TPCANStatus.PCAN_ERROR_OK)
                            messages.Add(ToCommonCanMessage(msg, time_stamp));

                    } while (result == TPCANStatus.PCAN_ERROR_OK);
                }
                catch (Exception e)
                {
                    Gui.Notify.State.AddErrMessage(e.Message);
                }

                if (Gui.Notify.Debug.Show)
                    foreach (CanMessage message in messages)
                        Gui.Notify.Debug.AddMessage("Rx: " + message.ToString());

                // Returns an empty array when nothing was read after a status that was not empty.
                // Callers treat this the same as null.
                return messages.ToArray();
            }
        }       

        /// <summary>
        /// Generate a Rx frame out of Pcan CAN msg and timestamp.
        /// </summary>
        /// <param name="msg">The PCAN message to parse from.</param>
        /// <param name="can_time_stamp">The PCAN timestamp to parse from.</param>
        /// <returns>The generated Rx CAN_Bus Frame.</returns>
        private CanMessage ToCommonCanMessage(TPCANMsg msg, TPCANTimestamp can_time_stamp)
        {            
            // DATA is passed on as the full 8-byte driver buffer. DataLength, not Data.Length,
            // gives the bytes actually used.
            return new CanMessage()
            {
                TimeStamp = can_time_stamp.millis,
                Identifier = msg.ID,
                FrameType = FromPeakType(msg.MSGTYPE),
                DataLength = msg.LEN,
                Data = msg.DATA,
                ExtendedFrameFormat = (msg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_EXTENDED)
            };
        }

        /// <summary>
        /// Error and status frames are told apart. Every other type, including RTR, counts as Data.
        /// </summary>
        private CanMsgFrameType FromPeakType(TPCANMessageType frame_type)
        {
            switch (frame_type)
            {
                case TPCANMessageType.PCAN_MESSAGE_ERRFRAME:
                    return CanMsgFrameType.Error;
                case TPCANMessageType.PCAN_MESSAGE_STATUS:
                    return CanMsgFrameType.Status;
            }

            return CanMsgFrameType.Data;
        }

        /// <summary>
        /// Parse a Error Code into a readable error string.
        /// </summary>
        /// <param name="error">The error code Peak thrown.</param>
        /// <returns>A readable error as a string.</returns>
        private string GetFormatedError(TPCANStatus error)
        {
            // 256 characters is the buffer size PCAN-Basic expects for error text; 0 selects the
            // text language.
            StringBuilder buffer = new StringBuilder(256);

            if (PCANBasic.GetErrorText(error, 0, buffer) != TPCANStatus.PCAN_ERROR_OK)
                return string.Format("An error occurred. Error-code's text ({0:X}) couldn't be retrieved", error);
            else
                return buffer.ToString();
        }

        #endregion
    }
}
