// Stand-in for the PEAK PCAN-Basic driver with one attached PCAN-USB channel: the seam of its
// in-memory bus. Whoever plays the other nodes on the bus (the scooter stand-in) listens here:
// it gets every frame the program writes and hands in the frames the program shall read. The
// Ixxat stand-in's USB-to-CAN adapter (stubs/Ixxat.Vci4) joins the same bus while its line runs;
// one adapter is open at a time.
using System;

namespace Peak.Can.Basic
{
    public static class PeakBus
    {
        /// <summary>
        /// A frame the program wrote on the channel or through the Ixxat adapter (a copy with an
        /// 8-byte DATA). Raised on the writing thread, outside the driver's lock, so a handler may
        /// call Receive at once.
        /// </summary>
        public static event Action<TPCANMsg> FrameWritten;

        /// <summary>
        /// The channel was initialized or the Ixxat adapter's line started (the program opened
        /// the adapter).
        /// </summary>
        public static event Action Opened;

        /// <summary>
        /// The channel was uninitialized or the Ixxat adapter's line stopped (the program closed
        /// the adapter).
        /// </summary>
        public static event Action Closed;

        /// <summary>
        /// The Ixxat stand-in's adapter while its line runs: takes a frame of the other nodes
        /// (false when it does not).
        /// </summary>
        private static volatile Func<TPCANMsg, bool> _joined;

        /// <summary>
        /// True while the channel is initialized or the Ixxat stand-in's adapter is on the bus.
        /// </summary>
        public static bool IsOpen => PCANBasic.IsChannelOpen || _joined != null;

        /// <summary>
        /// Puts a frame from another node on the bus: queued for the program's Read (timestamped,
        /// receive event signalled), or handed to the Ixxat stand-in's adapter. False when no
        /// adapter takes it: none is open, the frame is invalid (LEN above 8, id too large for
        /// its type), outside the program's filter, or the queue is full.
        /// </summary>
        public static bool Receive(TPCANMsg msg) => PCANBasic.Enqueue(msg) | (_joined?.Invoke(msg) ?? false);

        /// <summary>
        /// The Ixxat stand-in's adapter goes on the bus (its line started): it gets the frames of
        /// the other nodes through receive, and the bus is opened.
        /// </summary>
        internal static void Join(Func<TPCANMsg, bool> receive)
        {
            _joined = receive;
            RaiseOpened();
        }

        /// <summary>
        /// The Ixxat stand-in's adapter leaves the bus (its line stopped): the bus is closed.
        /// </summary>
        internal static void Leave()
        {
            _joined = null;
            RaiseClosed();
        }

        internal static void RaiseFrameWritten(TPCANMsg msg) => Raise(() => FrameWritten?.Invoke(msg));

        /// <summary>
        /// An adapter opened the bus: the scooter stand-in joins it (once), then Opened is raised.
        /// </summary>
        internal static void RaiseOpened()
        {
            ScooterStandIn.Scooter.Attach();
            Raise(() => Opened?.Invoke());
        }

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
