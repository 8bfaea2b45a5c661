// Stand-in for the scooter's units on the CAN bus (for local runs and tests): one unit's UDS
// server over ISO-TP on its 29-bit request and response ids (ReadDataByIdentifier 0x22,
// WriteDataByIdentifier 0x2E, and on the speedometer the BLE service 0x01), written from the
// program's client code (src/Devices/*.cs, CAN_Bus/UDS, CAN_Bus/ISOTP).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScooterStandIn
{
    public class UdsServer : IsoTpServer
    {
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

        /// <param name="answering">false while the unit does not run its application</param>
        /// <param name="send">puts an extended frame on the bus</param>
        public UdsServer(uint request_id, uint response_id, Func<bool> answering, Action<uint, byte[]> send)
            : base(response_id, send, false)
        {
            Request_Id = request_id;
            Response_Id = response_id;
            _answering = answering;
        }

        protected override bool Listening => _answering();

        protected override void Request(byte[] request) => Answer(Respond(request));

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
    }
}
