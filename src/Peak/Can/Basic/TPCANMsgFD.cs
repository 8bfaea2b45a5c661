/*
 * CAN FD message layout with a 64-byte inline buffer. DLC is the length code, not a byte count:
 * codes 9 to 15 stand for 12, 16, 20, 24, 32, 48 and 64 bytes, so DLC 13 means 32.
 */
using System.Runtime.InteropServices;

namespace Peak.Can.Basic
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TPCANMsgFD
    {      
      public uint ID;
      [MarshalAs(UnmanagedType.U1)]
      public TPCANMessageType MSGTYPE;    
      public byte DLC;  
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
      public byte[] DATA;
    };
}
