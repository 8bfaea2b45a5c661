using System;

namespace CAN_Bus.Common
{
    /// <summary>
    /// Message of the CAN communication
    /// </summary>
    public class CanMessage
    {
        /// <summary>
        /// Gets/sets the message time stamp
        /// </summary>
        public Int64 TimeStamp { get; set; }
        /// <summary>
        /// Gets/sets the message Identifier
        /// </summary>
        public UInt32 Identifier { get; set; }
        /// <summary>
        /// Gets/sets the message type 
        /// </summary>
        public CanMsgFrameType FrameType { get; set; }
        /// <summary>
        /// Gets/sets the message length
        /// </summary>
        public byte DataLength { get; set; }
        /// <summary>
        /// Gets/sets the message data
        /// </summary>
        public byte[] Data;
        /// <summary>
        /// Gets/sets the self reception request state 
        /// </summary>
        public bool SelfReceptionRequest { get; set; }
        /// <summary>
        /// Gets/sets the message extended frame format state
        /// </summary>
        public bool ExtendedFrameFormat { get; set; }
        /// <summary>
        /// Gets/sets the high priority message state
        /// </summary>
        public bool HighPriorityMsg { get; set; }
        /// <summary>
        /// Gets/sets the message extended data length
        /// </summary>
        public bool ExtendedDataLength { get; set; }
        /// <summary>
        /// Gets/states the fast data rate state of the message
        /// </summary>
        public bool FastDataRate { get; set; }
        /// <summary>
        /// Gets/states the sender channel
        /// </summary>
        public Channel.Base Sender { get; set; }
        /// <summary>
        /// Returns the CanMessage contents as string
        /// </summary>
        /// <returns>message informations</returns>
        public override string ToString()
        {
            // Identifier is printed in decimal, so 0x201 appears as "Id = 513". Data is printed
            // whole regardless of DataLength, and a null array prints "Null".
            return $"Id = {this.Identifier}, Data = {(Data != null ? Utility.HexConverter.BytesToShortText(Data) : "Null")}";
        }
    }
}
