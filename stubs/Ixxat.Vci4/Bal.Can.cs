// Stand-in for the Ixxat VCI4 .NET API (not available here): only the members the program calls,
// written from its callers (src/CAN_Bus/Interfaces/Ixxat.cs, src/CAN_Bus/Channel/Ixxat.cs).
// This file: the CAN socket interfaces, the value types, and the CAN message the factory creates.
// The sockets of the one USB-to-CAN adapter are in UsbToCan.cs.
using System;
using System.Linq;
using System.Threading;

namespace Ixxat.Vci4.Bal.Can
{
    [Flags]
    public enum CanOperatingModes : byte
    {
        Undefined = 0x00,
        Standard = 0x01,
        Extended = 0x02,
        ErrFrame = 0x04
    }

    /// <summary>
    /// Nominal bit rate of a CAN line.
    /// </summary>
    public struct CanBitrate
    {
        public static readonly CanBitrate Cia250KBit = new CanBitrate(250000);

        public CanBitrate(uint bitsPerSecond)
        {
            BitsPerSecond = bitsPerSecond;
        }

        public uint BitsPerSecond { get; }

        public override string ToString() => $"{BitsPerSecond / 1000} kbit/s";
    }

    public enum CanFilter
    {
        Std,
        Ext
    }

    /// <summary>
    /// Same numbers as CAN_Bus.Common.CanMsgFrameType, so a cast between the two keeps the meaning.
    /// </summary>
    public enum CanMsgFrameType : byte
    {
        Data = 0,
        Info = 1,
        Error = 2,
        Status = 3,
        Wakeup = 4,
        TimeOverrun = 5,
        TimeReset = 6
    }

    /// <summary>
    /// First data byte of an Info frame.
    /// </summary>
    public enum CanMsgInfoValue : byte
    {
        Start = 1,
        Stop = 2,
        Reset = 3
    }

    /// <summary>
    /// First data byte of an Error frame.
    /// </summary>
    public enum CanMsgError : byte
    {
        Stuff = 1,
        Form = 2,
        Ack = 3,
        Bit = 4,
        StuffFdBit = 5,
        Crc = 6,
        Dlc = 7,
        other = 8
    }

    /// <summary>
    /// State of the CAN line as the controller reports it. The in-memory bus has no errors, so
    /// only the bus load changes: the share of the bit rate the frames took in the last second.
    /// </summary>
    public struct CanLineStatus
    {
        private readonly string _line;

        internal CanLineStatus(string line, byte busload)
        {
            _line = line;
            Busload = busload;
        }

        public bool HasDataOverrun => false;
        public bool HasErrorOverrun => false;
        public bool IsBusOff => false;
        public bool IsBusCErr => false;

        /// <summary>
        /// Bus load in percent.
        /// </summary>
        public byte Busload { get; }

        /// <summary>
        /// The line's state and bit rate, e.g. "Started, 250 kbit/s".
        /// </summary>
        public override string ToString() => _line ?? "Not initialized";
    }

    public interface ICanControl : IDisposable
    {
        CanLineStatus LineStatus { get; }
        uint TimeStampCounterDivisor { get; }
        uint ClockFrequency { get; }

        void InitLine(CanOperatingModes modes, CanBitrate bitrate);
        void AddFilterIds(CanFilter filter, uint code, uint mask);
        void SetAccFilter(CanFilter filter, uint code, uint mask);
        void StartLine();
    }

    public interface ICanChannel : IDisposable
    {
        void Initialize(ushort receiveFifoSize, ushort transmitFifoSize, bool exclusive);
        ICanMessageReader GetMessageReader();
        ICanMessageWriter GetMessageWriter();
        void Activate();
    }

    public interface ICanMessageReader : IDisposable
    {
        ushort Threshold { get; set; }
        void AssignEvent(AutoResetEvent fifoEvent);
        bool ReadMessage(out ICanMessage message);
        int ReadMessages(out ICanMessage[] messages);
    }

    public interface ICanMessageWriter : IDisposable
    {
        ushort Threshold { get; set; }
        void AssignEvent(AutoResetEvent fifoEvent);
        bool SendMessage(ICanMessage message);
    }

    public interface ICanMessage
    {
        uint TimeStamp { get; set; }
        uint Identifier { get; set; }
        CanMsgFrameType FrameType { get; set; }
        byte DataLength { get; set; }
        bool SelfReceptionRequest { get; set; }
        bool ExtendedFrameFormat { get; set; }
        bool HighPriorityMsg { get; }
        bool ExtendedDataLength { get; }
        bool FastDataRate { get; }

        byte this[int index] { get; set; }
    }

    /// <summary>
    /// A CAN frame (classic CAN, at most 8 data bytes) as the message factory creates it and the
    /// reader gives it; a frame read back by self reception has SelfReceptionRequest set.
    /// </summary>
    internal sealed class CanMessage : ICanMessage
    {
        private readonly byte[] _data = new byte[8];

        public uint TimeStamp { get; set; }
        public uint Identifier { get; set; }
        public CanMsgFrameType FrameType { get; set; }
        public byte DataLength { get; set; }
        public bool SelfReceptionRequest { get; set; }
        public bool ExtendedFrameFormat { get; set; }
        public bool HighPriorityMsg => false;
        public bool ExtendedDataLength => false;
        public bool FastDataRate => false;

        /// <summary>
        /// Given by a reader (not created by the program).
        /// </summary>
        internal bool Received { get; set; }

        public byte this[int index]
        {
            get => _data[index];
            set => _data[index] = value;
        }

        /// <summary>
        /// The copy a reader gives (Received set), with its own data bytes.
        /// </summary>
        internal CanMessage ReadCopy()
        {
            var copy = new CanMessage
            {
                TimeStamp = TimeStamp,
                Identifier = Identifier,
                FrameType = FrameType,
                DataLength = DataLength,
                SelfReceptionRequest = SelfReceptionRequest,
                ExtendedFrameFormat = ExtendedFrameFormat,
                Received = true
            };
            Array.Copy(_data, copy._data, _data.Length);
            return copy;
        }

        /// <summary>
        /// E.g. "ID 619h, DLC 1, Data 79"; a frame read back by self reception ends with
        /// ", read back (self reception)", a frame to be sent with that request with ", self
        /// reception requested"; a frame other than data starts with its type.
        /// </summary>
        public override string ToString() =>
            (FrameType == CanMsgFrameType.Data ? "" : FrameType + " frame, ") +
            $"ID {Identifier:X3}h{(ExtendedFrameFormat ? " (extended)" : "")}, DLC {DataLength}, " +
            $"Data {string.Join(" ", _data.Take(Math.Min((int)DataLength, _data.Length)).Select(b => b.ToString("X2")))}" +
            (!SelfReceptionRequest ? "" : Received ? ", read back (self reception)" : ", self reception requested");
    }
}
