using System;
using System.Linq;
using System.Threading;

namespace Gui.Forms.Accu
{
    public class Timestamp : Raw
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC, least significant byte first (5 bytes). The text is the
        /// local time in the UI culture of the current thread.
        /// </summary>
        public override string ToString()
        {
            if (Bytes != null && Bytes.Count() > 0)
            {
                return ToLocalTime(Bytes).ToString(Thread.CurrentThread.CurrentUICulture);
            }
            return string.Empty;
        }

        /// <summary>
        /// Up to 8 bytes, least significant first, as seconds since 1970-01-01 UTC.
        /// </summary>
        internal static DateTime ToLocalTime(byte[] bytes)
        {
            long seconds = 0;
            for (int i = Math.Min(bytes.Length, 8) - 1; i >= 0; i--)
            {
                seconds = (seconds << 8) | bytes[i];
            }
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
        }
    }
}
