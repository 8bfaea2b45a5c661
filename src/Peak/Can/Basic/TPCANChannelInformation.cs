/*
 * Native layout for PCAN channel details. Fields are sequential, so their order and marshalled
 * sizes must match the native structure. device_type is marshalled as one byte, and device_name is
 * an inline 33-character buffer that holds at most 32 characters plus its terminator.
 */
using System;
using System.Runtime.InteropServices;

namespace Peak.Can.Basic
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TPCANChannelInformation
    {
        [MarshalAs(UnmanagedType.U2)]
        public UInt16 channel_handle;
        [MarshalAs(UnmanagedType.U1)]
        public TPCANDevice device_type;
        public Byte controller_number;
        public UInt32 device_features;
          [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]        
        public String device_name;
        public UInt32 device_id;
        public UInt32 channel_condition;
    }
}
