// Stand-in for the Ixxat VCI4 .NET API (not available here): the one USB-to-CAN adapter that its
// device manager lists, with its one CAN controller, written from the program's callers
// (src/CAN_Bus/Interfaces/Ixxat.cs, src/CAN_Bus/Channel/Ixxat.cs). This file: the controller with
// its line, and the control and channel sockets with the channel's message reader and writer.
// The line is the in-memory bus of the Peak stand-in (PeakBus), where the scooter stand-in
// answers: from StartLine until the control socket is disposed, what the program writes goes to
// the scooter, and what the scooter sends goes through the controller's filters into the receive
// FIFO of every active channel. One adapter (this one or the Peak channel) is open at a time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Peak.Can.Basic;

namespace Ixxat.Vci4.Bal.Can
{
    /// <summary>
    /// The adapter's one CAN controller: its line, filters, bus load and the channels on it. The
    /// state is kept under _lock; the bus and the channels are called outside it.
    /// </summary>
    internal static class UsbToCan
    {
        /// <summary>
        /// Time stamps count microseconds since the line was started.
        /// </summary>
        internal const uint ClockFrequency = 1000000;

        private static readonly object _lock = new object();
        private static bool _initialized;
        private static bool _started;
        private static CanOperatingModes _modes;
        private static CanBitrate _bitrate;
        private static readonly Stopwatch _clock = new Stopwatch();
        private static readonly Filter _std_filter = new Filter();
        private static readonly Filter _ext_filter = new Filter();
        private static readonly List<CanChannel> _channels = new List<CanChannel>();

        /// <summary>
        /// Bits of the frames on the line since _load_since (ms on _clock), and the bus load last
        /// measured from them.
        /// </summary>
        private static long _load_bits;
        private static long _load_since;
        private static byte _busload;

        #region Line

        /// <summary>
        /// Stops the line if it runs and sets modes and bit rate; the filters are open again.
        /// </summary>
        internal static void InitLine(CanOperatingModes modes, CanBitrate bitrate)
        {
            StopLine();
            lock (_lock)
            {
                _initialized = true;
                _modes = modes;
                _bitrate = bitrate;
                _std_filter.Reset();
                _ext_filter.Reset();
            }
        }

        internal static void StartLine()
        {
            lock (_lock)
            {
                if (!_initialized)
                    throw new InvalidOperationException("Ixxat VCI stand-in: the line is started before it is initialized.");
                if (_started)
                    return;
                _started = true;
                _clock.Restart();
                _load_bits = 0;
                _load_since = 0;
                _busload = 0;
            }
            PeakBus.Join(Receive);
        }

        /// <summary>
        /// The control socket was disposed: the line stops, the controller is reset.
        /// </summary>
        internal static void Reset()
        {
            StopLine();
            lock (_lock)
                _initialized = false;
        }

        private static void StopLine()
        {
            lock (_lock)
            {
                if (!_started)
                    return;
                _started = false;
                _clock.Stop();
            }
            PeakBus.Leave();
        }

        /// <summary>
        /// The line's state, and its bus load measured over at least the last second.
        /// </summary>
        internal static CanLineStatus LineStatus()
        {
            lock (_lock)
            {
                if (!_initialized)
                    return new CanLineStatus(null, 0);
                if (!_started)
                    return new CanLineStatus($"Init mode, {_bitrate}", 0);

                long now = _clock.ElapsedMilliseconds;
                if (now - _load_since >= 1000)
                {
                    _busload = (byte)Math.Min(100, _load_bits * 100 * 1000 / ((now - _load_since) * _bitrate.BitsPerSecond));
                    _load_bits = 0;
                    _load_since = now;
                }
                return new CanLineStatus($"Started, {_bitrate}", _busload);
            }
        }

        internal static void AddFilterIds(CanFilter filter, uint code, uint mask)
        {
            lock (_lock)
                (filter == CanFilter.Ext ? _ext_filter : _std_filter).Add(code, mask);
        }

        internal static void SetAccFilter(CanFilter filter, uint code, uint mask)
        {
            lock (_lock)
                (filter == CanFilter.Ext ? _ext_filter : _std_filter).Acceptance(code, mask);
        }

        #endregion

        #region Frames

        internal static void Add(CanChannel channel)
        {
            lock (_lock)
            {
                if (!_channels.Contains(channel))
                    _channels.Add(channel);
            }
        }

        internal static void Remove(CanChannel channel)
        {
            lock (_lock)
                _channels.Remove(channel);
        }

