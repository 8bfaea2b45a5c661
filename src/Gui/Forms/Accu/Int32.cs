using System;
using System.Linq;

namespace Gui.Forms.Accu
{
    public class Int32 : Raw
    {
        public override string ToString()
        {
            // Reads the first four bytes only, in machine byte order. Any further bytes are
            // ignored.
            if(Bytes != null && Bytes.Count() > 3)
            {
                return BitConverter.ToInt32(Bytes, 0).ToString();
            }
            return string.Empty;
        }
    }
}
