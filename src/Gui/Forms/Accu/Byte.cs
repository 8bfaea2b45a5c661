using System;
using System.Linq;

namespace Gui.Forms.Accu
{
    public class Byte : Raw
    {
        public override string ToString()
        {
            // Reads the first byte only. Any further bytes are ignored.
            if (Bytes != null && Bytes.Count() > 0)
            {
                return Bytes[0].ToString();
            }
            return string.Empty;
        }
    }
}
