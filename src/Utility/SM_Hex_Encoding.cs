/*
 * Turns text into bytes for a single-byte target encoding, with one output byte for each UTF-16
 * code unit. Units up to 255 are copied as they are, and larger ones go through Look_Up.
 */
using System;
using System.Linq;
using System.Text;

namespace Utility
{
    public static class SM_Hex_Encoding
    {
        public static byte[] GetBytes(string text)
        {
            // Starts empty and grows by one byte for each code unit. An empty string returns it at
            // once.
            byte[] output = new byte[] { };

            if (text.Length == 0)
            {   return output;   }

            byte[] code = Encoding.Unicode.GetBytes(text);

            for (int index = 0; index < code.Length; index = index + 2)
            {
                // Encoding.Unicode is little-endian and BitConverter uses the host byte order, so
                // on little-endian hosts each pair reads back as the original code unit. For
                // example, 'A' gives 0x0041 and is written as 0x41.
                UInt16 c = BitConverter.ToUInt16(code.Skip(index).Take(2).ToArray(), 0);

                // A code outside the table, including each half of a surrogate pair, becomes 0x3F.
                // A listed code such as 0x160 becomes 0x8A.
                if (c > 255) { output = output.Concat(new byte[] { Look_Up(c) }).ToArray(); }
                else { output = output.Concat(new byte[] { (byte)c }).ToArray(); }
            }

            return output;
        }

        /// <summary>
        /// Maps particular code points above 255 to single bytes. Codes below 256 never get here
        /// because GetBytes copies them directly.
        /// </summary>
        private static byte Look_Up(UInt16 code)
        {
            switch (code)
            {
                case 0x17D: 
                    return 0x7C;
                case 0x17E: 
                    return 0x7E;
                case 0x17B: 
                    return 0x7F;
                case 0x160: 
                    return 0x8A;
                case 0x152: 
                    return 0x8C;
                case 0x178: 
                    return 0x91;
                case 0x161: 
                    return 0x9A;
                case 0x153: 
                    return 0x9C;
                case 0x104: 
                    return 0xa2;
                case 0x105: 
                    return 0xa3;
                case 0x106: 
                    return 0xa4;
                case 0x107: 
                    return 0xa5;
                case 0x118: 
                    return 0xa6;
                case 0x119: 
                    return 0xa7;
                case 0x141: 
                    return 0xa8;
                case 0x142: 
                    return 0xa9;
                case 0x143: 
                    return 0xaa;
                case 0x144: 
                    return 0xab;
                case 0x15a:
                    return 0xac;
                case 0x15b:
                    return 0xad;
                case 0x179:
                    return 0xae;
                case 0x17a:
                    return 0xaf;
                case 0x17c:
                    return 0xb1;
                case 0x10C:
                    return 0xb2;
                case 0x10D:
                    return 0xb3;
                case 0x10E:
                    return 0xb6;
                case 0x10F:
                    return 0xb7;
                case 0x11A:
                    return 0xb9;
                case 0x11B:
                    return 0xba;
                case 0x147:
                    return 0xbb;
                case 0x158:
                    return 0xbd;
                case 0x159:
                    return 0xbe;
                case 0x148:
                    return 0xd7;
                case 0x164:
                    return 0xd8;
                case 0x16E:
                    return 0xf0;
                case 0x165:
                    return 0xf7;
                case 0x16F:
                    return 0xfe;
                default:
                    return 0x3F;
            }   // "?"
        }
    }
}
