using System;
using System.Linq;

namespace Gui.Forms.Accu
{
    /// <summary>
    /// A warning record of battery software 3.21 and later, laid out like NewError.
    /// </summary>
    public class NewWarning : NewError
    {
        public override string ToString()
        {
            if (Bytes != null && Bytes.Count() == 5)
            {
                return string.Format("Warning Code '{0}': {1}", Bytes[4], Time());
            }
            return string.Empty;
        }
    }
}
