/*
 * Decodes a packed 5-byte error record into "error name: date time". The 40 bits are read least
 * significant bit first through BitArray: minute in bits 0–5, hour 6–10, day 11–15, month 16–19,
 * two-digit year 20–26, and error code 27–39. Both ToString overloads share this unpacking.
 * ErrorDateTime builds the timestamp, and CreateFullYear picks the century.
 */
using Gui.Notify;
using System;
using System.Collections;
using System.Linq;
using System.Threading;

namespace Gui.Forms.Accu
{
    public class Error : Raw
    {
        public byte Index { get; set; }

        public override string ToString()
        {
            // Any length other than 5 bytes yields an empty string.
            if(Bytes != null && Bytes.Count() == 5)
            {
                bool[] bits = new bool[Bytes.Length * 8];
                new BitArray(Bytes).CopyTo(bits, 0);

                // BitArray puts bit 0 of byte 0 first, so minute bits 1,0,1,0,0,0 give 1 + 4 = 5.
                byte minute = ToByte(bits.Take(6).ToArray());
                byte hour = ToByte(bits.Skip(6).Take(5).ToArray());
                byte day = ToByte(bits.Skip(11).Take(5).ToArray());
                byte month = ToByte(bits.Skip(16).Take(4).ToArray());
                byte year = ToByte(bits.Skip(20).Take(7).ToArray());
                short error_code = ToInt16(bits.Skip(27).Take(13).ToArray());
                return string.Format("{0}: {1}", NamesLookup.GetErrorName(error_code), ErrorDateTime(year, month, day, hour, minute));
            }
            else
            {
                return string.Empty;
            }            
        }

        public string ToString(ErrorSeconds error_seconds)
        {
            try
            {
                if (Bytes != null && Bytes.Count() == 5)
                {
                    bool[] bits = new bool[Bytes.Length * 8];
                    new BitArray(Bytes).CopyTo(bits, 0);

                    byte minute = ToByte(bits.Take(6).ToArray());
                    byte hour = ToByte(bits.Skip(6).Take(5).ToArray());
                    byte day = ToByte(bits.Skip(11).Take(5).ToArray());
                    byte month = ToByte(bits.Skip(16).Take(4).ToArray());
                    byte year = ToByte(bits.Skip(20).Take(7).ToArray());
                    short error_code = ToInt16(bits.Skip(27).Take(13).ToArray());
                    // A null ErrorSeconds adds no seconds.
                    int sec = error_seconds == null ? 0 : error_seconds.GetSeconds();

                    return string.Format("{0}: {1}", NamesLookup.GetErrorName(error_code), ErrorDateTime(year, month, day, hour, minute, sec));
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
               // Any failure while decoding becomes the displayed text instead of propagating.
               return ex.Message;
            }
            
        }

        /// <summary>
        /// Packs up to 8 bools into one byte, with the first bool as the lowest bit.
        /// </summary>
        protected byte ToByte(bool[] bits)
        {
            byte[] bytes = new byte[1];

            bytes[0] = 0;
            new BitArray(bits).CopyTo(bytes, 0);
            return bytes[0];
        }
        protected short ToInt16(bool[] bits)
        {
            byte[] bytes = new byte[2];

            bytes[0] = 0;
            bytes[1] = 0;
            new BitArray(bits).CopyTo(bytes, 0);
            // The 13 code bits fill the low byte and part of the high byte. BitConverter then
            // reads them in host byte order, which on little-endian hosts makes byte 0 the low
            // byte.
            return BitConverter.ToInt16(bytes.ToArray(), 0);
        }

        protected int CreateFullYear(byte yy)
        {
            // The century base is the current year's first two digits times 100.
            int year_would_be = Convert.ToInt32(DateTime.Now.Year.ToString().Remove(2)) * 100;

            // A two-digit year that would land after the current year goes back one century. If
            // the current year is base + 10, yy 15 becomes base − 85 and yy 8 becomes base + 8.
            if (year_would_be + yy > DateTime.Now.Year)
            {
                return year_would_be - 100 + yy;
            }
            else
            {
                return year_would_be + yy;
            }           
        }

        protected string ErrorDateTime(byte YY, byte MM, byte DD, byte hh, byte mm, int ss = 0)
        {
            try
            {
                // The DateTime constructor throws on out-of-range fields, such as month 0 or hour
                // 24 to 31 from the 5-bit field. The catch below handles that.
                DateTime result = new DateTime(CreateFullYear(YY), MM, DD, (int) hh, (int) mm, 0);

                // Seconds are added afterwards, so a value above 59 rolls into the minutes.
                DateTime result_with_seconds = result.AddSeconds(ss);

                return result_with_seconds.ToString(Thread.CurrentThread.CurrentUICulture);
            }
            catch (Exception ex)
            {
                State.AddErrLog(ex.Message);
                // A record that cannot form a valid date is logged and shown as "????".
                return "????";
            }
        }
    }
}
