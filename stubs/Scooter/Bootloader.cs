// Stand-in for the scooter's units on the CAN bus (for local runs and tests): the 11-bit
// bootloader shared by the speedometer, ECU A, ECU B, the telemetry module, the top case and the
// CUOBD, written from the program's client code (src/Devices/Device.cs, ECU.cs, Speedometer.cs,
// Telemetrie_Module.cs). Every answer goes out on the id of the request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ScooterStandIn
{
    /// <summary>
    /// What a unit runs: its application, its bootloader, or the bootloader updater (an
    /// application flashed by the bootloader that itself takes erase and write commands, to
    /// replace the bootloader).
    /// </summary>
    public enum Mode
    {
        Application,
        Bootloader,
        Updater
    }

    /// <summary>
    /// One record the program wrote: 32-bit address (upper half from the header's base bytes) and
    /// its data bytes.
    /// </summary>
    public class FlashRecord
    {
        public uint Address { get; set; }
        public byte[] Data { get; set; }
    }

    public class Bootloader
    {
        public const byte ACK = 0x79;
        public const byte NACK = 0x1F;

        #region Ids and settings

        public uint Id_Go { get; }
        public uint Id_Version { get; }
        public uint Id_Erase { get; }
        public uint Id_Write { get; }
        public uint Id_Enter1 { get; }
        public uint Id_Enter2 { get; }

        /// <summary>
        /// The speedometer's dialect: the erase takes a count frame and then the sector frame
        /// (acknowledged on receipt and when done), and the record header carries the data
        /// checksum high byte first. The ECU family sends one sector frame and the checksum low
        /// byte first (Device.Write_Memory_Record_Async).
        /// </summary>
        private readonly bool _speedometer;
        private readonly byte[] _enter_key;
        private readonly string _updater_tag;
        private readonly Action<uint, byte[]> _send;

        #endregion

        #region Memory

        public Mode Mode { get; set; }
        public string Bootloader_Version { get; set; }
        public string Updater_Version { get; set; }

        /// <summary>
        /// Called with the version an application names (Scooter.Image_Version) when GO starts it
        /// after it was flashed.
        /// </summary>
        public Action<string> Application_Started { get; set; }

        /// <summary>
        /// Records written since the last erase, in the order they came.
        /// </summary>
        public List<FlashRecord> Records { get; } = new List<FlashRecord>();

        /// <summary>
        /// Sector numbers of the last erase.
        /// </summary>
        public byte[] Erased_Sectors { get; private set; } = new byte[0];

        #endregion

        #region Transfer state

        private bool _enter1_seen;
        private bool _flashed;
        private int _sector_count = -1;
        private byte[] _header;
        private List<byte> _record_data;

        #endregion

        /// <param name="ids">GO, VERSION, ERASE, WRITE, ENTER1, ENTER2</param>
        /// <param name="send">puts a standard frame on the bus</param>
        public Bootloader(uint[] ids, bool speedometer, byte[] enter_key, string updater_tag, Action<uint, byte[]> send)
        {
            Id_Go = ids[0];
            Id_Version = ids[1];
            Id_Erase = ids[2];
            Id_Write = ids[3];
            Id_Enter1 = ids[4];
            Id_Enter2 = ids[5];
            _speedometer = speedometer;
            _enter_key = enter_key;
            _updater_tag = updater_tag;
            _send = send;
        }

        /// <summary>
        /// Takes a standard frame; false when the id is none of this unit's bootloader ids.
        /// </summary>
        public bool Receive(uint id, byte[] data)
        {
            if (id == Id_Enter1)
            {
                _enter1_seen = data.SequenceEqual(_enter_key);
            }
            else if (id == Id_Enter2)
            {
                // ENTER2 counts only right after the key on ENTER1; a running updater stays.
                if (_enter1_seen && Mode == Mode.Application)
                {
                    Mode = Mode.Bootloader;
                    ResetTransfer();
                }
                _enter1_seen = false;
            }
            else if (id == Id_Go)
            {
                // The bootloader starts what was flashed: the updater if the image carries its
                // tag. The updater took the application's place, so once done the new
                // bootloader has no application to start and stays. What was flashed since the
                // last GO reports the version its image names, if any.
                string version = _flashed ? Scooter.Image_Version(Records.SelectMany(r => r.Data)) : null;
                if (Mode == Mode.Bootloader && !string.IsNullOrEmpty(_updater_tag) &&
                    Encoding.ASCII.GetString(Records.SelectMany(r => r.Data).ToArray()).Contains(_updater_tag))
                {
                    Mode = Mode.Updater;
                }
                else if (Mode == Mode.Updater)
                {
                    Mode = Mode.Bootloader;
                    if (version != null)
                        Bootloader_Version = Regex.Replace(Bootloader_Version ?? string.Empty, @"\d+(\.\d+)*$", version);
                }
                else
                {
                    Mode = Mode.Application;
                    if (version != null)
                        Application_Started?.Invoke(version);
                }
                _flashed = false;
                ResetTransfer();
            }
            else if (id == Id_Version || id == Id_Erase || id == Id_Write)
            {
                // A running application does not listen on these ids.
                if (Mode == Mode.Application)
                    return true;

                if (id == Id_Version)
                    Version();
                else if (id == Id_Erase)
                    Erase(data);
                else
                    Write(data);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ACK, then the version text in two 8-byte frames (16 ASCII bytes, zero-filled).
        /// </summary>
        private void Version()
        {
            byte[] text = new byte[16];
            byte[] ascii = Encoding.ASCII.GetBytes((Mode == Mode.Updater ? Updater_Version : Bootloader_Version) ?? string.Empty);
            Array.Copy(ascii, text, Math.Min(ascii.Length, text.Length));

            _send(Id_Version, new[] { ACK });
            _send(Id_Version, text.Take(8).ToArray());
            _send(Id_Version, text.Skip(8).ToArray());
        }

        private void Erase(byte[] data)
        {
            if (_speedometer && data.Length == 1)
            {
                _sector_count = data[0];
                _send(Id_Erase, new[] { ACK });
                return;
            }

            // The sector frame is zero-filled to 8 bytes; the speedometer names the count first.
            IEnumerable<byte> sectors = _speedometer && _sector_count >= 0 ? data.Take(_sector_count) : data.Where(b => b != 0);
            Erased_Sectors = sectors.ToArray();
            Records.Clear();
            ResetTransfer();

            _send(Id_Erase, new[] { ACK });
            if (_speedometer)
                _send(Id_Erase, new[] { ACK });
        }

        /// <summary>
        /// Header [base 2, address 2, length, data checksum 2], then the data in chunks of 8
        /// (the last one filled up with 0xFF). Each frame is acknowledged; a completed record gets
        /// one more answer: ACK if the data matches the header's checksum, else NACK.
        /// </summary>
        private void Write(byte[] data)
        {
            if (_header == null)
            {
                if (data.Length < 7)
                {
                    _send(Id_Write, new[] { NACK });
                    return;
                }
                _header = data;
                _record_data = new List<byte>();
                _send(Id_Write, new[] { ACK });
            }
            else
            {
                _record_data.AddRange(data);
                _send(Id_Write, new[] { ACK });
            }

            int length = _header[4];
            if (_record_data.Count < length)
                return;

            byte[] record = _record_data.Take(length).ToArray();
            ushort sum = (ushort)record.Sum(b => b);
            ushort expected = _speedometer ? (ushort)(_header[5] << 8 | _header[6]) : (ushort)(_header[6] << 8 | _header[5]);
            if (sum == expected)
            {
                Records.Add(new FlashRecord
                {
                    Address = (uint)(_header[0] << 24 | _header[1] << 16 | _header[2] << 8 | _header[3]),
                    Data = record
                });
                _flashed = true;
            }
            _header = null;
            _send(Id_Write, new[] { sum == expected ? ACK : NACK });
        }

        private void ResetTransfer()
        {
            _sector_count = -1;
            _header = null;
        }
    }
}
