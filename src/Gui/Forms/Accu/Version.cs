using System;
using System.Linq;

namespace Gui.Forms.Accu
{
    public class Version : Raw
    {
        /// <summary>
        /// The bytes are read in reverse order and joined with dots, so {0x15, 0x03} gives
        /// "3.21", the form System.Version parses.
        /// </summary>
        public override string ToString()
        {
            if (Bytes != null && Bytes.Count() > 0)
            {
                return string.Join(".", Bytes.Reverse().Select(b => b.ToString()));
            }
            return string.Empty;
        }
    }
}
