/*
 * Base for logbook records: bytes 0–3 hold the timestamp and bytes 4–7 hold a code that subclasses
 * turn into text.
 */
using System;
using System.Linq;

namespace Gui.Controls.Simple.Logbook
{
    public class Entry
    {
        public DateTime Timestamp { get; set; }
        public string BasicDescription { get; set; }

        public virtual void InitFrom(byte[] bytes)
        {
            // The first four bytes go to Utility.UnixTime for conversion to local time.
            Timestamp = Utility.UnixTime.ToLocalTime(bytes.Take(4).ToArray());
            BasicDescription = ToBasicDescription(bytes.Skip(4).Take(4).ToArray());            
        }

        protected virtual string ToBasicDescription(byte[] bytes)
        {
            // With no override the description stays empty.
            return string.Empty;
        }
    }
}
