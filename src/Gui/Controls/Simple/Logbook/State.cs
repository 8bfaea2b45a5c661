/*
 * Decodes the state code of a logbook record into readable text. The constructor runs the
 * inherited InitFrom, which reads the timestamp and passes bytes 4–7 to the override below. The
 * code is matched against a fixed table. The all-ones value means nothing was logged, and any
 * other unmatched value is reported with its bytes in hex.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Gui.Controls.Simple.Logbook
{
    public class State : Entry
    {
        public State(byte[] bytes)
        {
            // Calls the virtual InitFrom from the constructor so that this class's
            // ToBasicDescription decodes the code.
            InitFrom(bytes);
        }

        protected override string ToBasicDescription(byte[] bytes)
        {
            string result = string.Empty;
            // Reversing the bytes before BitConverter makes a little-endian host read them most
            // significant byte first; for example, 00 00 00 0C gives 12, "CAN-ID Renumbering".
            // Fewer than four bytes makes ToUInt32 throw.
            UInt32 number = BitConverter.ToUInt32(bytes.Reverse().ToArray(), 0);
            switch(number)
            {
                case 1:
                    result = "Battery Command Goto 'Active'";
                    break;
                case 2:
                    result = "Battery Command Goto 'Sleep'";
                    break;
                case 3:
                    result = "Battery Command Goto 'Deep-Sleep'";
                    break;
                case 4:
                    result = "Battery Command Goto 'Reboot'";
                    break;
                case 5:
                    result = "Battery Command Goto 'Bootloader'";
                    break;
                case 6:
                    result = "Battery Command Goto 'Shutdown'";
                    break;
                case 7:
                    result = "Battery State 'Active'";
                    break;
                case 8:
                    result = "Battery State 'Sleep'";
                    break;
                case 9:
                    result = "Battery State 'Deep - Sleep'";
                    break;
                case 10:
                    result = "Battery State 'Shutdown'";
                    break;
                case 11:
                    result = "RTC Update";
                    break;
                case 12:
                    result = "CAN-ID Renumbering";
                    break;
                case 13:
                    result = "System Check";
                    break;
                case 14:
                    result = "Interlock 'Open'";
                    break;
                case 15:
                    result = "Interlock System'";
                    break;
                case 16:
                    result = "Interlock 'Charger'";
                    break;
                case 17:
                    result = "Battery Fully Charged";
                    break;
                case 18:
                    result = "Battery Fully Discharged";
                    break;
                case 19:
                    result = "OCV Correction";
                    break;
                case 20:
                    result = "Display 'Knock'";
                    break;
                // The table skips 21, 23 and 25 to 101, so those values fall to the default
                // branch.
                case 22:
                    result = "Display 'Case Open'";
                    break;
                case 24:
                    result = "BQ Initialized";
                    break;
                case 102:
                    result = "Hardware Fault";
                    break;
                default:
                    // FF FF FF FF is read as uint.MaxValue and stands for an empty slot rather
                    // than an unknown code.
                    if (number == uint.MaxValue)
                    {
                        result = "No State logged";
                        break;
                    }
                    else
                    {
                        // Any other unmatched code is shown as hex text of the four code bytes.
                        result = string.Format("Undefined: {0}", Utility.HexConverter.BytesToShortText(bytes));
                    }
                    break;
            }
            return result;
        }
    }
}
