/*
 * Fills a read-only form with the parameters of a battery pack, passed in as a dictionary whose
 * keys are fixed display strings. The caller sets Parameters before the form loads. Load then
 * checks the BMS software version, builds the cell grid and the error and warning pickers, and
 * calls Display_Parameters, which copies each entry into its row, check box or grid cell. Five
 * status words arrive as byte arrays and are split into check boxes through a BitArray. Individual
 * error and warning entries are read only when the user picks a number in one of the two combo
 * boxes.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Gui.Notify;

namespace PelroZo
{
    public partial class frmAccuParameters : Form
    {
        /// <summary>
        /// Set once in Load, before any other code reads it. It is true when "BMS Software Version"
        /// parses to 3.21 or higher. While true, the error seconds label stays hidden and the error
        /// handler never asks for "Error n Seconds" keys.
        /// </summary>
        private bool _new_software_version;
        /// <summary>
        /// Must be assigned before the form is shown, because Load reads it once.
        /// Display_Parameters indexes it with fixed keys, so every key it names must exist, or the
        /// indexer throws and filling stops at that line. The two selection handlers read it again
        /// on each pick.
        /// </summary>
        public Dictionary<string, Gui.Forms.Accu.Raw> Parameters;

        public frmAccuParameters()
        {
            InitializeComponent();
            // Comes after InitializeComponent, because the controls must already exist when the
            // localization manager sets their texts.
            Localization.Manager.Set_Control_Language(this, GetType());
        }

        private void Init_Cell_DataGrid_Layout()
        {
            // Clearing the rows before setting the column count leaves the grid empty and reshaped
            // even if it was filled before.
            dataGridView_Cell.RowCount = 0;
            dataGridView_Cell.ColumnCount = 4;
            // The column order here (cell number, voltage, minimum, maximum) must match the order
            // of the values passed to Rows.Add in Display_Parameters.
            dataGridView_Cell.Columns[0].Name = Localization.Manager.GetText("Cell");
            dataGridView_Cell.Columns[0].Width = 200;
            dataGridView_Cell.Columns[1].Name = Localization.Manager.GetText("Voltage_mV");
            dataGridView_Cell.Columns[1].Width = 200;
            dataGridView_Cell.Columns[2].Name = Localization.Manager.GetText("Min_reached_Voltage_mV");
            dataGridView_Cell.Columns[2].Width = 200;
            dataGridView_Cell.Columns[3].Name = Localization.Manager.GetText("Max_reached_Voltage_mV");
            dataGridView_Cell.Columns[3].Width = 200;
        }

        private void frmAccuParameters_Load(object sender, EventArgs e)
        {
            // Decides which error layout the connected BMS uses. A null dictionary or a missing
            // key counts as an older version.
            bool Is_New_SoftwareVersion()
            {
                if (Parameters == null || !Parameters.ContainsKey("BMS Software Version"))
                {
                    return false;
                }
                // System.Version compares each part as a number, so "3.9" has minor 9, which is
                // less than 21, giving false, while "3.21.1" gives true. A string that Version
                // cannot parse raises an exception here, outside the try block further down.
                return new Version(Parameters["BMS Software Version"].ToString()) >= new Version("3.21");
            }

            // Computed first, because the label visibility below and both combo handlers depend on
            // it.
            _new_software_version = Is_New_SoftwareVersion();

            // The grid needs its four columns before Display_Parameters adds rows to it.
            Init_Cell_DataGrid_Layout();

            // Adds 255 items, texts "0" to "254". A handler maps selected index n to the key
            // "Error n+1" or "Warning n+1", so the last item reads "Error 255".
            for (int i = 0; i < 255; ++i)
            {
                comboBox_ErrorNumber.Items.Add(i.ToString());
                comboBox_WarningNumber.Items.Add(i.ToString());
            }

            label_SelectedErrorSeconds.Visible = !_new_software_version;

            // With a null or empty dictionary, the form still opens, with every row blank, after
            // an info message.
            if (Parameters != null && Parameters.Count > 0)
            {
                // Any exception while filling is shown as an error message instead of closing the
                // form: a missing key, a flag that is not a bool, or a status array too short for
                // the bits it is read at. Controls filled before the failure keep their values.
                try
                {
                    Display_Parameters();
                }
                catch (Exception e2)
                {
                    MsgBox.Error(e2.Message);
                }
            }
            else
            {
                MsgBox.Info(Localization.Manager.GetText("No_parameters_to_show"));
            }
        }

        private void comboBox_ErrorNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and no key is looked up in that case.
            if (comboBox_ErrorNumber.SelectedIndex >= 0)
            {
                // Index 0 reads key "Error 1". The dictionary must hold a key for whatever number
                // the user picks, or the indexer throws here.
                label_SelectedError.Text = Parameters[$"Error {comboBox_ErrorNumber.SelectedIndex + 1}"].ToString();

                if (!_new_software_version)
                {
                    // Only older firmware reports a seconds value for each error. For 3.21 and
                    // later this label is hidden by Load and left untouched.
                    label_SelectedErrorSeconds.Text = Parameters[$"Error {comboBox_ErrorNumber.SelectedIndex + 1} Seconds"].ToString();
                }
            }
        }

        private void comboBox_WarningNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_WarningNumber.SelectedIndex >= 0)
            {
                // Same index-to-key mapping as for errors: index 4 reads "Warning 5". There is no
                // seconds value for warnings.
                label_SelectedWarning.Text = Parameters[$"Warning {comboBox_WarningNumber.SelectedIndex + 1}"].ToString();
            }
        }

        /// <summary>
        /// Runs once from Load, inside its try block. It reads each value by its exact key and
        /// writes the entry's ToString text into the matching row. Temperatures go through
        /// Display_Temperature and status words through the Show_ methods. Line order decides how
        /// far filling gets when a key is missing.
        /// </summary>
        private void Display_Parameters()
        {
            label_ErrorCounter.Text = Parameters["Error Counter"].ToString();
            label_WarningCounter.Text = Parameters["Warning Counter"].ToString();

            parameterRow_MaxVoltage._Value = Parameters["Max Voltage of akkupack since production"].ToString();
            parameterRow_MinVoltage._Value = Parameters["Min Voltage of akkupack since production"].ToString();

            parameterRow_MaxInputCurrent._Value = Parameters["Max Input Current of akkupack since production"].ToString();
            parameterRow_MaxOutputCurrent._Value = Parameters["Max Output Current of akkupack since production"].ToString();

            parameterRow_OverLifetimeChargeInputCapacity._Value = Parameters["Over lifetime charge Input capacity"].ToString();
            parameterRow_OverLifetimeChargeOutputCapacity._Value = Parameters["Over lifetime charge Output capacity"].ToString();
            parameterRow_OverLifetimeDischargedCapacity._Value = Parameters["Over lifetime discharged capacity"].ToString();

            Display_Temperature(Parameters["Max Temperature of akkupack since production"].ToString(), parameterRow_MaxTemperatureOfAkkupack);
            Display_Temperature(Parameters["Min Temperature of akkupack since production"].ToString(), parameterRow_MinTemperatureOfAkkupack);

            parameterRow_Design_Capacity._Value = Parameters["Design Capacity"].ToString();
            parameterRow_DesignVoltage._Value = Parameters["Design Voltage"].ToString();
            parameterRow_FullAvailableCapacity._Value = Parameters["Full available capacity"].ToString();
            parameterRow_FullChargeCapacity._Value = Parameters["Full Charge capacity"].ToString();
            parameterRow_RelativeSoC._Value = Parameters["Relative SoC / remaining Capacity (to full charge capacity)"].ToString();
            parameterRow_AbsoluteSoC._Value = Parameters["Absolute SoC / remaining Capacity (to full available capacity)"].ToString();
            parameterRow_SOH._Value = Parameters["SOH"].ToString();

            parameterRow_SerialNumber._Value = Parameters["Serial Number"].ToString();
            parameterRow_Manufacturer._Value = Parameters["Manufacturer"].ToString();
            parameterRow_ProductionLocation._Value = Parameters["ProductionLocation"].ToString();
            parameterRow_CellType._Value = Parameters["CellType"].ToString();
            parameterRow_BMS_SerialNumber._Value = Parameters["BMS_SerialNumber"].ToString();

            parameterRow_Timestamp._Value = Parameters["Timestamp"].ToString();
            parameterRow_MaxAcceleration._Value = Parameters["Max Acceleration"].ToString();

            // A flag whose Value() is null leaves its check box at the designer default. A
            // non-null value must be a bool, or the cast throws.
            if (Parameters["Humidity Sensor Available"].Value() != null)
            {
                checkBox_HumiditySensorAvailable.Checked = (bool)Parameters["Humidity Sensor Available"].Value();
            }
            if (Parameters["Pressure Sensor Available"].Value() != null)
            {
                checkBox_PressureSensorAvailable.Checked = (bool)Parameters["Pressure Sensor Available"].Value();
            }
            if (Parameters["CAN Resistore Available"].Value() != null)
            {
                checkBox_CAN_ResistoreAvailable.Checked = (bool)Parameters["CAN Resistore Available"].Value();
            }
            if (Parameters["Beeper Available"].Value() != null)
            {
                checkBox_BeeperAvailable.Checked = (bool)Parameters["Beeper Available"].Value();
            }

            parameterRow_ChargeFastPeriod._Value = Parameters["CHARGE_FAST_PERIOD"].ToString();
            parameterRow_ChargeCurrentFast._Value = Parameters["CHARGE_CURRENT_FAST"].ToString();
            parameterRow_ChargeFastMaxCapacity._Value = Parameters["CHARGE_FAST_MAX_CAPACITY"].ToString();
            parameterRow_ChargeFastCapacity._Value = Parameters["CHARGE_FAST_CAPACITY"].ToString();
            parameterRow_ChargeCurrentMax._Value = Parameters["CHARGE_CURRENT_MAX"].ToString();
            parameterRow_MaxChargePercentage._Value = Parameters["Max Charge Percentage"].ToString();

            // Fourteen cells: memory runs 0 to 13, giving row labels and key numbers 1 to 14. A
            // pack reporting fewer cells must still provide all fourteen keys.
            for (byte memory = 0; memory <= 13; memory++)
            {
                // Values are passed as cell number, voltage, minimum and maximum, matching the
                // column order set in Init_Cell_DataGrid_Layout.
                dataGridView_Cell.Rows.Add((memory + 1).ToString(),
                    Parameters[$"Cell Voltage {memory + 1}"].ToString(),
                    Parameters[$"Min Cell Voltage {memory + 1} since production"].ToString(),
                    Parameters[$"Max Cell Voltage {memory + 1} since production"].ToString()
                    );
            }

            // Each charging record fills six rows from keys that share one prefix. The start and
            // end temperatures go through the 0.1 scaling in Display_Temperature, like the other
            // temperatures.
            parameterRow_BeginTimestamp_LastCharging._Value = Parameters["Last Charging Begin Timestamp"].ToString();
            Display_Temperature(Parameters["Last Charging Start Temperature"].ToString(), parameterRow_StartTemperature_LastCharging);
            parameterRow_StartCapacity_LastCharging._Value = Parameters["Last Charging Start Capacity"].ToString();
            parameterRow_EndTimestamp_LastCharging._Value = Parameters["Last Charging End Timestamp"].ToString();
            Display_Temperature(Parameters["Last Charging End Temperature"].ToString(), parameterRow_EndTemperature_LastCharging);
            parameterRow_EndCapacity_LastCharging._Value = Parameters["Last Charging End Capacity"].ToString();

            parameterRow_BeginTimestamp_PenultimateCharging._Value = Parameters["Penultimate Charging Begin Timestamp"].ToString();
            Display_Temperature(Parameters["Penultimate Charging Start Temperature"].ToString(), parameterRow_StartTemperature_PenultimateCharging);
            parameterRow_StartCapacity_PenultimateCharging._Value = Parameters["Penultimate Charging Start Capacity"].ToString();
            parameterRow_EndTimestamp_PenultimateCharging._Value = Parameters["Penultimate Charging End Timestamp"].ToString();
            Display_Temperature(Parameters["Penultimate Charging End Temperature"].ToString(), parameterRow_EndTemperature_PenultimateCharging);
            parameterRow_EndCapacity_PenultimateCharging._Value = Parameters["Penultimate Charging End Capacity"].ToString();

            parameterRow_BeginTimestamp_ThirdLastCharging._Value = Parameters["Third Last Charging Begin Timestamp"].ToString();
            Display_Temperature(Parameters["Third Last Charging Start Temperature"].ToString(), parameterRow_StartTemperature_ThirdLastCharging);
            parameterRow_StartCapacity_ThirdLastCharging._Value = Parameters["Third Last Charging Start Capacity"].ToString();
            parameterRow_EndTimestamp_ThirdLastCharging._Value = Parameters["Third Last Charging End Timestamp"].ToString();
            Display_Temperature(Parameters["Third Last Charging End Temperature"].ToString(), parameterRow_EndTemperature_ThirdLastCharging);
            parameterRow_EndCapacity_ThirdLastCharging._Value = Parameters["Third Last Charging End Capacity"].ToString();

            parameterRow_BeginTimestamp_FourthLastCharging._Value = Parameters["Fourth Last Charging Begin Timestamp"].ToString();
            Display_Temperature(Parameters["Fourth Last Charging Start Temperature"].ToString(), parameterRow_StartTemperature_FourthLastCharging);
            parameterRow_StartCapacity_FourthLastCharging._Value = Parameters["Fourth Last Charging Start Capacity"].ToString();
            parameterRow_EndTimestamp_FourthLastCharging._Value = Parameters["Fourth Last Charging End Timestamp"].ToString();
            Display_Temperature(Parameters["Fourth Last Charging End Temperature"].ToString(), parameterRow_EndTemperature_FourthLastCharging);
            parameterRow_EndCapacity_FourthLastCharging._Value = Parameters["Fourth Last Charging End Capacity"].ToString();

            parameterRow_BeginTimestamp_FifthLastCharging._Value = Parameters["Fifth Last Charging Begin Timestamp"].ToString();
            Display_Temperature(Parameters["Fifth Last Charging Start Temperature"].ToString(), parameterRow_StartTemperature_FifthLastCharging);
            parameterRow_StartCapacity_FifthLastCharging._Value = Parameters["Fifth Last Charging Start Capacity"].ToString();
            parameterRow_EndTimestamp_FifthLastCharging._Value = Parameters["Fifth Last Charging End Timestamp"].ToString();
            Display_Temperature(Parameters["Fifth Last Charging End Temperature"].ToString(), parameterRow_EndTemperature_FifthLastCharging);
            parameterRow_EndCapacity_FifthLastCharging._Value = Parameters["Fifth Last Charging End Capacity"].ToString();

            parameterRow_BeginTimestamp_MaxTimeWihoutCharging._Value = Parameters["Max Time Wihout Charging Begin Timestamp"].ToString();
            Display_Temperature(Parameters["Max Time Wihout Charging Start Temperature"].ToString(), parameterRow_StartTemperature_MaxTimeWihoutCharging);
            parameterRow_StartCapacity_MaxTimeWihoutCharging._Value = Parameters["Max Time Wihout Charging Start Capacity"].ToString();
            parameterRow_EndTimestamp_MaxTimeWihoutCharging._Value = Parameters["Max Time Wihout Charging End Timestamp"].ToString();
            Display_Temperature(Parameters["Max Time Wihout Charging End Temperature"].ToString(), parameterRow_EndTemperature_MaxTimeWihoutCharging);
            parameterRow_EndCapacity_MaxTimeWihoutCharging._Value = Parameters["Max Time Wihout Charging End Capacity"].ToString();

            Display_Temperature(Parameters["Over Liftetime maximum temperature MOSFET"].ToString(), parameterRow_OverLiftetimeMaximumTemperatureMOSFET);

            parameterRow_CountOvervoltageCell._Value = Parameters["Count Overvoltage Cell"].ToString();
            parameterRow_CountUndervoltageCell._Value = Parameters["Count Undervoltage Cell"].ToString();
            parameterRow_CountOvervoltageBattery._Value = Parameters["Count Overvoltage Battery"].ToString();
            parameterRow_CountUndervoltageBattery._Value = Parameters["Count Undervoltage Battery"].ToString();
            parameterRow_CounterOvercurrentCharge._Value = Parameters["Counter Overcurrent Charge"].ToString();
            parameterRow_CountOvercurrentDischargerTier1._Value = Parameters["Count Overcurrent Discharger Tier 1"].ToString();
            parameterRow_CountOvercurrentDischargerTier2._Value = Parameters["Count Overcurrent Discharger Tier 2"].ToString();
            parameterRow_CountOvercurrentDischargerTier3._Value = Parameters["Count Overcurrent Discharger Tier 3"].ToString();
            parameterRow_CountShortsircuit._Value = Parameters["Count Shortsircuit"].ToString();
            parameterRow_CountPrechargeAborted._Value = Parameters["Count Precharge aborted"].ToString();
            parameterRow_CountOvertempCellCharge._Value = Parameters["Count Overtemp Cell Charge"].ToString();
            parameterRow_CountOvertempCellDischarge._Value = Parameters["Count Overtemp Cell Discharge"].ToString();
            parameterRow_CountUndertempCellCharge._Value = Parameters["Count Undertemp Cell Charge"].ToString();
            parameterRow_CountUndertempCellDischarge._Value = Parameters["Count Undertemp Cell Discharge"].ToString();
            parameterRow_CountOvertempMOSFET._Value = Parameters["Count Overtemp MOSFET"].ToString();

            // Each status array is reversed here and reversed again inside its Show_ method. The
            // hex label and the BitArray therefore see the bytes in the order Value() returned
            // them. A status whose Value() is null leaves its check boxes unchanged.
            if (Parameters["BMS State"].Value() != null)
            {
                // The cast requires the value to be a byte array.
                Show_BMS_State(((byte[])Parameters["BMS State"].Value()).Reverse().ToArray());
            }
            if (Parameters["Voltage State"].Value() != null)
            {
                Show_Voltage_State(((byte[])Parameters["Voltage State"].Value()).Reverse().ToArray());
            }
            if (Parameters["Current State"].Value() != null)
            {
                Show_Current_State(((byte[])Parameters["Current State"].Value()).Reverse().ToArray());
            }
            if (Parameters["Temperature State"].Value() != null)
            {
                Show_Temperature_State(((byte[])Parameters["Temperature State"].Value()).Reverse().ToArray());
            }
            if (Parameters["Hardware State"].Value() != null)
            {
                Show_Hardware_State(((byte[])Parameters["Hardware State"].Value()).Reverse().ToArray());
            }

            parameterRow_BatteryVoltage_BQ._Value = Parameters["Battery Voltage (BQ)"].ToString();
            parameterRow_BatteryVoltage_UC._Value = Parameters["Battery Voltage (UC)"].ToString();

            parameterRow_FuseVoltage._Value = Parameters["Fuse Voltage"].ToString();
            parameterRow_SourceVoltage._Value = Parameters["Source Voltage"].ToString();
            parameterRow_PackVoltage._Value = Parameters["Pack Voltage"].ToString();
            parameterRow_ReferenceVoltage._Value = Parameters["Reference Voltage"].ToString();
            parameterRow_SupplyVoltage_3V3._Value = Parameters["Supply Voltage 3V3"].ToString();
            parameterRow_SupplyVoltage_5V._Value = Parameters["Supply Voltage 5V"].ToString();

            parameterRow_Cutrrent_BQ._Value = Parameters["Current (BQ)"].ToString();
            parameterRow_Current_uC._Value = Parameters["Current (uC)"].ToString();
            parameterRow_Current_Average._Value = Parameters["Current Average"].ToString();

            Display_Temperature(Parameters["Temperature Cell Position 1"].ToString(), parameterRow_TemperatureCellPosition1);
            Display_Temperature(Parameters["Temperature Cell Position 2"].ToString(), parameterRow_TemperatureCellPosition2);
            Display_Temperature(Parameters["Temperature Cell Position 3"].ToString(), parameterRow_TemperatureCellPosition3);
            Display_Temperature(Parameters["Temperature Cell Position 4"].ToString(), parameterRow_TemperatureCellPosition4);
            Display_Temperature(Parameters["Temperature MOSFET Position 1"].ToString(), parameterRow_TemperatureMOSFETPosition1);
            Display_Temperature(Parameters["Temperature MOSFET Position 2"].ToString(), parameterRow_TemperatureMOSFETPosition2);
            Display_Temperature(Parameters["Temperature Shunt"].ToString(), parameterRow_TemperatureShunt);
            Display_Temperature(Parameters["Temperature Board (BQ)"].ToString(), parameterRow_TemperatureBoard_BQ);
            Display_Temperature(Parameters["Temperature Board (uC)"].ToString(), parameterRow_TemperatureBoard_uC);
            Display_Temperature(Parameters["Temperature Board (Accelerometer IC)"].ToString(), parameterRow_TemperatureBoard_AccelerometerIC);
            Display_Temperature(Parameters["Temperature Board (Humidity IC)"].ToString(), parameterRow_TemperatureBoard_HumidityIC);
            Display_Temperature(Parameters["Temperature Board (Pressure IC)"].ToString(), parameterRow_TemperatureBoard_PressureIC);

            parameterRow_Pressure._Value = Parameters["Pressure"].ToString();
            parameterRow_Humidity._Value = Parameters["Humidity"].ToString();

            parameterRow_BMS_HardwareVersion._Value = Parameters["BMS Hardware Version"].ToString();
            parameterRow_BMS_SoftwareVersion._Value = Parameters["BMS Software Version"].ToString();
            parameterRow_BMS_BootloaderSoftwareVersion._Value = Parameters["BMS Bootloader Software Version"].ToString();

            parameterRow_DisplayHardwareVersion._Value = Parameters["Display Hardware Version"].ToString();
            parameterRow_DisplaySoftwareVersion._Value = Parameters["Display Software Version"].ToString();
            parameterRow_DisplayBootloaderSoftwareVersion._Value = Parameters["Display Bootloader Software Version"].ToString();
        }

        /// <summary>
        /// Receives the status bytes in reversed order and restores the original order before use.
        /// For an original array {0x81, 0x00, 0x00, 0x80}: bits 0 and 7 are set (discharge FET
        /// state, balancing active), and bit 31 is set (fast charge timeout).
        /// </summary>
        private void Show_BMS_State(byte[] bytes)
        {
            // Shows the raw status as hex text in the original byte order, next to the decoded
            // boxes.
            label_BMS_State.Text = Utility.HexConverter.BytesToShortText(bytes.Reverse().ToArray());

            // BitArray numbers the bits from the low bit of the first byte: bit i is bit i mod 8
            // of byte i/8. So bit 12 is the 0x10 bit of the second byte.
            BitArray bits = new BitArray(bytes.Reverse().ToArray());

            // Bits that are not read here (6, 8 to 11, 18, 19, 24 to 30) have no check box.
            checkBox_StateFETDischarge.Checked = bits[0];
            checkBox_StateFETCharge.Checked = bits[1];
            checkBox_StatePredischarge.Checked = bits[2];
            checkBox_StatePrecharge.Checked = bits[3];
            checkBox_BatteryCharging.Checked = bits[4];
            checkBox_BatteryDischarging.Checked = bits[5];
            checkBox_BalancingActive.Checked = bits[7];
            checkBox_FunctionalStateFETCharge.Checked = bits[12];
            checkBox_FunctionalStateFETDischarge.Checked = bits[13];
            checkBox_SafetyStateFETCharge.Checked = bits[14];
            checkBox_SafetyStateFETDischarge.Checked = bits[15];
            checkBox_FunctionalStateFETPredischarge.Checked = bits[16];
            checkBox_SafetyStateFETPredischarge.Checked = bits[17];
            checkBox_CapacityLearningCycle.Checked = bits[20];
            checkBox_BatteryRelaxed.Checked = bits[21];
            checkBox_BatteryFullyDischarged.Checked = bits[22];
            checkBox_BatteryFullyCharged.Checked = bits[23];
            // Reading bit 31 needs at least four bytes. A shorter array throws here, and the
            // exception reaches the error message in Load.
            checkBox_FastChargeStateTimeout.Checked = bits[31];
        }

        /// <summary>
        /// Uses the same order restoration and bit numbering as Show_BMS_State. The highest bit
        /// read is 23, so at least three bytes are required. Bit 19, for example, is the 0x08 bit
        /// of the third byte.
        /// </summary>
        private void Show_Voltage_State(byte[] bytes)
        {
            label_VoltageState.Text = Utility.HexConverter.BytesToShortText(bytes.Reverse().ToArray());

            BitArray bits = new BitArray(bytes.Reverse().ToArray());

            // Paired bits put under and over conditions side by side, such as 10 and 11 for pack
            // output and 14 and 15 for battery. The pairs are not checked against each other, so
            // both boxes of a pair can be ticked.
            checkBox_ImplausibleVoltageCell.Checked = bits[2];
            checkBox_ImplausibleVoltageBattery.Checked = bits[3];
            checkBox_ShutdownvoltageCell.Checked = bits[6];
            checkBox_DeepvoltageCell.Checked = bits[7];
            checkBox_UndervoltagePackOut.Checked = bits[10];
            checkBox_OvervoltagePackOut.Checked = bits[11];
            checkBox_UndervoltageBattery.Checked = bits[14];
            checkBox_OvervoltageBattery.Checked = bits[15];
            checkBox_UndervoltageAFECell.Checked = bits[17];
            checkBox_Undervoltage2Cell.Checked = bits[18];
            checkBox_Undervoltage1Cell.Checked = bits[19];
            checkBox_OvervoltageAFECell.Checked = bits[21];
            checkBox_Overvoltage2Cell.Checked = bits[22];
            checkBox_Overvoltage1Cell.Checked = bits[23];
        }

        /// <summary>
        /// The highest bit read is 15, so two bytes are enough. Bits 8 to 11 all fall in the second
        /// byte: an original second byte of 0x0F ticks the AFE overcurrent box and all three
        /// discharge overcurrent tiers.
        /// </summary>
        private void Show_Current_State(byte[] bytes)
        {
            label_CurrentState.Text = Utility.HexConverter.BytesToShortText(bytes.Reverse().ToArray());

            BitArray bits = new BitArray(bytes.Reverse().ToArray());

            checkBox_ImplausibleCurrent.Checked = bits[3];
            checkBox_ShortcircuitDischargeAFE.Checked = bits[7];
            checkBox_OvercurrentDischargeAFE.Checked = bits[8];
            checkBox_OvercurrentDischarge3.Checked = bits[9];
            checkBox_OvercurrentDischarge2.Checked = bits[10];
            checkBox_OvercurrentDischarge1.Checked = bits[11];
            checkBox_OvercurrentCharge2.Checked = bits[14];
            checkBox_OvercurrentCharge1.Checked = bits[15];

        }

        /// <summary>
        /// Bits 22 and 23 are read, so at least three bytes are required. Each sensor has its under
        /// bit directly followed by its over bit, for example 2 and 3 for the shunt.
        /// </summary>
        private void Show_Temperature_State(byte[] bytes)
        {
            label_TemperatureState.Text = Utility.HexConverter.BytesToShortText(bytes.Reverse().ToArray());

            BitArray bits = new BitArray(bytes.Reverse().ToArray());

            checkBox_UndertemperatureShunt.Checked = bits[2];
            checkBox_OvertemperatureShunt.Checked = bits[3];
            checkBox_UndertemperatureMosfet.Checked = bits[4];
            checkBox_OvertemperatureMosfet.Checked = bits[5];
            checkBox_UndertemperatureAFE.Checked = bits[8];
            checkBox_OvertemperatureAFE.Checked = bits[9];
            checkBox_Undertemperature_uC.Checked = bits[10];
            checkBox_Overtemperature_uC.Checked = bits[11];
            checkBox_UndertemperatureCell.Checked = bits[14];
            checkBox_OvertemperatureCell.Checked = bits[15];
            checkBox_UndertemperatureDischargeCell.Checked = bits[18];
            checkBox_OvertemperatureDischargeCell.Checked = bits[19];
            checkBox_UndertemperatureChargeCell.Checked = bits[22];
            checkBox_OvertemperatureChargeCell.Checked = bits[23];

        }

        /// <summary>
        /// Bits 16 and 17 are read, so at least three bytes are required. Bits 12 and 13 are the
        /// 0x10 and 0x20 bits of the second byte, which mark the two supply failures.
        /// </summary>
        private void Show_Hardware_State(byte[] bytes)
        {
            label_HardwareState.Text = Utility.HexConverter.BytesToShortText(bytes.Reverse().ToArray());

            BitArray bits = new BitArray(bytes.Reverse().ToArray());

            checkBox_BadConnectionTemperature.Checked = bits[2];
            checkBox_BadConnectionCell.Checked = bits[3];
            checkBox_WrongCellcount.Checked = bits[7];
            checkBox_Supply3V3Failure.Checked = bits[12];
            checkBox_Supply5VFailure.Checked = bits[13];
            checkBox_CommunicationBQ769X0Fail.Checked = bits[16];
            checkBox_CommunicationLIS2DHFail.Checked = bits[17];
        }

        /// <summary>
        /// Treats the text as an integer count of tenths of a degree. Raw 253 shows as about 25.3,
        /// and raw -50 as -5. The double is formatted with the current culture, so the decimal
        /// separator follows the system settings.
        /// </summary>
        private void Display_Temperature(string value, ParameterRow row_gui)
        {
            int current = 0;

            if (int.TryParse(value, out current))
            {
                row_gui._Value = (0.1 * current).ToString();
            }
            else
            {
                // An empty string, or text with a decimal point such as "25.3", fails int.TryParse
                // and shows "???" instead of a number.
                row_gui._Value = "???";
            }
        }
    }
}
