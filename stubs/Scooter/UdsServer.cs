// Stand-in for the scooter's units on the CAN bus (for local runs and tests): one unit's UDS
// server over ISO-TP on its 29-bit request and response ids (ReadDataByIdentifier 0x22,
// WriteDataByIdentifier 0x2E, and on the speedometer the BLE service 0x01), written from the
// program's client code (src/Devices/*.cs, CAN_Bus/UDS, CAN_Bus/ISOTP).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScooterStandIn
{
    public class UdsServer
    {
        /// <summary>
        /// Unused CAN data bytes are filled with this value.
        /// </summary>
        private const byte Padding = 0xAA;

        public uint Request_Id { get; }
        public uint Response_Id { get; }

        /// <summary>
        /// Values by data identifier (byte 0 high, byte 1 low). A write stores any identifier.
        /// </summary>
        public Dictionary<ushort, byte[]> Dids { get; } = new Dictionary<ushort, byte[]>();

        /// <summary>
        /// The speedometer's BLE key records by PID (service 0x01); null on the other units.
        /// </summary>
        public Dictionary<byte, byte[]> Ble { get; set; }

        /// <summary>
        /// Set when the program starts the speedometer's BLE firmware update (service 0x01, PID
        /// 0x31).
        /// </summary>
        public bool Ble_Update_Started { get; set; }

        private readonly Func<bool> _answering;
        private readonly Action<uint, byte[]> _send;

        // Request coming in as first + consecutive frames.
        private List<byte> _rx;
        private int _rx_length;
        private int _rx_sequence;

        // Consecutive frames of an answer, waiting for the program's flow control.
        private Queue<byte[]> _tx;

        /// <param name="answering">false while the unit does not run its application</param>
        /// <param name="send">puts an extended frame on the bus</param>
        public UdsServer(uint request_id, uint response_id, Func<bool> answering, Action<uint, byte[]> send)
        {
            Request_Id = request_id;
            Response_Id = response_id;
            _answering = answering;
            _send = send;
        }

        public void Reset()
        {
            _rx = null;
            _tx = null;
        }

        /// <summary>
        /// Takes one ISO-TP frame sent to Request_Id: single (0x0L), first (0x1L LL),
        /// consecutive (0x2N) or flow control (0x3S BS ST).
        /// </summary>
        public void Receive(byte[] data)
        {
            if (!_answering() || data.Length == 0)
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
                    Answer(data.Skip(1).Take(length).ToArray());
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
                        Answer(request);
                    }
                    break;

                case 3:
                    if (_tx == null || data.Length < 2)
                        return;
                    int flow_state = data[0] & 0x0F;
                    if (flow_state == 1)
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
                        _send(Response_Id, _tx.Dequeue());
                    if (_tx.Count == 0)
                        _tx = null;
                    break;
            }
        }

        /// <summary>
        /// Sends the answer in a single frame, or as a first frame whose consecutive frames follow
        /// the program's flow control.
        /// </summary>
        private void Answer(byte[] request)
        {
            byte[] response = Respond(request);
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

        /// <summary>
        /// Positive answer: service + 0x40 and the echoed identifier; negative: 0x7F, service,
        /// response code (Devices.Definitions.UDS.ResponseCode).
        /// </summary>
        private byte[] Respond(byte[] request)
        {
            byte sid = request[0];
            switch (sid)
            {
                case 0x22:
                case 0x2E:
                    if (request.Length < (sid == 0x22 ? 3 : 4))
                        return Negative(sid, 0x13);
                    ushort did = (ushort)(request[1] << 8 | request[2]);
                    byte[] header = { (byte)(sid + 0x40), request[1], request[2] };
                    if (sid == 0x2E)
                    {
                        Dids[did] = request.Skip(3).ToArray();
                        return header;
                    }
                    // A read may carry bytes after the identifier (ECU.Read_SingleParameter): ignored.
                    return Dids.TryGetValue(did, out byte[] value) ? header.Concat(value).ToArray() : Negative(sid, 0x31);

                case 0x01:
                    if (Ble == null)
                        break;
                    if (request.Length < 2)
                        return Negative(sid, 0x13);
                    if (request[1] == 0x31)
                    {
                        Ble_Update_Started = true;
                        return new byte[] { 0x41, 0x31 };
                    }
                    return Ble.TryGetValue(request[1], out byte[] key) ? new byte[] { 0x41, request[1] }.Concat(key).ToArray() : Negative(sid, 0x12);
            }
            return Negative(sid, 0x11);
        }

        private static byte[] Negative(byte sid, byte code) => new byte[] { 0x7F, sid, code };

        private void Transmit(byte[] frame) => _send(Response_Id, Pad(frame));

        private static byte[] Pad(byte[] frame) => frame.Concat(Enumerable.Repeat(Padding, 8 - frame.Length)).ToArray();
    }
}
