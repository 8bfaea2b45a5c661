// Stand-in for the scooter's units on the CAN bus (for local runs and tests): the engine
// controller's nodes (master and slave). Each node answers SDO-like 8-byte frames on its request
// id (Cfi_Config Id_Write, the master on 0x608) with its answer id (Id_Read, the master on 0x588):
// parameter read and write, open, save, learning, and its bootloader on object 0x1F50. The master
// takes the release frame (0x350) and sends its state, with the learn state, on 0x288. Written
// from the program's client code (src/Devices/Engine/*.cs, UserAction/Config/Parameter.cs and
// EngineParam/*, src/PelroZo/Page_Engine.cs, EngineLearnInfo.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ScooterStandIn
{
    public class EngineNode
    {
        public const ushort Bootloader_Object = 0x1F50;
        public const ushort Open_Object = 0x1F72;
        public const ushort Store_Object = 0x1010;
        public const ushort Learn_Object = 0x50FC;

        // Abort codes (little-endian in bytes 4-7 of an abort answer 0x80).
        public const uint Abort_No_Object = 0x06020000;
        public const uint Abort_Value_Range = 0x06090030;
        public const uint Abort_Device_State = 0x08000022;
        public const uint Abort_Access = 0x08000020;
        public const uint Abort_Crc = 0x05040004;
        public const uint Abort_Command = 0x05040001;

        // Learn states on 0x288 byte 2 (EngineLearnInfo).
        public const byte Learn_Running = 0xAB;
        public const byte Learn_Aborted = 0xAC;
        public const byte Learn_Finished = 0xAD;

        /// <summary>
        /// How long one release (0x350) lets the controller take parameter writes.
        /// </summary>
        public const int Release_Window = 2000;

        private readonly Action<uint, byte[]> _send;

        public EngineNode(Action<uint, byte[]> send)
        {
            _send = send;
        }

        #region Settings

        public string Name { get; set; }
        public byte Node { get; set; }
        public uint Id_Write { get; set; }
        public uint Id_Read { get; set; }

        /// <summary>
        /// Bootloader layout, the same values as the node's config file of the update channel.
        /// </summary>
        public uint Page_Size { get; set; } = 256;
        public uint AdrPage { get; set; }
        public uint AdrPointer { get; set; }

        /// <summary>
        /// Level-0 signature (16 ASCII characters) and software version (4 characters).
        /// </summary>
        public string Signature { get; set; } = string.Empty;
        public string Software_Version { get; set; } = string.Empty;

        /// <summary>
        /// Learning takes this long before the learn state turns to finished.
        /// </summary>
        public int Learn_Time { get; set; } = 3000;

        /// <summary>
        /// The state byte sent on 0x288 while not learning.
        /// </summary>
        public byte Idle_State { get; set; }

        #endregion

        #region Memory

        /// <summary>
        /// Object values by Key(index, subindex), little-endian, 1 to 4 bytes.
        /// </summary>
        public Dictionary<uint, byte[]> Objects { get; } = new Dictionary<uint, byte[]>();

        /// <summary>
        /// The values saved permanently ('save' to 0x1010/1); null until the first save.
        /// </summary>
        public Dictionary<uint, byte[]> Saved { get; private set; }

        public DateTime Last_Release { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Set by 'OPEN' on 0x1F72/1 (parameter session) and on 0x1010/1 ('OPEN' … 'CLOS' around
        /// learning).
        /// </summary>
        public bool Parameters_Open { get; set; }
        public bool Learn_Open { get; set; }

        /// <summary>
        /// Frames 1-5 on START_ENGINE (0x413) seen in order.
        /// </summary>
        public bool Engine_Started { get; set; }

        /// <summary>
        /// The learn state byte: Idle_State, Learn_Running, Learn_Finished or Learn_Aborted.
        /// </summary>
        public byte Learn_State { get; set; }
        public DateTime Learn_Start { get; set; }

        // Bootloader: session, RAM (by address) and flash pages (by address).
        public bool Awake { get; set; }
        public bool Logged_In { get; set; }
        public Dictionary<uint, byte[]> Ram { get; } = new Dictionary<uint, byte[]>();
        public Dictionary<uint, byte[]> Flash { get; } = new Dictionary<uint, byte[]>();

        /// <summary>
        /// Level-1 flash checksum: 0 once pages were flashed after an erase with every block
        /// checked, else 0xFFFF.
        /// </summary>
        public ushort Flash_Checksum { get; private set; } = 0;

        private uint _ram_pointer;
        private uint _read_pointer;
        private int _engine_start_step;

        // Block download: announced size and segments; block data kept for its checksum.
        private List<byte> _block;
        private int _block_size;
        private int _block_segments;
        private bool _block_complete;
        private byte[] _last_block;
        private bool _flash_fault;

        #endregion

        public static uint Key(ushort index, byte subindex) => (uint)index << 8 | subindex;

        public bool Released => (DateTime.Now - Last_Release).TotalMilliseconds <= Release_Window;

        #region Bus

        /// <summary>
        /// The release frame: 8 zero bytes on 0x350.
        /// </summary>
        public void Release(byte[] data)
        {
            if (data.Length == 8 && data.All(b => b == 0))
                Last_Release = DateTime.Now;
        }

        /// <summary>
        /// START_ENGINE (0x413): frames [n, 1] for n = 1..5 in order start the engine.
        /// </summary>
        public void Start_Engine(byte[] data)
        {
            if (data.Length < 2 || data[1] != 1)
            {
                _engine_start_step = 0;
                return;
            }
            _engine_start_step = data[0] == _engine_start_step + 1 ? data[0] : (data[0] == 1 ? 1 : 0);
            if (_engine_start_step == 5)
                Engine_Started = true;
        }

        /// <summary>
        /// One request on Id_Write. While a block download runs every frame is a segment
        /// [sequence (bit 7: last), 7 bytes]; else byte 0 is the command: 0x40 upload (read),
        /// 0x2F/0x2B/0x27/0x23/0x22 expedited download (write), 0xC6 block download, 0xD9 its end
        /// with the checksum, 0xA4/0xA3/0xC2/0xA1 block upload.
        /// </summary>
        public void Receive(byte[] data)
        {
            if (data.Length == 0)
                return;

            if (_block != null && !_block_complete)
            {
                Segment(data);
                return;
            }

            data = data.Concat(new byte[8]).Take(8).ToArray();
            ushort index = (ushort)(data[1] | data[2] << 8);
            byte sub = data[3];
            byte[] value = data.Skip(4).ToArray();

            switch (data[0])
            {
                case 0x40:
                    Upload(index, sub);
                    break;
                case 0x2F:
                case 0x2B:
                case 0x27:
                case 0x23:
                case 0x22:
                    // Bytes not holding data: 0x2F 3, 0x2B 2, 0x27 1, 0x23 0; 0x22 does not say.
                    int length = data[0] == 0x22 ? 4 : 4 - ((data[0] >> 2) & 0x03);
                    Download(index, sub, value.Take(length).ToArray());
                    break;
                case 0xC6:
                    Block_Download_Start(index, sub, value);
                    break;
                case 0xD9:
                    Block_Download_End((ushort)(data[1] | data[2] << 8));
                    break;
                case 0xA4:
                    if (index == Bootloader_Object && sub == 0x61 && Awake)
                        Send(new byte[] { 0xC2, data[1], data[2], sub }.Concat(BitConverter.GetBytes(Page_Size).Reverse()).ToArray());
                    else
                        Abort(index, sub, Awake ? Abort_No_Object : Abort_Device_State);
                    break;
                case 0xA3:
                    Upload_Block();
                    break;
                case 0xC2:
                    // The checksum of the page read last, high byte first.
                    ushort crc = Crc(Page(_read_pointer));
                    Send(new byte[] { 0xC1, (byte)(crc >> 8), (byte)crc });
                    break;
                case 0xA1:
                    // End of a block upload: nothing to answer.
                    break;
                default:
                    Abort(index, sub, Abort_Command);
                    break;
            }
        }

        private void Upload(ushort index, byte sub)
        {
            if (index == Bootloader_Object)
            {
                if (!Awake)
                {
                    Abort(index, sub, Abort_Device_State);
                    return;
                }
                switch (sub)
                {
                    case 0x40:
                        Upload_Answer(index, sub, Ascii(Software_Version, 4));
                        return;
                    case 0x41:
                    case 0x42:
                    case 0x43:
                    case 0x44:
                        Upload_Answer(index, sub, Ascii(Signature, 16).Skip((sub - 0x41) * 4).Take(4).ToArray());
                        return;
                    case 0x62:
                        // High byte first, in a 4-byte answer.
                        Upload_Answer(index, sub, new byte[] { (byte)(Flash_Checksum >> 8), (byte)Flash_Checksum, 0, 0 });
                        return;
                }
                Abort(index, sub, Abort_No_Object);
                return;
            }

            if (Objects.TryGetValue(Key(index, sub), out byte[] value))
                Upload_Answer(index, sub, value);
            else
                Abort(index, sub, Abort_No_Object);
        }

        /// <summary>
        /// 0x4F, 0x4B, 0x47, 0x43 for 1 to 4 bytes, then index, subindex, value (zero-filled).
        /// </summary>
        private void Upload_Answer(ushort index, byte sub, byte[] value)
        {
            int length = Math.Max(1, Math.Min(4, value.Length));
            byte command = (byte)(0x43 | (4 - length) << 2);
            Send(new[] { command, (byte)index, (byte)(index >> 8), sub }.Concat(value.Concat(new byte[4]).Take(4)).ToArray());
        }

        private void Download(ushort index, byte sub, byte[] value)
        {
            string text = Encoding.ASCII.GetString(value);

            if (index == Bootloader_Object)
            {
                Bootloader_Command(sub, value);
                return;
            }
            if (index == Open_Object && sub == 1)
            {
                if (text != "OPEN")
                {
                    Abort(index, sub, Abort_Value_Range);
                    return;
                }
                Parameters_Open = true;
                Confirm(index, sub);
                return;
            }
            if (index == Store_Object && sub == 1)
            {
                switch (text)
                {
                    case "save":
                        Saved = Objects.ToDictionary(o => o.Key, o => o.Value.ToArray());
                        Parameters_Open = false;
                        break;
                    case "OPEN":
                        Learn_Open = true;
                        break;
                    case "CLOS":
                        Learn_Open = false;
                        break;
                    default:
                        Abort(index, sub, Abort_Value_Range);
                        return;
                }
                Confirm(index, sub);
                return;
            }

            // Parameters take writes only for a while after a release.
            if (!Released)
            {
                Abort(index, sub, Abort_Device_State);
                return;
            }

            if (!Objects.TryGetValue(Key(index, sub), out byte[] old))
            {
                Abort(index, sub, Abort_No_Object);
                return;
            }

            // The learn switch: 1 starts learning (only between 'OPEN' and 'CLOS' on 0x1010),
            // any other value ends it.
            if (index == Learn_Object && sub == 1)
            {
                if (value[0] == 1 && !Learn_Open)
                {
                    Abort(index, sub, Abort_Device_State);
                    return;
                }
                Learn_State = value[0] == 1 ? Learn_Running : Idle_State;
                Learn_Start = DateTime.Now;
            }

            // The object keeps its size.
            Objects[Key(index, sub)] = value.Concat(new byte[4]).Take(old.Length).ToArray();
            Confirm(index, sub);
        }

        /// <summary>
        /// Object 0x1F50: 0x20 wake-up with the node number, 0x50 login 'ZAPI', 0x63 erase, 0x10
        /// RAM pointer, 0x11 write RAM (3 bytes), 0x12 flash read pointer, 0x64 write the page
        /// buffer (RAM at AdrPage) to the flash address held in RAM at AdrPointer.
        /// </summary>
        private void Bootloader_Command(byte sub, byte[] value)
        {
            ushort index = Bootloader_Object;
            value = value.Concat(new byte[4]).Take(4).ToArray();
            uint address = (uint)(value[0] | value[1] << 8 | value[2] << 16);

            if (sub == 0x20)
            {
                if (value[0] != Node)
                {
                    Abort(index, sub, Abort_Value_Range);
                    return;
                }
                // The wake-up restarts the node: pages flashed since the erase without a failed
                // block report the version their image names, "0.13" as "0V13".
                string version = Flash.Count > 0 && Flash_Checksum == 0 ? Scooter.Image_Version(Flash.OrderBy(p => p.Key).SelectMany(p => p.Value)) : null;
                if (version != null)
                    Software_Version = version.Replace('.', 'V');
                Awake = true;
                Logged_In = false;
                Confirm(index, sub);
                return;
            }
            if (!Awake)
            {
                Abort(index, sub, Abort_Device_State);
                return;
            }
            if (sub == 0x50)
            {
                Logged_In = Encoding.ASCII.GetString(value) == "ZAPI";
                if (Logged_In)
                    Confirm(index, sub);
                else
                    Abort(index, sub, Abort_Access);
                return;
            }
            if (sub == 0x12)
            {
                _read_pointer = address;
                Confirm(index, sub);
                return;
            }
            if (!Logged_In)
            {
                Abort(index, sub, Abort_Access);
                return;
            }

            switch (sub)
            {
                case 0x63:
                    Flash.Clear();
                    _flash_fault = false;
                    Flash_Checksum = 0xFFFF;
                    break;
                case 0x10:
                    _ram_pointer = address;
                    break;
                case 0x11:
                    Ram[_ram_pointer] = value.Take(3).ToArray();
                    break;
                case 0x64:
                    if (!Ram.TryGetValue(AdrPointer, out byte[] target) || !Ram.TryGetValue(AdrPage, out byte[] page) || _last_block == null)
                    {
                        Abort(index, sub, Abort_Device_State);
                        return;
                    }
                    Flash[(uint)(target[0] | target[1] << 8 | target[2] << 16)] = page.ToArray();
                    _last_block = null;
                    Flash_Checksum = _flash_fault ? (ushort)0xFFFF : (ushort)0;
                    break;
                default:
                    Abort(index, sub, Abort_No_Object);
                    return;
            }
            Confirm(index, sub);
        }

        /// <summary>
        /// 0xC6 on 0x1F50/0x60 with the size (3 bytes): answer 0xA4 with the segments per block.
        /// </summary>
        private void Block_Download_Start(ushort index, byte sub, byte[] value)
        {
            if (index != Bootloader_Object || sub != 0x60)
            {
                Abort(index, sub, Abort_No_Object);
                return;
            }
            if (!Logged_In)
            {
                Abort(index, sub, Abort_Access);
                return;
            }
            _block_size = value[0] | value[1] << 8 | value[2] << 16;
            _block = new List<byte>();
            _block_segments = 0;
            _block_complete = false;
            int segments = Math.Min(127, (_block_size + 6) / 7);
            Send(new byte[] { 0xA4, (byte)index, (byte)(index >> 8), sub, (byte)segments });
        }

        /// <summary>
        /// A segment of the block download; the last one (bit 7) is confirmed with 0xA2 and the
        /// number of segments received in sequence.
        /// </summary>
        private void Segment(byte[] data)
        {
            int sequence = data[0] & 0x7F;
            if (sequence == (_block_segments + 1 & 0x7F))
            {
                _block_segments++;
                _block.AddRange(data.Skip(1));
            }
            if ((data[0] & 0x80) != 0)
            {
                _block_complete = true;
                Send(new byte[] { 0xA2, (byte)_block_segments, 0x7F });
            }
        }

        /// <summary>
        /// 0xD9 after the last segment, with the block's CRC (low byte first): the block goes into RAM at the pointer if
        /// the checksum matches (0xA1), else abort.
        /// </summary>
        private void Block_Download_End(ushort crc)
        {
            if (_block == null)
            {
                Abort(Bootloader_Object, 0x60, Abort_Command);
                return;
            }
            byte[] block = _block.Take(_block_size).ToArray();
            _block = null;
            if (block.Length < _block_size || Crc(block) != crc)
            {
                _flash_fault = true;
                Abort(Bootloader_Object, 0x60, Abort_Crc);
                return;
            }
            Ram[_ram_pointer] = block;
            _last_block = block;
            Send(new byte[] { 0xA1, 0, 0, 0, 0, 0, 0, 0 });
        }

        /// <summary>
        /// 0xA3: the page at the read pointer in frames [sequence (bit 7: last), 7 bytes].
        /// </summary>
        private void Upload_Block()
        {
            if (!Awake)
            {
                Abort(Bootloader_Object, 0x61, Abort_Device_State);
                return;
            }
            byte[] page = Page(_read_pointer);
            int frames = (page.Length + 6) / 7;
            for (int i = 0; i < frames; i++)
            {
                byte sequence = (byte)(i + 1 | (i == frames - 1 ? 0x80 : 0));
                Send(new[] { sequence }.Concat(page.Skip(i * 7).Take(7)).Concat(new byte[7]).Take(8).ToArray());
            }
        }

        /// <summary>
        /// A flash page; never written: zeros.
        /// </summary>
        public byte[] Page(uint address) => Flash.TryGetValue(address, out byte[] page) ? page : new byte[Page_Size];

        /// <summary>
        /// The learn state and the frame on 0x288 (state in byte 2). Learning finishes after
        /// Learn_Time; without a release for longer than the release window it aborts.
        /// </summary>
        public byte[] State_Frame()
        {
            if (Learn_State == Learn_Running)
            {
                if (!Released)
                    Learn_State = Learn_Aborted;
                else if ((DateTime.Now - Learn_Start).TotalMilliseconds >= Learn_Time)
                    Learn_State = Learn_Finished;
            }
            return new byte[] { 0, 0, Learn_State, 0, 0, 0, 0, 0 };
        }

        #endregion

        #region Answers

        private void Confirm(ushort index, byte sub) => Send(new byte[] { 0x60, (byte)index, (byte)(index >> 8), sub, 0, 0, 0, 0 });

        private void Abort(ushort index, byte sub, uint code) =>
            Send(new byte[] { 0x80, (byte)index, (byte)(index >> 8), sub }.Concat(BitConverter.GetBytes(code)).ToArray());

        private void Send(byte[] data) => _send(Id_Read, data);

        private static byte[] Ascii(string text, int length) => Encoding.ASCII.GetBytes((text ?? string.Empty).PadRight(length)).Take(length).ToArray();

        /// <summary>
        /// CRC-16/CCITT-FALSE (polynomial 0x1021, start 0xFFFF) of a block.
        /// </summary>
        public static ushort Crc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)(crc << 1 ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        #endregion
    }
}
