// Stand-in for the PEAK PCAN-Basic driver (PCANBasic.dll) with one attached PCAN-USB channel
// (handle 0x51, "PCAN_USB 1 (51h)"). Only the calls and constants the program uses. The channel's
// bus is in memory: what the program writes goes to the listener of PeakBus (the seam where the
// scooter stand-in plugs in), what that listener hands in is queued for Read.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Peak.Can.Basic
{
    public static class PCANBasic
    {
        #region Constants

        /// <summary>Undefined/default handle, used for driver-wide values.</summary>
        public const ushort PCAN_NONEBUS = 0x00;
        /// <summary>The one attached channel: PCAN-USB (device 5), channel 1.</summary>
        public const ushort PCAN_USBBUS1 = 0x51;

        public const uint PCAN_PARAMETER_OFF = 0x00;
        public const uint PCAN_PARAMETER_ON = 0x01;

        public const uint PCAN_FILTER_CLOSE = 0x00;
        public const uint PCAN_FILTER_OPEN = 0x01;
        public const uint PCAN_FILTER_CUSTOM = 0x02;

        public const uint PCAN_CHANNEL_AVAILABLE = 0x01;

        public const uint FEATURE_FD_CAPABLE = 0x01;
        public const uint FEATURE_DELAY_CAPABLE = 0x02;
        public const uint FEATURE_IO_CAPABLE = 0x04;

        public const uint SERVICE_STATUS_STOPPED = 0x01;
        public const uint SERVICE_STATUS_RUNNING = 0x04;

        #endregion

        #region State of the one channel (all under _lock)

        /// <summary>Frames kept at most in the receive queue; later ones are dropped.</summary>
        private const int ReceiveQueueSize = 32768;

        private static readonly object _lock = new object();
        private static bool _open;
        private static TPCANBaudrate _baudrate;
        private static readonly Stopwatch _clock = new Stopwatch();
        private static readonly Queue<KeyValuePair<TPCANMsg, TPCANTimestamp>> _rx_queue = new Queue<KeyValuePair<TPCANMsg, TPCANTimestamp>>();
        private static uint _filter_state = PCAN_FILTER_OPEN;
        private static readonly List<uint[]> _std_ranges = new List<uint[]>();
        private static readonly List<uint[]> _ext_ranges = new List<uint[]>();
        private static readonly Dictionary<TPCANParameter, uint> _values = new Dictionary<TPCANParameter, uint>();
        private static uint _log_status = PCAN_PARAMETER_OFF;
        private static uint _receive_event_value;
        private static EventWaitHandle _receive_event;

        /// <summary>Channel values the program may change with SetValue (besides filter and event).</summary>
        private static readonly TPCANParameter[] _settable =
        {
            TPCANParameter.PCAN_BUSOFF_AUTORESET, TPCANParameter.PCAN_LISTEN_ONLY, TPCANParameter.PCAN_RECEIVE_STATUS,
            TPCANParameter.PCAN_TRACE_STATUS, TPCANParameter.PCAN_CHANNEL_IDENTIFYING, TPCANParameter.PCAN_ALLOW_STATUS_FRAMES,
            TPCANParameter.PCAN_ALLOW_RTR_FRAMES, TPCANParameter.PCAN_ALLOW_ERROR_FRAMES, TPCANParameter.PCAN_INTERFRAME_DELAY
        };

        #endregion

        #region Channel

        public static TPCANStatus Initialize(ushort Channel, TPCANBaudrate Btr0Btr1, TPCANType HwType, uint IOPort, ushort Interrupt)
        {
            lock (_lock)
            {
                if (Channel != PCAN_USBBUS1)
                    return TPCANStatus.PCAN_ERROR_ILLHW;
                if (_open)
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                if (!Enum.IsDefined(typeof(TPCANBaudrate), Btr0Btr1))
                    return TPCANStatus.PCAN_ERROR_ILLPARAMVAL;

                _open = true;
                _baudrate = Btr0Btr1;
                _clock.Restart();
                _rx_queue.Clear();
                _filter_state = PCAN_FILTER_OPEN;
                _std_ranges.Clear();
                _ext_ranges.Clear();
                SetReceiveEvent(0);
                _values.Clear();
                _values[TPCANParameter.PCAN_BUSOFF_AUTORESET] = PCAN_PARAMETER_OFF;
                _values[TPCANParameter.PCAN_LISTEN_ONLY] = PCAN_PARAMETER_OFF;
                _values[TPCANParameter.PCAN_RECEIVE_STATUS] = PCAN_PARAMETER_ON;
                _values[TPCANParameter.PCAN_TRACE_STATUS] = PCAN_PARAMETER_OFF;
                _values[TPCANParameter.PCAN_CHANNEL_IDENTIFYING] = PCAN_PARAMETER_OFF;
                _values[TPCANParameter.PCAN_ALLOW_STATUS_FRAMES] = PCAN_PARAMETER_ON;
                _values[TPCANParameter.PCAN_ALLOW_RTR_FRAMES] = PCAN_PARAMETER_ON;
                _values[TPCANParameter.PCAN_ALLOW_ERROR_FRAMES] = PCAN_PARAMETER_OFF;
                _values[TPCANParameter.PCAN_INTERFRAME_DELAY] = 0;
            }

            PeakBus.RaiseOpened();
            return TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>
        /// PCAN_NONEBUS releases every initialized channel.
        /// </summary>
        public static TPCANStatus Uninitialize(ushort Channel)
        {
            lock (_lock)
            {
                if ((Channel != PCAN_USBBUS1 && Channel != PCAN_NONEBUS) || !_open)
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;

                _open = false;
                _clock.Stop();
                _rx_queue.Clear();
                SetReceiveEvent(0);
            }

            PeakBus.RaiseClosed();
            return TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>
        /// Empties the receive queue.
        /// </summary>
        public static TPCANStatus Reset(ushort Channel)
        {
            lock (_lock)
            {
                if (!IsOpen(Channel))
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                _rx_queue.Clear();
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        /// <summary>
        /// Bus status: the in-memory bus has no errors, so OK while the channel is open.
        /// </summary>
        public static TPCANStatus GetStatus(ushort Channel)
        {
            lock (_lock)
            {
                return IsOpen(Channel) ? TPCANStatus.PCAN_ERROR_OK : TPCANStatus.PCAN_ERROR_INITIALIZE;
            }
        }

        #endregion

        #region Read / Write / Filter

        public static TPCANStatus Read(ushort Channel, out TPCANMsg MessageBuffer, out TPCANTimestamp TimestampBuffer)
        {
            MessageBuffer = new TPCANMsg { DATA = new byte[8] };
            TimestampBuffer = new TPCANTimestamp();

            lock (_lock)
            {
                if (!IsOpen(Channel))
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                if (_rx_queue.Count == 0)
                    return TPCANStatus.PCAN_ERROR_QRCVEMPTY;

                var entry = _rx_queue.Dequeue();
                MessageBuffer = entry.Key;
                TimestampBuffer = entry.Value;
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        /// <summary>
        /// Puts the frame on the bus: the PeakBus listener gets a copy (after the lock is left).
        /// </summary>
        public static TPCANStatus Write(ushort Channel, ref TPCANMsg MessageBuffer)
        {
            TPCANMsg copy;
            lock (_lock)
            {
                if (!IsOpen(Channel))
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                if (!TryCopy(MessageBuffer, out copy))
                    return TPCANStatus.PCAN_ERROR_ILLDATA;
            }

            PeakBus.RaiseFrameWritten(copy);
            return TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>
        /// Adds the inclusive id range [FromID, ToID] for standard or extended frames; frames
        /// outside every range of their type are then no longer queued for Read.
        /// </summary>
        public static TPCANStatus FilterMessages(ushort Channel, uint FromID, uint ToID, TPCANMode Mode)
        {
            lock (_lock)
            {
                if (!IsOpen(Channel))
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;

                uint max_id = Mode == TPCANMode.PCAN_MODE_EXTENDED ? 0x1FFFFFFFu : 0x7FFu;
                if (FromID > ToID || ToID > max_id)
                    return TPCANStatus.PCAN_ERROR_ILLPARAMVAL;

                if (_filter_state != PCAN_FILTER_CUSTOM)
                {
                    _std_ranges.Clear();
                    _ext_ranges.Clear();
                    _filter_state = PCAN_FILTER_CUSTOM;
                }
                (Mode == TPCANMode.PCAN_MODE_EXTENDED ? _ext_ranges : _std_ranges).Add(new[] { FromID, ToID });
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        #endregion

        #region Values

        public static TPCANStatus GetValue(ushort Channel, TPCANParameter Parameter, out uint Buffer, uint BufferLength)
        {
            Buffer = 0;
            if (BufferLength < sizeof(uint))
                return TPCANStatus.PCAN_ERROR_ILLPARAMVAL;

            lock (_lock)
            {
                if (Channel == PCAN_NONEBUS)
                {
                    switch (Parameter)
                    {
                        case TPCANParameter.PCAN_ATTACHED_CHANNELS_COUNT:
                            Buffer = 1;
                            return TPCANStatus.PCAN_ERROR_OK;
                        case TPCANParameter.PCAN_LOG_STATUS:
                            Buffer = _log_status;
                            return TPCANStatus.PCAN_ERROR_OK;
                        case TPCANParameter.PCAN_LAN_SERVICE_STATUS:
                            Buffer = SERVICE_STATUS_STOPPED;
                            return TPCANStatus.PCAN_ERROR_OK;
                        default:
                            return TPCANStatus.PCAN_ERROR_ILLPARAMTYPE;
                    }
                }

                if (!IsOpen(Channel))
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;

                switch (Parameter)
                {
                    case TPCANParameter.PCAN_DEVICE_NUMBER:
                        Buffer = ChannelInformation().device_id;
                        return TPCANStatus.PCAN_ERROR_OK;
                    case TPCANParameter.PCAN_5VOLTS_POWER:
                    case TPCANParameter.PCAN_BITRATE_ADAPTING:
                        Buffer = PCAN_PARAMETER_OFF;
                        return TPCANStatus.PCAN_ERROR_OK;
                    case TPCANParameter.PCAN_CONTROLLER_NUMBER:
                        Buffer = ChannelInformation().controller_number;
                        return TPCANStatus.PCAN_ERROR_OK;
                    case TPCANParameter.PCAN_CHANNEL_FEATURES:
                        Buffer = ChannelInformation().device_features;
                        return TPCANStatus.PCAN_ERROR_OK;
                    case TPCANParameter.PCAN_BITRATE_INFO:
                        Buffer = (uint)_baudrate;
                        return TPCANStatus.PCAN_ERROR_OK;
                    case TPCANParameter.PCAN_BUSSPEED_NOMINAL:
                    case TPCANParameter.PCAN_BUSSPEED_DATA:
                        Buffer = BitsPerSecond(_baudrate);
                        return TPCANStatus.PCAN_ERROR_OK;
                    case TPCANParameter.PCAN_MESSAGE_FILTER:
                        Buffer = _filter_state;
                        return TPCANStatus.PCAN_ERROR_OK;
                    case TPCANParameter.PCAN_RECEIVE_EVENT:
                        Buffer = _receive_event_value;
                        return TPCANStatus.PCAN_ERROR_OK;
                    default:
                        if (_values.TryGetValue(Parameter, out uint value))
                        {
                            Buffer = value;
                            return TPCANStatus.PCAN_ERROR_OK;
                        }
                        return TPCANStatus.PCAN_ERROR_ILLPARAMTYPE;
                }
            }
        }

        /// <summary>
        /// Text values (FD bit rate, IP address) exist only on FD and LAN channels, not on a
        /// PCAN-USB channel.
        /// </summary>
        public static TPCANStatus GetValue(ushort Channel, TPCANParameter Parameter, StringBuilder StringBuffer, uint BufferLength)
        {
            lock (_lock)
            {
                if (Channel != PCAN_NONEBUS && !IsOpen(Channel))
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;
                return TPCANStatus.PCAN_ERROR_ILLPARAMTYPE;
            }
        }

        /// <summary>
        /// PCAN_ATTACHED_CHANNELS on PCAN_NONEBUS: fills one entry per attached channel.
        /// </summary>
        public static TPCANStatus GetValue(ushort Channel, TPCANParameter Parameter, TPCANChannelInformation[] ChannelsBuffer)
        {
            if (Channel != PCAN_NONEBUS || Parameter != TPCANParameter.PCAN_ATTACHED_CHANNELS)
                return TPCANStatus.PCAN_ERROR_ILLPARAMTYPE;
            if (ChannelsBuffer == null || ChannelsBuffer.Length < 1)
                return TPCANStatus.PCAN_ERROR_ILLPARAMVAL;

            ChannelsBuffer[0] = ChannelInformation();
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus SetValue(ushort Channel, TPCANParameter Parameter, ref uint Buffer, uint BufferLength)
        {
            if (BufferLength < sizeof(uint))
                return TPCANStatus.PCAN_ERROR_ILLPARAMVAL;

            lock (_lock)
            {
                if (Channel == PCAN_NONEBUS)
                {
                    if (Parameter != TPCANParameter.PCAN_LOG_STATUS)
                        return TPCANStatus.PCAN_ERROR_ILLPARAMTYPE;
                    _log_status = Buffer;
                    return TPCANStatus.PCAN_ERROR_OK;
                }

                if (!IsOpen(Channel))
                    return TPCANStatus.PCAN_ERROR_INITIALIZE;

                switch (Parameter)
                {
                    case TPCANParameter.PCAN_MESSAGE_FILTER:
                        if (Buffer != PCAN_FILTER_OPEN && Buffer != PCAN_FILTER_CLOSE)
                            return TPCANStatus.PCAN_ERROR_ILLPARAMVAL;
                        _filter_state = Buffer;
                        _std_ranges.Clear();
                        _ext_ranges.Clear();
                        return TPCANStatus.PCAN_ERROR_OK;
                    case TPCANParameter.PCAN_RECEIVE_EVENT:
                        SetReceiveEvent(Buffer);
                        return TPCANStatus.PCAN_ERROR_OK;
                    default:
                        if (Array.IndexOf(_settable, Parameter) < 0)
                            return TPCANStatus.PCAN_ERROR_ILLPARAMTYPE;
                        _values[Parameter] = Buffer;
                        return TPCANStatus.PCAN_ERROR_OK;
                }
            }
        }

        public static TPCANStatus GetErrorText(TPCANStatus Error, ushort Language, StringBuilder StringBuffer)
        {
            if (StringBuffer == null)
                return TPCANStatus.PCAN_ERROR_ILLPARAMVAL;

            string text;
            switch (Error)
            {
                case TPCANStatus.PCAN_ERROR_OK: text = "No error"; break;
                case TPCANStatus.PCAN_ERROR_XMTFULL: text = "Transmit buffer in CAN controller is full"; break;
                case TPCANStatus.PCAN_ERROR_OVERRUN: text = "CAN controller was read too late"; break;
                case TPCANStatus.PCAN_ERROR_BUSLIGHT: text = "Bus error: an error counter reached the 'light' limit"; break;
                case TPCANStatus.PCAN_ERROR_BUSHEAVY: text = "Bus error: an error counter reached the 'heavy' limit"; break;
                case TPCANStatus.PCAN_ERROR_BUSPASSIVE: text = "Bus error: the CAN controller is error passive"; break;
                case TPCANStatus.PCAN_ERROR_BUSOFF: text = "Bus error: the CAN controller is in bus-off state"; break;
                case TPCANStatus.PCAN_ERROR_ANYBUSERR: text = "Bus error"; break;
                case TPCANStatus.PCAN_ERROR_QRCVEMPTY: text = "Receive queue is empty"; break;
                case TPCANStatus.PCAN_ERROR_QOVERRUN: text = "Receive queue was read too late"; break;
                case TPCANStatus.PCAN_ERROR_QXMTFULL: text = "Transmit queue is full"; break;
                case TPCANStatus.PCAN_ERROR_REGTEST: text = "Test of the CAN controller hardware registers failed (no hardware found)"; break;
                case TPCANStatus.PCAN_ERROR_NODRIVER: text = "Driver not loaded"; break;
                case TPCANStatus.PCAN_ERROR_HWINUSE: text = "Hardware already in use by a Net"; break;
                case TPCANStatus.PCAN_ERROR_NETINUSE: text = "A Client is already connected to the Net"; break;
                case TPCANStatus.PCAN_ERROR_ILLHW: text = "Hardware handle is invalid"; break;
                case TPCANStatus.PCAN_ERROR_ILLNET: text = "Net handle is invalid"; break;
                case TPCANStatus.PCAN_ERROR_ILLCLIENT: text = "Client handle is invalid"; break;
                case TPCANStatus.PCAN_ERROR_RESOURCE: text = "Resource (FIFO, Client, timeout) cannot be created"; break;
                case TPCANStatus.PCAN_ERROR_ILLPARAMTYPE: text = "Invalid parameter"; break;
                case TPCANStatus.PCAN_ERROR_ILLPARAMVAL: text = "Invalid parameter value"; break;
                case TPCANStatus.PCAN_ERROR_UNKNOWN: text = "Unknown error"; break;
                case TPCANStatus.PCAN_ERROR_ILLDATA: text = "Invalid data, function, or action"; break;
                case TPCANStatus.PCAN_ERROR_ILLMODE: text = "Driver object state is wrong for the attempted operation"; break;
                case TPCANStatus.PCAN_ERROR_CAUTION: text = "Done, but irregularities were registered"; break;
                case TPCANStatus.PCAN_ERROR_INITIALIZE: text = "Channel is not initialized"; break;
                case TPCANStatus.PCAN_ERROR_ILLOPERATION: text = "Invalid operation"; break;
                default:
                    return TPCANStatus.PCAN_ERROR_ILLPARAMVAL;
            }

            StringBuffer.Clear();
            StringBuffer.Append(text);
            return TPCANStatus.PCAN_ERROR_OK;
        }

        #endregion

        #region For PeakBus and helpers

        internal static bool IsChannelOpen
        {
            get { lock (_lock) return _open; }
        }

        /// <summary>
        /// Queues a frame from the bus for Read, stamped with the time since Initialize; false
        /// when the channel is closed, the frame is invalid, filtered out or the queue is full.
        /// </summary>
        internal static bool Enqueue(TPCANMsg message)
        {
            EventWaitHandle receive_event;
            lock (_lock)
            {
                if (!_open || !TryCopy(message, out TPCANMsg copy) || !Accepted(copy) || _rx_queue.Count >= ReceiveQueueSize)
                    return false;

                long micros = _clock.Elapsed.Ticks / 10;
                long millis = micros / 1000;
                var time_stamp = new TPCANTimestamp
                {
                    millis = (uint)millis,
                    millis_overflow = (ushort)(millis >> 32),
                    micros = (ushort)(micros % 1000)
                };
                _rx_queue.Enqueue(new KeyValuePair<TPCANMsg, TPCANTimestamp>(copy, time_stamp));
                receive_event = _receive_event;
            }

            if (receive_event != null)
            {
                try
                {
                    receive_event.Set();
                }
                catch
                {
                    // The program closed the event before it unregistered it.
                }
            }
            return true;
        }

        private static bool IsOpen(ushort channel) => _open && channel == PCAN_USBBUS1;

        private static TPCANChannelInformation ChannelInformation() => new TPCANChannelInformation
        {
            channel_handle = PCAN_USBBUS1,
            device_type = TPCANDevice.PCAN_USB,
            controller_number = 0,
            device_features = 0,
            device_name = "PCAN-USB",
            device_id = 1,
            channel_condition = PCAN_CHANNEL_AVAILABLE
        };

        /// <summary>
        /// Copies the frame with its own 8-byte DATA; false for a length above 8 or an id too
        /// large for its frame type.
        /// </summary>
        private static bool TryCopy(TPCANMsg message, out TPCANMsg copy)
        {
            copy = new TPCANMsg { ID = message.ID, MSGTYPE = message.MSGTYPE, LEN = message.LEN, DATA = new byte[8] };
            bool extended = (message.MSGTYPE & TPCANMessageType.PCAN_MESSAGE_EXTENDED) != 0;
            if (message.LEN > 8 || message.ID > (extended ? 0x1FFFFFFFu : 0x7FFu))
                return false;
            if (message.DATA != null)
                Array.Copy(message.DATA, copy.DATA, Math.Min(message.DATA.Length, 8));
            return true;
        }

        /// <summary>
        /// Acceptance filter: open lets all through, closed none, custom only the ranges of the
        /// frame's type (standard or extended).
        /// </summary>
        private static bool Accepted(TPCANMsg message)
        {
            if (_filter_state == PCAN_FILTER_OPEN)
                return true;
            if (_filter_state == PCAN_FILTER_CLOSE)
                return false;

            bool extended = (message.MSGTYPE & TPCANMessageType.PCAN_MESSAGE_EXTENDED) != 0;
            foreach (uint[] range in extended ? _ext_ranges : _std_ranges)
            {
                if (message.ID >= range[0] && message.ID <= range[1])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The program hands in a Win32 event handle as a number; the stand-in signals that event
        /// for every queued frame. Off Windows (Mono on Linux) a wait handle is no Win32 handle,
        /// so there the value is only kept: signalling a number that is no handle is unsafe.
        /// </summary>
        private static void SetReceiveEvent(uint handle)
        {
            _receive_event_value = handle;
            if (_receive_event != null)
            {
                // The wrapper does not own the handle, so this leaves the program's event open.
                _receive_event.Dispose();
                _receive_event = null;
            }

            if (handle == 0 || Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            var wrapper = new EventWaitHandle(false, EventResetMode.AutoReset);
            SafeWaitHandle own = wrapper.SafeWaitHandle;
            wrapper.SafeWaitHandle = new SafeWaitHandle(new IntPtr(handle), false);
            own.Dispose();
            _receive_event = wrapper;
        }

        /// <summary>
        /// Nominal bit rate from the BTR0/BTR1 pair at a 16 MHz controller clock.
        /// </summary>
        private static uint BitsPerSecond(TPCANBaudrate btr0btr1)
        {
            uint btr0 = (uint)btr0btr1 >> 8;
            uint btr1 = (uint)btr0btr1 & 0xFF;
            uint prescaler = 2 * ((btr0 & 0x3F) + 1);
            uint quanta = 1 + ((btr1 & 0x0F) + 1) + (((btr1 >> 4) & 0x07) + 1);
            return 16000000u / (prescaler * quanta);
        }

        #endregion
    }
}
