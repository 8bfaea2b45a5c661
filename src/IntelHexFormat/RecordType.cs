/*
 * The values 0 to 5 match the record type byte of Intel HEX lines; Unknown is -1, outside the byte
 * range, so it never equals a parsed type.
 */
namespace IntelHexFormat
{
    public enum RecordType
    {
        Unknown = -1,
        Data = 0,
        End_Of_File = 1,
        Extended_Segment_Address = 2,
        Start_Segment_Address = 3,
        Extended_Linear_Address = 4,
        Start_Linear_Address = 5
    }
}
