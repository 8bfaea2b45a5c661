using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace IntelHexFormat
{
    /// <summary>
    /// Reads and writes Intel HEX (also the Intel HEX-86 files of the engine nodes), record
    /// types 00 to 05.
    /// </summary>
    public static class Parser
    {
        public static List<Record> Parse(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return Parse(stream);
            }
        }

        /// <summary>
        /// Returns the records up to and including the end record. A line that is not a valid
        /// record throws a FormatException.
        /// </summary>
        public static List<Record> Parse(Stream stream)
        {
            List<Record> records = new List<Record>();
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string line;
            int number = 0;
            while ((line = reader.ReadLine()) != null)
            {
                number++;
                line = line.Trim();
                if (line.Length == 0) continue;

                Record record = ParseLine(line, number);
                records.Add(record);
                if (record.Record_Type == RecordType.End_Of_File) break;
            }
            return records;
        }

        private static Record ParseLine(string line, int number)
        {
            byte[] bytes;
            try
            {
                if (line[0] != ':' || line.Length % 2 != 1) throw new FormatException();
                bytes = Enumerable.Range(0, line.Length / 2).Select(i => Convert.ToByte(line.Substring(1 + 2 * i, 2), 16)).ToArray();
            }
            catch (FormatException)
            {
                throw new FormatException($"Intel HEX line {number}: not a record");
            }

            if (bytes.Length < 5 || bytes.Length != bytes[0] + 5)
                throw new FormatException($"Intel HEX line {number}: wrong length");
            if ((byte)bytes.Sum(b => b) != 0)
                throw new FormatException($"Intel HEX line {number}: wrong checksum");
            if (bytes[3] > (byte)RecordType.Start_Linear_Address)
                throw new FormatException($"Intel HEX line {number}: unknown record type {bytes[3]:X2}");

            return new Record()
            {
                Length = bytes[0],
                Address = new byte[] { bytes[1], bytes[2] },
                Record_Type = (RecordType)bytes[3],
                Data = bytes.Skip(4).Take(bytes[0]).ToArray()
            };
        }

        /// <summary>
        /// Intel HEX text of a memory block: extended linear address records for the upper
        /// address halves, data records of 16 bytes, and the end record.
        /// </summary>
        public static string CreateHexFileContent(uint address, byte[] data)
        {
            StringBuilder content = new StringBuilder();
            int offset = 0;
            uint upper = uint.MaxValue;
            while (offset < data.Length)
            {
                uint current = address + (uint)offset;
                if (current >> 16 != upper)
                {
                    upper = current >> 16;
                    content.AppendLine(new Record() { Data = new byte[] { (byte)(upper >> 8), (byte)upper }, Record_Type = RecordType.Extended_Linear_Address }.ToString());
                }
                // A record ends at 16 bytes or at the end of the 64 KB block.
                int length = (int)Math.Min(Math.Min(16, data.Length - offset), 0x10000 - (current & 0xFFFF));
                content.AppendLine(new Record() { Address = new byte[] { (byte)(current >> 8), (byte)current }, Data = data.Skip(offset).Take(length).ToArray(), Record_Type = RecordType.Data }.ToString());
                offset += length;
            }
            content.AppendLine(new Record() { Record_Type = RecordType.End_Of_File }.ToString());
            return content.ToString();
        }
    }
}
