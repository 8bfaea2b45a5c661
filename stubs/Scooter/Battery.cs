// Stand-in for the scooter's units on the CAN bus (for local runs and tests): the battery (BMS)
// and its display. The battery answers parameter reads and writes on 0x640/0x6C0 and sends its
// base state as heartbeat (0x500-0x502) while its application runs; battery and display share the
// ISO-TP bootloader on 0x7C0/0x7E0 (BatteryBootloader.cs). Written from the program's client code
// (src/Devices/Accu/Bootloader.cs, src/PelroZo/Page_Accu*.cs, UserAction/Update/Software.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScooterStandIn
{
    public class Battery
    {
        public const uint Id_Request = 0x640;
        public const uint Id_Response = 0x6C0;

        private readonly Action<uint, byte[]> _send;

        #region Memory

        /// <summary>
        /// Parameter values by Key(index, subindex), little-endian as the battery sends them.
        /// </summary>
        public Dictionary<uint, byte[]> Parameters { get; } = new Dictionary<uint, byte[]>();

        /// <summary>
        /// The battery's bootloader target (command bytes of Devices.Common.Accu).
        /// </summary>
        public FlashTarget Bms { get; set; }

        /// <summary>
        /// The display's bootloader target (the battery's command bytes + 0x40).
        /// </summary>
        public FlashTarget Display { get; set; }

        /// <summary>
        /// Set by the transport mode request {05 B0}: the battery sleeps (no parameter answers,
        /// no heartbeat) until the memory is loaded again.
        /// </summary>
        public bool Transport_Mode { get; set; }

        /// <summary>
        /// Ids the running battery sends its base state on (Bootloader.Count counts each of
        /// 0x500/0x501/0x502 as one battery pack).
        /// </summary>
        public List<uint> Heartbeat_Ids { get; set; } = new List<uint>();

        /// <summary>
        /// The 8 bytes of the heartbeat; byte 7 bit 3 is the charge path, bit 4 the discharge
        /// path (Page_ScooterState).
        /// </summary>
        public byte[] Base_State { get; set; } = new byte[8];

        #endregion

        public Battery(Action<uint, byte[]> send)
        {
            _send = send;
        }

        /// <summary>
        /// The battery answers while its application runs and it is not in transport mode.
        /// </summary>
        public bool Running => !Transport_Mode && (Bms == null || Bms.Mode == Mode.Application);

        public static uint Key(ushort index, byte subindex) => (uint)index << 8 | subindex;

        public byte[] Get(ushort index, byte subindex) => Parameters.TryGetValue(Key(index, subindex), out byte[] value) ? value : null;

        /// <summary>
        /// One request on 0x640: [index low, index high, subindex] reads, with bit 0x80 of the
        /// index high byte set it writes the bytes after the subindex. The answer on 0x6C0 echoes
        /// the 3 request bytes, a read adds the value; an unknown parameter gets the bare echo
        /// (which the program takes as no value).
        /// </summary>
        public void Receive(byte[] data)
        {
            if (!Running || data.Length < 3)
                return;

            byte[] echo = data.Take(3).ToArray();
            bool write = (data[1] & 0x80) != 0;
            ushort index = (ushort)(data[0] | (data[1] & 0x7F) << 8);

            if (write)
            {
                Parameters[Key(index, data[2])] = data.Skip(3).ToArray();
                _send(Id_Response, echo);
                return;
            }
            _send(Id_Response, echo.Concat(Get(index, data[2]) ?? new byte[0]).ToArray());
        }

        /// <summary>
        /// The heartbeat: the base state on each heartbeat id while the battery runs.
        /// </summary>
        public void Broadcast()
        {
            if (!Running)
                return;
            foreach (uint id in Heartbeat_Ids)
                _send(id, Base_State.ToArray());
        }
    }
}
