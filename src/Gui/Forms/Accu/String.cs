using System;
using System.Linq;

namespace Gui.Forms.Accu
{
    public class String : Raw
    {
        /// <summary>
        /// The bytes are text in the system ANSI code page, the encoding they are written with.
        /// </summary>
        public override string ToString()
        {
            if (Bytes != null)
            {
                return System.Text.Encoding.Default.GetString(Bytes);
            }
            return string.Empty;
        }
    }
}
