using System;
using System.Linq;
using System.Threading;

namespace Gui.Forms.Accu
{
    /// <summary>
    /// An error record of battery software 3.21 and later: the time as seconds since
    /// 1970-01-01 UTC in the first four bytes, least significant first, then the error code.
    /// The seconds are part of the record, so no ErrorSeconds list belongs to it.
    /// </summary>
    public class NewError : Raw
    {
        public override string ToString()
        {
            if (Bytes != null && Bytes.Count() == 5)
            {
                return string.Format("{0}: {1}", NamesLookup.GetErrorName(Bytes[4]), Time());
            }
            return string.Empty;
        }

        protected string Time()
        {
            return Timestamp.ToLocalTime(Bytes.Take(4).ToArray()).ToString(Thread.CurrentThread.CurrentUICulture);
        }
    }
}
