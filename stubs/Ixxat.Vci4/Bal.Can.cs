// Stand-in for the Ixxat VCI4 .NET API (not available here): only the members the program calls,
// written from its callers (src/CAN_Bus/Interfaces/Ixxat.cs, src/CAN_Bus/Channel/Ixxat.cs).
// The device manager lists no device, so nothing here is ever created: these are the CAN socket
// interfaces and value types only.
using System;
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

    public struct CanLineStatus
    {
        public bool HasDataOverrun { get; set; }
        public bool HasErrorOverrun { get; set; }
        public bool IsBusOff { get; set; }
        public bool IsBusCErr { get; set; }
        public byte Busload { get; set; }

        public override string ToString() =>
            $"DataOverrun={HasDataOverrun}, ErrorOverrun={HasErrorOverrun}, BusOff={IsBusOff}, BusCErr={IsBusCErr}, Busload={Busload}%";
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
}
