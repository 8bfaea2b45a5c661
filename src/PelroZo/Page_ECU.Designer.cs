namespace PelroZo
{
    partial class Page_ECU
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_ECU));
            this.panel_konfig_ecu_a = new System.Windows.Forms.Panel();
            this.tabControl_ecu = new System.Windows.Forms.TabControl();
            this.tabPage_ecu_a = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel_ecu_a = new System.Windows.Forms.FlowLayoutPanel();
            this.parameterList_lenkerschloss = new PelroZo.ParameterList();
            this.parameterList_def_drive_mode = new PelroZo.ParameterList();
            this.intParameterInput_ecu_a_max_power = new PelroZo.IntParameterInput();
            this.intParameterInput_ecu_a_wheel_size = new PelroZo.IntParameterInput();
            this.intParameterInput_ecu_a_max_speed = new PelroZo.IntParameterInput();
            this.parameterList_ecu_a_Key = new PelroZo.ParameterList();
            this.intParameterInput_ecu_a_mileage = new PelroZo.IntParameterInput();
            this.parameterList_ecu_a_key_buttons = new PelroZo.ParameterList();
            this.parameterList_ecu_a_autopower_off = new PelroZo.ParameterList();
            this.parameterList_cuobd_abs_built_in = new PelroZo.ParameterList();
            this.digital4Input_on_off_feedback = new PelroZo.Digital4Input();
            this.groupBox_BLE_Key_IDs = new System.Windows.Forms.GroupBox();
            this.BLEKeyView = new System.Windows.Forms.DataGridView();
            this.blekey_Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.blekey_Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.blekey_Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.blekey_Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage_DriveModesConfig = new System.Windows.Forms.TabPage();
            this.groupBox_Rain_Mode = new System.Windows.Forms.GroupBox();
            this.intParameterInput_Braking_Tourque_Rain_Mode = new PelroZo.IntParameterInput();
            this.panel12 = new System.Windows.Forms.Panel();
            this.intParameterInput_Drag_Torque_Rain_Mode = new PelroZo.IntParameterInput();
            this.panel13 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Speed_Rain_Mode = new PelroZo.IntParameterInput();
            this.panel14 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Current_Rain_Mode = new PelroZo.IntParameterInput();
            this.panel15 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Torque_Rain_Mode = new PelroZo.IntParameterInput();
            this.groupBox_Comfort_Mode = new System.Windows.Forms.GroupBox();
            this.intParameterInput_Braking_Tourque_Comfort_Mode = new PelroZo.IntParameterInput();
            this.panel8 = new System.Windows.Forms.Panel();
            this.intParameterInput_Drag_Torque_Comfort_Mode = new PelroZo.IntParameterInput();
            this.panel9 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Speed_Comfort_Mode = new PelroZo.IntParameterInput();
            this.panel10 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Current_Comfort_Mode = new PelroZo.IntParameterInput();
            this.panel11 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Torque_Comfort_Mode = new PelroZo.IntParameterInput();
            this.groupBox_Sport_Mode = new System.Windows.Forms.GroupBox();
            this.intParameterInput_Braking_Tourque_Sport_Mode = new PelroZo.IntParameterInput();
            this.panel4 = new System.Windows.Forms.Panel();
            this.intParameterInput_Drag_Torque_Sport_Mode = new PelroZo.IntParameterInput();
            this.panel5 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Speed_Sport_Mode = new PelroZo.IntParameterInput();
            this.panel6 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Current_Sport_Mode = new PelroZo.IntParameterInput();
            this.panel7 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Torque_Sport_Mode = new PelroZo.IntParameterInput();
            this.groupBox_ECO_Mode = new System.Windows.Forms.GroupBox();
            this.intParameterInput_Braking_Tourque_ECO_Mode = new PelroZo.IntParameterInput();
            this.panel3 = new System.Windows.Forms.Panel();
            this.intParameterInput_Drag_Torque_ECO_Mode = new PelroZo.IntParameterInput();
            this.panel2 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Speed_ECO_Mode = new PelroZo.IntParameterInput();
            this.panel1 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Current_ECO_Mode = new PelroZo.IntParameterInput();
            this.panel_Splitter_ECO_Mode1 = new System.Windows.Forms.Panel();
            this.intParameterInput_Max_Torque_ECO_Mode = new PelroZo.IntParameterInput();
            this.tabPage_state = new System.Windows.Forms.TabPage();
            this.button_ecu_state_download_ecu_a = new System.Windows.Forms.Button();
            this.panel_splitter = new System.Windows.Forms.Panel();
            this.panelecu_parameter_header = new System.Windows.Forms.Panel();
            this.button_upload_ecu_parameter = new System.Windows.Forms.Button();
            this.button_download_ecu_parameter = new System.Windows.Forms.Button();
            this.button_save_ecu_parameter = new System.Windows.Forms.Button();
            this.button_load_ecu_parameter = new System.Windows.Forms.Button();
            this.panel_konfig_ecu_a.SuspendLayout();
            this.tabControl_ecu.SuspendLayout();
            this.tabPage_ecu_a.SuspendLayout();
            this.flowLayoutPanel_ecu_a.SuspendLayout();
            this.groupBox_BLE_Key_IDs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BLEKeyView)).BeginInit();
            this.tabPage_DriveModesConfig.SuspendLayout();
            this.groupBox_Rain_Mode.SuspendLayout();
            this.groupBox_Comfort_Mode.SuspendLayout();
            this.groupBox_Sport_Mode.SuspendLayout();
            this.groupBox_ECO_Mode.SuspendLayout();
            this.tabPage_state.SuspendLayout();
            this.panelecu_parameter_header.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_konfig_ecu_a
            // 
            this.panel_konfig_ecu_a.BackColor = System.Drawing.Color.Transparent;
            this.panel_konfig_ecu_a.Controls.Add(this.tabControl_ecu);
            this.panel_konfig_ecu_a.Controls.Add(this.panel_splitter);
            this.panel_konfig_ecu_a.Controls.Add(this.panelecu_parameter_header);
            resources.ApplyResources(this.panel_konfig_ecu_a, "panel_konfig_ecu_a");
            this.panel_konfig_ecu_a.Name = "panel_konfig_ecu_a";
            // 
            // tabControl_ecu
            // 
            this.tabControl_ecu.Controls.Add(this.tabPage_ecu_a);
            this.tabControl_ecu.Controls.Add(this.tabPage_DriveModesConfig);
            this.tabControl_ecu.Controls.Add(this.tabPage_state);
            resources.ApplyResources(this.tabControl_ecu, "tabControl_ecu");
            this.tabControl_ecu.Name = "tabControl_ecu";
            this.tabControl_ecu.SelectedIndex = 0;
            this.tabControl_ecu.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tabPage_ecu_a
            // 
            this.tabPage_ecu_a.Controls.Add(this.flowLayoutPanel_ecu_a);
            resources.ApplyResources(this.tabPage_ecu_a, "tabPage_ecu_a");
            this.tabPage_ecu_a.Name = "tabPage_ecu_a";
            this.tabPage_ecu_a.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel_ecu_a
            // 
            this.flowLayoutPanel_ecu_a.Controls.Add(this.parameterList_lenkerschloss);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.parameterList_def_drive_mode);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.intParameterInput_ecu_a_max_power);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.intParameterInput_ecu_a_wheel_size);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.intParameterInput_ecu_a_max_speed);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.parameterList_ecu_a_Key);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.intParameterInput_ecu_a_mileage);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.parameterList_ecu_a_key_buttons);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.parameterList_ecu_a_autopower_off);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.parameterList_cuobd_abs_built_in);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.digital4Input_on_off_feedback);
            this.flowLayoutPanel_ecu_a.Controls.Add(this.groupBox_BLE_Key_IDs);
            resources.ApplyResources(this.flowLayoutPanel_ecu_a, "flowLayoutPanel_ecu_a");
            this.flowLayoutPanel_ecu_a.Name = "flowLayoutPanel_ecu_a";
            // 
            // parameterList_lenkerschloss
            // 
            this.parameterList_lenkerschloss._Default = -1;
            this.parameterList_lenkerschloss._Item_Number = -1;
            this.parameterList_lenkerschloss._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_lenkerschloss._MyItems"),
            resources.GetString("parameterList_lenkerschloss._MyItems1")});
            resources.ApplyResources(this.parameterList_lenkerschloss, "parameterList_lenkerschloss");
            this.parameterList_lenkerschloss.IgnoreChildren = false;
            this.parameterList_lenkerschloss.Name = "parameterList_lenkerschloss";
            // 
            // parameterList_def_drive_mode
            // 
            this.parameterList_def_drive_mode._Default = -1;
            this.parameterList_def_drive_mode._Item_Number = -1;
            this.parameterList_def_drive_mode._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_def_drive_mode._MyItems"),
            resources.GetString("parameterList_def_drive_mode._MyItems1"),
            resources.GetString("parameterList_def_drive_mode._MyItems2"),
            resources.GetString("parameterList_def_drive_mode._MyItems3"),
            resources.GetString("parameterList_def_drive_mode._MyItems4")});
            resources.ApplyResources(this.parameterList_def_drive_mode, "parameterList_def_drive_mode");
            this.parameterList_def_drive_mode.IgnoreChildren = false;
            this.parameterList_def_drive_mode.Name = "parameterList_def_drive_mode";
            // 
            // intParameterInput_ecu_a_max_power
            // 
            this.intParameterInput_ecu_a_max_power._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_ecu_a_max_power._Increment = 1F;
            this.intParameterInput_ecu_a_max_power._Maximum = 65535F;
            this.intParameterInput_ecu_a_max_power._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_ecu_a_max_power, "intParameterInput_ecu_a_max_power");
            this.intParameterInput_ecu_a_max_power._Value = 0F;
            this.intParameterInput_ecu_a_max_power.IgnoreChildren = false;
            this.intParameterInput_ecu_a_max_power.Name = "intParameterInput_ecu_a_max_power";
            // 
            // intParameterInput_ecu_a_wheel_size
            // 
            this.intParameterInput_ecu_a_wheel_size._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_ecu_a_wheel_size._Increment = 1F;
            this.intParameterInput_ecu_a_wheel_size._Maximum = 4095F;
            this.intParameterInput_ecu_a_wheel_size._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_ecu_a_wheel_size, "intParameterInput_ecu_a_wheel_size");
            this.intParameterInput_ecu_a_wheel_size._Value = 0F;
            this.intParameterInput_ecu_a_wheel_size.IgnoreChildren = false;
            this.intParameterInput_ecu_a_wheel_size.Name = "intParameterInput_ecu_a_wheel_size";
            // 
            // intParameterInput_ecu_a_max_speed
            // 
            this.intParameterInput_ecu_a_max_speed._DecimalPlaces = ((uint)(1u));
            this.intParameterInput_ecu_a_max_speed._Increment = 0.1F;
            this.intParameterInput_ecu_a_max_speed._Maximum = 409.5F;
            this.intParameterInput_ecu_a_max_speed._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_ecu_a_max_speed, "intParameterInput_ecu_a_max_speed");
            this.intParameterInput_ecu_a_max_speed._Value = 0F;
            this.intParameterInput_ecu_a_max_speed.IgnoreChildren = false;
            this.intParameterInput_ecu_a_max_speed.Name = "intParameterInput_ecu_a_max_speed";
            // 
            // parameterList_ecu_a_Key
            // 
            this.parameterList_ecu_a_Key._Default = -1;
            this.parameterList_ecu_a_Key._Item_Number = -1;
            this.parameterList_ecu_a_Key._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_ecu_a_Key._MyItems"),
            resources.GetString("parameterList_ecu_a_Key._MyItems1")});
            resources.ApplyResources(this.parameterList_ecu_a_Key, "parameterList_ecu_a_Key");
            this.parameterList_ecu_a_Key.IgnoreChildren = false;
            this.parameterList_ecu_a_Key.Name = "parameterList_ecu_a_Key";
            // 
            // intParameterInput_ecu_a_mileage
            // 
            this.intParameterInput_ecu_a_mileage._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_ecu_a_mileage._Increment = 1F;
            this.intParameterInput_ecu_a_mileage._Maximum = 4294967000F;
            this.intParameterInput_ecu_a_mileage._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_ecu_a_mileage, "intParameterInput_ecu_a_mileage");
            this.intParameterInput_ecu_a_mileage._Value = 0F;
            this.intParameterInput_ecu_a_mileage.IgnoreChildren = false;
            this.intParameterInput_ecu_a_mileage.Name = "intParameterInput_ecu_a_mileage";
            // 
            // parameterList_ecu_a_key_buttons
            // 
            this.parameterList_ecu_a_key_buttons._Default = -1;
            this.parameterList_ecu_a_key_buttons._Item_Number = -1;
            this.parameterList_ecu_a_key_buttons._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_ecu_a_key_buttons._MyItems"),
            resources.GetString("parameterList_ecu_a_key_buttons._MyItems1"),
            resources.GetString("parameterList_ecu_a_key_buttons._MyItems2"),
            resources.GetString("parameterList_ecu_a_key_buttons._MyItems3")});
            resources.ApplyResources(this.parameterList_ecu_a_key_buttons, "parameterList_ecu_a_key_buttons");
            this.parameterList_ecu_a_key_buttons.IgnoreChildren = false;
            this.parameterList_ecu_a_key_buttons.Name = "parameterList_ecu_a_key_buttons";
            // 
            // parameterList_ecu_a_autopower_off
            // 
            this.parameterList_ecu_a_autopower_off._Default = -1;
            this.parameterList_ecu_a_autopower_off._Item_Number = -1;
            this.parameterList_ecu_a_autopower_off._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_ecu_a_autopower_off._MyItems"),
            resources.GetString("parameterList_ecu_a_autopower_off._MyItems1")});
            resources.ApplyResources(this.parameterList_ecu_a_autopower_off, "parameterList_ecu_a_autopower_off");
            this.parameterList_ecu_a_autopower_off.IgnoreChildren = false;
            this.parameterList_ecu_a_autopower_off.Name = "parameterList_ecu_a_autopower_off";
            // 
            // parameterList_cuobd_abs_built_in
            // 
            this.parameterList_cuobd_abs_built_in._Default = -1;
            this.parameterList_cuobd_abs_built_in._Item_Number = -1;
            this.parameterList_cuobd_abs_built_in._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_cuobd_abs_built_in._MyItems"),
            resources.GetString("parameterList_cuobd_abs_built_in._MyItems1")});
            resources.ApplyResources(this.parameterList_cuobd_abs_built_in, "parameterList_cuobd_abs_built_in");
            this.parameterList_cuobd_abs_built_in.IgnoreChildren = false;
            this.parameterList_cuobd_abs_built_in.Name = "parameterList_cuobd_abs_built_in";
            // 
            // digital4Input_on_off_feedback
            // 
            resources.ApplyResources(this.digital4Input_on_off_feedback, "digital4Input_on_off_feedback");
            this.digital4Input_on_off_feedback._Value = ((byte)(0));
            this.digital4Input_on_off_feedback.BackColor = System.Drawing.Color.Gainsboro;
            this.digital4Input_on_off_feedback.IgnoreChildren = false;
            this.digital4Input_on_off_feedback.Name = "digital4Input_on_off_feedback";
            // 
            // groupBox_BLE_Key_IDs
            // 
            this.groupBox_BLE_Key_IDs.BackColor = System.Drawing.Color.Gainsboro;
            this.groupBox_BLE_Key_IDs.Controls.Add(this.BLEKeyView);
            resources.ApplyResources(this.groupBox_BLE_Key_IDs, "groupBox_BLE_Key_IDs");
            this.groupBox_BLE_Key_IDs.Name = "groupBox_BLE_Key_IDs";
            this.groupBox_BLE_Key_IDs.TabStop = false;
            // 
            // BLEKeyView
            // 
            this.BLEKeyView.AllowUserToAddRows = false;
            this.BLEKeyView.AllowUserToDeleteRows = false;
            this.BLEKeyView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.BLEKeyView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BLEKeyView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.BLEKeyView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.blekey_Column1,
            this.blekey_Column2,
            this.blekey_Column3,
            this.blekey_Column4});
            resources.ApplyResources(this.BLEKeyView, "BLEKeyView");
            this.BLEKeyView.MultiSelect = false;
            this.BLEKeyView.Name = "BLEKeyView";
            this.BLEKeyView.RowHeadersVisible = false;
            this.BLEKeyView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.BLEKeyView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.BLEKeyView_CellBeginEdit);
            this.BLEKeyView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.BLEKeyView_CellEndEdit);
            // 
            // blekey_Column1
            // 
            this.blekey_Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.blekey_Column1, "blekey_Column1");
            this.blekey_Column1.Name = "blekey_Column1";
            this.blekey_Column1.ReadOnly = true;
            // 
            // blekey_Column2
            // 
            this.blekey_Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.blekey_Column2, "blekey_Column2");
            this.blekey_Column2.Name = "blekey_Column2";
            // 
            // blekey_Column3
            // 
            this.blekey_Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.blekey_Column3, "blekey_Column3");
            this.blekey_Column3.Name = "blekey_Column3";
            this.blekey_Column3.ReadOnly = true;
            // 
            // blekey_Column4
            // 
            this.blekey_Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.blekey_Column4, "blekey_Column4");
            this.blekey_Column4.Name = "blekey_Column4";
            this.blekey_Column4.ReadOnly = true;
            // 
            // tabPage_DriveModesConfig
            // 
            this.tabPage_DriveModesConfig.Controls.Add(this.groupBox_Rain_Mode);
            this.tabPage_DriveModesConfig.Controls.Add(this.groupBox_Comfort_Mode);
            this.tabPage_DriveModesConfig.Controls.Add(this.groupBox_Sport_Mode);
            this.tabPage_DriveModesConfig.Controls.Add(this.groupBox_ECO_Mode);
            resources.ApplyResources(this.tabPage_DriveModesConfig, "tabPage_DriveModesConfig");
            this.tabPage_DriveModesConfig.Name = "tabPage_DriveModesConfig";
            this.tabPage_DriveModesConfig.UseVisualStyleBackColor = true;
            // 
            // groupBox_Rain_Mode
            // 
            this.groupBox_Rain_Mode.Controls.Add(this.intParameterInput_Braking_Tourque_Rain_Mode);
            this.groupBox_Rain_Mode.Controls.Add(this.panel12);
            this.groupBox_Rain_Mode.Controls.Add(this.intParameterInput_Drag_Torque_Rain_Mode);
            this.groupBox_Rain_Mode.Controls.Add(this.panel13);
            this.groupBox_Rain_Mode.Controls.Add(this.intParameterInput_Max_Speed_Rain_Mode);
            this.groupBox_Rain_Mode.Controls.Add(this.panel14);
            this.groupBox_Rain_Mode.Controls.Add(this.intParameterInput_Max_Current_Rain_Mode);
            this.groupBox_Rain_Mode.Controls.Add(this.panel15);
            this.groupBox_Rain_Mode.Controls.Add(this.intParameterInput_Max_Torque_Rain_Mode);
            resources.ApplyResources(this.groupBox_Rain_Mode, "groupBox_Rain_Mode");
            this.groupBox_Rain_Mode.Name = "groupBox_Rain_Mode";
            this.groupBox_Rain_Mode.TabStop = false;
            // 
            // intParameterInput_Braking_Tourque_Rain_Mode
            // 
            this.intParameterInput_Braking_Tourque_Rain_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Braking_Tourque_Rain_Mode._Increment = 1F;
            this.intParameterInput_Braking_Tourque_Rain_Mode._Maximum = 100F;
            this.intParameterInput_Braking_Tourque_Rain_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Braking_Tourque_Rain_Mode, "intParameterInput_Braking_Tourque_Rain_Mode");
            this.intParameterInput_Braking_Tourque_Rain_Mode._Value = 0F;
            this.intParameterInput_Braking_Tourque_Rain_Mode.IgnoreChildren = false;
            this.intParameterInput_Braking_Tourque_Rain_Mode.Name = "intParameterInput_Braking_Tourque_Rain_Mode";
            // 
            // panel12
            // 
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // intParameterInput_Drag_Torque_Rain_Mode
            // 
            this.intParameterInput_Drag_Torque_Rain_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Drag_Torque_Rain_Mode._Increment = 1F;
            this.intParameterInput_Drag_Torque_Rain_Mode._Maximum = 100F;
            this.intParameterInput_Drag_Torque_Rain_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Drag_Torque_Rain_Mode, "intParameterInput_Drag_Torque_Rain_Mode");
            this.intParameterInput_Drag_Torque_Rain_Mode._Value = 50F;
            this.intParameterInput_Drag_Torque_Rain_Mode.IgnoreChildren = false;
            this.intParameterInput_Drag_Torque_Rain_Mode.Name = "intParameterInput_Drag_Torque_Rain_Mode";
            // 
            // panel13
            // 
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            // 
            // intParameterInput_Max_Speed_Rain_Mode
            // 
            this.intParameterInput_Max_Speed_Rain_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Speed_Rain_Mode._Increment = 1F;
            this.intParameterInput_Max_Speed_Rain_Mode._Maximum = 4000F;
            this.intParameterInput_Max_Speed_Rain_Mode._Minimum = 50F;
            resources.ApplyResources(this.intParameterInput_Max_Speed_Rain_Mode, "intParameterInput_Max_Speed_Rain_Mode");
            this.intParameterInput_Max_Speed_Rain_Mode._Value = 50F;
            this.intParameterInput_Max_Speed_Rain_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Speed_Rain_Mode.Name = "intParameterInput_Max_Speed_Rain_Mode";
            // 
            // panel14
            // 
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            // 
            // intParameterInput_Max_Current_Rain_Mode
            // 
            this.intParameterInput_Max_Current_Rain_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Current_Rain_Mode._Increment = 1F;
            this.intParameterInput_Max_Current_Rain_Mode._Maximum = 200F;
            this.intParameterInput_Max_Current_Rain_Mode._Minimum = 10F;
            resources.ApplyResources(this.intParameterInput_Max_Current_Rain_Mode, "intParameterInput_Max_Current_Rain_Mode");
            this.intParameterInput_Max_Current_Rain_Mode._Value = 10F;
            this.intParameterInput_Max_Current_Rain_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Current_Rain_Mode.Name = "intParameterInput_Max_Current_Rain_Mode";
            // 
            // panel15
            // 
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            // 
            // intParameterInput_Max_Torque_Rain_Mode
            // 
            this.intParameterInput_Max_Torque_Rain_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Torque_Rain_Mode._Increment = 1F;
            this.intParameterInput_Max_Torque_Rain_Mode._Maximum = 100F;
            this.intParameterInput_Max_Torque_Rain_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Max_Torque_Rain_Mode, "intParameterInput_Max_Torque_Rain_Mode");
            this.intParameterInput_Max_Torque_Rain_Mode._Value = 0F;
            this.intParameterInput_Max_Torque_Rain_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Torque_Rain_Mode.Name = "intParameterInput_Max_Torque_Rain_Mode";
            // 
            // groupBox_Comfort_Mode
            // 
            this.groupBox_Comfort_Mode.Controls.Add(this.intParameterInput_Braking_Tourque_Comfort_Mode);
            this.groupBox_Comfort_Mode.Controls.Add(this.panel8);
            this.groupBox_Comfort_Mode.Controls.Add(this.intParameterInput_Drag_Torque_Comfort_Mode);
            this.groupBox_Comfort_Mode.Controls.Add(this.panel9);
            this.groupBox_Comfort_Mode.Controls.Add(this.intParameterInput_Max_Speed_Comfort_Mode);
            this.groupBox_Comfort_Mode.Controls.Add(this.panel10);
            this.groupBox_Comfort_Mode.Controls.Add(this.intParameterInput_Max_Current_Comfort_Mode);
            this.groupBox_Comfort_Mode.Controls.Add(this.panel11);
            this.groupBox_Comfort_Mode.Controls.Add(this.intParameterInput_Max_Torque_Comfort_Mode);
            resources.ApplyResources(this.groupBox_Comfort_Mode, "groupBox_Comfort_Mode");
            this.groupBox_Comfort_Mode.Name = "groupBox_Comfort_Mode";
            this.groupBox_Comfort_Mode.TabStop = false;
            // 
            // intParameterInput_Braking_Tourque_Comfort_Mode
            // 
            this.intParameterInput_Braking_Tourque_Comfort_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Braking_Tourque_Comfort_Mode._Increment = 1F;
            this.intParameterInput_Braking_Tourque_Comfort_Mode._Maximum = 100F;
            this.intParameterInput_Braking_Tourque_Comfort_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Braking_Tourque_Comfort_Mode, "intParameterInput_Braking_Tourque_Comfort_Mode");
            this.intParameterInput_Braking_Tourque_Comfort_Mode._Value = 0F;
            this.intParameterInput_Braking_Tourque_Comfort_Mode.IgnoreChildren = false;
            this.intParameterInput_Braking_Tourque_Comfort_Mode.Name = "intParameterInput_Braking_Tourque_Comfort_Mode";
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // intParameterInput_Drag_Torque_Comfort_Mode
            // 
            this.intParameterInput_Drag_Torque_Comfort_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Drag_Torque_Comfort_Mode._Increment = 1F;
            this.intParameterInput_Drag_Torque_Comfort_Mode._Maximum = 100F;
            this.intParameterInput_Drag_Torque_Comfort_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Drag_Torque_Comfort_Mode, "intParameterInput_Drag_Torque_Comfort_Mode");
            this.intParameterInput_Drag_Torque_Comfort_Mode._Value = 0F;
            this.intParameterInput_Drag_Torque_Comfort_Mode.IgnoreChildren = false;
            this.intParameterInput_Drag_Torque_Comfort_Mode.Name = "intParameterInput_Drag_Torque_Comfort_Mode";
            // 
            // panel9
            // 
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // intParameterInput_Max_Speed_Comfort_Mode
            // 
            this.intParameterInput_Max_Speed_Comfort_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Speed_Comfort_Mode._Increment = 1F;
            this.intParameterInput_Max_Speed_Comfort_Mode._Maximum = 4000F;
            this.intParameterInput_Max_Speed_Comfort_Mode._Minimum = 50F;
            resources.ApplyResources(this.intParameterInput_Max_Speed_Comfort_Mode, "intParameterInput_Max_Speed_Comfort_Mode");
            this.intParameterInput_Max_Speed_Comfort_Mode._Value = 50F;
            this.intParameterInput_Max_Speed_Comfort_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Speed_Comfort_Mode.Name = "intParameterInput_Max_Speed_Comfort_Mode";
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // intParameterInput_Max_Current_Comfort_Mode
            // 
            this.intParameterInput_Max_Current_Comfort_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Current_Comfort_Mode._Increment = 1F;
            this.intParameterInput_Max_Current_Comfort_Mode._Maximum = 200F;
            this.intParameterInput_Max_Current_Comfort_Mode._Minimum = 10F;
            resources.ApplyResources(this.intParameterInput_Max_Current_Comfort_Mode, "intParameterInput_Max_Current_Comfort_Mode");
            this.intParameterInput_Max_Current_Comfort_Mode._Value = 10F;
            this.intParameterInput_Max_Current_Comfort_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Current_Comfort_Mode.Name = "intParameterInput_Max_Current_Comfort_Mode";
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // intParameterInput_Max_Torque_Comfort_Mode
            // 
            this.intParameterInput_Max_Torque_Comfort_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Torque_Comfort_Mode._Increment = 1F;
            this.intParameterInput_Max_Torque_Comfort_Mode._Maximum = 100F;
            this.intParameterInput_Max_Torque_Comfort_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Max_Torque_Comfort_Mode, "intParameterInput_Max_Torque_Comfort_Mode");
            this.intParameterInput_Max_Torque_Comfort_Mode._Value = 0F;
            this.intParameterInput_Max_Torque_Comfort_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Torque_Comfort_Mode.Name = "intParameterInput_Max_Torque_Comfort_Mode";
            // 
            // groupBox_Sport_Mode
            // 
            this.groupBox_Sport_Mode.Controls.Add(this.intParameterInput_Braking_Tourque_Sport_Mode);
            this.groupBox_Sport_Mode.Controls.Add(this.panel4);
            this.groupBox_Sport_Mode.Controls.Add(this.intParameterInput_Drag_Torque_Sport_Mode);
            this.groupBox_Sport_Mode.Controls.Add(this.panel5);
            this.groupBox_Sport_Mode.Controls.Add(this.intParameterInput_Max_Speed_Sport_Mode);
            this.groupBox_Sport_Mode.Controls.Add(this.panel6);
            this.groupBox_Sport_Mode.Controls.Add(this.intParameterInput_Max_Current_Sport_Mode);
            this.groupBox_Sport_Mode.Controls.Add(this.panel7);
            this.groupBox_Sport_Mode.Controls.Add(this.intParameterInput_Max_Torque_Sport_Mode);
            resources.ApplyResources(this.groupBox_Sport_Mode, "groupBox_Sport_Mode");
            this.groupBox_Sport_Mode.Name = "groupBox_Sport_Mode";
            this.groupBox_Sport_Mode.TabStop = false;
            // 
            // intParameterInput_Braking_Tourque_Sport_Mode
            // 
            this.intParameterInput_Braking_Tourque_Sport_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Braking_Tourque_Sport_Mode._Increment = 1F;
            this.intParameterInput_Braking_Tourque_Sport_Mode._Maximum = 100F;
            this.intParameterInput_Braking_Tourque_Sport_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Braking_Tourque_Sport_Mode, "intParameterInput_Braking_Tourque_Sport_Mode");
            this.intParameterInput_Braking_Tourque_Sport_Mode._Value = 0F;
            this.intParameterInput_Braking_Tourque_Sport_Mode.IgnoreChildren = false;
            this.intParameterInput_Braking_Tourque_Sport_Mode.Name = "intParameterInput_Braking_Tourque_Sport_Mode";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // intParameterInput_Drag_Torque_Sport_Mode
            // 
            this.intParameterInput_Drag_Torque_Sport_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Drag_Torque_Sport_Mode._Increment = 1F;
            this.intParameterInput_Drag_Torque_Sport_Mode._Maximum = 100F;
            this.intParameterInput_Drag_Torque_Sport_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Drag_Torque_Sport_Mode, "intParameterInput_Drag_Torque_Sport_Mode");
            this.intParameterInput_Drag_Torque_Sport_Mode._Value = 0F;
            this.intParameterInput_Drag_Torque_Sport_Mode.IgnoreChildren = false;
            this.intParameterInput_Drag_Torque_Sport_Mode.Name = "intParameterInput_Drag_Torque_Sport_Mode";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // intParameterInput_Max_Speed_Sport_Mode
            // 
            this.intParameterInput_Max_Speed_Sport_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Speed_Sport_Mode._Increment = 1F;
            this.intParameterInput_Max_Speed_Sport_Mode._Maximum = 4000F;
            this.intParameterInput_Max_Speed_Sport_Mode._Minimum = 50F;
            resources.ApplyResources(this.intParameterInput_Max_Speed_Sport_Mode, "intParameterInput_Max_Speed_Sport_Mode");
            this.intParameterInput_Max_Speed_Sport_Mode._Value = 50F;
            this.intParameterInput_Max_Speed_Sport_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Speed_Sport_Mode.Name = "intParameterInput_Max_Speed_Sport_Mode";
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // intParameterInput_Max_Current_Sport_Mode
            // 
            this.intParameterInput_Max_Current_Sport_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Current_Sport_Mode._Increment = 1F;
            this.intParameterInput_Max_Current_Sport_Mode._Maximum = 200F;
            this.intParameterInput_Max_Current_Sport_Mode._Minimum = 10F;
            resources.ApplyResources(this.intParameterInput_Max_Current_Sport_Mode, "intParameterInput_Max_Current_Sport_Mode");
            this.intParameterInput_Max_Current_Sport_Mode._Value = 10F;
            this.intParameterInput_Max_Current_Sport_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Current_Sport_Mode.Name = "intParameterInput_Max_Current_Sport_Mode";
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // intParameterInput_Max_Torque_Sport_Mode
            // 
            this.intParameterInput_Max_Torque_Sport_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Torque_Sport_Mode._Increment = 1F;
            this.intParameterInput_Max_Torque_Sport_Mode._Maximum = 100F;
            this.intParameterInput_Max_Torque_Sport_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Max_Torque_Sport_Mode, "intParameterInput_Max_Torque_Sport_Mode");
            this.intParameterInput_Max_Torque_Sport_Mode._Value = 0F;
            this.intParameterInput_Max_Torque_Sport_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Torque_Sport_Mode.Name = "intParameterInput_Max_Torque_Sport_Mode";
            // 
            // groupBox_ECO_Mode
            // 
            this.groupBox_ECO_Mode.Controls.Add(this.intParameterInput_Braking_Tourque_ECO_Mode);
            this.groupBox_ECO_Mode.Controls.Add(this.panel3);
            this.groupBox_ECO_Mode.Controls.Add(this.intParameterInput_Drag_Torque_ECO_Mode);
            this.groupBox_ECO_Mode.Controls.Add(this.panel2);
            this.groupBox_ECO_Mode.Controls.Add(this.intParameterInput_Max_Speed_ECO_Mode);
            this.groupBox_ECO_Mode.Controls.Add(this.panel1);
            this.groupBox_ECO_Mode.Controls.Add(this.intParameterInput_Max_Current_ECO_Mode);
            this.groupBox_ECO_Mode.Controls.Add(this.panel_Splitter_ECO_Mode1);
            this.groupBox_ECO_Mode.Controls.Add(this.intParameterInput_Max_Torque_ECO_Mode);
            resources.ApplyResources(this.groupBox_ECO_Mode, "groupBox_ECO_Mode");
            this.groupBox_ECO_Mode.Name = "groupBox_ECO_Mode";
            this.groupBox_ECO_Mode.TabStop = false;
            // 
            // intParameterInput_Braking_Tourque_ECO_Mode
            // 
            this.intParameterInput_Braking_Tourque_ECO_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Braking_Tourque_ECO_Mode._Increment = 1F;
            this.intParameterInput_Braking_Tourque_ECO_Mode._Maximum = 100F;
            this.intParameterInput_Braking_Tourque_ECO_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Braking_Tourque_ECO_Mode, "intParameterInput_Braking_Tourque_ECO_Mode");
            this.intParameterInput_Braking_Tourque_ECO_Mode._Value = 0F;
            this.intParameterInput_Braking_Tourque_ECO_Mode.IgnoreChildren = false;
            this.intParameterInput_Braking_Tourque_ECO_Mode.Name = "intParameterInput_Braking_Tourque_ECO_Mode";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // intParameterInput_Drag_Torque_ECO_Mode
            // 
            this.intParameterInput_Drag_Torque_ECO_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Drag_Torque_ECO_Mode._Increment = 1F;
            this.intParameterInput_Drag_Torque_ECO_Mode._Maximum = 100F;
            this.intParameterInput_Drag_Torque_ECO_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Drag_Torque_ECO_Mode, "intParameterInput_Drag_Torque_ECO_Mode");
            this.intParameterInput_Drag_Torque_ECO_Mode._Value = 0F;
            this.intParameterInput_Drag_Torque_ECO_Mode.IgnoreChildren = false;
            this.intParameterInput_Drag_Torque_ECO_Mode.Name = "intParameterInput_Drag_Torque_ECO_Mode";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // intParameterInput_Max_Speed_ECO_Mode
            // 
            this.intParameterInput_Max_Speed_ECO_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Speed_ECO_Mode._Increment = 1F;
            this.intParameterInput_Max_Speed_ECO_Mode._Maximum = 4000F;
            this.intParameterInput_Max_Speed_ECO_Mode._Minimum = 50F;
            resources.ApplyResources(this.intParameterInput_Max_Speed_ECO_Mode, "intParameterInput_Max_Speed_ECO_Mode");
            this.intParameterInput_Max_Speed_ECO_Mode._Value = 50F;
            this.intParameterInput_Max_Speed_ECO_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Speed_ECO_Mode.Name = "intParameterInput_Max_Speed_ECO_Mode";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // intParameterInput_Max_Current_ECO_Mode
            // 
            this.intParameterInput_Max_Current_ECO_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Current_ECO_Mode._Increment = 1F;
            this.intParameterInput_Max_Current_ECO_Mode._Maximum = 200F;
            this.intParameterInput_Max_Current_ECO_Mode._Minimum = 10F;
            resources.ApplyResources(this.intParameterInput_Max_Current_ECO_Mode, "intParameterInput_Max_Current_ECO_Mode");
            this.intParameterInput_Max_Current_ECO_Mode._Value = 10F;
            this.intParameterInput_Max_Current_ECO_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Current_ECO_Mode.Name = "intParameterInput_Max_Current_ECO_Mode";
            // 
            // panel_Splitter_ECO_Mode1
            // 
            resources.ApplyResources(this.panel_Splitter_ECO_Mode1, "panel_Splitter_ECO_Mode1");
            this.panel_Splitter_ECO_Mode1.Name = "panel_Splitter_ECO_Mode1";
            // 
            // intParameterInput_Max_Torque_ECO_Mode
            // 
            this.intParameterInput_Max_Torque_ECO_Mode._DecimalPlaces = ((uint)(0u));
            this.intParameterInput_Max_Torque_ECO_Mode._Increment = 1F;
            this.intParameterInput_Max_Torque_ECO_Mode._Maximum = 100F;
            this.intParameterInput_Max_Torque_ECO_Mode._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Max_Torque_ECO_Mode, "intParameterInput_Max_Torque_ECO_Mode");
            this.intParameterInput_Max_Torque_ECO_Mode._Value = 0F;
            this.intParameterInput_Max_Torque_ECO_Mode.IgnoreChildren = false;
            this.intParameterInput_Max_Torque_ECO_Mode.Name = "intParameterInput_Max_Torque_ECO_Mode";
            // 
            // tabPage_state
            // 
            this.tabPage_state.Controls.Add(this.button_ecu_state_download_ecu_a);
            resources.ApplyResources(this.tabPage_state, "tabPage_state");
            this.tabPage_state.Name = "tabPage_state";
            this.tabPage_state.UseVisualStyleBackColor = true;
            // 
            // button_ecu_state_download_ecu_a
            // 
            resources.ApplyResources(this.button_ecu_state_download_ecu_a, "button_ecu_state_download_ecu_a");
            this.button_ecu_state_download_ecu_a.Name = "button_ecu_state_download_ecu_a";
            this.button_ecu_state_download_ecu_a.UseVisualStyleBackColor = true;
            this.button_ecu_state_download_ecu_a.Click += new System.EventHandler(this.button_ecu_state_download_ecu_a_Click);
            // 
            // panel_splitter
            // 
            resources.ApplyResources(this.panel_splitter, "panel_splitter");
            this.panel_splitter.Name = "panel_splitter";
            // 
            // panelecu_parameter_header
            // 
            this.panelecu_parameter_header.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelecu_parameter_header.Controls.Add(this.button_upload_ecu_parameter);
            this.panelecu_parameter_header.Controls.Add(this.button_download_ecu_parameter);
            this.panelecu_parameter_header.Controls.Add(this.button_save_ecu_parameter);
            this.panelecu_parameter_header.Controls.Add(this.button_load_ecu_parameter);
            resources.ApplyResources(this.panelecu_parameter_header, "panelecu_parameter_header");
            this.panelecu_parameter_header.Name = "panelecu_parameter_header";
            // 
            // button_upload_ecu_parameter
            // 
            resources.ApplyResources(this.button_upload_ecu_parameter, "button_upload_ecu_parameter");
            this.button_upload_ecu_parameter.Name = "button_upload_ecu_parameter";
            this.button_upload_ecu_parameter.UseVisualStyleBackColor = true;
            this.button_upload_ecu_parameter.Click += new System.EventHandler(this.button_upload_ecu_parameter_Click);
            // 
            // button_download_ecu_parameter
            // 
            resources.ApplyResources(this.button_download_ecu_parameter, "button_download_ecu_parameter");
            this.button_download_ecu_parameter.Name = "button_download_ecu_parameter";
            this.button_download_ecu_parameter.UseVisualStyleBackColor = true;
            this.button_download_ecu_parameter.Click += new System.EventHandler(this.button_download_ecu_parameter_Click);
            // 
            // button_save_ecu_parameter
            // 
            resources.ApplyResources(this.button_save_ecu_parameter, "button_save_ecu_parameter");
            this.button_save_ecu_parameter.Name = "button_save_ecu_parameter";
            this.button_save_ecu_parameter.UseVisualStyleBackColor = true;
            this.button_save_ecu_parameter.Click += new System.EventHandler(this.button_save_ecu_parameter_Click);
            // 
            // button_load_ecu_parameter
            // 
            resources.ApplyResources(this.button_load_ecu_parameter, "button_load_ecu_parameter");
            this.button_load_ecu_parameter.Name = "button_load_ecu_parameter";
            this.button_load_ecu_parameter.UseVisualStyleBackColor = true;
            this.button_load_ecu_parameter.Click += new System.EventHandler(this.button_load_ecu_parameter_Click);
            // 
            // Page_ECU
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_konfig_ecu_a);
            this.Name = "Page_ECU";
            this.Load += new System.EventHandler(this.Page_ECU_Load);
            this.panel_konfig_ecu_a.ResumeLayout(false);
            this.tabControl_ecu.ResumeLayout(false);
            this.tabPage_ecu_a.ResumeLayout(false);
            this.flowLayoutPanel_ecu_a.ResumeLayout(false);
            this.groupBox_BLE_Key_IDs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BLEKeyView)).EndInit();
            this.tabPage_DriveModesConfig.ResumeLayout(false);
            this.groupBox_Rain_Mode.ResumeLayout(false);
            this.groupBox_Comfort_Mode.ResumeLayout(false);
            this.groupBox_Sport_Mode.ResumeLayout(false);
            this.groupBox_ECO_Mode.ResumeLayout(false);
            this.tabPage_state.ResumeLayout(false);
            this.panelecu_parameter_header.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_konfig_ecu_a;
        private System.Windows.Forms.Panel panelecu_parameter_header;
        private System.Windows.Forms.Button button_upload_ecu_parameter;
        private System.Windows.Forms.Button button_download_ecu_parameter;
        private System.Windows.Forms.Button button_save_ecu_parameter;
        private System.Windows.Forms.Button button_load_ecu_parameter;
        private System.Windows.Forms.TabControl tabControl_ecu;
        private System.Windows.Forms.TabPage tabPage_ecu_a;
        private System.Windows.Forms.TabPage tabPage_state;
        private System.Windows.Forms.Button button_ecu_state_download_ecu_a;
        private System.Windows.Forms.Panel panel_splitter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_ecu_a;
        private ParameterList parameterList_lenkerschloss;
        private ParameterList parameterList_def_drive_mode;
        private IntParameterInput intParameterInput_ecu_a_max_power;
        private IntParameterInput intParameterInput_ecu_a_wheel_size;
        private IntParameterInput intParameterInput_ecu_a_max_speed;
        private ParameterList parameterList_ecu_a_Key;
        private IntParameterInput intParameterInput_ecu_a_mileage;
        private System.Windows.Forms.TabPage tabPage_DriveModesConfig;
        private System.Windows.Forms.GroupBox groupBox_ECO_Mode;
        private IntParameterInput intParameterInput_Braking_Tourque_ECO_Mode;
        private System.Windows.Forms.Panel panel3;
        private IntParameterInput intParameterInput_Drag_Torque_ECO_Mode;
        private System.Windows.Forms.Panel panel2;
        private IntParameterInput intParameterInput_Max_Speed_ECO_Mode;
        private System.Windows.Forms.Panel panel1;
        private IntParameterInput intParameterInput_Max_Current_ECO_Mode;
        private System.Windows.Forms.Panel panel_Splitter_ECO_Mode1;
        private IntParameterInput intParameterInput_Max_Torque_ECO_Mode;
        private System.Windows.Forms.GroupBox groupBox_Rain_Mode;
        private IntParameterInput intParameterInput_Braking_Tourque_Rain_Mode;
        private System.Windows.Forms.Panel panel12;
        private IntParameterInput intParameterInput_Drag_Torque_Rain_Mode;
        private System.Windows.Forms.Panel panel13;
        private IntParameterInput intParameterInput_Max_Speed_Rain_Mode;
        private System.Windows.Forms.Panel panel14;
        private IntParameterInput intParameterInput_Max_Current_Rain_Mode;
        private System.Windows.Forms.Panel panel15;
        private IntParameterInput intParameterInput_Max_Torque_Rain_Mode;
        private System.Windows.Forms.GroupBox groupBox_Comfort_Mode;
        private IntParameterInput intParameterInput_Braking_Tourque_Comfort_Mode;
        private System.Windows.Forms.Panel panel8;
        private IntParameterInput intParameterInput_Drag_Torque_Comfort_Mode;
        private System.Windows.Forms.Panel panel9;
        private IntParameterInput intParameterInput_Max_Speed_Comfort_Mode;
        private System.Windows.Forms.Panel panel10;
        private IntParameterInput intParameterInput_Max_Current_Comfort_Mode;
        private System.Windows.Forms.Panel panel11;
        private IntParameterInput intParameterInput_Max_Torque_Comfort_Mode;
        private System.Windows.Forms.GroupBox groupBox_Sport_Mode;
        private IntParameterInput intParameterInput_Braking_Tourque_Sport_Mode;
        private System.Windows.Forms.Panel panel4;
        private IntParameterInput intParameterInput_Drag_Torque_Sport_Mode;
        private System.Windows.Forms.Panel panel5;
        private IntParameterInput intParameterInput_Max_Speed_Sport_Mode;
        private System.Windows.Forms.Panel panel6;
        private IntParameterInput intParameterInput_Max_Current_Sport_Mode;
        private System.Windows.Forms.Panel panel7;
        private IntParameterInput intParameterInput_Max_Torque_Sport_Mode;
        private ParameterList parameterList_ecu_a_key_buttons;
        private ParameterList parameterList_ecu_a_autopower_off;
        private ParameterList parameterList_cuobd_abs_built_in;
        private PelroZo.Digital4Input digital4Input_on_off_feedback;
        private System.Windows.Forms.GroupBox groupBox_BLE_Key_IDs;
        private System.Windows.Forms.DataGridView BLEKeyView;
        private System.Windows.Forms.DataGridViewTextBoxColumn blekey_Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn blekey_Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn blekey_Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn blekey_Column4;
    }
}
