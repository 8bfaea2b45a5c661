using System;
using System.Collections.Generic;

namespace Gui.Forms.Accu
{
    /// <summary>
    /// Names of the battery error codes, the same codes the logbook's error records carry.
    /// </summary>
    public static class NamesLookup
    {
        private static readonly Dictionary<short, string> _error_names = new Dictionary<short, string>()
        {
            { 1, "Cell Overvoltage 1" },
            { 2, "Cell Overvoltage 2" },
            { 3, "Cell Undervoltage 1" },
            { 4, "Cell Undervoltage 2" },
            { 5, "Overvoltage Battery" },
            { 6, "Undervoltage Battery" },
            { 7, "Overvoltage Pack" },
            { 8, "Undervoltage Pack" },
            { 9, "Overcurrent Charge Tier 1" },
            { 10, "Overcurrent Charge Tier 2" },
            { 11, "Overcurrent Discharge Tier 1" },
            { 12, "Overcurrent Discharge Tier 2" },
            { 13, "Overcurrent Discharge Tier 3" },
            { 14, "Overtemperature Cell" },
            { 15, "Overtemperature Cell" },
            { 16, "Undertemperature Cell" },
            { 17, "Undertemperature Cell" },
            { 18, "Overtemperature MOSFET" },
            { 19, "Undertemperature MOSFET" },
            { 20, "Overtemperature BQ76940" },
            { 21, "Undertemperature BQ76940" },
            { 22, "Overtemperature uC" },
            { 23, "Undertemperature uC" },
            { 24, "Overtemperature Cell Charge" },
            { 25, "Undertemperature Cell Charge" },
            { 26, "Overtemperature Cell Discharge" },
            { 27, "Undertemperature Cell Discharge" },
            { 28, "Implausible Voltage" },
            { 29, "Implausible Current" },
            { 30, "Cell Imbalance" },
            { 31, "Cell Deepvoltage" },
            { 32, "Cell Shutdownvoltage" },
            { 33, "Invalid Cellcount" },
            { 34, "Connection Temperature Sensor" },
            { 35, "Connection Cell Sense" },
            { 36, "MOSFET Failure" },
            { 37, "Cell Overvoltage (BQ76940)" },
            { 38, "Cell Undervoltage (BQ76940)" },
            { 39, "Overcurrent Discharge (BQ76940)" },
            { 40, "Shortcircuit (BQ76940)" },
            { 41, "Supply Voltage 3.3V" },
            { 42, "Supply Voltage 5V" },
            { 43, "BQ Connection Lost" },
        };

        /// <summary>
        /// A code outside the table is shown with its number, so new firmware codes still display
        /// something.
        /// </summary>
        public static string GetErrorName(short code)
        {
            string name;
            if (_error_names.TryGetValue(code, out name))
            {
                return name;
            }
            return string.Format("Error Code '{0}'", code);
        }
    }
}
