/*
 * Builds a complete set of simulated battery management system readings and stores them in
 * `_parameters_read`, replacing whatever that dictionary held before. Each entry maps a parameter
 * name to a typed wrapper around a fixed byte array, with values held as `Raw`. The software
 * version entry goes in first because it decides which wrapper types the error and warning entries
 * use, and whether per-error "Seconds" entries exist at all. The `Thread.Sleep` calls between most
 * entries block the calling thread, and their 10 ms pauses add up over the whole method.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Gui.Controls;
using Gui.Forms.Accu;
using System.Threading;

namespace PelroZo
{
    public partial class Page_Accu : PageControl
    {
        #region debug

        /// <summary>
        /// Fills _parameters_read with simulated
        /// Battery Management System(BMS) values.
        /// key = parameter name
        /// value = parameter value
        /// </summary>
        private void SimulateParameterList()
        {
            // Local helper that reads the version entry already stored in the dictionary. It
            // throws KeyNotFoundException if "BMS Software Version" has not been added yet, so it
            // may only be called after that Add.
            bool Is_New_SoftwareVersion()
            {
                // The wrapper's ToString() text must parse as a System.Version, or the constructor
                // throws. The comparison goes field by field and compares numbers, not text. For
                // example, "3.3" is below "3.21" because minor 3 < 21, while "3.21" and "4.0" both
                // count as new. `System.Version` is written out in full here because the bare name
                // `Version` in this file means the wrapper type used for entries.
                return new System.Version(this._parameters_read["BMS Software Version"].ToString()) >= new System.Version("3.21");
            }

            // Creates a new dictionary instead of clearing the old one. Anything still holding the
            // previous instance keeps the old entries. Every key below must be unique, because
            // Dictionary.Add throws ArgumentException on a duplicate.
            this._parameters_read = new Dictionary<string, Raw>();

            // Each pause blocks the current thread for at least 10 ms.
            Thread.Sleep(10);

            // Two bytes for the `Version` wrapper. Whatever it renders as text is what
            // Is_New_SoftwareVersion parses, so changing these bytes can flip every error and
            // warning branch below.
            byte[] bytes = new byte[] { 0x14, 0x03 };
            this._parameters_read.Add("BMS Software Version", new Version { Bytes = bytes });

            // Evaluated once and cached. All later branches use this flag instead of re-reading
            // the dictionary.
            bool is_newSoftwareVersion = Is_New_SoftwareVersion();

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0x00 };
            // The `UInt16`, `UInt32`, `Int16`, `Int32`, `Byte`, `Bit` and `Timestamp` names here
            // are not the System structs, since `System` itself is not imported. They are types
            // that must be assignable to `Raw`, each built with an object initializer that sets
            // Bytes.
            this._parameters_read.Add("Error Counter", new UInt16 { Bytes = bytes });

            // The counter is a byte, so the bound must stay below 255. With i <= 255 the increment
            // would wrap from 255 to 0 and the loop would never end. As written, i runs 0 to 254,
            // which yields 255 entries named "Error 1" through "Error 255", because the key uses i
            // + 1.
            for (byte i = 0; i <= 254; i++)
            {
                // A fresh array is allocated on each pass, so no two entries share one byte array
                // instance.
                bytes = new byte[] { 0x06, 0x08, 0x21, 0x06, 0x00 };
                // The old-version branch stores `Error` wrappers and the new-version branch stores
                // `NewError` wrappers. Both get the same five bytes, so the only difference is how
                // the chosen type reads them.
                if (!is_newSoftwareVersion)
                    this._parameters_read.Add("Error " + (i + 1), new Error { Bytes = bytes });
                else
                    this._parameters_read.Add("Error " + (i + 1), new NewError { Bytes = bytes });
            }
            // Only old-version data gets the "Error N Seconds" entries. In the new-version case
            // these keys are absent, so anything reading "Error 1 Seconds" must handle a missing
            // key.
            if (!is_newSoftwareVersion)
            {
                // Same 255-entry byte loop as above. Its keys are suffixed with " Seconds", so
                // they do not collide with the "Error N" keys.
                for (byte i = 0; i <= 254; i++)
                {
                    // Three bytes per entry for the `ErrorSeconds` wrapper.
                    bytes = new byte[] { 0xCE, 0xFF, 0x03 };
                    this._parameters_read.Add("Error " + (i + 1) + " Seconds", new ErrorSeconds { Bytes = bytes });
                }
            }

            bytes = new byte[] { 0x00, 0x00 };
            // Warning count stays zero even though 255 warning entries follow, as with the error
            // counter.
            this._parameters_read.Add("Warning Counter", new UInt16 { Bytes = bytes });

            // Produces "Warning 1" through "Warning 255". Unlike the errors, there are no
            // "Seconds" entries in either version branch, only a choice between `Warning` and
            // `NewWarning`.
            for (byte i = 0; i <= 254; i++)
            {
                // Five bytes, the same width as the error entries.
                bytes = new byte[] { 0x9C, 0x39, 0xA2, 0xFE, 0xff };
                if (!is_newSoftwareVersion)
                    this._parameters_read.Add("Warning " + (i + 1), new Warning { Bytes = bytes });
                else
                    this._parameters_read.Add("Warning " + (i + 1), new NewWarning { Bytes = bytes });
            }

            // Pauses are absent inside the error and warning loops and resume here, once before
            // each single parameter.
            Thread.Sleep(10);
            bytes = new byte[] { 0x1B, 0x02 };
            this._parameters_read.Add("Max Voltage of akkupack since production", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xE3, 0x01 };
            this._parameters_read.Add("Min Voltage of akkupack since production", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x76, 0x17, 0x00, 0x00 };
            // Four bytes go to the unsigned 32-bit wrapper, while two bytes go to the 16-bit
            // wrappers above.
            this._parameters_read.Add("Max Input Current of akkupack since production", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x60, 0xfe, 0xff, 0xff };
            // Same four-byte width but wrapped as signed `Int32`. The same bytes would read
            // differently under `UInt32`.
            this._parameters_read.Add("Max Output Current of akkupack since production", new Int32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x39, 0x40, 0x00, 0x00 };
            this._parameters_read.Add("Over lifetime charge Input capacity", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x39, 0x42, 0x00, 0x00 };
            this._parameters_read.Add("Over lifetime charge Output capacity", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x35, 0x00, 0x00, 0x00 };
            this._parameters_read.Add("Over lifetime discharged capacity", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x1D, 0x01 };
            // Temperatures use the signed 16-bit wrapper. The unsigned one would not represent
            // values below zero.
            this._parameters_read.Add("Max Temperature of akkupack since production", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xC6, 0x00 };
            this._parameters_read.Add("Min Temperature of akkupack since production", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x54, 0x6f };
            this._parameters_read.Add("Design Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xfb, 0x01 };
            this._parameters_read.Add("Design Voltage", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xc3, 0x69 };
            this._parameters_read.Add("Full available capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xc3, 0x70 };
            this._parameters_read.Add("Full Charge capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x38 };
            // Single-byte parameters use the `Byte` wrapper with a one-element array.
            this._parameters_read.Add("Relative SoC / remaining Capacity (to full charge capacity)", new Byte { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xBF, 0x3B };
            this._parameters_read.Add("Absolute SoC / remaining Capacity (to full available capacity)", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x5F };
            this._parameters_read.Add("SOH", new Byte { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x41, 0xE8, 0x89, 0x6B };
            // Four bytes under an unsigned wrapper. The value is stored as a number, not as text.
            this._parameters_read.Add("Serial Number", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x01 };
            this._parameters_read.Add("Manufacturer", new Byte { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x02 };
            this._parameters_read.Add("ProductionLocation", new Byte { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x03 };
            this._parameters_read.Add("CellType", new Byte { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF };
            // All four bytes are set.
            this._parameters_read.Add("BMS_SerialNumber", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x65, 0x9D, 0xB0, 0x4E, 0x00 };
            // `Timestamp` entries carry five bytes each, a different width from any numeric
            // wrapper here.
            this._parameters_read.Add("Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x09 };
            this._parameters_read.Add("Max Acceleration", new Byte { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00 };
            // Each feature-availability flag is a one-byte array in the `Bit` wrapper. This one
            // and the next two are zero, and "Beeper Available" is one.
            this._parameters_read.Add("Humidity Sensor Available", new Bit { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00 };
            this._parameters_read.Add("Pressure Sensor Available", new Bit { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00 };
            this._parameters_read.Add("CAN Resistore Available", new Bit { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x01 };
            this._parameters_read.Add("Beeper Available", new Bit { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x60, 0x27 };
            // Charge settings are keyed in upper case with underscores. Keys are case-sensitive,
            // so they must be read with exactly this spelling.
            this._parameters_read.Add("CHARGE_FAST_PERIOD", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xe0, 0x2e };
            this._parameters_read.Add("CHARGE_CURRENT_FAST", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x48, 0x71 };
            this._parameters_read.Add("CHARGE_FAST_MAX_CAPACITY", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x01, 0x00 };
            this._parameters_read.Add("CHARGE_FAST_CAPACITY", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x54, 0x6F };
            this._parameters_read.Add("CHARGE_CURRENT_MAX", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x64 };
            this._parameters_read.Add("Max Charge Percentage", new Byte { Bytes = bytes });

            // Byte loops from 0 to 13 give 14 entries each, numbered 1 to 14 in the key text.
            // These two loops add entries without pausing.
            for (byte i = 0; i <= 13; i++)
            {
                bytes = new byte[] { 0x75, 0x0D };
                // The number sits in the middle of the key, giving "Min Cell Voltage 1 since
                // production" for i = 0. The next loop follows the same pattern with "Max".
                this._parameters_read.Add("Min Cell Voltage " + (i + 1) + " since production", new UInt16 { Bytes = bytes });
            }

            for (byte i = 0; i <= 13; i++)
            {
                bytes = new byte[] { 0x03, 0x0F };
                this._parameters_read.Add("Max Cell Voltage " + (i + 1) + " since production", new UInt16 { Bytes = bytes });
            }
            // This third 14-entry loop pauses on every pass, unlike the two before it.
            for (byte i = 0; i <= 13; i++)
            {
                Thread.Sleep(10);
                bytes = new byte[] { 0x97, 0x0E };
                // Keys "Cell Voltage 1" to "Cell Voltage 14". These share a prefix with the min
                // and max keys but stay distinct from them.
                this._parameters_read.Add("Cell Voltage " + (i + 1), new UInt16 { Bytes = bytes });
            }

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0xDC, 0x4A, 0x4E, 0x00 };
            // Starts a block of six entries per charging record: begin timestamp, start
            // temperature, start capacity, end timestamp, end temperature and end capacity. The
            // blocks for "Last", "Penultimate", "Third Last", "Fourth Last" and "Fifth Last"
            // follow the same order.
            this._parameters_read.Add("Last Charging Begin Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xFF, 0x00 };
            this._parameters_read.Add("Last Charging Start Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xD4, 0x33 };
            this._parameters_read.Add("Last Charging Start Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xE4, 0xE4, 0x4A, 0x4E, 0x00 };
            this._parameters_read.Add("Last Charging End Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x13, 0x01 };
            this._parameters_read.Add("Last Charging End Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xD9, 0x3F };
            this._parameters_read.Add("Last Charging End Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x18, 0xD8, 0x4A, 0x4E, 0x00 };
            this._parameters_read.Add("Penultimate Charging Begin Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xF5, 0x00 };
            this._parameters_read.Add("Penultimate Charging Start Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xAF, 0x2A };
            this._parameters_read.Add("Penultimate Charging Start Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x9A, 0xDB, 0x4A, 0x4E, 0x00 };
            this._parameters_read.Add("Penultimate Charging End Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xFE, 0x00 };
            this._parameters_read.Add("Penultimate Charging End Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x15, 0x30 };
            this._parameters_read.Add("Penultimate Charging End Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xE5, 0xA1, 0x2E, 0x4E, 0x00 };
            this._parameters_read.Add("Third Last Charging Begin Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xE1, 0x00 };
            this._parameters_read.Add("Third Last Charging Start Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xA1, 0x11 };
            this._parameters_read.Add("Third Last Charging Start Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x2E, 0xC2, 0x2E, 0x4E, 0x00 };
            this._parameters_read.Add("Third Last Charging End Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x1C, 0x01 };
            this._parameters_read.Add("Third Last Charging End Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xD2, 0x3F };
            this._parameters_read.Add("Third Last Charging End Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0x00, 0x12, 0x16, 0x00 };
            // The fourth and fifth records share identical begin and end timestamp bytes.
            this._parameters_read.Add("Fourth Last Charging Begin Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x01, 0xFF };
            this._parameters_read.Add("Fourth Last Charging Start Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x02, 0x00 };
            this._parameters_read.Add("Fourth Last Charging Start Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0x00, 0x12, 0x16, 0x00 };
            this._parameters_read.Add("Fourth Last Charging End Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x03, 0x00 };
            this._parameters_read.Add("Fourth Last Charging End Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x04, 0x00 };
            this._parameters_read.Add("Fourth Last Charging End Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0x00, 0x12, 0x16, 0x00 };
            this._parameters_read.Add("Fifth Last Charging Begin Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x01, 0x00 };
            this._parameters_read.Add("Fifth Last Charging Start Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x02, 0x00 };
            this._parameters_read.Add("Fifth Last Charging Start Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0x00, 0x12, 0x16, 0x00 };
            this._parameters_read.Add("Fifth Last Charging End Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x03, 0x00 };
            this._parameters_read.Add("Fifth Last Charging End Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x04, 0x00 };
            this._parameters_read.Add("Fifth Last Charging End Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xE4, 0xE4, 0x4A, 0x4E, 0x00 };
            // The "Max Time Wihout Charging" block reuses the six-field layout of the charging
            // records. Its key prefix must be matched exactly as written.
            this._parameters_read.Add("Max Time Wihout Charging Begin Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x13, 0x01 };
            this._parameters_read.Add("Max Time Wihout Charging Start Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xD9, 0x3F };
            this._parameters_read.Add("Max Time Wihout Charging Start Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0x00, 0x12, 0x16, 0x00 };
            this._parameters_read.Add("Max Time Wihout Charging End Timestamp", new Timestamp { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x11, 0x00 };
            this._parameters_read.Add("Max Time Wihout Charging End Temperature", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x12, 0x00 };
            this._parameters_read.Add("Max Time Wihout Charging End Capacity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x88, 0x01 };
            // A single lifetime extreme for the MOSFET, stored as a signed 16-bit value like the
            // other temperatures.
            this._parameters_read.Add("Over Liftetime maximum temperature MOSFET", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x01, 0x00 };
            // Each event counter from here down is a two-byte unsigned value. Their low bytes step
            // upward from one entry to the next, and no counter uses 0x0e.
            this._parameters_read.Add("Count Overvoltage Cell", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x10, 0x00 };
            this._parameters_read.Add("Count Undervoltage Cell", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x02, 0x00 };
            this._parameters_read.Add("Count Overvoltage Battery", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x03, 0x00 };
            this._parameters_read.Add("Count Undervoltage Battery", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x04, 0x00 };
            this._parameters_read.Add("Counter Overcurrent Charge", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x05, 0x00 };
            this._parameters_read.Add("Count Overcurrent Discharger Tier 1", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x06, 0x00 };
            this._parameters_read.Add("Count Overcurrent Discharger Tier 2", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x07, 0x00 };
            this._parameters_read.Add("Count Overcurrent Discharger Tier 3", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x08, 0x00 };
            this._parameters_read.Add("Count Shortsircuit", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x09, 0x00 };
            this._parameters_read.Add("Count Precharge aborted", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x0a, 0x00 };
            this._parameters_read.Add("Count Overtemp Cell Charge", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x0b, 0x00 };
            this._parameters_read.Add("Count Overtemp Cell Discharge", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x0c, 0x00 };
            this._parameters_read.Add("Count Undertemp Cell Charge", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x0d, 0x00 };
            this._parameters_read.Add("Count Undertemp Cell Discharge", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x0f, 0x00 };
            this._parameters_read.Add("Count Overtemp MOSFET", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0x00, 0x00, 0xF0 };
            // The state words are kept as base `Raw` with four bytes and no typed interpretation.
            // Anything using them has to read Bytes directly.
            this._parameters_read.Add("BMS State", new Raw { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x04, 0x00, 0x80, 0x00 };
            this._parameters_read.Add("Voltage State", new Raw { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x08, 0x80, 0x00, 0x00 };
            this._parameters_read.Add("Current State", new Raw { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x04, 0x00, 0x40, 0x00 };
            this._parameters_read.Add("Temperature State", new Raw { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x04, 0x00, 0x02, 0x00 };
            this._parameters_read.Add("Hardware State", new Raw { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x81, 0xCC, 0x00, 0x00 };
            // Voltage readings use four-byte unsigned wrappers. The "(BQ)" and "(UC)" variants are
            // separate keys with slightly different bytes.
            this._parameters_read.Add("Battery Voltage (BQ)", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x79, 0xCC, 0x00, 0x00 };
            this._parameters_read.Add("Battery Voltage (UC)", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x73, 0xCC, 0x00, 0x00 };
            this._parameters_read.Add("Fuse Voltage", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xE0, 0xCA, 0x00, 0x00 };
            this._parameters_read.Add("Source Voltage", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x90, 0x17, 0x00, 0x00 };
            this._parameters_read.Add("Pack Voltage", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xdF, 0x0C, 0x00, 0x00 };
            this._parameters_read.Add("Reference Voltage", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xdF, 0x0C, 0x00, 0x00 };
            // The same bytes as "Reference Voltage", stored in a separate array under a different
            // key.
            this._parameters_read.Add("Supply Voltage 3V3", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x99, 0x13, 0x00, 0x00 };
            this._parameters_read.Add("Supply Voltage 5V", new UInt32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0xdF, 0xFF, 0xFF, 0xFF };
            // Current readings are signed `Int32`, unlike the voltages. This entry has its top
            // bytes set, while the two after it do not.
            this._parameters_read.Add("Current (BQ)", new Int32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x01, 0x00, 0x00, 0x00 };
            this._parameters_read.Add("Current (uC)", new Int32 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x02, 0x00, 0x00, 0x00 };
            this._parameters_read.Add("Current Average", new Int32 { Bytes = bytes });


            // temp
            Thread.Sleep(10);
            // The temperature block switches to decimal byte literals. Each entry is still two
            // bytes for the signed 16-bit wrapper.
            bytes = new byte[] { 234, 00 };
            // String concatenation with an int produces "Temperature Cell Position 1". Positions 1
            // to 4 are written out one by one, not in a loop.
            this._parameters_read.Add("Temperature Cell Position " + 1, new Int16 { Bytes = bytes });
            Thread.Sleep(10);
            bytes = new byte[] { 234, 00 };
            this._parameters_read.Add("Temperature Cell Position " + 2, new Int16 { Bytes = bytes });
            Thread.Sleep(10);
            bytes = new byte[] { 235, 00 };
            this._parameters_read.Add("Temperature Cell Position " + 3, new Int16 { Bytes = bytes });
            Thread.Sleep(10);
            bytes = new byte[] { 234, 00 };
            this._parameters_read.Add("Temperature Cell Position " + 4, new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 236, 00 };
            // There are two MOSFET positions, keyed the same way as the cell positions.
            this._parameters_read.Add("Temperature MOSFET Position " + 1, new Int16 { Bytes = bytes });
            Thread.Sleep(10);
            bytes = new byte[] { 240, 00 };
            this._parameters_read.Add("Temperature MOSFET Position " + 2, new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 236, 00 };
            this._parameters_read.Add("Temperature Shunt", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 196, 00 };
            // Board temperatures from different sources get separate keys distinguished by the
            // text in parentheses.
            this._parameters_read.Add("Temperature Board (BQ)", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 23, 01 };
            this._parameters_read.Add("Temperature Board (uC)", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 221, 00 };
            this._parameters_read.Add("Temperature Board (Accelerometer IC)", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 237, 00 };
            this._parameters_read.Add("Temperature Board (Humidity IC)", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 6, 01 };
            this._parameters_read.Add("Temperature Board (Pressure IC)", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 99, 39 };
            // Pressure uses the signed 16-bit wrapper, while humidity on the next entry uses the
            // unsigned one.
            this._parameters_read.Add("Pressure", new Int16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 13, 2 };
            this._parameters_read.Add("Humidity", new UInt16 { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x05 };
            // The BMS hardware version is a plain `Byte`, while the software and bootloader
            // versions use the `Version` wrapper.
            this._parameters_read.Add("BMS Hardware Version", new Byte { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x06, 0x01 };
            // Another two-byte `Version` entry, like "BMS Software Version". Its value is never
            // compared, so it does not affect any branch.
            this._parameters_read.Add("BMS Bootloader Software Version", new Version { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x01 };
            this._parameters_read.Add("Display Hardware Version", new Byte { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0x02, 0x03 };
            // This `Version` wrapper gets three bytes, while the BMS versions get two. The wrapper
            // therefore has to handle arrays of different lengths.
            this._parameters_read.Add("Display Software Version", new Version { Bytes = bytes });

            Thread.Sleep(10);
            bytes = new byte[] { 0x00, 0x01 };
            // The last entry. After this the dictionary holds the full simulated set that replaced
            // the previous one.
            this._parameters_read.Add("Display Bootloader Software Version", new Version { Bytes = bytes });
        }
        #endregion debug
    }
}
