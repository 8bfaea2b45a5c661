/*
 * Turns a big-endian count of seconds since 1970 into a DateTime, built in UTC and then converted
 * to local time.
 */
using System;
using System.Linq;

namespace Utility
{
    public static class UnixTime
    {
        public static DateTime ToLocalTime(this byte[] bytes)
        {
            return ToUTC(bytes).ToLocalTime();
        }

        private static DateTime ToUTC(byte[] bytes)
        {
            int day = 24 * 60 * 60;
            // Reversing makes BitConverter read the bytes big-endian on little-endian hosts, so
            // {0,1,0x51,0x80} is 86400, exactly one day.
            int tempTime = BitConverter.ToInt32(bytes.Reverse().ToArray(), 0);
            int day_count = tempTime / day;
            int second_count = tempTime % day;

            DateTime d_time = new DateTime(1970, 1, 1);

            return d_time.AddDays(day_count).AddSeconds(second_count);
        }
    }
}
