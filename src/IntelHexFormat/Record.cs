using System;
using System.Linq;

namespace IntelHexFormat
{
    /// <summary>
    /// One line of an Intel HEX file.
    /// </summary>
    public class Record
    {
        /// <summary>
        /// The record's 16-bit address offset, 2 bytes, big-endian as in the file.
        /// </summary>
        public byte[] Address { get; set; } = new byte[2];
        public byte Length { get; set; }
        public byte[] Data { get; set; } = new byte[0];
        public RecordType Record_Type { get; set; } = RecordType.Unknown;

        /// <summary>
        /// 16-bit sum of the data bytes, 2 bytes, big-endian.
        /// </summary>
        public byte[] GetDataCheckSum()
        {
            ushort sum = (ushort)(Data ?? new byte[0]).Sum(b => b);
            return new byte[] { (byte)(sum >> 8), (byte)sum };
        }

        /// <summary>
        /// The record's line in the file, with its checksum.
        /// </summary>
        public override string ToString()
        {
            byte[] bytes = new byte[] { (byte)Data.Length }.Concat(Address).Concat(new byte[] { (byte)Record_Type }).Concat(Data).ToArray();
            byte checksum = (byte)(-bytes.Sum(b => b));
            return ":" + BitConverter.ToString(bytes.Concat(new byte[] { checksum }).ToArray()).Replace("-", "");
        }
    }
}
