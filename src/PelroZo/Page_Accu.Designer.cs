namespace PelroZo
{
    partial class Page_Accu
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Accu));
            this.panel_accu_parameter_header = new System.Windows.Forms.Panel();
            this.button_save_accu_parameter = new System.Windows.Forms.Button();
            this.button_Parameter_List = new System.Windows.Forms.Button();
            this.button_write_accu_parameter = new System.Windows.Forms.Button();
            this.button_read_accu_parameter = new System.Windows.Forms.Button();
            this.tabControl_accu_parameters = new System.Windows.Forms.TabControl();
            this.tabPage_accu_param_selection = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel_select_parameters = new System.Windows.Forms.FlowLayoutPanel();
            this.parameterList_accu_can_resistor_active = new PelroZo.ParameterList();
            this.parameterList_accu_tm_supply_deactivated_for_10_s = new PelroZo.ParameterList();
            this.parameterList_accu_tm_supply_active = new PelroZo.ParameterList();
            this.parameterList_accu_admin_discharge_lock = new PelroZo.ParameterList();
            this.parameterList_accu_beep_on_deep_discharge = new PelroZo.ParameterList();
            this.tabPage_param_entry = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel_enter_parameters = new System.Windows.Forms.FlowLayoutPanel();
            this.intParameterInput_accu_charge_current_max = new PelroZo.IntParameterInput();
            this.intParameterInput_accu_charge_current_fast = new PelroZo.IntParameterInput();
            this.intParameterInput_accu_max_charge_percentage = new PelroZo.IntParameterInput();
            this.intParameterInput_accu_charge_fast_max_capacity = new PelroZo.IntParameterInput();
            this.intParameterInput_accu_charge_fast_period = new PelroZo.IntParameterInput();
            this.intParameterInput_accu_beep_on_time = new PelroZo.IntParameterInput();
            this.tabPage_Structures = new System.Windows.Forms.TabPage();
            this.groupBox_accu_four_char_display = new System.Windows.Forms.GroupBox();
            this.intParameterInput_accu_text_time = new PelroZo.IntParameterInput();
            this.button_write_accu_four_char = new System.Windows.Forms.Button();
            this.textBox_accu_four_char_display_4 = new System.Windows.Forms.TextBox();
            this.textBox_accu_four_char_display_3 = new System.Windows.Forms.TextBox();
            this.textBox_accu_four_char_display_2 = new System.Windows.Forms.TextBox();
            this.textBox_accu_four_char_display_1 = new System.Windows.Forms.TextBox();
            this.groupBox_accu_lightstrip_cmd = new System.Windows.Forms.GroupBox();
            this.button_write_accu_lightstrip = new System.Windows.Forms.Button();
            this.label_accu_lightstrip_cmd_lighting_time = new System.Windows.Forms.Label();
            this.numericUpDown_accu_lightstrip_cmd_lighting_time = new System.Windows.Forms.NumericUpDown();
            this.label_accu_lightstrip_cmd_B = new System.Windows.Forms.Label();
            this.numericUpDown_accu_lightstrip_cmd_B = new System.Windows.Forms.NumericUpDown();
            this.label_accu_lightstrip_cmd_G = new System.Windows.Forms.Label();
            this.numericUpDown_accu_lightstrip_cmd_G = new System.Windows.Forms.NumericUpDown();
            this.label_accu_lightstrip_cmd_R = new System.Windows.Forms.Label();
            this.numericUpDown_accu_lightstrip_cmd_R = new System.Windows.Forms.NumericUpDown();
            this.tabPage_Logbook = new System.Windows.Forms.TabPage();
            this.logbook1 = new PelroZo.Logbook();
            this.panel_splitter = new System.Windows.Forms.Panel();
            this.panel_accu_parameter_header.SuspendLayout();
            this.tabControl_accu_parameters.SuspendLayout();
            this.tabPage_accu_param_selection.SuspendLayout();
            this.flowLayoutPanel_select_parameters.SuspendLayout();
            this.tabPage_param_entry.SuspendLayout();
            this.flowLayoutPanel_enter_parameters.SuspendLayout();
            this.tabPage_Structures.SuspendLayout();
            this.groupBox_accu_four_char_display.SuspendLayout();
            this.groupBox_accu_lightstrip_cmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_accu_lightstrip_cmd_lighting_time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_accu_lightstrip_cmd_B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_accu_lightstrip_cmd_G)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_accu_lightstrip_cmd_R)).BeginInit();
            this.tabPage_Logbook.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_accu_parameter_header
            // 
            this.panel_accu_parameter_header.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_accu_parameter_header.Controls.Add(this.button_save_accu_parameter);
            this.panel_accu_parameter_header.Controls.Add(this.button_Parameter_List);
            this.panel_accu_parameter_header.Controls.Add(this.button_write_accu_parameter);
            this.panel_accu_parameter_header.Controls.Add(this.button_read_accu_parameter);
            resources.ApplyResources(this.panel_accu_parameter_header, "panel_accu_parameter_header");
            this.panel_accu_parameter_header.Name = "panel_accu_parameter_header";
            // 
            // button_save_accu_parameter
            // 
            resources.ApplyResources(this.button_save_accu_parameter, "button_save_accu_parameter");
            this.button_save_accu_parameter.Name = "button_save_accu_parameter";
            this.button_save_accu_parameter.UseVisualStyleBackColor = true;
            this.button_save_accu_parameter.Click += new System.EventHandler(this.button_save_accu_parameter_Click);
            // 
            // button_Parameter_List
            // 
            resources.ApplyResources(this.button_Parameter_List, "button_Parameter_List");
            this.button_Parameter_List.Name = "button_Parameter_List";
            this.button_Parameter_List.UseVisualStyleBackColor = true;
            this.button_Parameter_List.Click += new System.EventHandler(this.button_Parameter_List_Click);
            // 
            // button_write_accu_parameter
            // 
            resources.ApplyResources(this.button_write_accu_parameter, "button_write_accu_parameter");
            this.button_write_accu_parameter.Name = "button_write_accu_parameter";
            this.button_write_accu_parameter.UseVisualStyleBackColor = true;
            this.button_write_accu_parameter.Click += new System.EventHandler(this.button_write_accu_parameter_Click);
            // 
            // button_read_accu_parameter
            // 
            resources.ApplyResources(this.button_read_accu_parameter, "button_read_accu_parameter");
            this.button_read_accu_parameter.Name = "button_read_accu_parameter";
            this.button_read_accu_parameter.UseVisualStyleBackColor = true;
            this.button_read_accu_parameter.Click += new System.EventHandler(this.button_read_accu_parameter_Click);
            // 
            // tabControl_accu_parameters
            // 
            this.tabControl_accu_parameters.Controls.Add(this.tabPage_accu_param_selection);
            this.tabControl_accu_parameters.Controls.Add(this.tabPage_param_entry);
            this.tabControl_accu_parameters.Controls.Add(this.tabPage_Structures);
            this.tabControl_accu_parameters.Controls.Add(this.tabPage_Logbook);
            resources.ApplyResources(this.tabControl_accu_parameters, "tabControl_accu_parameters");
            this.tabControl_accu_parameters.Name = "tabControl_accu_parameters";
            this.tabControl_accu_parameters.SelectedIndex = 0;
            this.tabControl_accu_parameters.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tabPage_accu_param_selection
            // 
            this.tabPage_accu_param_selection.Controls.Add(this.flowLayoutPanel_select_parameters);
            resources.ApplyResources(this.tabPage_accu_param_selection, "tabPage_accu_param_selection");
            this.tabPage_accu_param_selection.Name = "tabPage_accu_param_selection";
            this.tabPage_accu_param_selection.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel_select_parameters
            // 
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_accu_can_resistor_active);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_accu_tm_supply_deactivated_for_10_s);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_accu_tm_supply_active);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_accu_admin_discharge_lock);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_accu_beep_on_deep_discharge);
            resources.ApplyResources(this.flowLayoutPanel_select_parameters, "flowLayoutPanel_select_parameters");
            this.flowLayoutPanel_select_parameters.Name = "flowLayoutPanel_select_parameters";
            // 
            // parameterList_accu_can_resistor_active
            // 
            this.parameterList_accu_can_resistor_active._Default = 0;
            this.parameterList_accu_can_resistor_active._Item_Number = 0;
            this.parameterList_accu_can_resistor_active._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_accu_can_resistor_active._MyItems"),
            resources.GetString("parameterList_accu_can_resistor_active._MyItems1")});
            resources.ApplyResources(this.parameterList_accu_can_resistor_active, "parameterList_accu_can_resistor_active");
            this.parameterList_accu_can_resistor_active.IgnoreChildren = false;
            this.parameterList_accu_can_resistor_active.Name = "parameterList_accu_can_resistor_active";
            // 
            // parameterList_accu_tm_supply_deactivated_for_10_s
            // 
            this.parameterList_accu_tm_supply_deactivated_for_10_s._Default = 0;
            this.parameterList_accu_tm_supply_deactivated_for_10_s._Item_Number = 0;
            this.parameterList_accu_tm_supply_deactivated_for_10_s._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_accu_tm_supply_deactivated_for_10_s._MyItems"),
            resources.GetString("parameterList_accu_tm_supply_deactivated_for_10_s._MyItems1")});
            resources.ApplyResources(this.parameterList_accu_tm_supply_deactivated_for_10_s, "parameterList_accu_tm_supply_deactivated_for_10_s");
            this.parameterList_accu_tm_supply_deactivated_for_10_s.IgnoreChildren = false;
            this.parameterList_accu_tm_supply_deactivated_for_10_s.Name = "parameterList_accu_tm_supply_deactivated_for_10_s";
            // 
            // parameterList_accu_tm_supply_active
            // 
            this.parameterList_accu_tm_supply_active._Default = 0;
            this.parameterList_accu_tm_supply_active._Item_Number = 0;
            this.parameterList_accu_tm_supply_active._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_accu_tm_supply_active._MyItems"),
            resources.GetString("parameterList_accu_tm_supply_active._MyItems1")});
            resources.ApplyResources(this.parameterList_accu_tm_supply_active, "parameterList_accu_tm_supply_active");
            this.parameterList_accu_tm_supply_active.IgnoreChildren = false;
            this.parameterList_accu_tm_supply_active.Name = "parameterList_accu_tm_supply_active";
            // 
            // parameterList_accu_admin_discharge_lock
            // 
            this.parameterList_accu_admin_discharge_lock._Default = 0;
            this.parameterList_accu_admin_discharge_lock._Item_Number = 0;
            this.parameterList_accu_admin_discharge_lock._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_accu_admin_discharge_lock._MyItems"),
            resources.GetString("parameterList_accu_admin_discharge_lock._MyItems1")});
            resources.ApplyResources(this.parameterList_accu_admin_discharge_lock, "parameterList_accu_admin_discharge_lock");
            this.parameterList_accu_admin_discharge_lock.IgnoreChildren = false;
            this.parameterList_accu_admin_discharge_lock.Name = "parameterList_accu_admin_discharge_lock";
            // 
            // parameterList_accu_beep_on_deep_discharge
            // 
            this.parameterList_accu_beep_on_deep_discharge._Default = 0;
            this.parameterList_accu_beep_on_deep_discharge._Item_Number = 0;
            this.parameterList_accu_beep_on_deep_discharge._MyItems.AddRange(new object[] {
            resources.GetString("parameterList_accu_beep_on_deep_discharge._MyItems"),
            resources.GetString("parameterList_accu_beep_on_deep_discharge._MyItems1")});
            resources.ApplyResources(this.parameterList_accu_beep_on_deep_discharge, "parameterList_accu_beep_on_deep_discharge");
            this.parameterList_accu_beep_on_deep_discharge.IgnoreChildren = false;
            this.parameterList_accu_beep_on_deep_discharge.Name = "parameterList_accu_beep_on_deep_discharge";
            // 
            // tabPage_param_entry
            // 
            this.tabPage_param_entry.Controls.Add(this.flowLayoutPanel_enter_parameters);
            resources.ApplyResources(this.tabPage_param_entry, "tabPage_param_entry");
            this.tabPage_param_entry.Name = "tabPage_param_entry";
            this.tabPage_param_entry.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel_enter_parameters
            // 
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_accu_charge_current_max);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_accu_charge_current_fast);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_accu_max_charge_percentage);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_accu_charge_fast_max_capacity);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_accu_charge_fast_period);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_accu_beep_on_time);
            resources.ApplyResources(this.flowLayoutPanel_enter_parameters, "flowLayoutPanel_enter_parameters");
            this.flowLayoutPanel_enter_parameters.Name = "flowLayoutPanel_enter_parameters";
            // 
            // intParameterInput_accu_charge_current_max
            // 
            this.intParameterInput_accu_charge_current_max._DecimalPlaces = 0;
            this.intParameterInput_accu_charge_current_max._Increment = 1F;
            this.intParameterInput_accu_charge_current_max._Maximum = 65535F;
            this.intParameterInput_accu_charge_current_max._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_accu_charge_current_max, "intParameterInput_accu_charge_current_max");
            this.intParameterInput_accu_charge_current_max._Value = 0F;
            this.intParameterInput_accu_charge_current_max.IgnoreChildren = false;
            this.intParameterInput_accu_charge_current_max.Name = "intParameterInput_accu_charge_current_max";
            // 
            // intParameterInput_accu_charge_current_fast
            // 
            this.intParameterInput_accu_charge_current_fast._DecimalPlaces = 0;
            this.intParameterInput_accu_charge_current_fast._Increment = 1F;
            this.intParameterInput_accu_charge_current_fast._Maximum = 65535F;
            this.intParameterInput_accu_charge_current_fast._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_accu_charge_current_fast, "intParameterInput_accu_charge_current_fast");
            this.intParameterInput_accu_charge_current_fast._Value = 0F;
            this.intParameterInput_accu_charge_current_fast.IgnoreChildren = false;
            this.intParameterInput_accu_charge_current_fast.Name = "intParameterInput_accu_charge_current_fast";
            // 
            // intParameterInput_accu_max_charge_percentage
            // 
            this.intParameterInput_accu_max_charge_percentage._DecimalPlaces = 0;
            this.intParameterInput_accu_max_charge_percentage._Increment = 1F;
            this.intParameterInput_accu_max_charge_percentage._Maximum = 255F;
            this.intParameterInput_accu_max_charge_percentage._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_accu_max_charge_percentage, "intParameterInput_accu_max_charge_percentage");
            this.intParameterInput_accu_max_charge_percentage._Value = 0F;
            this.intParameterInput_accu_max_charge_percentage.IgnoreChildren = false;
            this.intParameterInput_accu_max_charge_percentage.Name = "intParameterInput_accu_max_charge_percentage";
            // 
            // intParameterInput_accu_charge_fast_max_capacity
            // 
            this.intParameterInput_accu_charge_fast_max_capacity._DecimalPlaces = 0;
            this.intParameterInput_accu_charge_fast_max_capacity._Increment = 1F;
            this.intParameterInput_accu_charge_fast_max_capacity._Maximum = 65535F;
            this.intParameterInput_accu_charge_fast_max_capacity._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_accu_charge_fast_max_capacity, "intParameterInput_accu_charge_fast_max_capacity");
            this.intParameterInput_accu_charge_fast_max_capacity._Value = 0F;
            this.intParameterInput_accu_charge_fast_max_capacity.IgnoreChildren = false;
            this.intParameterInput_accu_charge_fast_max_capacity.Name = "intParameterInput_accu_charge_fast_max_capacity";
            // 
            // intParameterInput_accu_charge_fast_period
            // 
            this.intParameterInput_accu_charge_fast_period._DecimalPlaces = 0;
            this.intParameterInput_accu_charge_fast_period._Increment = 1F;
            this.intParameterInput_accu_charge_fast_period._Maximum = 65535F;
            this.intParameterInput_accu_charge_fast_period._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_accu_charge_fast_period, "intParameterInput_accu_charge_fast_period");
            this.intParameterInput_accu_charge_fast_period._Value = 0F;
            this.intParameterInput_accu_charge_fast_period.IgnoreChildren = false;
            this.intParameterInput_accu_charge_fast_period.Name = "intParameterInput_accu_charge_fast_period";
            // 
            // intParameterInput_accu_beep_on_time
            // 
            this.intParameterInput_accu_beep_on_time._DecimalPlaces = 0;
            this.intParameterInput_accu_beep_on_time._Increment = 1F;
            this.intParameterInput_accu_beep_on_time._Maximum = 15F;
            this.intParameterInput_accu_beep_on_time._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_accu_beep_on_time, "intParameterInput_accu_beep_on_time");
            this.intParameterInput_accu_beep_on_time._Value = 0F;
            this.intParameterInput_accu_beep_on_time.IgnoreChildren = false;
            this.intParameterInput_accu_beep_on_time.Name = "intParameterInput_accu_beep_on_time";
            // 
            // tabPage_Structures
            // 
            this.tabPage_Structures.Controls.Add(this.groupBox_accu_four_char_display);
            this.tabPage_Structures.Controls.Add(this.groupBox_accu_lightstrip_cmd);
            resources.ApplyResources(this.tabPage_Structures, "tabPage_Structures");
            this.tabPage_Structures.Name = "tabPage_Structures";
            this.tabPage_Structures.UseVisualStyleBackColor = true;
            // 
            // groupBox_accu_four_char_display
            // 
            this.groupBox_accu_four_char_display.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox_accu_four_char_display.Controls.Add(this.intParameterInput_accu_text_time);
            this.groupBox_accu_four_char_display.Controls.Add(this.button_write_accu_four_char);
            this.groupBox_accu_four_char_display.Controls.Add(this.textBox_accu_four_char_display_4);
            this.groupBox_accu_four_char_display.Controls.Add(this.textBox_accu_four_char_display_3);
            this.groupBox_accu_four_char_display.Controls.Add(this.textBox_accu_four_char_display_2);
            this.groupBox_accu_four_char_display.Controls.Add(this.textBox_accu_four_char_display_1);
            resources.ApplyResources(this.groupBox_accu_four_char_display, "groupBox_accu_four_char_display");
            this.groupBox_accu_four_char_display.Name = "groupBox_accu_four_char_display";
            this.groupBox_accu_four_char_display.TabStop = false;
            // 
            // intParameterInput_accu_text_time
            // 
            this.intParameterInput_accu_text_time._DecimalPlaces = 0;
            this.intParameterInput_accu_text_time._Increment = 1F;
            this.intParameterInput_accu_text_time._Maximum = 65535F;
            this.intParameterInput_accu_text_time._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_accu_text_time, "intParameterInput_accu_text_time");
            this.intParameterInput_accu_text_time._Value = 0F;
            this.intParameterInput_accu_text_time.IgnoreChildren = false;
            this.intParameterInput_accu_text_time.Name = "intParameterInput_accu_text_time";
            // 
            // button_write_accu_four_char
            // 
            resources.ApplyResources(this.button_write_accu_four_char, "button_write_accu_four_char");
            this.button_write_accu_four_char.Name = "button_write_accu_four_char";
            this.button_write_accu_four_char.UseVisualStyleBackColor = true;
            this.button_write_accu_four_char.Click += new System.EventHandler(this.button_write_accu_four_char_Click);
            // 
            // textBox_accu_four_char_display_4
            // 
            resources.ApplyResources(this.textBox_accu_four_char_display_4, "textBox_accu_four_char_display_4");
            this.textBox_accu_four_char_display_4.Name = "textBox_accu_four_char_display_4";
            // 
            // textBox_accu_four_char_display_3
            // 
            resources.ApplyResources(this.textBox_accu_four_char_display_3, "textBox_accu_four_char_display_3");
            this.textBox_accu_four_char_display_3.Name = "textBox_accu_four_char_display_3";
            // 
            // textBox_accu_four_char_display_2
            // 
            resources.ApplyResources(this.textBox_accu_four_char_display_2, "textBox_accu_four_char_display_2");
            this.textBox_accu_four_char_display_2.Name = "textBox_accu_four_char_display_2";
            // 
            // textBox_accu_four_char_display_1
            // 
            resources.ApplyResources(this.textBox_accu_four_char_display_1, "textBox_accu_four_char_display_1");
            this.textBox_accu_four_char_display_1.Name = "textBox_accu_four_char_display_1";
            // 
            // groupBox_accu_lightstrip_cmd
            // 
            this.groupBox_accu_lightstrip_cmd.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox_accu_lightstrip_cmd.Controls.Add(this.button_write_accu_lightstrip);
            this.groupBox_accu_lightstrip_cmd.Controls.Add(this.label_accu_lightstrip_cmd_lighting_time);
            this.groupBox_accu_lightstrip_cmd.Controls.Add(this.numericUpDown_accu_lightstrip_cmd_lighting_time);
            this.groupBox_accu_lightstrip_cmd.Controls.Add(this.label_accu_lightstrip_cmd_B);
            this.groupBox_accu_lightstrip_cmd.Controls.Add(this.numericUpDown_accu_lightstrip_cmd_B);
            this.groupBox_accu_lightstrip_cmd.Controls.Add(this.label_accu_lightstrip_cmd_G);
            this.groupBox_accu_lightstrip_cmd.Controls.Add(this.numericUpDown_accu_lightstrip_cmd_G);
            this.groupBox_accu_lightstrip_cmd.Controls.Add(this.label_accu_lightstrip_cmd_R);
            this.groupBox_accu_lightstrip_cmd.Controls.Add(this.numericUpDown_accu_lightstrip_cmd_R);
            resources.ApplyResources(this.groupBox_accu_lightstrip_cmd, "groupBox_accu_lightstrip_cmd");
            this.groupBox_accu_lightstrip_cmd.Name = "groupBox_accu_lightstrip_cmd";
            this.groupBox_accu_lightstrip_cmd.TabStop = false;
            // 
            // button_write_accu_lightstrip
            // 
            resources.ApplyResources(this.button_write_accu_lightstrip, "button_write_accu_lightstrip");
            this.button_write_accu_lightstrip.Name = "button_write_accu_lightstrip";
            this.button_write_accu_lightstrip.UseVisualStyleBackColor = true;
            this.button_write_accu_lightstrip.Click += new System.EventHandler(this.button_write_accu_lightstrip_Click);
            // 
            // label_accu_lightstrip_cmd_lighting_time
            // 
            resources.ApplyResources(this.label_accu_lightstrip_cmd_lighting_time, "label_accu_lightstrip_cmd_lighting_time");
            this.label_accu_lightstrip_cmd_lighting_time.Name = "label_accu_lightstrip_cmd_lighting_time";
            // 
            // numericUpDown_accu_lightstrip_cmd_lighting_time
            // 
            this.numericUpDown_accu_lightstrip_cmd_lighting_time.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDown_accu_lightstrip_cmd_lighting_time, "numericUpDown_accu_lightstrip_cmd_lighting_time");
            this.numericUpDown_accu_lightstrip_cmd_lighting_time.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.numericUpDown_accu_lightstrip_cmd_lighting_time.Name = "numericUpDown_accu_lightstrip_cmd_lighting_time";
            // 
            // label_accu_lightstrip_cmd_B
            // 
            resources.ApplyResources(this.label_accu_lightstrip_cmd_B, "label_accu_lightstrip_cmd_B");
            this.label_accu_lightstrip_cmd_B.Name = "label_accu_lightstrip_cmd_B";
            // 
            // numericUpDown_accu_lightstrip_cmd_B
            // 
            resources.ApplyResources(this.numericUpDown_accu_lightstrip_cmd_B, "numericUpDown_accu_lightstrip_cmd_B");
            this.numericUpDown_accu_lightstrip_cmd_B.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_accu_lightstrip_cmd_B.Name = "numericUpDown_accu_lightstrip_cmd_B";
            // 
            // label_accu_lightstrip_cmd_G
            // 
            resources.ApplyResources(this.label_accu_lightstrip_cmd_G, "label_accu_lightstrip_cmd_G");
            this.label_accu_lightstrip_cmd_G.Name = "label_accu_lightstrip_cmd_G";
            // 
            // numericUpDown_accu_lightstrip_cmd_G
            // 
            resources.ApplyResources(this.numericUpDown_accu_lightstrip_cmd_G, "numericUpDown_accu_lightstrip_cmd_G");
            this.numericUpDown_accu_lightstrip_cmd_G.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_accu_lightstrip_cmd_G.Name = "numericUpDown_accu_lightstrip_cmd_G";
            // 
            // label_accu_lightstrip_cmd_R
            // 
            resources.ApplyResources(this.label_accu_lightstrip_cmd_R, "label_accu_lightstrip_cmd_R");
            this.label_accu_lightstrip_cmd_R.Name = "label_accu_lightstrip_cmd_R";
            // 
            // numericUpDown_accu_lightstrip_cmd_R
            // 
            resources.ApplyResources(this.numericUpDown_accu_lightstrip_cmd_R, "numericUpDown_accu_lightstrip_cmd_R");
            this.numericUpDown_accu_lightstrip_cmd_R.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_accu_lightstrip_cmd_R.Name = "numericUpDown_accu_lightstrip_cmd_R";
            // 
            // tabPage_Logbook
            // 
            this.tabPage_Logbook.Controls.Add(this.logbook1);
            resources.ApplyResources(this.tabPage_Logbook, "tabPage_Logbook");
            this.tabPage_Logbook.Name = "tabPage_Logbook";
            this.tabPage_Logbook.UseVisualStyleBackColor = true;
            // 
            // logbook1
            // 
            resources.ApplyResources(this.logbook1, "logbook1");
            this.logbook1.IgnoreChildren = false;
            this.logbook1.Name = "logbook1";
            // 
            // panel_splitter
            // 
            resources.ApplyResources(this.panel_splitter, "panel_splitter");
            this.panel_splitter.Name = "panel_splitter";
            // 
            // Page_Accu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl_accu_parameters);
            this.Controls.Add(this.panel_splitter);
            this.Controls.Add(this.panel_accu_parameter_header);
            this.DoubleBuffered = true;
            this.Name = "Page_Accu";
            this.Load += new System.EventHandler(this.Page_Accu_Load);
            this.panel_accu_parameter_header.ResumeLayout(false);
            this.tabControl_accu_parameters.ResumeLayout(false);
            this.tabPage_accu_param_selection.ResumeLayout(false);
            this.flowLayoutPanel_select_parameters.ResumeLayout(false);
            this.tabPage_param_entry.ResumeLayout(false);
            this.flowLayoutPanel_enter_parameters.ResumeLayout(false);
            this.tabPage_Structures.ResumeLayout(false);
            this.groupBox_accu_four_char_display.ResumeLayout(false);
            this.groupBox_accu_four_char_display.PerformLayout();
            this.groupBox_accu_lightstrip_cmd.ResumeLayout(false);
            this.groupBox_accu_lightstrip_cmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_accu_lightstrip_cmd_lighting_time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_accu_lightstrip_cmd_B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_accu_lightstrip_cmd_G)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_accu_lightstrip_cmd_R)).EndInit();
            this.tabPage_Logbook.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_accu_parameter_header;
        private System.Windows.Forms.Button button_save_accu_parameter;
        private System.Windows.Forms.Button button_Parameter_List;
        private System.Windows.Forms.Button button_write_accu_parameter;
        private System.Windows.Forms.Button button_read_accu_parameter;
        private System.Windows.Forms.TabControl tabControl_accu_parameters;
        private System.Windows.Forms.TabPage tabPage_accu_param_selection;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_select_parameters;
        private PelroZo.ParameterList parameterList_accu_can_resistor_active;
        private PelroZo.ParameterList parameterList_accu_tm_supply_deactivated_for_10_s;
        private PelroZo.ParameterList parameterList_accu_tm_supply_active;
        private PelroZo.ParameterList parameterList_accu_admin_discharge_lock;
        private PelroZo.ParameterList parameterList_accu_beep_on_deep_discharge;
        private System.Windows.Forms.TabPage tabPage_param_entry;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_enter_parameters;
        private PelroZo.IntParameterInput intParameterInput_accu_charge_current_max;
        private PelroZo.IntParameterInput intParameterInput_accu_charge_current_fast;
        private PelroZo.IntParameterInput intParameterInput_accu_max_charge_percentage;
        private PelroZo.IntParameterInput intParameterInput_accu_charge_fast_max_capacity;
        private PelroZo.IntParameterInput intParameterInput_accu_charge_fast_period;
        private PelroZo.IntParameterInput intParameterInput_accu_beep_on_time;
        private System.Windows.Forms.TabPage tabPage_Structures;
        private System.Windows.Forms.GroupBox groupBox_accu_four_char_display;
        private PelroZo.IntParameterInput intParameterInput_accu_text_time;
        private System.Windows.Forms.Button button_write_accu_four_char;
        private System.Windows.Forms.TextBox textBox_accu_four_char_display_4;
        private System.Windows.Forms.TextBox textBox_accu_four_char_display_3;
        private System.Windows.Forms.TextBox textBox_accu_four_char_display_2;
        private System.Windows.Forms.TextBox textBox_accu_four_char_display_1;
        private System.Windows.Forms.GroupBox groupBox_accu_lightstrip_cmd;
        private System.Windows.Forms.Button button_write_accu_lightstrip;
        private System.Windows.Forms.Label label_accu_lightstrip_cmd_lighting_time;
        private System.Windows.Forms.NumericUpDown numericUpDown_accu_lightstrip_cmd_lighting_time;
        private System.Windows.Forms.Label label_accu_lightstrip_cmd_B;
        private System.Windows.Forms.NumericUpDown numericUpDown_accu_lightstrip_cmd_B;
        private System.Windows.Forms.Label label_accu_lightstrip_cmd_G;
        private System.Windows.Forms.NumericUpDown numericUpDown_accu_lightstrip_cmd_G;
        private System.Windows.Forms.Label label_accu_lightstrip_cmd_R;
        private System.Windows.Forms.NumericUpDown numericUpDown_accu_lightstrip_cmd_R;
        private System.Windows.Forms.TabPage tabPage_Logbook;
        private PelroZo.Logbook logbook1;
        private System.Windows.Forms.Panel panel_splitter;
    }
}
