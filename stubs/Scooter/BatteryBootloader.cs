// Stand-in for the scooter's units on the CAN bus (for local runs and tests): the bootloader of
// the battery and of the battery display, ISO-TP with normal addressing on 0x7C0 (requests) and
// 0x7E0 (answers). Written from the program's client code (src/Devices/Accu/Bootloader.cs,
// Flash.cs, src/Devices/Common.cs, CAN_Bus/ISOTP): the command bytes of Devices.Common (display =
// battery + 0x40), the checksum of Get_CRC (two's complement of the byte sum), ACK 'A' / NACK 'F'.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScooterStandIn
{
    /// <summary>
    /// One flash of the battery's bootloader: the battery's own or the display's.
    /// </summary>
    public class FlashTarget
    {
        public const uint Flash_Start = 0x08000000;
        public const uint Flash_End = 0x0803FFFF;

        public string Name { get; set; }

        /// <summary>
        /// Added to the battery's command bytes: 0x00 battery, 0x40 display.
        /// </summary>
        public byte Command_Offset { get; set; }

        public Mode Mode { get; set; }

        /// <summary>
        /// The battery parameter (Battery.Key) that reports the version of the application this
        /// flash runs: 2080/01 battery, 2080/04 display.
        /// </summary>
        public uint Version_Parameter { get; set; }

        /// <summary>
        /// Page size reported in the boot info (bytes 9-10, high byte first).
        /// </summary>
        public ushort Site_Size { get; set; } = 2048;

        /// <summary>
        /// Boot info bytes 1-22: bootloader version (2), device id (2), revision id (2), flash
        /// size in kB (2, high byte first), site size (2, high byte first), unique id (12).
        /// </summary>
        public byte[] Bootloader_Version { get; set; } = new byte[2];
        public byte[] Device_Id { get; set; } = new byte[2];
        public byte[] Revision_Id { get; set; } = new byte[2];
        public ushort Flash_Size_kB { get; set; } = 256;
        public byte[] Unique_Id { get; set; } = new byte[12];

        /// <summary>
        /// Flash sites by address; a site never written reads as erased (0xFF).
        /// </summary>
        public Dictionary<uint, byte[]> Sites { get; } = new Dictionary<uint, byte[]>();

        /// <summary>
        /// The application start address as last set (4 bytes, high byte first); null: none, and
        /// the bootloader refuses to start the application.
        /// </summary>
        public byte[] Application_Start { get; set; }

        public byte[] Site(uint address) => Sites.TryGetValue(address, out byte[] data) ? data : Enumerable.Repeat((byte)0xFF, Site_Size).ToArray();

        /// <summary>
        /// A site address lies in the flash and on a site boundary.
        /// </summary>
        public bool Valid_Site(uint address) => address >= Flash_Start && address <= Flash_End && (address - Flash_Start) % Site_Size == 0;
    }

    public class BatteryBootloader : IsoTpServer
    {
        public const uint Id_Request = 0x7C0;
        public const uint Id_Response = 0x7E0;

        public const byte Cmd_Boot_Info = 0x00;
        public const byte Cmd_Read_Site = 0x01;
        public const byte Cmd_Write_Site = 0x02;
        public const byte Cmd_Delete_Site = 0x03;
        public const byte Cmd_Set_Start = 0x08;
        public const byte Cmd_Start = 0x22;

        public const byte ACK = (byte)'A';
        public const byte NACK = (byte)'F';

        private readonly Battery _battery;

        public BatteryBootloader(Battery battery, Action<uint, byte[]> send)
            : base(Id_Response, send, true)
        {
            _battery = battery;
        }

        protected override bool Listening => !_battery.Transport_Mode;

        /// <summary>
        /// A whole request: the mode requests {04 B0} (both flashes to their bootloader) and
        /// {05 B0} (transport mode), else a command of the battery (below 0x40) or the display,
        /// with the checksum in its last byte. Only a bootloader answers commands.
        /// </summary>
        protected override void Request(byte[] request)
        {
            if (request.Length == 2 && request[1] == 0xB0 && (request[0] == 0x04 || request[0] == 0x05))
            {
                if (request[0] == 0x04)
                {
                    _battery.Bms.Mode = Mode.Bootloader;
                    _battery.Display.Mode = Mode.Bootloader;
                }
                else
                {
                    _battery.Transport_Mode = true;
                }
                return;
            }

            FlashTarget target = request[0] >= 0x40 ? _battery.Display : _battery.Bms;
            if (target.Mode != Mode.Bootloader || request.Length < 2)
                return;

            byte cmd = (byte)(request[0] - target.Command_Offset);
            byte[] body = request.Take(request.Length - 1).ToArray();
            bool crc_ok = Checksum(body) == request[request.Length - 1];

            switch (cmd)
            {
                case Cmd_Boot_Info:
                    if (crc_ok)
                        Answer(Boot_Info(target, request[0]));
                    break;

                case Cmd_Start:
                    // Starts only an application whose start address was set. The version its image
                    // names goes to the version parameter, one byte a part, last part first
                    // ("2.0.0.1" gives 01 00 00 02).
                    bool start = crc_ok && target.Application_Start != null;
                    if (start)
                    {
                        target.Mode = Mode.Application;
                        string version = Scooter.Image_Version(target.Sites.OrderBy(s => s.Key).SelectMany(s => s.Value));
                        if (version != null)
                            _battery.Parameters[target.Version_Parameter] = version.Split('.').Select(p => (byte)int.Parse(p)).Reverse().ToArray();
                    }
                    Answer(Sealed(request[0], start ? ACK : NACK));
                    break;

                case Cmd_Set_Start:
                case Cmd_Delete_Site:
                case Cmd_Read_Site:
                case Cmd_Write_Site:
                    if (body.Length < 5)
                    {
                        Answer(Sealed(request[0], NACK));
                        break;
                    }
                    byte[] address_bytes = body.Skip(1).Take(4).ToArray();
                    uint address = (uint)(address_bytes[0] << 24 | address_bytes[1] << 16 | address_bytes[2] << 8 | address_bytes[3]);
                    byte[] data = body.Skip(5).ToArray();
                    Address_Command(target, request[0], cmd, address_bytes, address, data, crc_ok);
                    break;
            }
        }

        private void Address_Command(FlashTarget target, byte command, byte cmd, byte[] address_bytes, uint address, byte[] data, bool crc_ok)
        {
            byte[] header = new[] { command }.Concat(address_bytes).ToArray();
            if (!crc_ok || (cmd != Cmd_Set_Start && !target.Valid_Site(address)))
            {
                // A read gets no data: the first byte of a single frame tells the program.
                Answer(Sealed(header.Concat(new[] { NACK }).ToArray()));
                return;
            }

            switch (cmd)
            {
                case Cmd_Set_Start:
                    bool in_flash = address >= FlashTarget.Flash_Start && address <= FlashTarget.Flash_End;
                    if (in_flash)
                        target.Application_Start = address_bytes;
                    Answer(Sealed(header.Concat(new[] { in_flash ? ACK : NACK }).ToArray()));
                    break;

                case Cmd_Delete_Site:
                    target.Sites.Remove(address);
                    Answer(Sealed(header.Concat(new[] { ACK }).ToArray()));
                    break;

                case Cmd_Write_Site:
                    // Flash only clears bits: what is written over a site that was not deleted
                    // keeps the zeros already there.
                    if (data.Length == 0 || data.Length > target.Site_Size)
                    {
                        Answer(Sealed(header.Concat(new[] { NACK }).ToArray()));
                        break;
                    }
                    byte[] site = target.Site(address).ToArray();
                    for (int i = 0; i < data.Length; i++)
                        site[i] &= data[i];
                    target.Sites[address] = site;
                    Answer(Sealed(header.Concat(new[] { ACK }).ToArray()));
                    break;

                case Cmd_Read_Site:
                    // Command, address, the site's data, checksum.
                    Answer(Sealed(header.Concat(target.Site(address)).ToArray()));
                    break;
            }
        }

        /// <summary>
        /// 24 bytes: command echo, the 22 info bytes, checksum.
        /// </summary>
        private static byte[] Boot_Info(FlashTarget target, byte command)
        {
            var info = new List<byte> { command };
            info.AddRange(target.Bootloader_Version.Concat(new byte[2]).Take(2));
            info.AddRange(target.Device_Id.Concat(new byte[2]).Take(2));
            info.AddRange(target.Revision_Id.Concat(new byte[2]).Take(2));
            info.Add((byte)(target.Flash_Size_kB >> 8));
            info.Add((byte)target.Flash_Size_kB);
            info.Add((byte)(target.Site_Size >> 8));
            info.Add((byte)target.Site_Size);
            info.AddRange(target.Unique_Id.Concat(new byte[12]).Take(12));
            return Sealed(info.ToArray());
        }

        /// <summary>
        /// The bytes with their checksum appended.
        /// </summary>
        private static byte[] Sealed(params byte[] bytes) => bytes.Concat(new[] { Checksum(bytes) }).ToArray();

        /// <summary>
        /// Two's complement of the byte sum: bytes and checksum add up to 0 modulo 256.
        /// </summary>
        public static byte Checksum(byte[] bytes) => (byte)(-bytes.Sum(b => b) & 0xFF);
    }
}
