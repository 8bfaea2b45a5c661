/*
 * Holds static values that any code in the process can read or set: one update file path per unit
 * name, one texts file path, and a map from string to bool for parameter results.
 */
using System.Collections.Generic;

namespace AccessHistory
{
    public static class Catche
    {
        /// <summary>
        /// Each path stays null until something assigns it, so readers must check for null.
        /// </summary>
        public static string FileForUpdateSpeedometer { get; set; } = null;
        public static string FileForUpdateECU_A { get; set; } = null;
        public static string FileForUpdateECU_B { get; set; } = null;
        public static string FileForUpdateTM { get; set; } = null;
        public static string FileForUpdateAkku { get; set; } = null;
        public static string FileForUpdateAkku_Display { get; set; } = null;
        public static string FileForUpdateTopCase { get; set; } = null;
        public static string FileForUpdateCUOBD { get; set; } = null;
        public static string FileForUpdateEngine { get; set; } = null;

        public static string TextsFileForSpeedometer_And_ECU_A { get; set; } = null;

        /// <summary>
        /// Starts empty; the Dictionary does no locking of its own.
        /// </summary>
        public static Dictionary<string, bool> Parameter_Results { get; set; } = new Dictionary<string, bool>();
    }
}
