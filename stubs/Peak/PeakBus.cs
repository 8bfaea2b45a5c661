// Stand-in for the PEAK PCAN-Basic driver with one attached PCAN-USB channel: the seam of its
// in-memory bus. Whoever plays the other nodes on the bus (the scooter stand-in) listens here:
// it gets every frame the program writes and hands in the frames the program shall read.
using System;

namespace Peak.Can.Basic
{
    public static class PeakBus
    {
        /// <summary>
        /// A frame the program wrote on the channel (a copy with an 8-byte DATA). Raised on the
        /// writing thread, outside the driver's lock, so a handler may call Receive at once.
        /// </summary>
        public static event Action<TPCANMsg> FrameWritten;

        /// <summary>
        /// The channel was initialized (the program opened the adapter).
        /// </summary>
        public static event Action Opened;

        /// <summary>
        /// The channel was uninitialized (the program closed the adapter).
        /// </summary>
        public static event Action Closed;

        /// <summary>
        /// True while the channel is initialized.
        /// </summary>
        public static bool IsOpen => PCANBasic.IsChannelOpen;

        /// <summary>
        /// Puts a frame from another node on the bus: queued for the program's Read (timestamped,
        /// receive event signalled). False when the channel is not open, the frame is invalid
        /// (LEN above 8, id too large for its type), outside the program's filter, or the queue
        /// is full.
        /// </summary>
        public static bool Receive(TPCANMsg msg) => PCANBasic.Enqueue(msg);

        internal static void RaiseFrameWritten(TPCANMsg msg) => Raise(() => FrameWritten?.Invoke(msg));

        internal static void RaiseOpened() => Raise(() => Opened?.Invoke());

        internal static void RaiseClosed() => Raise(() => Closed?.Invoke());

        /// <summary>
        /// A driver call never throws because of the bus: a failing listener is only reported on
        /// the error output.
        /// </summary>
        private static void Raise(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("PeakBus listener failed: " + e);
            }
        }
    }
}
