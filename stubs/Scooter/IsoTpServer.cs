// Stand-in for the scooter's units on the CAN bus (for local runs and tests): the ISO-TP side of a
// unit that answers requests (the UDS servers and the battery's bootloader), written from the
// program's client code (CAN_Bus/ISOTP): single, first, consecutive and flow-control frames, the
// unused bytes filled with 0xAA.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScooterStandIn
{
    public abstract class IsoTpServer
    {
        /// <summary>
        /// Unused CAN data bytes are filled with this value.
        /// </summary>
        private const byte Padding = 0xAA;

        private readonly uint _response_id;
        private readonly Action<uint, byte[]> _send;
        private readonly bool _wait_stops;

        // Request coming in as first + consecutive frames.
        private List<byte> _rx;
        private int _rx_length;
        private int _rx_sequence;

        // Consecutive frames of an answer, waiting for the program's flow control.
        private Queue<byte[]> _tx;

        /// <param name="send">puts a frame on the bus</param>
        /// <param name="wait_stops">a Wait flow control drops the answer (the battery), else the
        /// answer waits for the next flow control</param>
        protected IsoTpServer(uint response_id, Action<uint, byte[]> send, bool wait_stops)
        {
            _response_id = response_id;
            _send = send;
            _wait_stops = wait_stops;
        }

        /// <summary>
        /// False while the unit does not listen: frames are ignored.
        /// </summary>
        protected abstract bool Listening { get; }

        /// <summary>
        /// A whole request; answers with Answer.
        /// </summary>
        protected abstract void Request(byte[] request);

        public void Reset()
        {
            _rx = null;
            _tx = null;
        }

        /// <summary>
        /// Takes one ISO-TP frame sent to the unit: single (0x0L), first (0x1L LL), consecutive
        /// (0x2N) or flow control (0x3S BS ST).
        /// </summary>
        public void Receive(byte[] data)
        {
            if (!Listening || data.Length == 0)
            {
                Reset();
                return;
            }

            switch (data[0] >> 4)
            {
                case 0:
                    int length = data[0] & 0x0F;
                    if (length == 0 || length > data.Length - 1)
                        return;
                    Reset();
                    Request(data.Skip(1).Take(length).ToArray());
                    break;

                case 1:
                    if (data.Length < 8)
                        return;
                    Reset();
                    _rx_length = (data[0] & 0x0F) << 8 | data[1];
                    _rx = new List<byte>(data.Skip(2));
                    _rx_sequence = 1;
                    // Clear to send, no block limit, no separation time.
                    Transmit(new byte[] { 0x30, 0x00, 0x00 });
                    break;

                case 2:
                    if (_rx == null)
                        return;
                    if ((data[0] & 0x0F) != (_rx_sequence & 0x0F))
                    {
                        _rx = null;
                        return;
                    }
                    _rx.AddRange(data.Skip(1));
                    _rx_sequence++;
                    if (_rx.Count >= _rx_length)
                    {
                        byte[] request = _rx.Take(_rx_length).ToArray();
                        _rx = null;
                        Request(request);
                    }
                    break;

                case 3:
                    if (_tx == null || data.Length < 2)
                        return;
                    int flow_state = data[0] & 0x0F;
                    if (flow_state == 1 && !_wait_stops)
                        return;
                    if (flow_state != 0)
                    {
                        _tx = null;
                        return;
                    }
                    // Block size 0: all the rest; else that many, then wait for the next flow
                    // control. The separation time is not needed on the in-memory bus.
                    int block = data[1] == 0 ? _tx.Count : data[1];
                    while (block-- > 0 && _tx.Count > 0)
                        _send(_response_id, _tx.Dequeue());
                    if (_tx.Count == 0)
                        _tx = null;
                    break;
            }
        }

        /// <summary>
        /// Sends the answer in a single frame, or as a first frame whose consecutive frames follow
        /// the program's flow control.
        /// </summary>
        protected void Answer(byte[] response)
        {
            if (response.Length <= 7)
            {
                Transmit(new[] { (byte)response.Length }.Concat(response).ToArray());
                return;
            }

            Transmit(new[] { (byte)(0x10 | response.Length >> 8), (byte)response.Length }.Concat(response.Take(6)).ToArray());
            _tx = new Queue<byte[]>();
            int sequence = 1;
            for (int i = 6; i < response.Length; i += 7)
            {
                _tx.Enqueue(Pad(new[] { (byte)(0x20 | sequence & 0x0F) }.Concat(response.Skip(i).Take(7)).ToArray()));
                sequence++;
            }
        }

        private void Transmit(byte[] frame) => _send(_response_id, Pad(frame));

        private static byte[] Pad(byte[] frame) => frame.Concat(Enumerable.Repeat(Padding, 8 - frame.Length)).ToArray();
    }
}
