using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace CAN_Bus.Channel
{
    /// <summary>
    /// Common contract of a CAN channel. Dispose is abstract, so each derived channel performs its
    /// closing through it. The Wait_For_ACK and Wait_For_Data overloads come in pairs: one ends the
    /// wait through a cancellation token, the other after a timeout in milliseconds. As their own
    /// comments state, Collect_Data_Async and Wait_For_Messages may run longer than the given time.
    /// </summary>
    public abstract class Base : IDisposable
    {
        /// <summary>
        /// The interface gets closed by this method
        /// </summary>
        public abstract void Dispose();
        /// <summary>
        /// The interface transmits a standard message
        /// </summary>
        /// <param name="id">Message ID</param>
        /// <param name="data">Message data</param>
        /// <returns></returns>
        public abstract bool TransmitData(uint id, byte[] data);
        /// <summary>
        /// The interface transmits a standard message with extended ID
        /// </summary>
        /// <param name="id">Message ID</param>
        /// <param name="data">Message data</param>
        /// <returns></returns>
        public abstract bool TransmitDataExtended(uint id, byte[] data);
        /// <summary>
        /// Clear the FIFO history of the device.
        /// </summary>
        public abstract void Clear_FIFO();
        /// <summary>
        /// Collect the data of diffrent id's in the given time (can be longer).
        /// </summary>
        /// <param name="collect_ids"></param>
        /// <param name="time_out"></param>
        /// <returns></returns>
        public abstract Task<List<Common.CanMessage>> Collect_Data_Async(uint[] collect_ids, long time_out);
        /// <summary>
        /// Collect the data of diffrent id's in the given time (can be longer).
        /// </summary>
        /// <param name="time_out"></param>
        /// <returns></returns>
        public abstract Common.CanMessage[] Wait_For_Messages(long time_out);
        /// <summary>
        /// Wait for ACK message
        /// </summary>
        /// <param name="id">Can identifier, which is received</param>
        /// <param name="cancellationToken">Cancel the timeout if needed</param>
        public abstract bool Wait_For_ACK(uint id, CancellationToken cancellationToken, byte ack_sign, byte nack_sign);
        /// <summary>
        /// Wait for ACK message
        /// </summary>
        /// <param name="id">Can identifier, which is received</param>
        /// <param name="time_out">Timeout in milliseconds</param>
        public abstract bool Wait_For_ACK(uint id, long time_out, byte ack_sign, byte nack_sign);
        /// <summary>
        /// Wait for ACK message with the bootloader signs ACK 0x79 / NACK 0x1F
        /// (Devices.Definitions.Message)
        /// </summary>
        /// <param name="id">Can identifier, which is received</param>
        /// <param name="cancellationToken">Cancel the timeout if needed</param>
        public bool Wait_For_ACK(uint id, CancellationToken cancellationToken)
        {
            return Wait_For_ACK(id, cancellationToken, (byte)Devices.Definitions.Message.ACK, (byte)Devices.Definitions.Message.NACK);
        }
        /// <summary>
        /// Wait for data message
        /// </summary>
        /// <param name="id">Can identifier, which is received</param>
        /// <param name="cancellationToken">Cancel the timeout if needed</param>
        /// <returns></returns>
        public abstract byte[] Wait_For_Data(uint id, CancellationToken cancellationToken);
        /// <summary>
        /// Wait for data message
        /// </summary>
        /// <param name="id">Can identifier, which is received</param>
        /// <param name="time_out">Timeout in milliseconds</param>
        /// <returns></returns>
        public abstract byte[] Wait_For_Data(uint id, long time_out);
    }
}
