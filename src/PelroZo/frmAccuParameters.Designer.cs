namespace PelroZo
{
    partial class frmAccuParameters
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetupParameterRow(System.ComponentModel.ComponentResourceManager resources, ParameterRow row, string rowName, string caption, string unit)
        {
            row._Name = caption;
            row._Unit = unit;
            row._Value = "";
            resources.ApplyResources(row, rowName);
            row.Name = rowName;
        }

        private void SetupStateCheckBox(System.ComponentModel.ComponentResourceManager resources, System.Windows.Forms.CheckBox box, string boxName)
        {
            resources.ApplyResources(box, boxName);
            box.Name = boxName;
            box.UseCompatibleTextRendering = true;
            box.UseVisualStyleBackColor = true;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAccuParameters));
            this.tabControl_Content = new System.Windows.Forms.TabControl();
            this.tabPage_Generally = new System.Windows.Forms.TabPage();
            this.groupBox_Capacity = new System.Windows.Forms.GroupBox();
            this.panel_Capacity2 = new System.Windows.Forms.Panel();
            this.panel_Capacity1 = new System.Windows.Forms.Panel();
            this.groupBox_Temperature = new System.Windows.Forms.GroupBox();
            this.groupBox_Current = new System.Windows.Forms.GroupBox();
            this.groupBox_Voltage = new System.Windows.Forms.GroupBox();
            this.tabPage_Counter = new System.Windows.Forms.TabPage();
            this.groupBox_Counter = new System.Windows.Forms.GroupBox();
            this.tabPage_Cell = new System.Windows.Forms.TabPage();
            this.dataGridView_Cell = new System.Windows.Forms.DataGridView();
            this.tabPage_Loads = new System.Windows.Forms.TabPage();
            this.groupBox_MaxTimeWihoutCharging = new System.Windows.Forms.GroupBox();
            this.groupBox_FourthLastCharging = new System.Windows.Forms.GroupBox();
            this.groupBox_PenultimateCharging = new System.Windows.Forms.GroupBox();
            this.groupBox_FifthLastCharging = new System.Windows.Forms.GroupBox();
            this.groupBox_ThirdLastCharging = new System.Windows.Forms.GroupBox();
            this.groupBox_LastCharging = new System.Windows.Forms.GroupBox();
            this.tabPage_States = new System.Windows.Forms.TabPage();
            this.groupBox_TemperatureState = new System.Windows.Forms.GroupBox();
            this.checkBox_UndertemperatureShunt = new System.Windows.Forms.CheckBox();
            this.checkBox_OvertemperatureShunt = new System.Windows.Forms.CheckBox();
            this.checkBox_UndertemperatureMosfet = new System.Windows.Forms.CheckBox();
            this.checkBox_OvertemperatureMosfet = new System.Windows.Forms.CheckBox();
            this.checkBox_UndertemperatureAFE = new System.Windows.Forms.CheckBox();
            this.checkBox_OvertemperatureAFE = new System.Windows.Forms.CheckBox();
            this.checkBox_Undertemperature_uC = new System.Windows.Forms.CheckBox();
            this.checkBox_Overtemperature_uC = new System.Windows.Forms.CheckBox();
            this.checkBox_UndertemperatureCell = new System.Windows.Forms.CheckBox();
            this.checkBox_OvertemperatureCell = new System.Windows.Forms.CheckBox();
            this.checkBox_UndertemperatureDischargeCell = new System.Windows.Forms.CheckBox();
            this.checkBox_OvertemperatureDischargeCell = new System.Windows.Forms.CheckBox();
            this.checkBox_UndertemperatureChargeCell = new System.Windows.Forms.CheckBox();
            this.checkBox_OvertemperatureChargeCell = new System.Windows.Forms.CheckBox();
            this.label_TemperatureState = new System.Windows.Forms.Label();
            this.groupBox_HardwareState = new System.Windows.Forms.GroupBox();
            this.checkBox_BadConnectionTemperature = new System.Windows.Forms.CheckBox();
            this.checkBox_BadConnectionCell = new System.Windows.Forms.CheckBox();
            this.checkBox_WrongCellcount = new System.Windows.Forms.CheckBox();
            this.checkBox_Supply3V3Failure = new System.Windows.Forms.CheckBox();
            this.checkBox_Supply5VFailure = new System.Windows.Forms.CheckBox();
            this.checkBox_CommunicationBQ769X0Fail = new System.Windows.Forms.CheckBox();
            this.checkBox_CommunicationLIS2DHFail = new System.Windows.Forms.CheckBox();
            this.label_HardwareState = new System.Windows.Forms.Label();
            this.groupBox_CurrentState = new System.Windows.Forms.GroupBox();
            this.checkBox_ImplausibleCurrent = new System.Windows.Forms.CheckBox();
            this.checkBox_ShortcircuitDischargeAFE = new System.Windows.Forms.CheckBox();
            this.checkBox_OvercurrentDischargeAFE = new System.Windows.Forms.CheckBox();
            this.checkBox_OvercurrentDischarge3 = new System.Windows.Forms.CheckBox();
            this.checkBox_OvercurrentDischarge2 = new System.Windows.Forms.CheckBox();
            this.checkBox_OvercurrentDischarge1 = new System.Windows.Forms.CheckBox();
            this.checkBox_OvercurrentCharge2 = new System.Windows.Forms.CheckBox();
            this.checkBox_OvercurrentCharge1 = new System.Windows.Forms.CheckBox();
            this.label_CurrentState = new System.Windows.Forms.Label();
            this.groupBox_VoltageState = new System.Windows.Forms.GroupBox();
            this.checkBox_ImplausibleVoltageCell = new System.Windows.Forms.CheckBox();
            this.checkBox_ImplausibleVoltageBattery = new System.Windows.Forms.CheckBox();
            this.checkBox_ShutdownvoltageCell = new System.Windows.Forms.CheckBox();
            this.checkBox_DeepvoltageCell = new System.Windows.Forms.CheckBox();
            this.checkBox_UndervoltagePackOut = new System.Windows.Forms.CheckBox();
            this.checkBox_OvervoltagePackOut = new System.Windows.Forms.CheckBox();
            this.checkBox_UndervoltageBattery = new System.Windows.Forms.CheckBox();
            this.checkBox_OvervoltageBattery = new System.Windows.Forms.CheckBox();
            this.checkBox_UndervoltageAFECell = new System.Windows.Forms.CheckBox();
            this.checkBox_Undervoltage2Cell = new System.Windows.Forms.CheckBox();
            this.checkBox_Undervoltage1Cell = new System.Windows.Forms.CheckBox();
            this.checkBox_OvervoltageAFECell = new System.Windows.Forms.CheckBox();
            this.checkBox_Overvoltage2Cell = new System.Windows.Forms.CheckBox();
            this.checkBox_Overvoltage1Cell = new System.Windows.Forms.CheckBox();
            this.label_VoltageState = new System.Windows.Forms.Label();
            this.groupBox_BMS_State = new System.Windows.Forms.GroupBox();
            this.checkBox_StateFETDischarge = new System.Windows.Forms.CheckBox();
            this.checkBox_StateFETCharge = new System.Windows.Forms.CheckBox();
            this.checkBox_StatePredischarge = new System.Windows.Forms.CheckBox();
            this.checkBox_StatePrecharge = new System.Windows.Forms.CheckBox();
            this.checkBox_BatteryCharging = new System.Windows.Forms.CheckBox();
            this.checkBox_BatteryDischarging = new System.Windows.Forms.CheckBox();
            this.checkBox_BalancingActive = new System.Windows.Forms.CheckBox();
            this.checkBox_FunctionalStateFETCharge = new System.Windows.Forms.CheckBox();
            this.checkBox_FunctionalStateFETDischarge = new System.Windows.Forms.CheckBox();
            this.checkBox_SafetyStateFETCharge = new System.Windows.Forms.CheckBox();
            this.checkBox_SafetyStateFETDischarge = new System.Windows.Forms.CheckBox();
            this.checkBox_FunctionalStateFETPredischarge = new System.Windows.Forms.CheckBox();
            this.checkBox_SafetyStateFETPredischarge = new System.Windows.Forms.CheckBox();
            this.checkBox_CapacityLearningCycle = new System.Windows.Forms.CheckBox();
            this.checkBox_BatteryRelaxed = new System.Windows.Forms.CheckBox();
            this.checkBox_BatteryFullyDischarged = new System.Windows.Forms.CheckBox();
            this.checkBox_BatteryFullyCharged = new System.Windows.Forms.CheckBox();
            this.checkBox_FastChargeStateTimeout = new System.Windows.Forms.CheckBox();
            this.label_BMS_State = new System.Windows.Forms.Label();
            this.tabPage_Other = new System.Windows.Forms.TabPage();
            this.panel_Others3 = new System.Windows.Forms.Panel();
            this.checkBox_BeeperAvailable = new System.Windows.Forms.CheckBox();
            this.checkBox_CAN_ResistoreAvailable = new System.Windows.Forms.CheckBox();
            this.checkBox_PressureSensorAvailable = new System.Windows.Forms.CheckBox();
            this.checkBox_HumiditySensorAvailable = new System.Windows.Forms.CheckBox();
            this.panel_Others2 = new System.Windows.Forms.Panel();
            this.panel_Others1 = new System.Windows.Forms.Panel();
            this.label_SelectedWarningSeconds = new System.Windows.Forms.Label();
            this.label_SelectedWarning = new System.Windows.Forms.Label();
            this.comboBox_WarningNumber = new System.Windows.Forms.ComboBox();
            this.label_WarningCounter = new System.Windows.Forms.Label();
            this.label_WarningTitle = new System.Windows.Forms.Label();
            this.label_SelectedErrorSeconds = new System.Windows.Forms.Label();
            this.label_SelectedError = new System.Windows.Forms.Label();
            this.comboBox_ErrorNumber = new System.Windows.Forms.ComboBox();
            this.label_ErrorCounter = new System.Windows.Forms.Label();
            this.label_ErrorTitle = new System.Windows.Forms.Label();
            this.parameterRow_AbsoluteSoC = new ParameterRow();
            this.parameterRow_RelativeSoC = new ParameterRow();
            this.parameterRow_FullChargeCapacity = new ParameterRow();
            this.parameterRow_FullAvailableCapacity = new ParameterRow();
            this.parameterRow_ChargeFastPeriod = new ParameterRow();
            this.parameterRow_ChargeFastMaxCapacity = new ParameterRow();
            this.parameterRow_ChargeFastCapacity = new ParameterRow();
            this.parameterRow_MaxChargePercentage = new ParameterRow();
            this.parameterRow_Design_Capacity = new ParameterRow();
            this.parameterRow_OverLifetimeDischargedCapacity = new ParameterRow();
            this.parameterRow_OverLifetimeChargeOutputCapacity = new ParameterRow();
            this.parameterRow_OverLifetimeChargeInputCapacity = new ParameterRow();
            this.parameterRow_TemperatureBoard_PressureIC = new ParameterRow();
            this.parameterRow_TemperatureBoard_HumidityIC = new ParameterRow();
            this.parameterRow_TemperatureBoard_AccelerometerIC = new ParameterRow();
            this.parameterRow_TemperatureBoard_uC = new ParameterRow();
            this.parameterRow_TemperatureBoard_BQ = new ParameterRow();
            this.parameterRow_TemperatureShunt = new ParameterRow();
            this.parameterRow_OverLiftetimeMaximumTemperatureMOSFET = new ParameterRow();
            this.parameterRow_TemperatureMOSFETPosition2 = new ParameterRow();
            this.parameterRow_TemperatureMOSFETPosition1 = new ParameterRow();
            this.parameterRow_TemperatureCellPosition4 = new ParameterRow();
            this.parameterRow_TemperatureCellPosition3 = new ParameterRow();
            this.parameterRow_TemperatureCellPosition2 = new ParameterRow();
            this.parameterRow_TemperatureCellPosition1 = new ParameterRow();
            this.parameterRow_MinTemperatureOfAkkupack = new ParameterRow();
            this.parameterRow_MaxTemperatureOfAkkupack = new ParameterRow();
            this.parameterRow_MaximumMeasuredDischargeCurrent = new ParameterRow();
            this.parameterRow_MaximumMeasuredChargeCurrent = new ParameterRow();
            this.parameterRow_ChargeCurrentMax = new ParameterRow();
            this.parameterRow_ChargeCurrentFast = new ParameterRow();
            this.parameterRow_Current_Average = new ParameterRow();
            this.parameterRow_Current_uC = new ParameterRow();
            this.parameterRow_Cutrrent_BQ = new ParameterRow();
            this.parameterRow_MaxOutputCurrent = new ParameterRow();
            this.parameterRow_MaxInputCurrent = new ParameterRow();
            this.parameterRow_SupplyVoltage_5V = new ParameterRow();
            this.parameterRow_SupplyVoltage_3V3 = new ParameterRow();
            this.parameterRow_ReferenceVoltage = new ParameterRow();
            this.parameterRow_PackVoltage = new ParameterRow();
            this.parameterRow_SourceVoltage = new ParameterRow();
            this.parameterRow_FuseVoltage = new ParameterRow();
            this.parameterRow_BatteryVoltage_UC = new ParameterRow();
            this.parameterRow_BatteryVoltage_BQ = new ParameterRow();
            this.parameterRow_DesignVoltage = new ParameterRow();
            this.parameterRow_MinVoltage = new ParameterRow();
            this.parameterRow_MaxVoltage = new ParameterRow();
            this.parameterRow_CountOvertempMOSFET = new ParameterRow();
            this.parameterRow_CountUndertempCellDischarge = new ParameterRow();
            this.parameterRow_CountUndertempCellCharge = new ParameterRow();
            this.parameterRow_CountOvertempCellDischarge = new ParameterRow();
            this.parameterRow_CountOvertempCellCharge = new ParameterRow();
            this.parameterRow_CountPrechargeAborted = new ParameterRow();
            this.parameterRow_CountShortsircuit = new ParameterRow();
            this.parameterRow_CountOvercurrentDischargerTier3 = new ParameterRow();
            this.parameterRow_CountOvercurrentDischargerTier2 = new ParameterRow();
            this.parameterRow_CountOvercurrentDischargerTier1 = new ParameterRow();
            this.parameterRow_CounterOvercurrentCharge = new ParameterRow();
            this.parameterRow_CountUndervoltageBattery = new ParameterRow();
            this.parameterRow_CountOvervoltageBattery = new ParameterRow();
            this.parameterRow_CountUndervoltageCell = new ParameterRow();
            this.parameterRow_CountOvervoltageCell = new ParameterRow();
            this.parameterRow_EndCapacity_MaxTimeWihoutCharging = new ParameterRow();
            this.parameterRow_EndTemperature_MaxTimeWihoutCharging = new ParameterRow();
            this.parameterRow_EndTimestamp_MaxTimeWihoutCharging = new ParameterRow();
            this.parameterRow_StartCapacity_MaxTimeWihoutCharging = new ParameterRow();
            this.parameterRow_StartTemperature_MaxTimeWihoutCharging = new ParameterRow();
            this.parameterRow_BeginTimestamp_MaxTimeWihoutCharging = new ParameterRow();
            this.parameterRow_EndCapacity_FourthLastCharging = new ParameterRow();
            this.parameterRow_EndTemperature_FourthLastCharging = new ParameterRow();
            this.parameterRow_EndTimestamp_FourthLastCharging = new ParameterRow();
            this.parameterRow_StartCapacity_FourthLastCharging = new ParameterRow();
            this.parameterRow_StartTemperature_FourthLastCharging = new ParameterRow();
            this.parameterRow_BeginTimestamp_FourthLastCharging = new ParameterRow();
            this.parameterRow_EndCapacity_PenultimateCharging = new ParameterRow();
            this.parameterRow_EndTemperature_PenultimateCharging = new ParameterRow();
            this.parameterRow_EndTimestamp_PenultimateCharging = new ParameterRow();
            this.parameterRow_StartCapacity_PenultimateCharging = new ParameterRow();
            this.parameterRow_StartTemperature_PenultimateCharging = new ParameterRow();
            this.parameterRow_BeginTimestamp_PenultimateCharging = new ParameterRow();
            this.parameterRow_EndCapacity_FifthLastCharging = new ParameterRow();
            this.parameterRow_EndTemperature_FifthLastCharging = new ParameterRow();
            this.parameterRow_EndTimestamp_FifthLastCharging = new ParameterRow();
            this.parameterRow_StartCapacity_FifthLastCharging = new ParameterRow();
            this.parameterRow_StartTemperature_FifthLastCharging = new ParameterRow();
            this.parameterRow_BeginTimestamp_FifthLastCharging = new ParameterRow();
            this.parameterRow_EndCapacity_ThirdLastCharging = new ParameterRow();
            this.parameterRow_EndTemperature_ThirdLastCharging = new ParameterRow();
            this.parameterRow_EndTimestamp_ThirdLastCharging = new ParameterRow();
            this.parameterRow_StartCapacity_ThirdLastCharging = new ParameterRow();
            this.parameterRow_StartTemperature_ThirdLastCharging = new ParameterRow();
            this.parameterRow_BeginTimestamp_ThirdLastCharging = new ParameterRow();
            this.parameterRow_EndCapacity_LastCharging = new ParameterRow();
            this.parameterRow_EndTemperature_LastCharging = new ParameterRow();
            this.parameterRow_EndTimestamp_LastCharging = new ParameterRow();
            this.parameterRow_StartCapacity_LastCharging = new ParameterRow();
            this.parameterRow_StartTemperature_LastCharging = new ParameterRow();
            this.parameterRow_BeginTimestamp_LastCharging = new ParameterRow();
            this.parameterRow_DisplayBootloaderSoftwareVersion = new ParameterRow();
            this.parameterRow_DisplaySoftwareVersion = new ParameterRow();
            this.parameterRow_DisplayHardwareVersion = new ParameterRow();
            this.parameterRow_BMS_BootloaderSoftwareVersion = new ParameterRow();
            this.parameterRow_BMS_SoftwareVersion = new ParameterRow();
            this.parameterRow_BMS_HardwareVersion = new ParameterRow();
            this.parameterRow_Humidity = new ParameterRow();
            this.parameterRow_Pressure = new ParameterRow();
            this.parameterRow_MaxAcceleration = new ParameterRow();
            this.parameterRow_Timestamp = new ParameterRow();
            this.parameterRow_BMS_SerialNumber = new ParameterRow();
            this.parameterRow_CellType = new ParameterRow();
            this.parameterRow_ProductionLocation = new ParameterRow();
            this.parameterRow_Manufacturer = new ParameterRow();
            this.parameterRow_SerialNumber = new ParameterRow();
            this.parameterRow_SOH = new ParameterRow();
            this.tabControl_Content.SuspendLayout();
            this.tabPage_Generally.SuspendLayout();
            this.groupBox_Capacity.SuspendLayout();
            this.panel_Capacity2.SuspendLayout();
            this.panel_Capacity1.SuspendLayout();
            this.groupBox_Temperature.SuspendLayout();
            this.groupBox_Current.SuspendLayout();
            this.groupBox_Voltage.SuspendLayout();
            this.tabPage_Counter.SuspendLayout();
            this.groupBox_Counter.SuspendLayout();
            this.tabPage_Cell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Cell)).BeginInit();
            this.tabPage_Loads.SuspendLayout();
            this.groupBox_MaxTimeWihoutCharging.SuspendLayout();
            this.groupBox_FourthLastCharging.SuspendLayout();
            this.groupBox_PenultimateCharging.SuspendLayout();
            this.groupBox_FifthLastCharging.SuspendLayout();
            this.groupBox_ThirdLastCharging.SuspendLayout();
            this.groupBox_LastCharging.SuspendLayout();
            this.tabPage_States.SuspendLayout();
            this.groupBox_TemperatureState.SuspendLayout();
            this.groupBox_HardwareState.SuspendLayout();
            this.groupBox_CurrentState.SuspendLayout();
            this.groupBox_VoltageState.SuspendLayout();
            this.groupBox_BMS_State.SuspendLayout();
            this.tabPage_Other.SuspendLayout();
            this.panel_Others3.SuspendLayout();
            this.panel_Others2.SuspendLayout();
            this.panel_Others1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Content
            // 
            this.tabControl_Content.Controls.Add(this.tabPage_Generally);
            this.tabControl_Content.Controls.Add(this.tabPage_Counter);
            this.tabControl_Content.Controls.Add(this.tabPage_Cell);
            this.tabControl_Content.Controls.Add(this.tabPage_Loads);
            this.tabControl_Content.Controls.Add(this.tabPage_States);
            this.tabControl_Content.Controls.Add(this.tabPage_Other);
            resources.ApplyResources(this.tabControl_Content, "tabControl_Content");
            this.tabControl_Content.Name = "tabControl_Content";
            this.tabControl_Content.SelectedIndex = 0;
            // 
            // tabPage_Generally
            // 
            this.tabPage_Generally.Controls.Add(this.groupBox_Capacity);
            this.tabPage_Generally.Controls.Add(this.groupBox_Temperature);
            this.tabPage_Generally.Controls.Add(this.groupBox_Current);
            this.tabPage_Generally.Controls.Add(this.groupBox_Voltage);
            resources.ApplyResources(this.tabPage_Generally, "tabPage_Generally");
            this.tabPage_Generally.Name = "tabPage_Generally";
            this.tabPage_Generally.UseVisualStyleBackColor = true;
            // 
            // groupBox_Capacity
            // 
            this.groupBox_Capacity.Controls.Add(this.panel_Capacity2);
            this.groupBox_Capacity.Controls.Add(this.panel_Capacity1);
            resources.ApplyResources(this.groupBox_Capacity, "groupBox_Capacity");
            this.groupBox_Capacity.Name = "groupBox_Capacity";
            this.groupBox_Capacity.TabStop = false;
            // 
            // panel_Capacity2
            // 
            this.panel_Capacity2.Controls.Add(this.parameterRow_AbsoluteSoC);
            this.panel_Capacity2.Controls.Add(this.parameterRow_RelativeSoC);
            this.panel_Capacity2.Controls.Add(this.parameterRow_FullChargeCapacity);
            this.panel_Capacity2.Controls.Add(this.parameterRow_FullAvailableCapacity);
            this.panel_Capacity2.Controls.Add(this.parameterRow_ChargeFastPeriod);
            this.panel_Capacity2.Controls.Add(this.parameterRow_ChargeFastMaxCapacity);
            resources.ApplyResources(this.panel_Capacity2, "panel_Capacity2");
            this.panel_Capacity2.Name = "panel_Capacity2";
            // 
            // panel_Capacity1
            // 
            this.panel_Capacity1.Controls.Add(this.parameterRow_ChargeFastCapacity);
            this.panel_Capacity1.Controls.Add(this.parameterRow_MaxChargePercentage);
            this.panel_Capacity1.Controls.Add(this.parameterRow_Design_Capacity);
            this.panel_Capacity1.Controls.Add(this.parameterRow_OverLifetimeDischargedCapacity);
            this.panel_Capacity1.Controls.Add(this.parameterRow_OverLifetimeChargeOutputCapacity);
            this.panel_Capacity1.Controls.Add(this.parameterRow_OverLifetimeChargeInputCapacity);
            resources.ApplyResources(this.panel_Capacity1, "panel_Capacity1");
            this.panel_Capacity1.Name = "panel_Capacity1";
            // 
            // groupBox_Temperature
            // 
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureBoard_PressureIC);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureBoard_HumidityIC);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureBoard_AccelerometerIC);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureBoard_uC);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureBoard_BQ);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureShunt);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_OverLiftetimeMaximumTemperatureMOSFET);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureMOSFETPosition2);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureMOSFETPosition1);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureCellPosition4);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureCellPosition3);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureCellPosition2);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_TemperatureCellPosition1);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_MinTemperatureOfAkkupack);
            this.groupBox_Temperature.Controls.Add(this.parameterRow_MaxTemperatureOfAkkupack);
            resources.ApplyResources(this.groupBox_Temperature, "groupBox_Temperature");
            this.groupBox_Temperature.Name = "groupBox_Temperature";
            this.groupBox_Temperature.TabStop = false;
            // 
            // groupBox_Current
            // 
            this.groupBox_Current.Controls.Add(this.parameterRow_MaximumMeasuredDischargeCurrent);
            this.groupBox_Current.Controls.Add(this.parameterRow_MaximumMeasuredChargeCurrent);
            this.groupBox_Current.Controls.Add(this.parameterRow_ChargeCurrentMax);
            this.groupBox_Current.Controls.Add(this.parameterRow_ChargeCurrentFast);
            this.groupBox_Current.Controls.Add(this.parameterRow_Current_Average);
            this.groupBox_Current.Controls.Add(this.parameterRow_Current_uC);
            this.groupBox_Current.Controls.Add(this.parameterRow_Cutrrent_BQ);
            this.groupBox_Current.Controls.Add(this.parameterRow_MaxOutputCurrent);
            this.groupBox_Current.Controls.Add(this.parameterRow_MaxInputCurrent);
            resources.ApplyResources(this.groupBox_Current, "groupBox_Current");
            this.groupBox_Current.Name = "groupBox_Current";
            this.groupBox_Current.TabStop = false;
            // 
            // groupBox_Voltage
            // 
            this.groupBox_Voltage.Controls.Add(this.parameterRow_SupplyVoltage_5V);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_SupplyVoltage_3V3);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_ReferenceVoltage);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_PackVoltage);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_SourceVoltage);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_FuseVoltage);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_BatteryVoltage_UC);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_BatteryVoltage_BQ);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_DesignVoltage);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_MinVoltage);
            this.groupBox_Voltage.Controls.Add(this.parameterRow_MaxVoltage);
            resources.ApplyResources(this.groupBox_Voltage, "groupBox_Voltage");
            this.groupBox_Voltage.Name = "groupBox_Voltage";
            this.groupBox_Voltage.TabStop = false;
            // 
            // tabPage_Counter
            // 
            this.tabPage_Counter.Controls.Add(this.groupBox_Counter);
            resources.ApplyResources(this.tabPage_Counter, "tabPage_Counter");
            this.tabPage_Counter.Name = "tabPage_Counter";
            this.tabPage_Counter.UseVisualStyleBackColor = true;
            // 
            // groupBox_Counter
            // 
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountOvertempMOSFET);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountUndertempCellDischarge);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountUndertempCellCharge);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountOvertempCellDischarge);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountOvertempCellCharge);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountPrechargeAborted);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountShortsircuit);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountOvercurrentDischargerTier3);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountOvercurrentDischargerTier2);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountOvercurrentDischargerTier1);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CounterOvercurrentCharge);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountUndervoltageBattery);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountOvervoltageBattery);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountUndervoltageCell);
            this.groupBox_Counter.Controls.Add(this.parameterRow_CountOvervoltageCell);
            resources.ApplyResources(this.groupBox_Counter, "groupBox_Counter");
            this.groupBox_Counter.Name = "groupBox_Counter";
            this.groupBox_Counter.TabStop = false;
            // 
            // tabPage_Cell
            // 
            this.tabPage_Cell.Controls.Add(this.dataGridView_Cell);
            resources.ApplyResources(this.tabPage_Cell, "tabPage_Cell");
            this.tabPage_Cell.Name = "tabPage_Cell";
            this.tabPage_Cell.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Cell
            // 
            this.dataGridView_Cell.AllowUserToAddRows = false;
            this.dataGridView_Cell.AllowUserToDeleteRows = false;
            this.dataGridView_Cell.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_Cell, "dataGridView_Cell");
            this.dataGridView_Cell.Name = "dataGridView_Cell";
            this.dataGridView_Cell.RowTemplate.Height = 24;
            // 
            // tabPage_Loads
            // 
            this.tabPage_Loads.Controls.Add(this.groupBox_MaxTimeWihoutCharging);
            this.tabPage_Loads.Controls.Add(this.groupBox_FourthLastCharging);
            this.tabPage_Loads.Controls.Add(this.groupBox_PenultimateCharging);
            this.tabPage_Loads.Controls.Add(this.groupBox_FifthLastCharging);
            this.tabPage_Loads.Controls.Add(this.groupBox_ThirdLastCharging);
            this.tabPage_Loads.Controls.Add(this.groupBox_LastCharging);
            resources.ApplyResources(this.tabPage_Loads, "tabPage_Loads");
            this.tabPage_Loads.Name = "tabPage_Loads";
            this.tabPage_Loads.UseVisualStyleBackColor = true;
            // 
            // groupBox_MaxTimeWihoutCharging
            // 
            this.groupBox_MaxTimeWihoutCharging.Controls.Add(this.parameterRow_EndCapacity_MaxTimeWihoutCharging);
            this.groupBox_MaxTimeWihoutCharging.Controls.Add(this.parameterRow_EndTemperature_MaxTimeWihoutCharging);
            this.groupBox_MaxTimeWihoutCharging.Controls.Add(this.parameterRow_EndTimestamp_MaxTimeWihoutCharging);
            this.groupBox_MaxTimeWihoutCharging.Controls.Add(this.parameterRow_StartCapacity_MaxTimeWihoutCharging);
            this.groupBox_MaxTimeWihoutCharging.Controls.Add(this.parameterRow_StartTemperature_MaxTimeWihoutCharging);
            this.groupBox_MaxTimeWihoutCharging.Controls.Add(this.parameterRow_BeginTimestamp_MaxTimeWihoutCharging);
            resources.ApplyResources(this.groupBox_MaxTimeWihoutCharging, "groupBox_MaxTimeWihoutCharging");
            this.groupBox_MaxTimeWihoutCharging.Name = "groupBox_MaxTimeWihoutCharging";
            this.groupBox_MaxTimeWihoutCharging.TabStop = false;
            // 
            // groupBox_FourthLastCharging
            // 
            this.groupBox_FourthLastCharging.Controls.Add(this.parameterRow_EndCapacity_FourthLastCharging);
            this.groupBox_FourthLastCharging.Controls.Add(this.parameterRow_EndTemperature_FourthLastCharging);
            this.groupBox_FourthLastCharging.Controls.Add(this.parameterRow_EndTimestamp_FourthLastCharging);
            this.groupBox_FourthLastCharging.Controls.Add(this.parameterRow_StartCapacity_FourthLastCharging);
            this.groupBox_FourthLastCharging.Controls.Add(this.parameterRow_StartTemperature_FourthLastCharging);
            this.groupBox_FourthLastCharging.Controls.Add(this.parameterRow_BeginTimestamp_FourthLastCharging);
            resources.ApplyResources(this.groupBox_FourthLastCharging, "groupBox_FourthLastCharging");
            this.groupBox_FourthLastCharging.Name = "groupBox_FourthLastCharging";
            this.groupBox_FourthLastCharging.TabStop = false;
            // 
            // groupBox_PenultimateCharging
            // 
            this.groupBox_PenultimateCharging.Controls.Add(this.parameterRow_EndCapacity_PenultimateCharging);
            this.groupBox_PenultimateCharging.Controls.Add(this.parameterRow_EndTemperature_PenultimateCharging);
            this.groupBox_PenultimateCharging.Controls.Add(this.parameterRow_EndTimestamp_PenultimateCharging);
            this.groupBox_PenultimateCharging.Controls.Add(this.parameterRow_StartCapacity_PenultimateCharging);
            this.groupBox_PenultimateCharging.Controls.Add(this.parameterRow_StartTemperature_PenultimateCharging);
            this.groupBox_PenultimateCharging.Controls.Add(this.parameterRow_BeginTimestamp_PenultimateCharging);
            resources.ApplyResources(this.groupBox_PenultimateCharging, "groupBox_PenultimateCharging");
            this.groupBox_PenultimateCharging.Name = "groupBox_PenultimateCharging";
            this.groupBox_PenultimateCharging.TabStop = false;
            // 
            // groupBox_FifthLastCharging
            // 
            this.groupBox_FifthLastCharging.Controls.Add(this.parameterRow_EndCapacity_FifthLastCharging);
            this.groupBox_FifthLastCharging.Controls.Add(this.parameterRow_EndTemperature_FifthLastCharging);
            this.groupBox_FifthLastCharging.Controls.Add(this.parameterRow_EndTimestamp_FifthLastCharging);
            this.groupBox_FifthLastCharging.Controls.Add(this.parameterRow_StartCapacity_FifthLastCharging);
            this.groupBox_FifthLastCharging.Controls.Add(this.parameterRow_StartTemperature_FifthLastCharging);
            this.groupBox_FifthLastCharging.Controls.Add(this.parameterRow_BeginTimestamp_FifthLastCharging);
            resources.ApplyResources(this.groupBox_FifthLastCharging, "groupBox_FifthLastCharging");
            this.groupBox_FifthLastCharging.Name = "groupBox_FifthLastCharging";
            this.groupBox_FifthLastCharging.TabStop = false;
            // 
            // groupBox_ThirdLastCharging
            // 
            this.groupBox_ThirdLastCharging.Controls.Add(this.parameterRow_EndCapacity_ThirdLastCharging);
            this.groupBox_ThirdLastCharging.Controls.Add(this.parameterRow_EndTemperature_ThirdLastCharging);
            this.groupBox_ThirdLastCharging.Controls.Add(this.parameterRow_EndTimestamp_ThirdLastCharging);
            this.groupBox_ThirdLastCharging.Controls.Add(this.parameterRow_StartCapacity_ThirdLastCharging);
            this.groupBox_ThirdLastCharging.Controls.Add(this.parameterRow_StartTemperature_ThirdLastCharging);
            this.groupBox_ThirdLastCharging.Controls.Add(this.parameterRow_BeginTimestamp_ThirdLastCharging);
            resources.ApplyResources(this.groupBox_ThirdLastCharging, "groupBox_ThirdLastCharging");
            this.groupBox_ThirdLastCharging.Name = "groupBox_ThirdLastCharging";
            this.groupBox_ThirdLastCharging.TabStop = false;
            // 
            // groupBox_LastCharging
            // 
            this.groupBox_LastCharging.Controls.Add(this.parameterRow_EndCapacity_LastCharging);
            this.groupBox_LastCharging.Controls.Add(this.parameterRow_EndTemperature_LastCharging);
            this.groupBox_LastCharging.Controls.Add(this.parameterRow_EndTimestamp_LastCharging);
            this.groupBox_LastCharging.Controls.Add(this.parameterRow_StartCapacity_LastCharging);
            this.groupBox_LastCharging.Controls.Add(this.parameterRow_StartTemperature_LastCharging);
            this.groupBox_LastCharging.Controls.Add(this.parameterRow_BeginTimestamp_LastCharging);
            resources.ApplyResources(this.groupBox_LastCharging, "groupBox_LastCharging");
            this.groupBox_LastCharging.Name = "groupBox_LastCharging";
            this.groupBox_LastCharging.TabStop = false;
            // 
            // tabPage_States
            // 
            this.tabPage_States.Controls.Add(this.groupBox_TemperatureState);
            this.tabPage_States.Controls.Add(this.groupBox_HardwareState);
            this.tabPage_States.Controls.Add(this.groupBox_CurrentState);
            this.tabPage_States.Controls.Add(this.groupBox_VoltageState);
            this.tabPage_States.Controls.Add(this.groupBox_BMS_State);
            resources.ApplyResources(this.tabPage_States, "tabPage_States");
            this.tabPage_States.Name = "tabPage_States";
            this.tabPage_States.UseVisualStyleBackColor = true;
            // 
            // groupBox_TemperatureState
            // 
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_UndertemperatureShunt);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_OvertemperatureShunt);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_UndertemperatureMosfet);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_OvertemperatureMosfet);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_UndertemperatureAFE);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_OvertemperatureAFE);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_Undertemperature_uC);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_Overtemperature_uC);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_UndertemperatureCell);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_OvertemperatureCell);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_UndertemperatureDischargeCell);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_OvertemperatureDischargeCell);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_UndertemperatureChargeCell);
            this.groupBox_TemperatureState.Controls.Add(this.checkBox_OvertemperatureChargeCell);
            this.groupBox_TemperatureState.Controls.Add(this.label_TemperatureState);
            resources.ApplyResources(this.groupBox_TemperatureState, "groupBox_TemperatureState");
            this.groupBox_TemperatureState.Name = "groupBox_TemperatureState";
            this.groupBox_TemperatureState.TabStop = false;
            SetupStateCheckBox(resources, this.checkBox_UndertemperatureShunt, "checkBox_UndertemperatureShunt");
            SetupStateCheckBox(resources, this.checkBox_OvertemperatureShunt, "checkBox_OvertemperatureShunt");
            SetupStateCheckBox(resources, this.checkBox_UndertemperatureMosfet, "checkBox_UndertemperatureMosfet");
            SetupStateCheckBox(resources, this.checkBox_OvertemperatureMosfet, "checkBox_OvertemperatureMosfet");
            SetupStateCheckBox(resources, this.checkBox_UndertemperatureAFE, "checkBox_UndertemperatureAFE");
            SetupStateCheckBox(resources, this.checkBox_OvertemperatureAFE, "checkBox_OvertemperatureAFE");
            SetupStateCheckBox(resources, this.checkBox_Undertemperature_uC, "checkBox_Undertemperature_uC");
            SetupStateCheckBox(resources, this.checkBox_Overtemperature_uC, "checkBox_Overtemperature_uC");
            SetupStateCheckBox(resources, this.checkBox_UndertemperatureCell, "checkBox_UndertemperatureCell");
            SetupStateCheckBox(resources, this.checkBox_OvertemperatureCell, "checkBox_OvertemperatureCell");
            SetupStateCheckBox(resources, this.checkBox_UndertemperatureDischargeCell, "checkBox_UndertemperatureDischargeCell");
            SetupStateCheckBox(resources, this.checkBox_OvertemperatureDischargeCell, "checkBox_OvertemperatureDischargeCell");
            SetupStateCheckBox(resources, this.checkBox_UndertemperatureChargeCell, "checkBox_UndertemperatureChargeCell");
            SetupStateCheckBox(resources, this.checkBox_OvertemperatureChargeCell, "checkBox_OvertemperatureChargeCell");
            this.label_TemperatureState.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_TemperatureState, "label_TemperatureState");
            this.label_TemperatureState.Name = "label_TemperatureState";
            // 
            // groupBox_HardwareState
            // 
            this.groupBox_HardwareState.Controls.Add(this.checkBox_BadConnectionTemperature);
            this.groupBox_HardwareState.Controls.Add(this.checkBox_BadConnectionCell);
            this.groupBox_HardwareState.Controls.Add(this.checkBox_WrongCellcount);
            this.groupBox_HardwareState.Controls.Add(this.checkBox_Supply3V3Failure);
            this.groupBox_HardwareState.Controls.Add(this.checkBox_Supply5VFailure);
            this.groupBox_HardwareState.Controls.Add(this.checkBox_CommunicationBQ769X0Fail);
            this.groupBox_HardwareState.Controls.Add(this.checkBox_CommunicationLIS2DHFail);
            this.groupBox_HardwareState.Controls.Add(this.label_HardwareState);
            resources.ApplyResources(this.groupBox_HardwareState, "groupBox_HardwareState");
            this.groupBox_HardwareState.Name = "groupBox_HardwareState";
            this.groupBox_HardwareState.TabStop = false;
            SetupStateCheckBox(resources, this.checkBox_BadConnectionTemperature, "checkBox_BadConnectionTemperature");
            SetupStateCheckBox(resources, this.checkBox_BadConnectionCell, "checkBox_BadConnectionCell");
            SetupStateCheckBox(resources, this.checkBox_WrongCellcount, "checkBox_WrongCellcount");
            SetupStateCheckBox(resources, this.checkBox_Supply3V3Failure, "checkBox_Supply3V3Failure");
            SetupStateCheckBox(resources, this.checkBox_Supply5VFailure, "checkBox_Supply5VFailure");
            SetupStateCheckBox(resources, this.checkBox_CommunicationBQ769X0Fail, "checkBox_CommunicationBQ769X0Fail");
            SetupStateCheckBox(resources, this.checkBox_CommunicationLIS2DHFail, "checkBox_CommunicationLIS2DHFail");
            this.label_HardwareState.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_HardwareState, "label_HardwareState");
            this.label_HardwareState.Name = "label_HardwareState";
            // 
            // groupBox_CurrentState
            // 
            this.groupBox_CurrentState.Controls.Add(this.checkBox_ImplausibleCurrent);
            this.groupBox_CurrentState.Controls.Add(this.checkBox_ShortcircuitDischargeAFE);
            this.groupBox_CurrentState.Controls.Add(this.checkBox_OvercurrentDischargeAFE);
            this.groupBox_CurrentState.Controls.Add(this.checkBox_OvercurrentDischarge3);
            this.groupBox_CurrentState.Controls.Add(this.checkBox_OvercurrentDischarge2);
            this.groupBox_CurrentState.Controls.Add(this.checkBox_OvercurrentDischarge1);
            this.groupBox_CurrentState.Controls.Add(this.checkBox_OvercurrentCharge2);
            this.groupBox_CurrentState.Controls.Add(this.checkBox_OvercurrentCharge1);
            this.groupBox_CurrentState.Controls.Add(this.label_CurrentState);
            resources.ApplyResources(this.groupBox_CurrentState, "groupBox_CurrentState");
            this.groupBox_CurrentState.Name = "groupBox_CurrentState";
            this.groupBox_CurrentState.TabStop = false;
            SetupStateCheckBox(resources, this.checkBox_ImplausibleCurrent, "checkBox_ImplausibleCurrent");
            SetupStateCheckBox(resources, this.checkBox_ShortcircuitDischargeAFE, "checkBox_ShortcircuitDischargeAFE");
            SetupStateCheckBox(resources, this.checkBox_OvercurrentDischargeAFE, "checkBox_OvercurrentDischargeAFE");
            SetupStateCheckBox(resources, this.checkBox_OvercurrentDischarge3, "checkBox_OvercurrentDischarge3");
            SetupStateCheckBox(resources, this.checkBox_OvercurrentDischarge2, "checkBox_OvercurrentDischarge2");
            SetupStateCheckBox(resources, this.checkBox_OvercurrentDischarge1, "checkBox_OvercurrentDischarge1");
            SetupStateCheckBox(resources, this.checkBox_OvercurrentCharge2, "checkBox_OvercurrentCharge2");
            SetupStateCheckBox(resources, this.checkBox_OvercurrentCharge1, "checkBox_OvercurrentCharge1");
            this.label_CurrentState.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_CurrentState, "label_CurrentState");
            this.label_CurrentState.Name = "label_CurrentState";
            // 
            // groupBox_VoltageState
            // 
            this.groupBox_VoltageState.Controls.Add(this.checkBox_ImplausibleVoltageCell);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_ImplausibleVoltageBattery);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_ShutdownvoltageCell);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_DeepvoltageCell);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_UndervoltagePackOut);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_OvervoltagePackOut);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_UndervoltageBattery);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_OvervoltageBattery);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_UndervoltageAFECell);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_Undervoltage2Cell);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_Undervoltage1Cell);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_OvervoltageAFECell);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_Overvoltage2Cell);
            this.groupBox_VoltageState.Controls.Add(this.checkBox_Overvoltage1Cell);
            this.groupBox_VoltageState.Controls.Add(this.label_VoltageState);
            resources.ApplyResources(this.groupBox_VoltageState, "groupBox_VoltageState");
            this.groupBox_VoltageState.Name = "groupBox_VoltageState";
            this.groupBox_VoltageState.TabStop = false;
            SetupStateCheckBox(resources, this.checkBox_ImplausibleVoltageCell, "checkBox_ImplausibleVoltageCell");
            SetupStateCheckBox(resources, this.checkBox_ImplausibleVoltageBattery, "checkBox_ImplausibleVoltageBattery");
            SetupStateCheckBox(resources, this.checkBox_ShutdownvoltageCell, "checkBox_ShutdownvoltageCell");
            SetupStateCheckBox(resources, this.checkBox_DeepvoltageCell, "checkBox_DeepvoltageCell");
            SetupStateCheckBox(resources, this.checkBox_UndervoltagePackOut, "checkBox_UndervoltagePackOut");
            SetupStateCheckBox(resources, this.checkBox_OvervoltagePackOut, "checkBox_OvervoltagePackOut");
            SetupStateCheckBox(resources, this.checkBox_UndervoltageBattery, "checkBox_UndervoltageBattery");
            SetupStateCheckBox(resources, this.checkBox_OvervoltageBattery, "checkBox_OvervoltageBattery");
            SetupStateCheckBox(resources, this.checkBox_UndervoltageAFECell, "checkBox_UndervoltageAFECell");
            SetupStateCheckBox(resources, this.checkBox_Undervoltage2Cell, "checkBox_Undervoltage2Cell");
            SetupStateCheckBox(resources, this.checkBox_Undervoltage1Cell, "checkBox_Undervoltage1Cell");
            SetupStateCheckBox(resources, this.checkBox_OvervoltageAFECell, "checkBox_OvervoltageAFECell");
            SetupStateCheckBox(resources, this.checkBox_Overvoltage2Cell, "checkBox_Overvoltage2Cell");
            SetupStateCheckBox(resources, this.checkBox_Overvoltage1Cell, "checkBox_Overvoltage1Cell");
            this.label_VoltageState.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_VoltageState, "label_VoltageState");
            this.label_VoltageState.Name = "label_VoltageState";
            // 
            // groupBox_BMS_State
            // 
            this.groupBox_BMS_State.Controls.Add(this.checkBox_StateFETDischarge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_StateFETCharge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_StatePredischarge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_StatePrecharge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_BatteryCharging);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_BatteryDischarging);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_BalancingActive);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_FunctionalStateFETCharge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_FunctionalStateFETDischarge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_SafetyStateFETCharge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_SafetyStateFETDischarge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_FunctionalStateFETPredischarge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_SafetyStateFETPredischarge);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_CapacityLearningCycle);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_BatteryRelaxed);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_BatteryFullyDischarged);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_BatteryFullyCharged);
            this.groupBox_BMS_State.Controls.Add(this.checkBox_FastChargeStateTimeout);
            this.groupBox_BMS_State.Controls.Add(this.label_BMS_State);
            resources.ApplyResources(this.groupBox_BMS_State, "groupBox_BMS_State");
            this.groupBox_BMS_State.Name = "groupBox_BMS_State";
            this.groupBox_BMS_State.TabStop = false;
            SetupStateCheckBox(resources, this.checkBox_StateFETDischarge, "checkBox_StateFETDischarge");
            SetupStateCheckBox(resources, this.checkBox_StateFETCharge, "checkBox_StateFETCharge");
            SetupStateCheckBox(resources, this.checkBox_StatePredischarge, "checkBox_StatePredischarge");
            SetupStateCheckBox(resources, this.checkBox_StatePrecharge, "checkBox_StatePrecharge");
            SetupStateCheckBox(resources, this.checkBox_BatteryCharging, "checkBox_BatteryCharging");
            SetupStateCheckBox(resources, this.checkBox_BatteryDischarging, "checkBox_BatteryDischarging");
            SetupStateCheckBox(resources, this.checkBox_BalancingActive, "checkBox_BalancingActive");
            SetupStateCheckBox(resources, this.checkBox_FunctionalStateFETCharge, "checkBox_FunctionalStateFETCharge");
            SetupStateCheckBox(resources, this.checkBox_FunctionalStateFETDischarge, "checkBox_FunctionalStateFETDischarge");
            SetupStateCheckBox(resources, this.checkBox_SafetyStateFETCharge, "checkBox_SafetyStateFETCharge");
            SetupStateCheckBox(resources, this.checkBox_SafetyStateFETDischarge, "checkBox_SafetyStateFETDischarge");
            SetupStateCheckBox(resources, this.checkBox_FunctionalStateFETPredischarge, "checkBox_FunctionalStateFETPredischarge");
            SetupStateCheckBox(resources, this.checkBox_SafetyStateFETPredischarge, "checkBox_SafetyStateFETPredischarge");
            SetupStateCheckBox(resources, this.checkBox_CapacityLearningCycle, "checkBox_CapacityLearningCycle");
            SetupStateCheckBox(resources, this.checkBox_BatteryRelaxed, "checkBox_BatteryRelaxed");
            SetupStateCheckBox(resources, this.checkBox_BatteryFullyDischarged, "checkBox_BatteryFullyDischarged");
            SetupStateCheckBox(resources, this.checkBox_BatteryFullyCharged, "checkBox_BatteryFullyCharged");
            SetupStateCheckBox(resources, this.checkBox_FastChargeStateTimeout, "checkBox_FastChargeStateTimeout");
            this.label_BMS_State.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_BMS_State, "label_BMS_State");
            this.label_BMS_State.Name = "label_BMS_State";
            // 
            // tabPage_Other
            // 
            this.tabPage_Other.Controls.Add(this.panel_Others3);
            this.tabPage_Other.Controls.Add(this.panel_Others2);
            this.tabPage_Other.Controls.Add(this.panel_Others1);
            this.tabPage_Other.Controls.Add(this.label_SelectedWarningSeconds);
            this.tabPage_Other.Controls.Add(this.label_SelectedWarning);
            this.tabPage_Other.Controls.Add(this.comboBox_WarningNumber);
            this.tabPage_Other.Controls.Add(this.label_WarningCounter);
            this.tabPage_Other.Controls.Add(this.label_WarningTitle);
            this.tabPage_Other.Controls.Add(this.label_SelectedErrorSeconds);
            this.tabPage_Other.Controls.Add(this.label_SelectedError);
            this.tabPage_Other.Controls.Add(this.comboBox_ErrorNumber);
            this.tabPage_Other.Controls.Add(this.label_ErrorCounter);
            this.tabPage_Other.Controls.Add(this.label_ErrorTitle);
            resources.ApplyResources(this.tabPage_Other, "tabPage_Other");
            this.tabPage_Other.Name = "tabPage_Other";
            this.tabPage_Other.UseVisualStyleBackColor = true;
            // 
            // panel_Others3
            // 
            this.panel_Others3.Controls.Add(this.checkBox_BeeperAvailable);
            this.panel_Others3.Controls.Add(this.checkBox_CAN_ResistoreAvailable);
            this.panel_Others3.Controls.Add(this.checkBox_PressureSensorAvailable);
            this.panel_Others3.Controls.Add(this.checkBox_HumiditySensorAvailable);
            resources.ApplyResources(this.panel_Others3, "panel_Others3");
            this.panel_Others3.Name = "panel_Others3";
            SetupStateCheckBox(resources, this.checkBox_BeeperAvailable, "checkBox_BeeperAvailable");
            SetupStateCheckBox(resources, this.checkBox_CAN_ResistoreAvailable, "checkBox_CAN_ResistoreAvailable");
            SetupStateCheckBox(resources, this.checkBox_PressureSensorAvailable, "checkBox_PressureSensorAvailable");
            SetupStateCheckBox(resources, this.checkBox_HumiditySensorAvailable, "checkBox_HumiditySensorAvailable");
            // 
            // panel_Others2
            // 
            this.panel_Others2.Controls.Add(this.parameterRow_DisplayBootloaderSoftwareVersion);
            this.panel_Others2.Controls.Add(this.parameterRow_DisplaySoftwareVersion);
            this.panel_Others2.Controls.Add(this.parameterRow_DisplayHardwareVersion);
            this.panel_Others2.Controls.Add(this.parameterRow_BMS_BootloaderSoftwareVersion);
            this.panel_Others2.Controls.Add(this.parameterRow_BMS_SoftwareVersion);
            this.panel_Others2.Controls.Add(this.parameterRow_BMS_HardwareVersion);
            this.panel_Others2.Controls.Add(this.parameterRow_Humidity);
            this.panel_Others2.Controls.Add(this.parameterRow_Pressure);
            resources.ApplyResources(this.panel_Others2, "panel_Others2");
            this.panel_Others2.Name = "panel_Others2";
            // 
            // panel_Others1
            // 
            this.panel_Others1.Controls.Add(this.parameterRow_MaxAcceleration);
            this.panel_Others1.Controls.Add(this.parameterRow_Timestamp);
            this.panel_Others1.Controls.Add(this.parameterRow_BMS_SerialNumber);
            this.panel_Others1.Controls.Add(this.parameterRow_CellType);
            this.panel_Others1.Controls.Add(this.parameterRow_ProductionLocation);
            this.panel_Others1.Controls.Add(this.parameterRow_Manufacturer);
            this.panel_Others1.Controls.Add(this.parameterRow_SerialNumber);
            this.panel_Others1.Controls.Add(this.parameterRow_SOH);
            resources.ApplyResources(this.panel_Others1, "panel_Others1");
            this.panel_Others1.Name = "panel_Others1";
            // 
            // warning and error selection
            // 
            this.label_SelectedWarningSeconds.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_SelectedWarningSeconds, "label_SelectedWarningSeconds");
            this.label_SelectedWarningSeconds.Name = "label_SelectedWarningSeconds";
            this.label_SelectedWarning.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_SelectedWarning, "label_SelectedWarning");
            this.label_SelectedWarning.Name = "label_SelectedWarning";
            this.comboBox_WarningNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_WarningNumber.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_WarningNumber, "comboBox_WarningNumber");
            this.comboBox_WarningNumber.Name = "comboBox_WarningNumber";
            this.comboBox_WarningNumber.SelectedIndexChanged += new System.EventHandler(this.comboBox_WarningNumber_SelectedIndexChanged);
            this.label_WarningCounter.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_WarningCounter, "label_WarningCounter");
            this.label_WarningCounter.Name = "label_WarningCounter";
            resources.ApplyResources(this.label_WarningTitle, "label_WarningTitle");
            this.label_WarningTitle.Name = "label_WarningTitle";
            this.label_SelectedErrorSeconds.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_SelectedErrorSeconds, "label_SelectedErrorSeconds");
            this.label_SelectedErrorSeconds.Name = "label_SelectedErrorSeconds";
            this.label_SelectedError.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_SelectedError, "label_SelectedError");
            this.label_SelectedError.Name = "label_SelectedError";
            this.comboBox_ErrorNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ErrorNumber.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_ErrorNumber, "comboBox_ErrorNumber");
            this.comboBox_ErrorNumber.Name = "comboBox_ErrorNumber";
            this.comboBox_ErrorNumber.SelectedIndexChanged += new System.EventHandler(this.comboBox_ErrorNumber_SelectedIndexChanged);
            this.label_ErrorCounter.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.label_ErrorCounter, "label_ErrorCounter");
            this.label_ErrorCounter.Name = "label_ErrorCounter";
            resources.ApplyResources(this.label_ErrorTitle, "label_ErrorTitle");
            this.label_ErrorTitle.Name = "label_ErrorTitle";
            // 
            // capacity rows
            // 
            SetupParameterRow(resources, this.parameterRow_AbsoluteSoC, "parameterRow_AbsoluteSoC", "Absolute SoC / remaining Capacity (to full available cap.)", "mAh");
            SetupParameterRow(resources, this.parameterRow_RelativeSoC, "parameterRow_RelativeSoC", "Relative SoC / remaining Capacity (to full charge capacity)", "%");
            SetupParameterRow(resources, this.parameterRow_FullChargeCapacity, "parameterRow_FullChargeCapacity", "Full Charge capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_FullAvailableCapacity, "parameterRow_FullAvailableCapacity", "Full available capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_ChargeFastPeriod, "parameterRow_ChargeFastPeriod", "Charge Fast Period", "min");
            SetupParameterRow(resources, this.parameterRow_ChargeFastMaxCapacity, "parameterRow_ChargeFastMaxCapacity", "Charge Fast Max Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_ChargeFastCapacity, "parameterRow_ChargeFastCapacity", "Charge Fast Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_MaxChargePercentage, "parameterRow_MaxChargePercentage", "Max Charge Percentage", "%");
            SetupParameterRow(resources, this.parameterRow_Design_Capacity, "parameterRow_Design_Capacity", "Design Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_OverLifetimeDischargedCapacity, "parameterRow_OverLifetimeDischargedCapacity", "Over lifetime discharged capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_OverLifetimeChargeOutputCapacity, "parameterRow_OverLifetimeChargeOutputCapacity", "Over lifetime charge Output capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_OverLifetimeChargeInputCapacity, "parameterRow_OverLifetimeChargeInputCapacity", "Over lifetime charge Input capacity", "mAh");
            // 
            // temperature rows
            // 
            SetupParameterRow(resources, this.parameterRow_TemperatureBoard_PressureIC, "parameterRow_TemperatureBoard_PressureIC", "Temperature Board (Pressure IC)", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureBoard_HumidityIC, "parameterRow_TemperatureBoard_HumidityIC", "Temperature Board (Humidity IC)", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureBoard_AccelerometerIC, "parameterRow_TemperatureBoard_AccelerometerIC", "Temperature Board (Accelerometer IC)", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureBoard_uC, "parameterRow_TemperatureBoard_uC", "Temperature Board (uC)", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureBoard_BQ, "parameterRow_TemperatureBoard_BQ", "Temperature Board (BQ)", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureShunt, "parameterRow_TemperatureShunt", "Temperature Shunt", "°C");
            SetupParameterRow(resources, this.parameterRow_OverLiftetimeMaximumTemperatureMOSFET, "parameterRow_OverLiftetimeMaximumTemperatureMOSFET", "Over Liftetime maximum temperature MOSFET", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureMOSFETPosition2, "parameterRow_TemperatureMOSFETPosition2", "Temperature MOSFET Position 2", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureMOSFETPosition1, "parameterRow_TemperatureMOSFETPosition1", "Temperature MOSFET Position 1", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureCellPosition4, "parameterRow_TemperatureCellPosition4", "Temperature Cell Position 4", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureCellPosition3, "parameterRow_TemperatureCellPosition3", "Temperature Cell Position 3", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureCellPosition2, "parameterRow_TemperatureCellPosition2", "Temperature Cell Position 2", "°C");
            SetupParameterRow(resources, this.parameterRow_TemperatureCellPosition1, "parameterRow_TemperatureCellPosition1", "Temperature Cell Position 1", "°C");
            SetupParameterRow(resources, this.parameterRow_MinTemperatureOfAkkupack, "parameterRow_MinTemperatureOfAkkupack", "Min Temperature of akkupack since production", "°C");
            SetupParameterRow(resources, this.parameterRow_MaxTemperatureOfAkkupack, "parameterRow_MaxTemperatureOfAkkupack", "Max Temperature of akkupack since production", "°C");
            // 
            // current rows
            // 
            SetupParameterRow(resources, this.parameterRow_MaximumMeasuredDischargeCurrent, "parameterRow_MaximumMeasuredDischargeCurrent", "Maximum measured discharge current", "mA");
            SetupParameterRow(resources, this.parameterRow_MaximumMeasuredChargeCurrent, "parameterRow_MaximumMeasuredChargeCurrent", "Maximum measured charge current", "mA");
            SetupParameterRow(resources, this.parameterRow_ChargeCurrentMax, "parameterRow_ChargeCurrentMax", "Charge Current Max", "% C");
            SetupParameterRow(resources, this.parameterRow_ChargeCurrentFast, "parameterRow_ChargeCurrentFast", "Charge Current Fast", "% C");
            SetupParameterRow(resources, this.parameterRow_Current_Average, "parameterRow_Current_Average", "Current Average", "mA");
            SetupParameterRow(resources, this.parameterRow_Current_uC, "parameterRow_Current_uC", "Current (uC)", "mA");
            SetupParameterRow(resources, this.parameterRow_Cutrrent_BQ, "parameterRow_Cutrrent_BQ", "Current (BQ)", "mA");
            SetupParameterRow(resources, this.parameterRow_MaxOutputCurrent, "parameterRow_MaxOutputCurrent", "Max Output Current  of akkupack since production", "mA");
            SetupParameterRow(resources, this.parameterRow_MaxInputCurrent, "parameterRow_MaxInputCurrent", "Max Input Current  of akkupack since production", "mA");
            // 
            // voltage rows
            // 
            SetupParameterRow(resources, this.parameterRow_SupplyVoltage_5V, "parameterRow_SupplyVoltage_5V", "Supply Voltage 5V", "mV");
            SetupParameterRow(resources, this.parameterRow_SupplyVoltage_3V3, "parameterRow_SupplyVoltage_3V3", "Supply Voltage 3V3", "mV");
            SetupParameterRow(resources, this.parameterRow_ReferenceVoltage, "parameterRow_ReferenceVoltage", "Reference Voltage", "mV");
            SetupParameterRow(resources, this.parameterRow_PackVoltage, "parameterRow_PackVoltage", "Pack Voltage", "mV");
            SetupParameterRow(resources, this.parameterRow_SourceVoltage, "parameterRow_SourceVoltage", "Source Voltage", "mV");
            SetupParameterRow(resources, this.parameterRow_FuseVoltage, "parameterRow_FuseVoltage", "Fuse Voltage", "mV");
            SetupParameterRow(resources, this.parameterRow_BatteryVoltage_UC, "parameterRow_BatteryVoltage_UC", "Battery Voltage (UC)", "mV");
            SetupParameterRow(resources, this.parameterRow_BatteryVoltage_BQ, "parameterRow_BatteryVoltage_BQ", "Battery Voltage (BQ)", "mV");
            SetupParameterRow(resources, this.parameterRow_DesignVoltage, "parameterRow_DesignVoltage", "Design Voltage", "V");
            SetupParameterRow(resources, this.parameterRow_MinVoltage, "parameterRow_MinVoltage", "Min Voltage of akkupack since production", "V");
            SetupParameterRow(resources, this.parameterRow_MaxVoltage, "parameterRow_MaxVoltage", "Max Voltage of akkupack since production", "V");
            // 
            // counter rows
            // 
            SetupParameterRow(resources, this.parameterRow_CountOvertempMOSFET, "parameterRow_CountOvertempMOSFET", "Count Overtemp MOSFET", "");
            SetupParameterRow(resources, this.parameterRow_CountUndertempCellDischarge, "parameterRow_CountUndertempCellDischarge", "Count Undertemp Cell Discharge", "");
            SetupParameterRow(resources, this.parameterRow_CountUndertempCellCharge, "parameterRow_CountUndertempCellCharge", "Count Undertemp Cell Charge", "");
            SetupParameterRow(resources, this.parameterRow_CountOvertempCellDischarge, "parameterRow_CountOvertempCellDischarge", "Count Overtemp Cell Discharge", "");
            SetupParameterRow(resources, this.parameterRow_CountOvertempCellCharge, "parameterRow_CountOvertempCellCharge", "Count Overtemp Cell Charge", "");
            SetupParameterRow(resources, this.parameterRow_CountPrechargeAborted, "parameterRow_CountPrechargeAborted", "Count Precharge aborted", "");
            SetupParameterRow(resources, this.parameterRow_CountShortsircuit, "parameterRow_CountShortsircuit", "Count Shortsircuit", "");
            SetupParameterRow(resources, this.parameterRow_CountOvercurrentDischargerTier3, "parameterRow_CountOvercurrentDischargerTier3", "Count Overcurrent Discharger Tier 3", "");
            SetupParameterRow(resources, this.parameterRow_CountOvercurrentDischargerTier2, "parameterRow_CountOvercurrentDischargerTier2", "Count Overcurrent Discharger Tier 2", "");
            SetupParameterRow(resources, this.parameterRow_CountOvercurrentDischargerTier1, "parameterRow_CountOvercurrentDischargerTier1", "Count Overcurrent Discharger Tier 1", "");
            SetupParameterRow(resources, this.parameterRow_CounterOvercurrentCharge, "parameterRow_CounterOvercurrentCharge", "Counter Overcurrent Charge", "");
            SetupParameterRow(resources, this.parameterRow_CountUndervoltageBattery, "parameterRow_CountUndervoltageBattery", "Count Undervoltage Battery", "");
            SetupParameterRow(resources, this.parameterRow_CountOvervoltageBattery, "parameterRow_CountOvervoltageBattery", "Count Overvoltage Battery", "");
            SetupParameterRow(resources, this.parameterRow_CountUndervoltageCell, "parameterRow_CountUndervoltageCell", "Count Undervoltage Cell", "");
            SetupParameterRow(resources, this.parameterRow_CountOvervoltageCell, "parameterRow_CountOvervoltageCell", "Count Overvoltage Cell", "");
            // 
            // charging history rows
            // 
            SetupParameterRow(resources, this.parameterRow_EndCapacity_MaxTimeWihoutCharging, "parameterRow_EndCapacity_MaxTimeWihoutCharging", "End Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_EndTemperature_MaxTimeWihoutCharging, "parameterRow_EndTemperature_MaxTimeWihoutCharging", "End Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_EndTimestamp_MaxTimeWihoutCharging, "parameterRow_EndTimestamp_MaxTimeWihoutCharging", "End Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_StartCapacity_MaxTimeWihoutCharging, "parameterRow_StartCapacity_MaxTimeWihoutCharging", "Start Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_StartTemperature_MaxTimeWihoutCharging, "parameterRow_StartTemperature_MaxTimeWihoutCharging", "Start Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_BeginTimestamp_MaxTimeWihoutCharging, "parameterRow_BeginTimestamp_MaxTimeWihoutCharging", "Begin Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_EndCapacity_FourthLastCharging, "parameterRow_EndCapacity_FourthLastCharging", "End Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_EndTemperature_FourthLastCharging, "parameterRow_EndTemperature_FourthLastCharging", "End Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_EndTimestamp_FourthLastCharging, "parameterRow_EndTimestamp_FourthLastCharging", "End Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_StartCapacity_FourthLastCharging, "parameterRow_StartCapacity_FourthLastCharging", "Start Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_StartTemperature_FourthLastCharging, "parameterRow_StartTemperature_FourthLastCharging", "Start Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_BeginTimestamp_FourthLastCharging, "parameterRow_BeginTimestamp_FourthLastCharging", "Begin Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_EndCapacity_PenultimateCharging, "parameterRow_EndCapacity_PenultimateCharging", "End Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_EndTemperature_PenultimateCharging, "parameterRow_EndTemperature_PenultimateCharging", "End Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_EndTimestamp_PenultimateCharging, "parameterRow_EndTimestamp_PenultimateCharging", "End Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_StartCapacity_PenultimateCharging, "parameterRow_StartCapacity_PenultimateCharging", "Start Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_StartTemperature_PenultimateCharging, "parameterRow_StartTemperature_PenultimateCharging", "Start Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_BeginTimestamp_PenultimateCharging, "parameterRow_BeginTimestamp_PenultimateCharging", "Begin Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_EndCapacity_FifthLastCharging, "parameterRow_EndCapacity_FifthLastCharging", "End Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_EndTemperature_FifthLastCharging, "parameterRow_EndTemperature_FifthLastCharging", "End Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_EndTimestamp_FifthLastCharging, "parameterRow_EndTimestamp_FifthLastCharging", "End Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_StartCapacity_FifthLastCharging, "parameterRow_StartCapacity_FifthLastCharging", "Start Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_StartTemperature_FifthLastCharging, "parameterRow_StartTemperature_FifthLastCharging", "Start Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_BeginTimestamp_FifthLastCharging, "parameterRow_BeginTimestamp_FifthLastCharging", "Begin Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_EndCapacity_ThirdLastCharging, "parameterRow_EndCapacity_ThirdLastCharging", "End Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_EndTemperature_ThirdLastCharging, "parameterRow_EndTemperature_ThirdLastCharging", "End Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_EndTimestamp_ThirdLastCharging, "parameterRow_EndTimestamp_ThirdLastCharging", "End Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_StartCapacity_ThirdLastCharging, "parameterRow_StartCapacity_ThirdLastCharging", "Start Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_StartTemperature_ThirdLastCharging, "parameterRow_StartTemperature_ThirdLastCharging", "Start Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_BeginTimestamp_ThirdLastCharging, "parameterRow_BeginTimestamp_ThirdLastCharging", "Begin Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_EndCapacity_LastCharging, "parameterRow_EndCapacity_LastCharging", "End Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_EndTemperature_LastCharging, "parameterRow_EndTemperature_LastCharging", "End Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_EndTimestamp_LastCharging, "parameterRow_EndTimestamp_LastCharging", "End Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_StartCapacity_LastCharging, "parameterRow_StartCapacity_LastCharging", "Start Capacity", "mAh");
            SetupParameterRow(resources, this.parameterRow_StartTemperature_LastCharging, "parameterRow_StartTemperature_LastCharging", "Start Temperature", "0.1°C");
            SetupParameterRow(resources, this.parameterRow_BeginTimestamp_LastCharging, "parameterRow_BeginTimestamp_LastCharging", "Begin Timestamp", "");
            // 
            // other rows
            // 
            SetupParameterRow(resources, this.parameterRow_DisplayBootloaderSoftwareVersion, "parameterRow_DisplayBootloaderSoftwareVersion", "Display Bootloader Software Version", "");
            SetupParameterRow(resources, this.parameterRow_DisplaySoftwareVersion, "parameterRow_DisplaySoftwareVersion", "Display Software Version", "");
            SetupParameterRow(resources, this.parameterRow_DisplayHardwareVersion, "parameterRow_DisplayHardwareVersion", "Display Hardware Version", "");
            SetupParameterRow(resources, this.parameterRow_BMS_BootloaderSoftwareVersion, "parameterRow_BMS_BootloaderSoftwareVersion", "BMS Bootloader Software Version", "");
            SetupParameterRow(resources, this.parameterRow_BMS_SoftwareVersion, "parameterRow_BMS_SoftwareVersion", "BMS Software Version", "");
            SetupParameterRow(resources, this.parameterRow_BMS_HardwareVersion, "parameterRow_BMS_HardwareVersion", "BMS Hardware Version", "");
            SetupParameterRow(resources, this.parameterRow_Humidity, "parameterRow_Humidity", "Humidity", "");
            SetupParameterRow(resources, this.parameterRow_Pressure, "parameterRow_Pressure", "Pressure", "");
            SetupParameterRow(resources, this.parameterRow_MaxAcceleration, "parameterRow_MaxAcceleration", "Max Acceleration", "g");
            SetupParameterRow(resources, this.parameterRow_Timestamp, "parameterRow_Timestamp", "Actual Timestamp", "");
            SetupParameterRow(resources, this.parameterRow_BMS_SerialNumber, "parameterRow_BMS_SerialNumber", "BMS Serialnumber/ Accu Testnumber", "");
            SetupParameterRow(resources, this.parameterRow_CellType, "parameterRow_CellType", "Cellentype", "");
            SetupParameterRow(resources, this.parameterRow_ProductionLocation, "parameterRow_ProductionLocation", "Production Location", "");
            SetupParameterRow(resources, this.parameterRow_Manufacturer, "parameterRow_Manufacturer", "Manufacturer", "");
            SetupParameterRow(resources, this.parameterRow_SerialNumber, "parameterRow_SerialNumber", "Serialnumber", "");
            SetupParameterRow(resources, this.parameterRow_SOH, "parameterRow_SOH", "SOH", "");
            // 
            // frmAccuParameters
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl_Content);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAccuParameters";
            this.Load += new System.EventHandler(this.frmAccuParameters_Load);
            this.tabControl_Content.ResumeLayout(false);
            this.tabPage_Generally.ResumeLayout(false);
            this.groupBox_Capacity.ResumeLayout(false);
            this.panel_Capacity2.ResumeLayout(false);
            this.panel_Capacity1.ResumeLayout(false);
            this.groupBox_Temperature.ResumeLayout(false);
            this.groupBox_Current.ResumeLayout(false);
            this.groupBox_Voltage.ResumeLayout(false);
            this.tabPage_Counter.ResumeLayout(false);
            this.groupBox_Counter.ResumeLayout(false);
            this.tabPage_Cell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Cell)).EndInit();
            this.tabPage_Loads.ResumeLayout(false);
            this.groupBox_MaxTimeWihoutCharging.ResumeLayout(false);
            this.groupBox_FourthLastCharging.ResumeLayout(false);
            this.groupBox_PenultimateCharging.ResumeLayout(false);
            this.groupBox_FifthLastCharging.ResumeLayout(false);
            this.groupBox_ThirdLastCharging.ResumeLayout(false);
            this.groupBox_LastCharging.ResumeLayout(false);
            this.tabPage_States.ResumeLayout(false);
            this.groupBox_TemperatureState.ResumeLayout(false);
            this.groupBox_HardwareState.ResumeLayout(false);
            this.groupBox_CurrentState.ResumeLayout(false);
            this.groupBox_VoltageState.ResumeLayout(false);
            this.groupBox_BMS_State.ResumeLayout(false);
            this.tabPage_Other.ResumeLayout(false);
            this.panel_Others3.ResumeLayout(false);
            this.panel_Others2.ResumeLayout(false);
            this.panel_Others1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl_Content;
        private System.Windows.Forms.TabPage tabPage_Generally;
        private System.Windows.Forms.TabPage tabPage_Cell;
        private System.Windows.Forms.TabPage tabPage_Loads;
        private System.Windows.Forms.TabPage tabPage_States;
        private System.Windows.Forms.TabPage tabPage_Other;
        private System.Windows.Forms.GroupBox groupBox_Voltage;
        private ParameterRow parameterRow_MaxVoltage;
        private ParameterRow parameterRow_SupplyVoltage_5V;
        private ParameterRow parameterRow_SupplyVoltage_3V3;
        private ParameterRow parameterRow_ReferenceVoltage;
        private ParameterRow parameterRow_PackVoltage;
        private ParameterRow parameterRow_SourceVoltage;
        private ParameterRow parameterRow_FuseVoltage;
        private ParameterRow parameterRow_BatteryVoltage_UC;
        private ParameterRow parameterRow_BatteryVoltage_BQ;
        private ParameterRow parameterRow_DesignVoltage;
        private ParameterRow parameterRow_MinVoltage;
        private System.Windows.Forms.GroupBox groupBox_Current;
        private System.Windows.Forms.GroupBox groupBox_Temperature;
        private System.Windows.Forms.GroupBox groupBox_Capacity;
        private ParameterRow parameterRow_TemperatureBoard_PressureIC;
        private ParameterRow parameterRow_TemperatureBoard_HumidityIC;
        private ParameterRow parameterRow_TemperatureBoard_AccelerometerIC;
        private ParameterRow parameterRow_TemperatureBoard_uC;
        private ParameterRow parameterRow_TemperatureBoard_BQ;
        private ParameterRow parameterRow_TemperatureShunt;
        private ParameterRow parameterRow_TemperatureMOSFETPosition2;
        private ParameterRow parameterRow_TemperatureMOSFETPosition1;
        private ParameterRow parameterRow_TemperatureCellPosition4;
        private ParameterRow parameterRow_TemperatureCellPosition3;
        private ParameterRow parameterRow_TemperatureCellPosition2;
        private ParameterRow parameterRow_TemperatureCellPosition1;
        private ParameterRow parameterRow_MinTemperatureOfAkkupack;
        private ParameterRow parameterRow_MaxTemperatureOfAkkupack;
        private ParameterRow parameterRow_ChargeCurrentFast;
        private ParameterRow parameterRow_Current_Average;
        private ParameterRow parameterRow_Current_uC;
        private ParameterRow parameterRow_Cutrrent_BQ;
        private ParameterRow parameterRow_MaxOutputCurrent;
        private ParameterRow parameterRow_MaxInputCurrent;
        private ParameterRow parameterRow_MaximumMeasuredDischargeCurrent;
        private ParameterRow parameterRow_MaximumMeasuredChargeCurrent;
        private ParameterRow parameterRow_ChargeCurrentMax;
        private System.Windows.Forms.Panel panel_Capacity2;
        private ParameterRow parameterRow_ChargeFastPeriod;
        private ParameterRow parameterRow_AbsoluteSoC;
        private ParameterRow parameterRow_RelativeSoC;
        private ParameterRow parameterRow_FullChargeCapacity;
        private ParameterRow parameterRow_FullAvailableCapacity;
        private ParameterRow parameterRow_ChargeFastMaxCapacity;
        private System.Windows.Forms.Panel panel_Capacity1;
        private ParameterRow parameterRow_MaxChargePercentage;
        private ParameterRow parameterRow_OverLifetimeDischargedCapacity;
        private ParameterRow parameterRow_ChargeFastCapacity;
        private ParameterRow parameterRow_Design_Capacity;
        private ParameterRow parameterRow_OverLifetimeChargeOutputCapacity;
        private ParameterRow parameterRow_OverLifetimeChargeInputCapacity;
        private ParameterRow parameterRow_OverLiftetimeMaximumTemperatureMOSFET;
        private System.Windows.Forms.TabPage tabPage_Counter;
        private System.Windows.Forms.GroupBox groupBox_Counter;
        private ParameterRow parameterRow_CountOvertempMOSFET;
        private ParameterRow parameterRow_CountUndertempCellDischarge;
        private ParameterRow parameterRow_CountUndertempCellCharge;
        private ParameterRow parameterRow_CountOvertempCellDischarge;
        private ParameterRow parameterRow_CountOvertempCellCharge;
        private ParameterRow parameterRow_CountPrechargeAborted;
        private ParameterRow parameterRow_CountShortsircuit;
        private ParameterRow parameterRow_CountOvercurrentDischargerTier3;
        private ParameterRow parameterRow_CountOvercurrentDischargerTier2;
        private ParameterRow parameterRow_CountOvercurrentDischargerTier1;
        private ParameterRow parameterRow_CounterOvercurrentCharge;
        private ParameterRow parameterRow_CountUndervoltageBattery;
        private ParameterRow parameterRow_CountOvervoltageBattery;
        private ParameterRow parameterRow_CountUndervoltageCell;
        private ParameterRow parameterRow_CountOvervoltageCell;
        private System.Windows.Forms.DataGridView dataGridView_Cell;
        private System.Windows.Forms.GroupBox groupBox_LastCharging;
        private ParameterRow parameterRow_EndCapacity_LastCharging;
        private ParameterRow parameterRow_EndTemperature_LastCharging;
        private ParameterRow parameterRow_EndTimestamp_LastCharging;
        private ParameterRow parameterRow_StartCapacity_LastCharging;
        private ParameterRow parameterRow_StartTemperature_LastCharging;
        private ParameterRow parameterRow_BeginTimestamp_LastCharging;
        private System.Windows.Forms.GroupBox groupBox_MaxTimeWihoutCharging;
        private ParameterRow parameterRow_EndCapacity_MaxTimeWihoutCharging;
        private ParameterRow parameterRow_EndTemperature_MaxTimeWihoutCharging;
        private ParameterRow parameterRow_EndTimestamp_MaxTimeWihoutCharging;
        private ParameterRow parameterRow_StartCapacity_MaxTimeWihoutCharging;
        private ParameterRow parameterRow_StartTemperature_MaxTimeWihoutCharging;
        private ParameterRow parameterRow_BeginTimestamp_MaxTimeWihoutCharging;
        private System.Windows.Forms.GroupBox groupBox_FourthLastCharging;
        private ParameterRow parameterRow_EndCapacity_FourthLastCharging;
        private ParameterRow parameterRow_EndTemperature_FourthLastCharging;
        private ParameterRow parameterRow_EndTimestamp_FourthLastCharging;
        private ParameterRow parameterRow_StartCapacity_FourthLastCharging;
        private ParameterRow parameterRow_StartTemperature_FourthLastCharging;
        private ParameterRow parameterRow_BeginTimestamp_FourthLastCharging;
        private System.Windows.Forms.GroupBox groupBox_PenultimateCharging;
        private ParameterRow parameterRow_EndCapacity_PenultimateCharging;
        private ParameterRow parameterRow_EndTemperature_PenultimateCharging;
        private ParameterRow parameterRow_EndTimestamp_PenultimateCharging;
        private ParameterRow parameterRow_StartCapacity_PenultimateCharging;
        private ParameterRow parameterRow_StartTemperature_PenultimateCharging;
        private ParameterRow parameterRow_BeginTimestamp_PenultimateCharging;
        private System.Windows.Forms.GroupBox groupBox_FifthLastCharging;
        private ParameterRow parameterRow_EndCapacity_FifthLastCharging;
        private ParameterRow parameterRow_EndTemperature_FifthLastCharging;
        private ParameterRow parameterRow_EndTimestamp_FifthLastCharging;
        private ParameterRow parameterRow_StartCapacity_FifthLastCharging;
        private ParameterRow parameterRow_StartTemperature_FifthLastCharging;
        private ParameterRow parameterRow_BeginTimestamp_FifthLastCharging;
        private System.Windows.Forms.GroupBox groupBox_ThirdLastCharging;
        private ParameterRow parameterRow_EndCapacity_ThirdLastCharging;
        private ParameterRow parameterRow_EndTemperature_ThirdLastCharging;
        private ParameterRow parameterRow_EndTimestamp_ThirdLastCharging;
        private ParameterRow parameterRow_StartCapacity_ThirdLastCharging;
        private ParameterRow parameterRow_StartTemperature_ThirdLastCharging;
        private ParameterRow parameterRow_BeginTimestamp_ThirdLastCharging;
        private System.Windows.Forms.GroupBox groupBox_BMS_State;
        private System.Windows.Forms.CheckBox checkBox_FastChargeStateTimeout;
        private System.Windows.Forms.CheckBox checkBox_StateFETDischarge;
        private System.Windows.Forms.CheckBox checkBox_StateFETCharge;
        private System.Windows.Forms.CheckBox checkBox_StatePredischarge;
        private System.Windows.Forms.CheckBox checkBox_StatePrecharge;
        private System.Windows.Forms.CheckBox checkBox_BatteryCharging;
        private System.Windows.Forms.CheckBox checkBox_BatteryDischarging;
        private System.Windows.Forms.CheckBox checkBox_BalancingActive;
        private System.Windows.Forms.CheckBox checkBox_FunctionalStateFETCharge;
        private System.Windows.Forms.CheckBox checkBox_FunctionalStateFETDischarge;
        private System.Windows.Forms.CheckBox checkBox_SafetyStateFETCharge;
        private System.Windows.Forms.CheckBox checkBox_SafetyStateFETDischarge;
        private System.Windows.Forms.CheckBox checkBox_FunctionalStateFETPredischarge;
        private System.Windows.Forms.CheckBox checkBox_SafetyStateFETPredischarge;
        private System.Windows.Forms.CheckBox checkBox_CapacityLearningCycle;
        private System.Windows.Forms.CheckBox checkBox_BatteryRelaxed;
        private System.Windows.Forms.CheckBox checkBox_BatteryFullyDischarged;
        private System.Windows.Forms.CheckBox checkBox_BatteryFullyCharged;
        private System.Windows.Forms.Label label_BMS_State;
        private System.Windows.Forms.GroupBox groupBox_HardwareState;
        private System.Windows.Forms.CheckBox checkBox_BadConnectionTemperature;
        private System.Windows.Forms.CheckBox checkBox_BadConnectionCell;
        private System.Windows.Forms.CheckBox checkBox_WrongCellcount;
        private System.Windows.Forms.CheckBox checkBox_Supply3V3Failure;
        private System.Windows.Forms.CheckBox checkBox_Supply5VFailure;
        private System.Windows.Forms.CheckBox checkBox_CommunicationBQ769X0Fail;
        private System.Windows.Forms.CheckBox checkBox_CommunicationLIS2DHFail;
        private System.Windows.Forms.Label label_HardwareState;
        private System.Windows.Forms.GroupBox groupBox_CurrentState;
        private System.Windows.Forms.CheckBox checkBox_ImplausibleCurrent;
        private System.Windows.Forms.CheckBox checkBox_ShortcircuitDischargeAFE;
        private System.Windows.Forms.CheckBox checkBox_OvercurrentDischargeAFE;
        private System.Windows.Forms.CheckBox checkBox_OvercurrentDischarge3;
        private System.Windows.Forms.CheckBox checkBox_OvercurrentDischarge2;
        private System.Windows.Forms.CheckBox checkBox_OvercurrentDischarge1;
        private System.Windows.Forms.CheckBox checkBox_OvercurrentCharge2;
        private System.Windows.Forms.CheckBox checkBox_OvercurrentCharge1;
        private System.Windows.Forms.Label label_CurrentState;
        private System.Windows.Forms.GroupBox groupBox_VoltageState;
        private System.Windows.Forms.CheckBox checkBox_ImplausibleVoltageCell;
        private System.Windows.Forms.CheckBox checkBox_ImplausibleVoltageBattery;
        private System.Windows.Forms.CheckBox checkBox_ShutdownvoltageCell;
        private System.Windows.Forms.CheckBox checkBox_DeepvoltageCell;
        private System.Windows.Forms.CheckBox checkBox_UndervoltagePackOut;
        private System.Windows.Forms.CheckBox checkBox_OvervoltagePackOut;
        private System.Windows.Forms.CheckBox checkBox_UndervoltageBattery;
        private System.Windows.Forms.CheckBox checkBox_OvervoltageBattery;
        private System.Windows.Forms.CheckBox checkBox_UndervoltageAFECell;
        private System.Windows.Forms.CheckBox checkBox_Undervoltage2Cell;
        private System.Windows.Forms.CheckBox checkBox_Undervoltage1Cell;
        private System.Windows.Forms.CheckBox checkBox_OvervoltageAFECell;
        private System.Windows.Forms.CheckBox checkBox_Overvoltage2Cell;
        private System.Windows.Forms.CheckBox checkBox_Overvoltage1Cell;
        private System.Windows.Forms.Label label_VoltageState;
        private System.Windows.Forms.GroupBox groupBox_TemperatureState;
        private System.Windows.Forms.CheckBox checkBox_UndertemperatureShunt;
        private System.Windows.Forms.CheckBox checkBox_OvertemperatureShunt;
        private System.Windows.Forms.CheckBox checkBox_UndertemperatureMosfet;
        private System.Windows.Forms.CheckBox checkBox_OvertemperatureMosfet;
        private System.Windows.Forms.CheckBox checkBox_UndertemperatureAFE;
        private System.Windows.Forms.CheckBox checkBox_OvertemperatureAFE;
        private System.Windows.Forms.CheckBox checkBox_Undertemperature_uC;
        private System.Windows.Forms.CheckBox checkBox_Overtemperature_uC;
        private System.Windows.Forms.CheckBox checkBox_UndertemperatureCell;
        private System.Windows.Forms.CheckBox checkBox_OvertemperatureCell;
        private System.Windows.Forms.CheckBox checkBox_UndertemperatureDischargeCell;
        private System.Windows.Forms.CheckBox checkBox_OvertemperatureDischargeCell;
        private System.Windows.Forms.CheckBox checkBox_UndertemperatureChargeCell;
        private System.Windows.Forms.CheckBox checkBox_OvertemperatureChargeCell;
        private System.Windows.Forms.Label label_TemperatureState;
        private System.Windows.Forms.Label label_SelectedWarningSeconds;
        private System.Windows.Forms.Label label_SelectedWarning;
        private System.Windows.Forms.ComboBox comboBox_WarningNumber;
        private System.Windows.Forms.Label label_WarningCounter;
        private System.Windows.Forms.Label label_WarningTitle;
        private System.Windows.Forms.Label label_SelectedErrorSeconds;
        private System.Windows.Forms.Label label_SelectedError;
        private System.Windows.Forms.ComboBox comboBox_ErrorNumber;
        private System.Windows.Forms.Label label_ErrorCounter;
        private System.Windows.Forms.Label label_ErrorTitle;
        private System.Windows.Forms.Panel panel_Others1;
        private ParameterRow parameterRow_MaxAcceleration;
        private ParameterRow parameterRow_Timestamp;
        private ParameterRow parameterRow_BMS_SerialNumber;
        private ParameterRow parameterRow_CellType;
        private ParameterRow parameterRow_ProductionLocation;
        private ParameterRow parameterRow_Manufacturer;
        private ParameterRow parameterRow_SerialNumber;
        private ParameterRow parameterRow_SOH;
        private System.Windows.Forms.Panel panel_Others3;
        private System.Windows.Forms.CheckBox checkBox_BeeperAvailable;
        private System.Windows.Forms.CheckBox checkBox_CAN_ResistoreAvailable;
        private System.Windows.Forms.CheckBox checkBox_PressureSensorAvailable;
        private System.Windows.Forms.CheckBox checkBox_HumiditySensorAvailable;
        private System.Windows.Forms.Panel panel_Others2;
        private ParameterRow parameterRow_DisplayBootloaderSoftwareVersion;
        private ParameterRow parameterRow_DisplaySoftwareVersion;
        private ParameterRow parameterRow_DisplayHardwareVersion;
        private ParameterRow parameterRow_BMS_BootloaderSoftwareVersion;
        private ParameterRow parameterRow_BMS_SoftwareVersion;
        private ParameterRow parameterRow_BMS_HardwareVersion;
        private ParameterRow parameterRow_Humidity;
        private ParameterRow parameterRow_Pressure;
    }
}
