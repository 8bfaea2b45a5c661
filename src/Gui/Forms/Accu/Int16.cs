using System;
using System.Linq;

namespace Gui.Forms.Accu
{
    public class Int16 : Raw
    {
        public override string ToString()
        {
            // Reads the first two bytes only, in machine byte order. Any further bytes are
            // ignored.
            if(Bytes != null && Bytes.Count() > 1)
            {
                return BitConverter.ToInt16(Bytes, 0).ToString();
            }
            return string.Empty;
        }
    }
}
