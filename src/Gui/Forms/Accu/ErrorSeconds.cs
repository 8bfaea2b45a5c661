using System;
using System.Linq;

namespace Gui.Forms.Accu
{
    /// <summary>
    /// The seconds belonging to the error record with the same Index (older battery software).
    /// </summary>
    public class ErrorSeconds : Raw
    {
        public byte Index { get; set; }

        /// <summary>
        /// Three bytes, least significant first. Fewer bytes give 0.
        /// </summary>
        public int GetSeconds()
        {
            if (Bytes != null && Bytes.Count() > 2)
            {
                return Bytes[0] | (Bytes[1] << 8) | (Bytes[2] << 16);
            }
            return 0;
        }

        public override string ToString()
        {
            if (Bytes != null && Bytes.Count() > 2)
            {
                return GetSeconds().ToString();
            }
            return string.Empty;
        }
    }
}
