using System.Collections.Generic;
using System.Linq;

namespace IntelHexFormat
{
    /// <summary>
    /// The firmware images loaded for each unit.
    /// </summary>
    public static class Records
    {
        public static List<Record> Speedometer_SW { get; set; }
        public static List<Record> ECU_A_SW { get; set; }
        public static List<Record> ECU_B_SW { get; set; }
        public static List<Record> Tel_Mod_SW { get; set; }
        public static List<Record> Accu_SW { get; set; }
        public static List<Record> Accu_Display_SW { get; set; }
        public static List<Record> TopCase_SW { get; set; }
        public static List<Record> CUOBD_SW { get; set; }
        public static List<Record> Engine_SW { get; set; }
        public static List<Record> ECU_A_BL_Update { get; set; }
        public static List<Record> ECU_B_BL_Update { get; set; }
        public static List<Record> Tel_Mod_BL_Update { get; set; }

        /// <summary>
        /// Orders the data records by their full 32-bit address. Each data record follows the
        /// extended linear address record of its upper half; other record types are dropped and
        /// an end record closes the list.
        /// </summary>
        public static List<Record> Reorder(List<Record> records)
        {
            var data = new List<KeyValuePair<uint, Record>>();
            uint upper = 0;
            foreach (Record record in records)
            {
                if (record.Record_Type == RecordType.Extended_Linear_Address)
                    upper = (uint)(record.Data[0] << 8 | record.Data[1]);
                else if (record.Record_Type == RecordType.Data)
                    data.Add(new KeyValuePair<uint, Record>(upper << 16 | (uint)(record.Address[0] << 8 | record.Address[1]), record));
            }

            var result = new List<Record>();
            foreach (var group in data.OrderBy(d => d.Key).GroupBy(d => d.Key >> 16))
            {
                result.Add(new Record() { Length = 2, Data = new byte[] { (byte)(group.Key >> 8), (byte)group.Key }, Record_Type = RecordType.Extended_Linear_Address });
                result.AddRange(group.Select(d => d.Value));
            }
            result.Add(new Record() { Record_Type = RecordType.End_Of_File });
            return result;
        }
    }
}