        /// <summary>
        /// A data frame the program writes: put on the bus (PeakBus) while the line runs; with
        /// SelfReceptionRequest it is first read back into the channels, marked as such. False when
        /// the line does not run or the frame is no valid data frame of an enabled format.
        /// </summary>
        internal static bool Transmit(ICanMessage message)
        {
            bool extended = message.ExtendedFrameFormat;
            if (message.FrameType != CanMsgFrameType.Data || message.DataLength > 8 || message.Identifier > (extended ? 0x1FFFFFFFu : 0x7FFu))
                return false;

            var frame = new CanMessage { Identifier = message.Identifier, ExtendedFrameFormat = extended, DataLength = message.DataLength, SelfReceptionRequest = true };
            var msg = new TPCANMsg
            {
                ID = message.Identifier,
                MSGTYPE = extended ? TPCANMessageType.PCAN_MESSAGE_EXTENDED : TPCANMessageType.PCAN_MESSAGE_STANDARD,
                LEN = message.DataLength,
                DATA = new byte[8]
            };
            for (int i = 0; i < message.DataLength; i++)
                msg.DATA[i] = frame[i] = message[i];

            lock (_lock)
            {
                if (!_started || !Enabled(extended))
                    return false;
                _load_bits += Bits(frame);
            }

            if (message.SelfReceptionRequest)
                Deliver(frame);
            PeakBus.RaiseFrameWritten(msg);
            return true;
        }

        /// <summary>
        /// A frame another node sends on the bus; false when the line does not run or the
        /// controller's filters do not take it.
        /// </summary>
        private static bool Receive(TPCANMsg msg)
        {
            var frame = new CanMessage
            {
                Identifier = msg.ID,
                ExtendedFrameFormat = (msg.MSGTYPE & TPCANMessageType.PCAN_MESSAGE_EXTENDED) != 0,
                DataLength = msg.LEN
            };
            if (frame.DataLength > 8 || msg.DATA == null)
                return false;
            for (int i = 0; i < frame.DataLength && i < msg.DATA.Length; i++)
                frame[i] = msg.DATA[i];

            lock (_lock)
            {
                if (!_started)
                    return false;
                _load_bits += Bits(frame);
            }
            return Deliver(frame);
        }

        /// <summary>
        /// Stamps a frame on the line and puts a copy into every active channel's receive FIFO,
        /// if the controller takes its format and its filter lets it through.
        /// </summary>
        private static bool Deliver(CanMessage frame)
        {
            CanChannel[] channels;
            lock (_lock)
            {
                if (!_started || !Enabled(frame.ExtendedFrameFormat) || !(frame.ExtendedFrameFormat ? _ext_filter : _std_filter).Passes(frame.Identifier))
                    return false;
                frame.TimeStamp = (uint)(_clock.Elapsed.Ticks / (TimeSpan.TicksPerSecond / ClockFrequency));
                channels = _channels.ToArray();
            }
            foreach (CanChannel channel in channels)
                channel.Put(frame.ReadCopy());
            return true;
        }

        private static bool Enabled(bool extended) => (_modes & (extended ? CanOperatingModes.Extended : CanOperatingModes.Standard)) != 0;

        /// <summary>
        /// Bits of a data frame on the line (without stuff bits), with the interframe space.
        /// </summary>
        private static int Bits(CanMessage frame) => (frame.ExtendedFrameFormat ? 67 : 47) + 8 * frame.DataLength;

        #endregion

        /// <summary>
        /// Filter of one frame format, on the value the program's filter codes are written for
        /// (0x402 for id 0x201): the id shifted left by one, bit 0 the RTR bit (0: data frames).
        /// A frame passes when that value matches the acceptance code in the bits of the
        /// acceptance mask, or an added id code in the bits of its mask. After InitLine the
        /// acceptance is open (code and mask 0) and no id is added.
        /// </summary>
        private sealed class Filter
        {
            private uint _code;
            private uint _mask;
            private readonly List<uint[]> _ids = new List<uint[]>();

            internal void Reset()
            {
                _code = 0;
                _mask = 0;
                _ids.Clear();
            }

            internal void Acceptance(uint code, uint mask)
            {
                _code = code;
                _mask = mask;
            }

            internal void Add(uint code, uint mask) => _ids.Add(new[] { code, mask });

            internal bool Passes(uint id)
            {
                uint value = id << 1;
                return (value & _mask) == (_code & _mask) || _ids.Exists(e => (value & e[1]) == (e[0] & e[1]));
            }
        }
    }

    /// <summary>
    /// The control socket of the controller. Disposing it stops the line and resets the controller.
    /// </summary>
    internal sealed class CanControl : ICanControl
    {
        private bool _disposed;

        public CanLineStatus LineStatus
        {
            get
            {
                Check();
                return UsbToCan.LineStatus();
            }
        }

        public uint TimeStampCounterDivisor => 1;

        public uint ClockFrequency => UsbToCan.ClockFrequency;

        public void InitLine(CanOperatingModes modes, CanBitrate bitrate)
        {
            Check();
            UsbToCan.InitLine(modes, bitrate);
        }

