/*
 * Decodes one fixed-layout error logbook record of at least 206 bytes into a list of named values,
 * each tagged with a unit. The constructor keeps the raw array and passes it to InitFrom. InitFrom
 * sets the inherited timestamp and error description, then appends one Info per field through
 * With, in a fixed order. Multi-byte fields are stored most significant byte first, so each slice
 * is reversed before BitConverter reads it. The state properties return raw, unreversed slices of
 * the same array, for callers that need the bits rather than a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility;

namespace Gui.Controls.Simple.Logbook.Error
{
    /// <summary>
    /// Derives from Entry, which as used here supplies the overridable InitFrom and
    /// ToBasicDescription and the Timestamp and BasicDescription members that InitFrom sets.
    /// </summary>
    public class Package : Entry
    {
        /// <summary>
        /// Holds the array passed to the constructor by reference, so later changes the caller
        /// makes to that array show up in the state properties; InitFrom never updates it.
        /// </summary>
        private byte[] _bytes;

        /// <summary>
        /// Returns a new 4-byte copy of offsets 12 to 15 in record order, without the reversal
        /// InitFrom applies, so the first byte is the most significant; on a shorter record Take
        /// returns fewer bytes instead of throwing.
        /// </summary>
        public byte[] BMS_State
        {
            get
            {
                return _bytes.Skip(12).Take(4).ToArray();
            }
        }

        /// <summary>
        /// Same scheme as BMS_State for offsets 16 to 19; the numeric form is the "Voltage State"
        /// Info.
        /// </summary>
        public byte[] Voltage_State
        {
            get
            {
                return _bytes.Skip(16).Take(4).ToArray();
            }
        }

        /// <summary>
        /// Raw copy of offsets 20 to 23, matching the "Current State" Info.
        /// </summary>
        public byte[] Current_State
        {
            get
            {
                return _bytes.Skip(20).Take(4).ToArray();
            }
        }

        /// <summary>
        /// Raw copy of offsets 24 to 27, matching the "Temperature State" Info.
        /// </summary>
        public byte[] Temperature_State
        {
            get
            {
                return _bytes.Skip(24).Take(4).ToArray();
            }
        }

        /// <summary>
        /// Raw copy of offsets 28 to 31, matching the "Hardware State" Info.
        /// </summary>
        public byte[] Hardware_State
        {
            get
            {
                return _bytes.Skip(28).Take(4).ToArray();
            }
        }

        /// <summary>
        /// Only two bytes, offsets 32 and 33, because InitFrom reads this field as a UInt16 rather
        /// than a UInt32.
        /// </summary>
        public byte[] Balancing_State
        {
            get
            {
                return _bytes.Skip(32).Take(2).ToArray();
            }
        }

        /// <summary>
        /// Raw copy of offsets 34 to 37, the field InitFrom adds first as "Gas Gauging State".
        /// </summary>
        public byte[] Gas_Gauge_State
        {
            get
            {
                return _bytes.Skip(34).Take(4).ToArray();
            }
        }

        /// <summary>
        /// Filled only through With, in call order, and never cleared here, so a second InitFrom
        /// call appends a second full set. The field initializer runs before the constructor body,
        /// which is why the list exists when the constructor calls InitFrom.
        /// </summary>
        public List<Info> Infos = new List<Info>();

        public Package(byte[] bytes)
        {
            _bytes = bytes;
            // A null array makes the first Skip throw ArgumentNullException. An array shorter than
            // 206 bytes throws partway through, and the Infos added before the failing field stay
            // in the list.
            InitFrom(bytes);
        }

        public override void InitFrom(byte[] bytes)
        {
            // Bytes 2 to 5 go to the Utility extension ToLocalTime unreversed, so any byte-order
            // handling for the timestamp is left to that method.
            Timestamp = bytes.Skip(2).Take(4).ToArray().ToLocalTime();
            // Bytes 6 and 7 hold the error code, which ToBasicDescription turns into text.
            BasicDescription = ToBasicDescription(bytes.Skip(6).Take(2).ToArray());
            // Each line from here appends one Info, and list order is not byte order: the state
            // words at 12 to 37 are added in a mixed order, then the fields at 0 and 8. Reversal
            // example: bytes 00 00 01 2C become 2C 01 00 00, which ToUInt32 reads as 300 on a
            // little-endian host.
            With(new Info("Gas Gauging State", BitConverter.ToUInt32(bytes.Skip(34).Take(4).Reverse().ToArray(), 0), ""));
            With(new Info("Hardware State", BitConverter.ToUInt32(bytes.Skip(28).Take(4).Reverse().ToArray(), 0), ""));
            With(new Info("BMS State", BitConverter.ToUInt32(bytes.Skip(12).Take(4).Reverse().ToArray(), 0), ""));
            With(new Info("Voltage State", BitConverter.ToUInt32(bytes.Skip(16).Take(4).Reverse().ToArray(), 0), ""));
            With(new Info("Current State", BitConverter.ToUInt32(bytes.Skip(20).Take(4).Reverse().ToArray(), 0), ""));
            With(new Info("Temperature State", BitConverter.ToUInt32(bytes.Skip(24).Take(4).Reverse().ToArray(), 0), ""));
            With(new Info("Balancing State", BitConverter.ToUInt16(bytes.Skip(32).Take(2).Reverse().ToArray(), 0), ""));
            // The counter is the first two bytes of the record, read as unsigned.
            With(new Info("Error Counter", BitConverter.ToUInt16(bytes.Take(2).Reverse().ToArray(), 0), ""));
            // Read as a signed Int32, so a stored value with the top bit set comes out negative.
            With(new Info("Timestamp Offset", BitConverter.ToInt32(bytes.Skip(8).Take(4).Reverse().ToArray(), 0), "s"));
            // Fourteen unsigned 2-byte cell voltages lie back to back from offset 38 to 65, so
            // each ranges from 0 to 65535 mV.
            With(new Info("Actual Voltage Cell 1", BitConverter.ToUInt16(bytes.Skip(38).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 2", BitConverter.ToUInt16(bytes.Skip(40).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 3", BitConverter.ToUInt16(bytes.Skip(42).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 4", BitConverter.ToUInt16(bytes.Skip(44).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 5", BitConverter.ToUInt16(bytes.Skip(46).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 6", BitConverter.ToUInt16(bytes.Skip(48).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 7", BitConverter.ToUInt16(bytes.Skip(50).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 8", BitConverter.ToUInt16(bytes.Skip(52).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 9", BitConverter.ToUInt16(bytes.Skip(54).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 10", BitConverter.ToUInt16(bytes.Skip(56).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 11", BitConverter.ToUInt16(bytes.Skip(58).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 12", BitConverter.ToUInt16(bytes.Skip(60).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 13", BitConverter.ToUInt16(bytes.Skip(62).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Cell 14", BitConverter.ToUInt16(bytes.Skip(64).Take(2).Reverse().ToArray(), 0), "mV"));
            // Five 4-byte unsigned voltages follow from offset 66 to 85, then three 2-byte ones
            // from 86 to 91.
            With(new Info("Actual Voltage Battery (BQ76940)", BitConverter.ToUInt32(bytes.Skip(66).Take(4).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Battery (μC)", BitConverter.ToUInt32(bytes.Skip(70).Take(4).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Fuse", BitConverter.ToUInt32(bytes.Skip(74).Take(4).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Source", BitConverter.ToUInt32(bytes.Skip(78).Take(4).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Pack", BitConverter.ToUInt32(bytes.Skip(82).Take(4).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Supply 3.3V", BitConverter.ToUInt16(bytes.Skip(86).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Supply 5V", BitConverter.ToUInt16(bytes.Skip(88).Take(2).Reverse().ToArray(), 0), "mV"));
            With(new Info("Actual Voltage Host", BitConverter.ToUInt16(bytes.Skip(90).Take(2).Reverse().ToArray(), 0), "mV"));
            // Currents are signed 32-bit values, so a reading can be negative; bytes FF FF FF 9C
            // reverse and read as -100 mA.
            With(new Info("Actual Current (BQ76940)", BitConverter.ToInt32(bytes.Skip(92).Take(4).Reverse().ToArray(), 0), "mA"));
            With(new Info("Actual Current (μC)", BitConverter.ToInt32(bytes.Skip(96).Take(4).Reverse().ToArray(), 0), "mA"));
            With(new Info("Actual Current Average (μC)", BitConverter.ToInt32(bytes.Skip(100).Take(4).Reverse().ToArray(), 0), "mA"));
            // Temperatures are signed 16-bit tenths of a degree, and the value is stored unscaled
            // with the unit "0.1°C". For example, bytes FF 38 reverse to 38 FF and read as 0xFF38
            // = -200, which is -20.0 °C. Fifteen such fields run from offset 104 to 133.
            With(new Info("Actual Temperature Cell (Position 1)", BitConverter.ToInt16(bytes.Skip(104).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Cell (Position 2)", BitConverter.ToInt16(bytes.Skip(106).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Cell (Position 3)", BitConverter.ToInt16(bytes.Skip(108).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Cell (Position 4)", BitConverter.ToInt16(bytes.Skip(110).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature MOSFET (Position 1)", BitConverter.ToInt16(bytes.Skip(112).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature MOSFET (Position 2)", BitConverter.ToInt16(bytes.Skip(114).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Shunt", BitConverter.ToInt16(bytes.Skip(116).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Internal (BQ76940 Int 1)", BitConverter.ToInt16(bytes.Skip(118).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Internal (BQ76940 Int 2)", BitConverter.ToInt16(bytes.Skip(120).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Internal (BQ76940 Int 3)", BitConverter.ToInt16(bytes.Skip(122).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Internal (uC)", BitConverter.ToInt16(bytes.Skip(124).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Internal (Accelerometer IC)", BitConverter.ToInt16(bytes.Skip(126).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Internal (Humidity IC)", BitConverter.ToInt16(bytes.Skip(128).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            With(new Info("Actual Temperature Internal (Pressure IC)", BitConverter.ToInt16(bytes.Skip(130).Take(2).Reverse().ToArray(), 0), "0.1°C"));
            // Read as an unsigned 32-bit value from offsets 132 to 135.
            With(new Info("Resistance HW-Version", BitConverter.ToUInt32(bytes.Skip(132).Take(4).Reverse().ToArray(), 0), "Ω"));
            // A single byte needs no reversal, so [0] takes it directly, giving 0 to 255. If the
            // record ends before this offset, [0] throws IndexOutOfRangeException.
            With(new Info("State of Health", bytes.Skip(136).Take(1).ToArray()[0], "%"));
            With(new Info("State of Charge", bytes.Skip(137).Take(1).ToArray()[0], "%"));
            With(new Info("Remaining Capacity", BitConverter.ToUInt16(bytes.Skip(138).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Full Charge Capacity", BitConverter.ToUInt16(bytes.Skip(140).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Full Available Capacity", BitConverter.ToUInt16(bytes.Skip(142).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Charged Capacity", BitConverter.ToUInt32(bytes.Skip(144).Take(4).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Discharged Capacity", BitConverter.ToUInt32(bytes.Skip(148).Take(4).Reverse().ToArray(), 0), "mAh"));
            // Per-cell gauge data repeats every 6 bytes from offset 152 to 193. Each block holds
            // two 1-byte charge states with the higher-numbered cell first (cell 2 at 152, cell 1
            // at 153). Two 2-byte capacities follow in ascending cell order (cell 1 at 154, cell 2
            // at 156).
            With(new Info("State of Charge Cell 2", bytes.Skip(152).Take(1).ToArray()[0], "%"));
            With(new Info("State of Charge Cell 1", bytes.Skip(153).Take(1).ToArray()[0], "%"));
            With(new Info("Full Available Capacity Cell 1", BitConverter.ToUInt16(bytes.Skip(154).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Full Available Capacity Cell 2", BitConverter.ToUInt16(bytes.Skip(156).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("State of Charge Cell 4", bytes.Skip(158).Take(1).ToArray()[0], "%"));
            With(new Info("State of Charge Cell 3", bytes.Skip(159).Take(1).ToArray()[0], "%"));
            With(new Info("Full Available Capacity Cell 3", BitConverter.ToUInt16(bytes.Skip(160).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Full Available Capacity Cell 4", BitConverter.ToUInt16(bytes.Skip(162).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("State of Charge Cell 6", bytes.Skip(164).Take(1).ToArray()[0], "%"));
            With(new Info("State of Charge Cell 5", bytes.Skip(165).Take(1).ToArray()[0], "%"));
            With(new Info("Full Available Capacity Cell 5", BitConverter.ToUInt16(bytes.Skip(166).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Full Available Capacity Cell 6", BitConverter.ToUInt16(bytes.Skip(168).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("State of Charge Cell 8", bytes.Skip(170).Take(1).ToArray()[0], "%"));
            With(new Info("State of Charge Cell 7", bytes.Skip(171).Take(1).ToArray()[0], "%"));
            With(new Info("Full Available Capacity Cell 7", BitConverter.ToUInt16(bytes.Skip(172).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Full Available Capacity Cell 8", BitConverter.ToUInt16(bytes.Skip(174).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("State of Charge Cell 10", bytes.Skip(176).Take(1).ToArray()[0], "%"));
            With(new Info("State of Charge Cell 9", bytes.Skip(177).Take(1).ToArray()[0], "%"));
            With(new Info("Full Available Capacity Cell 9", BitConverter.ToUInt16(bytes.Skip(178).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Full Available Capacity Cell 10", BitConverter.ToUInt16(bytes.Skip(180).Take(2).Reverse().ToArray(), 0), "mAh"));
            // Without Take(1), Skip(182).ToArray() copies the rest of the record, but [0] still
            // yields only the byte at 182, so the value matches the other rows.
            With(new Info("State of Charge Cell 12", bytes.Skip(182).ToArray()[0], "%"));
            With(new Info("State of Charge Cell 11", bytes.Skip(183).ToArray()[0], "%"));
            With(new Info("Full Available Capacity Cell 11", BitConverter.ToUInt16(bytes.Skip(184).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Full Available Capacity Cell 12", BitConverter.ToUInt16(bytes.Skip(186).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("State of Charge Cell 14", bytes.Skip(188).Take(1).ToArray()[0], "%"));
            With(new Info("State of Charge Cell 13", bytes.Skip(189).Take(1).ToArray()[0], "%"));
            With(new Info("Full Available Capacity Cell 13", BitConverter.ToUInt16(bytes.Skip(190).Take(2).Reverse().ToArray(), 0), "mAh"));
            With(new Info("Full Available Capacity Cell 14", BitConverter.ToUInt16(bytes.Skip(192).Take(2).Reverse().ToArray(), 0), "mAh"));
            // Offsets 194 to 205 are single raw register bytes with an empty unit, and their
            // labels follow the order written here, not register numbering. The last field at 205
            // sets the minimum record length of 206 bytes.
            With(new Info("Balancing Reg 1 (BQ76940)", bytes.Skip(194).Take(1).ToArray()[0], ""));
            With(new Info("System State (BQ76940)", bytes.Skip(195).Take(1).ToArray()[0], ""));
            With(new Info("Balancing Reg 3 (BQ76940)", bytes.Skip(196).Take(1).ToArray()[0], ""));
            With(new Info("Balancing Reg 2 (BQ76940)", bytes.Skip(197).Take(1).ToArray()[0], ""));
            With(new Info("System Control Reg 2 (BQ76940)", bytes.Skip(198).Take(1).ToArray()[0], ""));
            With(new Info("System Control Reg 1 (BQ76940)", bytes.Skip(199).Take(1).ToArray()[0], ""));
            With(new Info("Protect Reg 2 (BQ76940)", bytes.Skip(200).Take(1).ToArray()[0], ""));
            With(new Info("Protect Reg 1 (BQ76940)", bytes.Skip(201).Take(1).ToArray()[0], ""));
            With(new Info("OVTrip Reg (BQ76940)", bytes.Skip(202).Take(1).ToArray()[0], ""));
            With(new Info("Protect Reg 3 (BQ76940)", bytes.Skip(203).Take(1).ToArray()[0], ""));
            With(new Info("CCConfig Reg (BQ76940)", bytes.Skip(204).Take(1).ToArray()[0], ""));
            With(new Info("UVTrip Reg (BQ76940)", bytes.Skip(205).Take(1).ToArray()[0], ""));
        }

        /// <summary>
        /// Turns the 2-byte error code, stored most significant byte first, into text. For example,
        /// bytes 00 05 reverse to 05 00, read as 5, and give "Overvoltage Battery". Fewer than two
        /// bytes makes ToUInt16 throw.
        /// </summary>
        protected override string ToBasicDescription(byte[] bytes)
        {
            string description = string.Empty;
            switch (BitConverter.ToUInt16(bytes.Reverse().ToArray(), 0))
            {
                case 1: description = "Cell Overvoltage 1"; break;
                case 2: description = "Cell Overvoltage 2"; break;
                case 3: description = "Cell Undervoltage 1"; break;
                case 4: description = "Cell Undervoltage 2"; break;
                case 5: description = "Overvoltage Battery"; break;
                case 6: description = "Undervoltage Battery"; break;
                case 7: description = "Overvoltage Pack"; break;
                case 8: description = "Undervoltage Pack"; break;
                case 9: description = "Overcurrent Charge Tier 1"; break;
                case 10: description = "Overcurrent Charge Tier 2"; break;
                case 11: description = "Overcurrent Discharge Tier 1"; break;
                case 12: description = "Overcurrent Discharge Tier 2"; break;
                case 13: description = "Overcurrent Discharge Tier 3"; break;
                case 14: description = "Overtemperature Cell"; break;
                case 15: description = "Overtemperature Cell"; break;
                case 16: description = "Undertemperature Cell"; break;
                case 17: description = "Undertemperature Cell"; break;
                case 18: description = "Overtemperature MOSFET"; break;
                case 19: description = "Undertemperature MOSFET"; break;
                case 20: description = "Overtemperature BQ76940"; break;
                case 21: description = "Undertemperature BQ76940"; break;
                case 22: description = "Overtemperature uC"; break;
                case 23: description = "Undertemperature uC"; break;
                case 24: description = "Overtemperature Cell Charge"; break;
                case 25: description = "Undertemperature Cell Charge"; break;
                case 26: description = "Overtemperature Cell Discharge"; break;
                case 27: description = "Undertemperature Cell Discharge"; break;
                case 28: description = "Implausible Voltage"; break;
                case 29: description = "Implausible Current"; break;
                case 30: description = "Cell Imbalance"; break;
                case 31: description = "Cell Deepvoltage"; break;
                case 32: description = "Cell Shutdownvoltage"; break;
                case 33: description = "Invalid Cellcount"; break;
                case 34: description = "Connection Temperature Sensor"; break;
                case 35: description = "Connection Cell Sense"; break;
                case 36: description = "MOSFET Failure"; break;
                case 37: description = "Cell Overvoltage (BQ76940)"; break;
                case 38: description = "Cell Undervoltage (BQ76940)"; break;
                case 39: description = "Overcurrent Discharge (BQ76940)"; break;
                case 40: description = "Shortcircuit (BQ76940)"; break;
                case 41: description = "Supply Voltage 3.3V"; break;
                case 42: description = "Supply Voltage 5V"; break;
                case 43: description = "BQ Connection Lost"; break;

                // FF FF reads as UInt16.MaxValue, 65535, which marks a record with no error state.
                case UInt16.MaxValue: description = "No Errorstate logged"; break;
                // Any other code, including 0 and everything from 44 up to 65534, puts its raw
                // bytes into the text through the Utility extension BytesToShortText, so unknown
                // codes stay visible.
                default: description = $"Undefined: {bytes.BytesToShortText()}"; break;
            }

            return description;
        }

        /// <summary>
        /// The only place that adds to Infos; it neither checks for a repeated name nor removes
        /// earlier entries.
        /// </summary>
        private void With(Info info)
        {
            Infos.Add(info);
        }

    }
}
