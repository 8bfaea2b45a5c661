using System.IO;
using System.Linq;
using System.Text;
using IntelHexFormat;
using Record = IntelHexFormat.Record;
using Xunit;

namespace PelroZo.Tests
{
    public class IntelHexTests
    {
        static System.Collections.Generic.List<Record> Parse(string text) =>
            Parser.Parse(new MemoryStream(Encoding.ASCII.GetBytes(text)));

        [Fact]
        public void Parses_data_address_and_end_records()
        {
            var records = Parse(
                ":020000040800F2\r\n" +
                ":0440000001020304B2\r\n" +
                ":020000021000EC\r\n" +
                ":00000001FF\r\n" +
                ":0100000055AA\r\n");

            Assert.Equal("Extended_Linear_Address Data Extended_Segment_Address End_Of_File", string.Join(" ", records.Select(r => r.Record_Type)));
            Assert.Equal(new byte[] { 0x08, 0x00 }, records[0].Data);
            Assert.Equal(new byte[] { 0x40, 0x00 }, records[1].Address);
            Assert.Equal(4, records[1].Length);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, records[1].Data);
            Assert.Equal(new byte[] { 0x10, 0x00 }, records[2].Data);
        }

        [Fact]
        public void Refuses_a_wrong_checksum()
        {
            Assert.Throws<System.FormatException>(() => Parse(":0440000001020304B3\r\n"));
        }

        [Fact]
        public void Created_content_reads_back_across_a_64k_boundary()
        {
            byte[] data = Enumerable.Range(0, 40).Select(i => (byte)i).ToArray();
            var records = Parse(Parser.CreateHexFileContent(0x0800FFF0, data));

            Assert.Equal(RecordType.End_Of_File, records.Last().Record_Type);
            Assert.Equal(new byte[] { 0x08, 0x00 }, records[0].Data);
            Assert.Equal(new byte[] { 0xFF, 0xF0 }, records[1].Address);
            Assert.Equal(new byte[] { 0x08, 0x01 }, records[2].Data);
            Assert.Equal(data, records.Where(r => r.Record_Type == RecordType.Data).SelectMany(r => r.Data));
        }
    }
}
