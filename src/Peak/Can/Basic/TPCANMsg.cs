/*
 * Classic CAN message layout. DATA is marshalled inline as 8 bytes, the classic payload maximum,
 * and LEN tells how many of them are used.
 */
using System.Runtime.InteropServices;

namespace Peak.Can.Basic
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TPCANMsg
    {
        public uint ID;
        [MarshalAs(UnmanagedType.U1)]
        public TPCANMessageType MSGTYPE;     
        public byte LEN;
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] DATA;
     };

}
