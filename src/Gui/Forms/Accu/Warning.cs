using System;
using System.Collections;
using System.Linq;

namespace Gui.Forms.Accu
{
    /// <summary>
    /// A warning record of the older battery software. It is packed like Error: minute, hour,
    /// day, month and year, then a 13-bit warning code.
    /// </summary>
    public class Warning : Error
    {
        public override string ToString()
        {
            if (Bytes != null && Bytes.Count() == 5)
            {
                bool[] bits = new bool[Bytes.Length * 8];
                new BitArray(Bytes).CopyTo(bits, 0);

                byte minute = ToByte(bits.Take(6).ToArray());
                byte hour = ToByte(bits.Skip(6).Take(5).ToArray());
                byte day = ToByte(bits.Skip(11).Take(5).ToArray());
                byte month = ToByte(bits.Skip(16).Take(4).ToArray());
                byte year = ToByte(bits.Skip(20).Take(7).ToArray());
                short warning_code = ToInt16(bits.Skip(27).Take(13).ToArray());
                return string.Format("Warning Code '{0}': {1}", warning_code, ErrorDateTime(year, month, day, hour, minute));
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
