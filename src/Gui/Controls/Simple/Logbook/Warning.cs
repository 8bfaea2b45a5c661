/*
 * Turns the warning code of a logbook record into text, using the same byte layout and decoding
 * path as State.
 */
using System;
using System.Linq;

namespace Gui.Controls.Simple.Logbook
{
    public class Warning : Entry
    {
        public Warning(byte[] bytes)
        {
            InitFrom(bytes);
        }

        protected override string ToBasicDescription(byte[] bytes)
        {
            string result = string.Empty;
            // Same byte reversal as State: on a little-endian host, 00 00 01 2C reads as 300 and
            // is shown as "Warning Code '300'.".
            UInt32 number = BitConverter.ToUInt32(bytes.Reverse().ToArray(), 0);

            if (number == uint.MaxValue)
            {
                result = "No Warning logged";
            }
            else
            {
                result = string.Format("Warning Code '{0}'.", number);
            }

            return result;
        }
    }
}
