using System;
using System.Linq;

namespace Gui.Forms.Accu
{
    /// <summary>
    /// One value read from the battery, kept as the bytes of the answer. Derived classes decode
    /// the bytes in ToString.
    /// </summary>
    public class Raw
    {
        public byte[] Bytes { get; set; }

        /// <summary>
        /// Undecoded bytes are shown as hex text, e.g. "00 00 00 F0".
        /// </summary>
        public override string ToString()
        {
            if (Bytes != null && Bytes.Count() > 0)
            {
                return Utility.HexConverter.BytesToShortText(Bytes);
            }
            return string.Empty;
        }

        /// <summary>
        /// The decoded value. Raw hands back its bytes, or null when nothing was read.
        /// </summary>
        public virtual object Value()
        {
            return Bytes;
        }
    }
}
