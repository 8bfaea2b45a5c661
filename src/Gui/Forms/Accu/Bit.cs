using System;
using System.Linq;

namespace Gui.Forms.Accu
{
    public class Bit : Raw
    {
        public override string ToString()
        {
            object value = Value();
            if (value != null)
            {
                return value.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// One byte, 0 or 1. The value is a boxed bool, or null when no byte was read.
        /// </summary>
        public override object Value()
        {
            if (Bytes != null && Bytes.Count() > 0)
            {
                return Bytes[0] != 0;
            }
            return null;
        }
    }
}