        public void AddFilterIds(CanFilter filter, uint code, uint mask)
        {
            Check();
            UsbToCan.AddFilterIds(filter, code, mask);
        }

        public void SetAccFilter(CanFilter filter, uint code, uint mask)
        {
            Check();
            UsbToCan.SetAccFilter(filter, code, mask);
        }

        public void StartLine()
        {
            Check();
            UsbToCan.StartLine();
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            UsbToCan.Reset();
        }

        private void Check()
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(ICanControl));
        }
    }

    /// <summary>
    /// A channel socket: once activated its reader gets the frames of the line, its writer puts
    /// frames on it; disposing it takes it off the line.
    /// </summary>
    internal sealed class CanChannel : ICanChannel
    {
        private Reader _reader;
        private Writer _writer;
        private volatile bool _active;

        public void Initialize(ushort receiveFifoSize, ushort transmitFifoSize, bool exclusive)
        {
            _reader = new Reader(receiveFifoSize);
            _writer = new Writer(this);
        }

        public ICanMessageReader GetMessageReader() => _reader ?? throw new InvalidOperationException("Ixxat VCI stand-in: channel not initialized.");

        public ICanMessageWriter GetMessageWriter() => _writer ?? throw new InvalidOperationException("Ixxat VCI stand-in: channel not initialized.");

        public void Activate()
        {
            GetMessageReader();
            _active = true;
            UsbToCan.Add(this);
        }

        public void Dispose()
        {
            _active = false;
            UsbToCan.Remove(this);
        }

        internal void Put(ICanMessage frame) => _reader.Put(frame);

        /// <summary>
        /// The receive FIFO. Its event is signalled while it holds at least Threshold frames: on
        /// each frame put in, and again after a read that leaves that many.
        /// </summary>
        private sealed class Reader : ICanMessageReader
        {
            private readonly object _lock = new object();
            private readonly Queue<ICanMessage> _fifo = new Queue<ICanMessage>();
            private readonly int _size;
            private AutoResetEvent _event;
            private bool _disposed;

            internal Reader(int size)
            {
                _size = size;
            }

            public ushort Threshold { get; set; } = 1;

            public void AssignEvent(AutoResetEvent fifoEvent)
            {
                lock (_lock)
                    _event = fifoEvent;
                Signal();
            }

            public bool ReadMessage(out ICanMessage message)
            {
                lock (_lock)
                {
                    message = _fifo.Count > 0 ? _fifo.Dequeue() : null;
                }
                Signal();
                return message != null;
            }

            public int ReadMessages(out ICanMessage[] messages)
            {
                lock (_lock)
                {
                    messages = _fifo.ToArray();
                    _fifo.Clear();
                }
                return messages.Length;
            }

            /// <summary>
            /// A frame from the line; dropped when the FIFO is full or the reader disposed.
            /// </summary>
            internal void Put(ICanMessage frame)
            {
                lock (_lock)
                {
                    if (_disposed || _fifo.Count >= _size)
                        return;
                    _fifo.Enqueue(frame);
                }
                Signal();
            }

            private void Signal()
            {
                AutoResetEvent fifo_event;
                lock (_lock)
                    fifo_event = _fifo.Count >= Math.Max((ushort)1, Threshold) ? _event : null;
                try
                {
                    fifo_event?.Set();
                }
                catch (ObjectDisposedException)
                {
                    // The program disposed the event before the reader.
                }
            }

            public void Dispose()
            {
                lock (_lock)
                {
                    _disposed = true;
                    _event = null;
                    _fifo.Clear();
                }
            }
        }

        /// <summary>
        /// The transmit FIFO: a frame is on the line when SendMessage returns, so the FIFO is
        /// always empty and its event (room for Threshold frames) is signalled after every send.
        /// </summary>
        private sealed class Writer : ICanMessageWriter
        {
            private readonly CanChannel _channel;
            private AutoResetEvent _event;
            private bool _disposed;

            internal Writer(CanChannel channel)
            {
                _channel = channel;
            }

            public ushort Threshold { get; set; }

            public void AssignEvent(AutoResetEvent fifoEvent)
            {
                _event = fifoEvent;
                Signal();
            }

            /// <summary>
            /// False when the writer or its channel is not active or the line does not take the
            /// frame (it is not started, or the frame is invalid).
            /// </summary>
            public bool SendMessage(ICanMessage message)
            {
                bool sent = !_disposed && _channel._active && UsbToCan.Transmit(message);
                Signal();
                return sent;
            }

            private void Signal()
            {
                try
                {
                    _event?.Set();
                }
                catch (ObjectDisposedException)
                {
                }
            }

            public void Dispose()
            {
                _disposed = true;
                _event = null;
            }
        }
    }
}
