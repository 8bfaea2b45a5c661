/*
 * Wraps one channel of the Ixxat VCI driver as a Base channel. The constructor opens and activates
 * the channel with a reader and a writer, and each of them signals its own AutoResetEvent. The
 * transmit methods send standard or extended data frames. The wait methods poll the reader until a
 * frame with the wanted id answers, a timeout passes or a token is cancelled. The config switch
 * CAN_Bus_Interface_Read_Single chooses between reading one frame per call and reading all pending
 * frames; in batch mode the waits go through the Queued_ variants, which keep surplus answers for
 * one id in two queues for the next wait. Dispose clears an active flag under a shared lock, so
 * afterwards the read helpers return nothing and sends return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Ixxat.Vci4;
using Ixxat.Vci4.Bal.Can;

namespace CAN_Bus.Channel
{
    public class Ixxat : Base
    {
        /// <summary>
        /// Opened in the constructor; the reader and writer come from it, and Dispose releases it
        /// last.
        /// </summary>
        private ICanChannel _mCanChn;
        private ICanMessageWriter _mWriter;
        private ICanMessageReader _mReader;
        /// <summary>
        /// Assigned to the reader; in event-based reading the read helpers block on it for up to
        /// CAN_Bus_Interface_Wait_Time before they read.
        /// </summary>
        private AutoResetEvent _mRxEvent;
        /// <summary>
        /// Assigned to the writer; TransmitData waits on it before each send, TransmitDataExtended
        /// does not.
        /// </summary>
        private AutoResetEvent _mTxEvent;

        /// <summary>
        /// Id whose answers the two queues below hold. Both transmit methods and Clear_FIFO set it
        /// to 0, so the next queued wait for any nonzero id starts with fresh queues; an id of 0
        /// would keep them.
        /// </summary>
        private uint _queued_id;

        private Interfaces.Ixxat _can_interface;

        /// <summary>
        /// Cleared only by Dispose. Every send and read helper checks it under _lock and then
        /// returns false or null.
        /// </summary>
        private bool _active = true;
        /// <summary>
        /// Serialises sends, the read helpers and Dispose, so a read helper never runs while
        /// Dispose is releasing the reader.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Data frames for _queued_id that arrived beyond what one queued wait needed, including
        /// non-ACK frames seen while waiting for an ACK; a later queued data wait for the same id
        /// takes them first.
        /// </summary>
        private Queue<byte[]> _rx_data_queue = new Queue<byte[]>();
        /// <summary>
        /// ACK (true) and NACK (false) results for _queued_id in arrival order; a queued ACK wait
        /// returns the oldest one before it reads the bus.
        /// </summary>
        private Queue<bool> _rx_ack_queue = new Queue<bool>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="intf"></param>
        /// <param name="canNo"></param>
        public Ixxat(Interfaces.Ixxat intf, byte canNo)
        {
            // Kept so that Dispose can release the VCI objects through it and so that error frames
            // can be described in messages.
            this._can_interface = intf;

            // CAN-Kanal öffnen
            _mCanChn = intf.Bal.OpenSocket(0, typeof(ICanChannel)) as ICanChannel;
            _mCanChn.Initialize(Utility.ProgrammConfig.CAN_Bus_Interface_Read_Buffer_Size, Utility.ProgrammConfig.CAN_Bus_Interface_Write_Buffer_Size, false);

            // Empfangsobjekt erzeugen
            _mReader = _mCanChn.GetMessageReader();
            // Threshold 1 suits single-read mode, where ReadMsgsViaReadMessage takes one frame per
            // call; batch mode uses the configured threshold, the same value the writer gets
            // below.
            if (Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
            {
                _mReader.Threshold = 1; // privides to read message via ReadMessage() directly
            }
            else
            {
                _mReader.Threshold = Utility.ProgrammConfig.CAN_Bus_Interface_Messages_Threshold;
            }

            // Ereignisobjekt fuer Empfangs-FIFO erzeugen
            _mRxEvent = new AutoResetEvent(false);
            // The event-based read paths wait on this event before reading.
            _mReader.AssignEvent(_mRxEvent);

            // Sendeobjekt erzeugen
            _mWriter = _mCanChn.GetMessageWriter();
            // Füllstand des Sende-FIFOs am Controller
            _mWriter.Threshold = Utility.ProgrammConfig.CAN_Bus_Interface_Messages_Threshold;

            // Ereignisobjekt für Sende-FIFO erzeugen
            _mTxEvent = new AutoResetEvent(false);
            // TransmitData waits on this event before every send.
            _mWriter.AssignEvent(_mTxEvent);

            // Kanal aktivieren
            _mCanChn.Activate();
        }

        /// <summary>
        /// CAN-Kanal schließen
        /// </summary>
        public override void Dispose()
        {
            // Takes _lock, so it waits for any send or read already in progress; clearing _active
            // first makes every later send or read helper return at once instead of touching
            // released objects.
            lock (_lock)
            {
                _active = false;

                // Releases the reader, its event, the writer and the channel in that order, the
                // channel last because the others were obtained from it; a failed release is
                // reported and the remaining releases still run.
                if (_can_interface.DisposeVciObject(_mReader))
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Message_reader_disposed"));
                }
                else
                {
                    Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_disposing_message_reader"));
                }

                if (_can_interface.DisposeVciObject(_mRxEvent))
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("AutoResetEvent_of_the_message_reader_disposed"));
                }
                else
                {
                    Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_disposing_AutoResetEvent_of_the_message_reader"));
                }

                if (_can_interface.DisposeVciObject(_mWriter))
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Message_writer_disposed"));
                }
                else
                {
                    Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_disposing_message_writer"));
                }

                if (_can_interface.DisposeVciObject(_mCanChn))
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("CAN_channel_disposed"));
                }
                else
                {
                    Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_disposing_CAN_channel"));
                }
            }
        }

        /// <summary>
        /// Sends one standard-format data frame holding the bytes of data. Returns true only if the
        /// writer's event signals within CAN_Bus_Interface_Wait_Time and SendMessage accepts the
        /// frame; after Dispose it returns false.
        /// </summary>
        public override bool TransmitData(uint id, byte[] data)
        {
            lock (_lock)
            {
                if (!_active)
                {
                    return false;
                }

                // Resets the queue owner, so the next queued wait drops answers left from an
                // earlier exchange instead of taking one as the answer to this frame.
                _queued_id = 0;

                ICanMessage message = (ICanMessage)VciServer.Instance().MsgFactory.CreateMsg(typeof(ICanMessage));
                message.TimeStamp = 0;
                message.Identifier = id;
                message.FrameType = CanMsgFrameType.Data;
                message.DataLength = (byte)data.Length;
                // Self reception echoes the sent frame into the receive FIFO, where the reads show
                // it in the debug window and leave it out of what the waits see.
                message.SelfReceptionRequest = Gui.Notify.Debug.Show_Tx;
                message.ExtendedFrameFormat = false;
                for (byte i = 0; i < message.DataLength; i++)
                {
                    message[i] = data[i];
                }

                // The writer event gates the send: if it times out, nothing is sent and false is
                // returned without any log entry.
                if (_mTxEvent.WaitOne(Utility.ProgrammConfig.CAN_Bus_Interface_Wait_Time))
                {
                    if (_mWriter.SendMessage(message))
                    {
                        if (Gui.Notify.Debug.Show) Gui.Notify.Debug.AddMessage(String.Format("Transmitted (no check): {0}", message));
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Builds the frame as TransmitData does but with the extended id format. It skips the wait
        /// on the writer event and returns the SendMessage result directly. The frame is logged
        /// only when Debug.Show and Debug.Show_Tx are both on.
        /// </summary>
        public override bool TransmitDataExtended(uint id, byte[] data)
        {
            lock (_lock)
            {
                if (!_active)
                {
                    return false;
                }

                // As in TransmitData, a queued wait after this send starts with empty queues.
                _queued_id = 0;

                ICanMessage message = (ICanMessage)VciServer.Instance().MsgFactory.CreateMsg(typeof(ICanMessage));
                message.TimeStamp = 0;
                message.Identifier = id;
                message.FrameType = CanMsgFrameType.Data;
                message.DataLength = (byte)data.Length;
                message.SelfReceptionRequest = Gui.Notify.Debug.Show_Tx;
                message.ExtendedFrameFormat = true;
                for (byte i = 0; i < message.DataLength; i++)
                {
                    message[i] = data[i];
                }

                if (Gui.Notify.Debug.Show && Gui.Notify.Debug.Show_Tx) Gui.Notify.Debug.AddMessage(String.Format("Tx: {0}", message));
                return _mWriter.SendMessage(message);
            }
        }

        /// <summary>
        /// Drains the receive FIFO by reading batches until a read returns none or 3000 ms have
        /// passed, and throws every frame away. It does not take _lock, and it swallows any
        /// exception, so it never fails its caller.
        /// </summary>
        public override void Clear_FIFO()
        {
            try
            {
                DateTime _start_time = DateTime.Now;

                // Queued answers for the old id are stale after draining, so the next queued wait
                // renews them.
                _queued_id = 0;

                ICanMessage[] msgs;
                while (_mReader.ReadMessages(out msgs) > 0)
                {
                    // The 3-second cap ends the drain on a bus that keeps delivering frames.
                    if (TimeSpan.FromTicks(DateTime.Now.Ticks - _start_time.Ticks).TotalMilliseconds > 3000)
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs Wait_For_Messages on the thread pool for the whole time_out, then keeps, in arrival
        /// order, the frames whose id is in collect_ids. It returns null rather than an empty list
        /// when none match. Example: ids {0x100, 0x200} and frames 0x100, 0x300, 0x200 give a list
        /// of two.
        /// </summary>
        public override Task<List<Common.CanMessage>> Collect_Data_Async(uint[] collect_ids, long time_out)
        {
            return Task.Run(() =>
            {
                Common.CanMessage[] msgs = Wait_For_Messages(time_out);
                if (msgs != null)
                {
                    List<Common.CanMessage> collected_messages = new List<Common.CanMessage>();
                    foreach (Common.CanMessage msg in msgs)
                    {
                        if (is_requested_id(msg.Identifier))
                        {
                            collected_messages.Add(msg);
                        }
                    }
                    if (collected_messages.Count() > 0)
                    {
                        return collected_messages;
                    }
                }
                return null;
                
                // Linear scan of collect_ids; duplicates in it change nothing.
                bool is_requested_id(uint id)
                {
                    foreach (uint requested_id in collect_ids)
                    {
                        if (requested_id == id)
                            return true;
                    }
                    return false;
                }
            });
        }

        /// <summary>
        /// Reads for the full time_out whatever arrives, then returns every frame that is not
        /// self-received, of any id, converted to Common.CanMessage; when nothing came, the result
        /// is an empty array. The do-while reads at least once, even for a time_out of 0.
        /// </summary>
        public override Common.CanMessage[] Wait_For_Messages(long time_out)
        {
            ICanMessage[] collected_msgs = new ICanMessage[] { };
            DateTime start_time = DateTime.Now;
            do
            {
                if (Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
                {
                    ICanMessage[] msg = ReadMsgsViaReadMessage();
                    if (msg != null)
                    {
                        collected_msgs = collected_msgs.Concat(msg).ToArray();
                    }
                }
                else
                {
                    ICanMessage[] msgs = ReadMultipleMsgsViaReadMessages();
                    if (msgs != null)
                    {
                        collected_msgs = collected_msgs.Concat(msgs).ToArray();
                    }
                }

                DateTime now = DateTime.Now;
                TimeSpan duration = TimeSpan.FromTicks(now.Ticks - start_time.Ticks);

                // The check follows the read, so the wait can run over by up to one read. In
                // event-based mode a read blocks for up to CAN_Bus_Interface_Wait_Time. Example:
                // with a time_out of 100 ms and a wait time of 50 ms, a check at 99 ms loops again
                // and the last read can end near 149 ms.
                if (duration.TotalMilliseconds >= time_out)
                    break;
            }
            while (true);

            if(collected_msgs != null)
            {
                return collected_msgs.Select(msg => ToCommonCanMessage(msg)).ToArray();
            }

            return null;
        }

        /// <summary>
        /// Waits with no time limit for a data frame from id whose first byte is ack_sign (true) or
        /// nack_sign (false). Frames from other ids, or with any other first byte, are read and
        /// thrown away. The wait ends only on an answer or on cancellation; cancellation is logged
        /// and gives false, the same result as a NACK.
        /// </summary>
        public override bool Wait_For_ACK(uint id, CancellationToken cancellationToken, byte ack_sign, byte nack_sign)
        {
            // In batch mode the queued variant takes over, which keeps surplus frames for id
            // instead of losing them.
            if (!Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
                return Queued_Wait_For_ACK(id, cancellationToken, ack_sign, nack_sign);

            while (true)
            {
                try
                {
                    // Throwing and catching here turns a cancel into the false result; nothing
                    // reaches the caller.
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch
                {
                    Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_ACK_task_cancelled"));
                    AccessHistory.Log.Error("'Waiting for ACK' task cancelled!");
                    return false;
                }

                ICanMessage[] msgs = ReadMsgsViaReadMessage();
                if (msgs != null)
                {
                    foreach (ICanMessage message in msgs)
                    {
                        if (Gui.Notify.Debug.Show) Gui.Notify.Debug.AddMessage(String.Format(Localization.Manager.GetText("Wait_for_ACK_Got_Message_0"), message.ToString()));

                        if (message.Identifier == id)
                        {
                            if (Gui.Notify.Debug.Show) Gui.Notify.Debug.AddMessage(String.Format(Localization.Manager.GetText("Wait_for_ACK_Got_Answer_0"), message.ToString()));

                            // Only the first byte decides: a frame [ack_sign, x] counts as an ACK
                            // here, while the queued variant files it as data.
                            if (message.FrameType == CanMsgFrameType.Data && message.DataLength >= 1)
                            {
                                if (message[0] == ack_sign)
                                {
                                    return true;
                                }
                                else if (message[0] == nack_sign)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same match rule as the token overload but gives up after time_out ms, logs the
        /// timeout and returns false, so a timeout and a NACK give the same result. Frames that do
        /// not match are still read and thrown away.
        /// </summary>
        public override bool Wait_For_ACK(uint id, long time_out, byte ack_sign, byte nack_sign)
        {
            if (!Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
                return Queued_Wait_For_ACK(id, time_out, ack_sign, nack_sign);

            DateTime start_time = DateTime.Now;
            do
            {
                ICanMessage[] msgs = ReadMsgsViaReadMessage();
                if (msgs != null)
                {
                    foreach (ICanMessage msg in msgs)
                    {
                        if (msg.Identifier == id && msg.FrameType == CanMsgFrameType.Data && msg.DataLength >= 1)
                        {
                            if (msg[0] == ack_sign)
                            {
                                return true;
                            }
                            else if (msg[0] == nack_sign)
                            {
                                return false;
                            }
                        }
                    }
                }

                DateTime now = DateTime.Now;
                TimeSpan duration = TimeSpan.FromTicks(now.Ticks - start_time.Ticks);

                if (duration.TotalMilliseconds >= time_out)
                    break;
            }
            while (true);

            Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Wait_For_ACK_task_timeout"));
            AccessHistory.Log.Error("'Wait_For_ACK' task timeout!");

            return false;
        }

        /// <summary>
        /// Waits with no time limit for the next frame from id. A data frame returns its bytes, and
        /// length 0 gives an empty array, so null means only cancellation. An error frame with that
        /// id is reported, logged and thrown as an Exception. Frames of other types are skipped.
        /// </summary>
        public override byte[] Wait_For_Data(uint id, CancellationToken cancellationToken)
        {
            if (!Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
                return Queued_Wait_For_Data(id, cancellationToken);

            while (true)
            {
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch
                {
                    Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_data_task_cancelled"));
                    AccessHistory.Log.Error("'Waiting for data' task cancelled!");
                    return null;
                }

                ICanMessage[] msgs = ReadMsgsViaReadMessage();
                if (msgs != null)
                {
                    foreach (ICanMessage msg in msgs)
                    {
                        if (msg.Identifier == id)
                        {
                            if (msg.FrameType == CanMsgFrameType.Data)
                            {
                                byte[] data = new byte[msg.DataLength];
                                for (int i = 0; i < msg.DataLength; i++)
                                {
                                    data[i] = msg[i];
                                }
                                return data;
                            }
                            else if (msg.FrameType == CanMsgFrameType.Error)
                            {
                                Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("Error_Frame_0"), _can_interface.MessageDescription(msg)));
                                AccessHistory.Log.Error(String.Format("Error Frame: '{0}'.", _can_interface.MessageDescription(msg)));
                                // Unlike a timeout or a cancel, an error frame ends the wait with
                                // an exception, so callers must catch it.
                                throw new Exception(String.Format("Error Frame: '{0}'.", _can_interface.MessageDescription(msg)));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Timed form of the wait above: after time_out ms it logs and returns null, and it can run
        /// over the same way Wait_For_Messages does.
        /// </summary>
        public override byte[] Wait_For_Data(uint id, long time_out)
        {
            if (!Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
                return Queued_Wait_For_Data(id, time_out);

            DateTime start_time = DateTime.Now;
            do
            {
                ICanMessage[] msgs = ReadMsgsViaReadMessage();
                if (msgs != null)
                {
                    foreach (ICanMessage msg in msgs)
                    {
                        if (msg.Identifier == id)
                        {
                            if (msg.FrameType == CanMsgFrameType.Data)
                            {
                                byte[] data = new byte[msg.DataLength];
                                for (int i = 0; i < msg.DataLength; i++)
                                {
                                    data[i] = msg[i];
                                }
                                return data;
                            }
                            else if (msg.FrameType == CanMsgFrameType.Error)
                            {
                                Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("Error_Frame_0"), _can_interface.MessageDescription(msg)));
                                AccessHistory.Log.Error(String.Format("Error Frame: '{0}'.", _can_interface.MessageDescription(msg)));
                                throw new Exception(String.Format("Error Frame: '{0}'.", _can_interface.MessageDescription(msg)));
                            }
                        }
                    }
                }

                DateTime now = DateTime.Now;
                TimeSpan duration = TimeSpan.FromTicks(now.Ticks - start_time.Ticks);

                if (duration.TotalMilliseconds >= time_out)
                    break;
            }
            while (true);

            Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_data_task_timeout"));
            AccessHistory.Log.Error("'Waiting for data' task timeout!");

            return null;
        }

        /// <summary>
        /// ACK wait for batch mode. It first returns a result already queued for id; otherwise it
        /// reads batches until at least one ACK or NACK result for id is queued, returns the oldest
        /// and keeps the rest for later calls. A data frame from id of exactly one byte equal to
        /// ack_sign or nack_sign becomes a result; every other data frame from id is queued as data
        /// for Queued_Wait_For_Data. Example: a batch of [nack_sign], [5, 6], [ack_sign] returns
        /// false and leaves true and [5, 6] queued.
        /// </summary>
        private bool Queued_Wait_For_ACK(uint id, CancellationToken cancellationToken, byte ack_sign, byte nack_sign)
        {
            // A different id invalidates both the ack queue and the data queue left from the
            // previous id.
            if (_queued_id != id)
            {
                _queued_id = id;
                _rx_ack_queue = new Queue<bool>();
                _rx_data_queue = new Queue<byte[]>();
            }

            // A result left by an earlier call answers at once, without reading the bus.
            if (_rx_ack_queue.Count() > 0)
            {
                return _rx_ack_queue.Dequeue();
            }

            while (true)
            {
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch
                {
                    Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_ACK_task_cancelled"));
                    AccessHistory.Log.Error("'Waiting for ACK' task cancelled!");
                    return false;
                }

                ICanMessage[] msgs = ReadMultipleMsgsViaReadMessages();
                if (msgs != null)
                {
                    foreach (ICanMessage message in msgs)
                    {
                        if (Gui.Notify.Debug.Show) Gui.Notify.Debug.AddMessage(String.Format(Localization.Manager.GetText("Wait_for_ACK_Got_Message_0"), message.ToString()));

                        if (message.Identifier == id)
                        {
                            if (Gui.Notify.Debug.Show) Gui.Notify.Debug.AddMessage(String.Format(Localization.Manager.GetText("Wait_for_ACK_Got_Answer_0"), message.ToString()));

                            if (message.FrameType == CanMsgFrameType.Data)
                            {
                                if (message.DataLength == 1 && (message[0] == ack_sign || message[0] == nack_sign))
                                {
                                    if (message[0] == ack_sign)
                                    {
                                        _rx_ack_queue.Enqueue(true);
                                    }
                                    else
                                    {
                                        _rx_ack_queue.Enqueue(false);
                                    }
                                }
                                else
                                {
                                    byte[] data = new byte[message.DataLength];
                                    for (int i = 0; i < message.DataLength; i++)
                                    {
                                        data[i] = message[i];
                                    }
                                    _rx_data_queue.Enqueue(data);
                                }
                            }
                        }
                    }

                    // Checked after the whole batch, so every frame in it is sorted into a queue
                    // first; an empty batch, or one without a result, keeps the loop going.
                    if (_rx_ack_queue.Count() > 0)
                    {
                        break;
                    }
                }
            }

            return _rx_ack_queue.Dequeue();
        }

        /// <summary>
        /// Timed form of the queued ACK wait, sorting frames the same way. On timeout it logs and
        /// returns false, and any data frames queued meanwhile stay for later calls.
        /// </summary>
        private bool Queued_Wait_For_ACK(uint id, long time_out, byte ack_sign, byte nack_sign)
        {
            if (_queued_id != id)
            {
                _queued_id = id;
                _rx_ack_queue = new Queue<bool>();
                _rx_data_queue = new Queue<byte[]>();
            }

            if (_rx_ack_queue.Count() > 0)
            {
                return _rx_ack_queue.Dequeue();
            }

            DateTime start_time = DateTime.Now;
            do
            {
                ICanMessage[] msgs = ReadMultipleMsgsViaReadMessages();
                if (msgs != null)
                {
                    foreach (ICanMessage message in msgs)
                    {
                        if (message.Identifier == id && message.FrameType == CanMsgFrameType.Data)
                        {
                            if (message.DataLength == 1 && (message[0] == ack_sign || message[0] == nack_sign))
                            {
                                if (message[0] == ack_sign)
                                {
                                    _rx_ack_queue.Enqueue(true);
                                }
                                else
                                {
                                    _rx_ack_queue.Enqueue(false);
                                }
                            }
                            else
                            {
                                byte[] data = new byte[message.DataLength];
                                for (int i = 0; i < message.DataLength; i++)
                                {
                                    data[i] = message[i];
                                }
                                _rx_data_queue.Enqueue(data);
                            }
                        }
                    }

                    // Returns as soon as a batch yields a result; batches holding only data frames
                    // let the clock run on.
                    if (_rx_ack_queue.Count() > 0)
                    {
                        return _rx_ack_queue.Dequeue();
                    }
                }

                DateTime now = DateTime.Now;
                TimeSpan duration = TimeSpan.FromTicks(now.Ticks - start_time.Ticks);

                if (duration.TotalMilliseconds >= time_out)
                    break;
            }
            while (true);

            Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Wait_For_ACK_task_timeout"));
            AccessHistory.Log.Error("'Wait_For_ACK' task timeout!");

            return false;
        }

        /// <summary>
        /// Data wait for batch mode. It returns the oldest payload queued for id, including
        /// payloads stored by a queued ACK wait; otherwise it reads batches, queues every data
        /// frame from id and returns the oldest once any arrive. Frames of other types from id,
        /// error frames included, are dropped here, unlike the single-read wait, which throws on
        /// them. Cancellation gives null.
        /// </summary>
        private byte[] Queued_Wait_For_Data(uint id, CancellationToken cancellationToken)
        {
            // A new id renews only the data queue; the ACK queue and its results are left as they
            // are.
            if (_queued_id != id)
            {
                _queued_id = id;
                _rx_data_queue = new Queue<byte[]>();
            }

            if (_rx_data_queue.Count() > 0)
            {
                return _rx_data_queue.Dequeue();
            }

            while (true)
            {
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch
                {
                    Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_data_task_cancelled"));
                    AccessHistory.Log.Error("'Waiting for data' task cancelled!");
                    return null;
                }

                ICanMessage[] msgs = ReadMultipleMsgsViaReadMessages();
                if (msgs != null)
                {
                    foreach (ICanMessage msg in msgs)
                    {
                        // A one-byte ACK or NACK frame from id is queued here as data as well,
                        // because this wait does not sort by sign.
                        if (msg.Identifier == id && msg.FrameType == CanMsgFrameType.Data)
                        {
                            byte[] data = new byte[msg.DataLength];
                            for (int i = 0; i < msg.DataLength; i++)
                            {
                                data[i] = msg[i];
                            }
                            _rx_data_queue.Enqueue(data);
                        }
                    }

                    if (_rx_data_queue.Count() > 0)
                    {
                        break;
                    }
                }
            }

            return _rx_data_queue.Dequeue();
        }

        /// <summary>
        /// Timed form of the queued data wait with the same queuing; after time_out ms it logs and
        /// returns null.
        /// </summary>
        private byte[] Queued_Wait_For_Data(uint id, long time_out)
        {
            if (_queued_id != id)
            {
                _queued_id = id;
                _rx_data_queue = new Queue<byte[]>();
            }

            if (_rx_data_queue.Count() > 0)
            {
                return _rx_data_queue.Dequeue();
            }

            DateTime start_time = DateTime.Now;
            do
            {
                ICanMessage[] msgs;
                if (Utility.ProgrammConfig.CAN_Bus_Interface_Read_Single)
                {
                    msgs = ReadMsgsViaReadMessage();
                }
                else
                {
                    msgs = ReadMultipleMsgsViaReadMessages();
                }
                if (msgs != null)
                {
                    foreach (ICanMessage msg in msgs)
                    {
                        if (msg.Identifier == id && msg.FrameType == CanMsgFrameType.Data)
                        {
                            byte[] data = new byte[msg.DataLength];
                            for (int i = 0; i < msg.DataLength; i++)
                            {
                                data[i] = msg[i];
                            }
                            _rx_data_queue.Enqueue(data);
                        }
                    }

                    // Returns the first payload from the batch that produced one, and the rest of
                    // that batch stays queued. Example: a batch holding three frames from id
                    // returns the first and leaves two for the next calls.
                    if (_rx_data_queue.Count() > 0)
                    {
                        return _rx_data_queue.Dequeue();
                    }
                }

                DateTime now = DateTime.Now;
                TimeSpan duration = TimeSpan.FromTicks(now.Ticks - start_time.Ticks);

                if (duration.TotalMilliseconds >= time_out)
                    break;
            }
            while (true);

            Gui.Notify.State.AddErrLog(Localization.Manager.GetText("Waiting_for_data_task_timeout"));
            AccessHistory.Log.Error("'Waiting for data' task timeout!");

            return null;
        }

        /// <summary>
        /// Reads at most one frame; returns null when disposed or nothing is pending. A frame of
        /// the program's own read back by self reception (Debug Tx) is shown, then left out, so
        /// no wait takes it for an answer.
        /// </summary>
        private ICanMessage[] ReadMsgsViaReadMessage()
        {
            lock (_lock)
            {
                if (!_active)
                {
                    return null;
                }

                // Event-based reading blocks on the reader's event for up to
                // CAN_Bus_Interface_Wait_Time before reading once; the other branch reads without
                // waiting, so the wait loops that call it poll back to back while the FIFO is
                // empty.
                if (Utility.ProgrammConfig.CAN_Bus_Interface_Event_Based_Reading)
                {
                    if (_mRxEvent.WaitOne(Utility.ProgrammConfig.CAN_Bus_Interface_Wait_Time) && _mReader.ReadMessage(out ICanMessage msg))
                    {
                        if (Gui.Notify.Debug.Show) Gui.Notify.Debug.AddMessage(String.Format("Rx: {0}", msg));
                        // A self-received frame gives null, the same as no frame, so the caller
                        // treats this round as empty.
                        return msg.SelfReceptionRequest ? null : new ICanMessage[] { msg };
                    }
                    return null;
                }
                else
                {
                    if (_mReader.ReadMessage(out ICanMessage msg))
                    {
                        if (Gui.Notify.Debug.Show) Gui.Notify.Debug.AddMessage(String.Format("Rx: {0}", msg));
                        return msg.SelfReceptionRequest ? null : new ICanMessage[] { msg };
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads all pending frames in one call; returns null when disposed or when both attempts
        /// yield nothing. Frames read back by self reception are shown, then left out.
        /// </summary>
        private ICanMessage[] ReadMultipleMsgsViaReadMessages()
        {
            lock (_lock)
            {
                if (!_active)
                {
                    return null;
                }

                // If the event wait times out, or fires but the read yields nothing, the else
                // branch reads once more without waiting; without event-based reading only that
                // second read runs.
                if (Utility.ProgrammConfig.CAN_Bus_Interface_Event_Based_Reading && _mRxEvent.WaitOne(Utility.ProgrammConfig.CAN_Bus_Interface_Wait_Time) && _mReader.ReadMessages(out ICanMessage[] array) > 0)
                {
                    if (Gui.Notify.Debug.Show)
                    {
                        foreach (ICanMessage msg in array)
                        {
                            Gui.Notify.Debug.AddMessage(String.Format("Rx: {0}", msg));
                        }
                    }
                    // Filtering out self-received frames can leave an empty array, which the
                    // callers treat as a batch with no match rather than as null.
                    return array.Where(msg => !msg.SelfReceptionRequest).ToArray();
                }
                else if (_mReader.ReadMessages(out ICanMessage[] array2) > 0)
                {
                    if (Gui.Notify.Debug.Show)
                    {
                        foreach (ICanMessage msg in array2)
                        {
                            Gui.Notify.Debug.AddMessage(String.Format("Rx: {0}", msg));
                        }
                    }
                    return array2.Where(msg => !msg.SelfReceptionRequest).ToArray();
                }
                return null;
            }
        }

        /// <summary>
        /// Copies an Ixxat frame field by field into a Common.CanMessage. FrameType is cast by its
        /// numeric value, so the two enums must keep the same numbering. Data is assigned only when
        /// DataLength is above 0, and a null frame gives null.
        /// </summary>
        private Common.CanMessage ToCommonCanMessage(ICanMessage msg)
        {
            if (msg != null)
            {
                Common.CanMessage message = new Common.CanMessage();
                message.Identifier = msg.Identifier;
                message.FrameType = (Common.CanMsgFrameType)msg.FrameType;
                message.DataLength = msg.DataLength;
                message.SelfReceptionRequest = msg.SelfReceptionRequest;
                message.ExtendedFrameFormat = msg.ExtendedFrameFormat;
                message.HighPriorityMsg = msg.HighPriorityMsg;
                message.ExtendedDataLength = msg.ExtendedDataLength;
                message.FastDataRate = msg.FastDataRate;
                message.TimeStamp = msg.TimeStamp;
                if (msg.DataLength > 0)
                {
                    message.Data = new byte[msg.DataLength];
                    for (int i = 0; i < msg.DataLength; i++)
                    {
                        message.Data[i] = msg[i];
                    }
                }
                return message;
            }
            return null;
        }
    }
}
