namespace PelroZo
{
    partial class frmMain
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tabControl_Devices = new System.Windows.Forms.TabControl();
            this.tabPage_Speedometer = new System.Windows.Forms.TabPage();
            this.tabPage_ECU = new System.Windows.Forms.TabPage();
            this.tabPage_Update = new System.Windows.Forms.TabPage();
            this.tabPage_VIN = new System.Windows.Forms.TabPage();
            this.tabPage_Engine = new System.Windows.Forms.TabPage();
            this.tabPage_Commissioning = new System.Windows.Forms.TabPage();
            this.tabPage_Accu = new System.Windows.Forms.TabPage();
            this.tabPage_ScooterState = new System.Windows.Forms.TabPage();
            this.panel_header = new System.Windows.Forms.Panel();
            this.panel_header_row2 = new System.Windows.Forms.Panel();
            this.panel_header_r2_buttons = new System.Windows.Forms.Panel();
            this.button_open = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.button_enter = new System.Windows.Forms.Button();
            this.button_go = new System.Windows.Forms.Button();
            this.panel_header_r2_start = new System.Windows.Forms.Panel();
            this.button_start_scooter = new System.Windows.Forms.Button();
            this.button_login = new System.Windows.Forms.Button();
            this.button_logout = new System.Windows.Forms.Button();
            this.panel_header_row1 = new System.Windows.Forms.Panel();
            this.panel_header_r1_combo_box = new System.Windows.Forms.Panel();
            this.comboBox_interface = new System.Windows.Forms.ComboBox();
            this.panel_header_splitter_r1_1 = new System.Windows.Forms.Panel();
            this.button_reload_interfaces = new System.Windows.Forms.Button();
            this.button_interface_settings = new System.Windows.Forms.Button();
            this.panel_header_splitter_r1_2 = new System.Windows.Forms.Panel();
            this.label_user = new System.Windows.Forms.Label();
            this.label_logged_user = new System.Windows.Forms.Label();
            this.panel_header_splitter_r1_0 = new System.Windows.Forms.Panel();
            this.label_interface = new System.Windows.Forms.Label();
            this.panel_header_row0 = new System.Windows.Forms.Panel();
            this.panel_language = new System.Windows.Forms.Panel();
            this.comboBox_language = new System.Windows.Forms.ComboBox();
            this.button_language_settings = new System.Windows.Forms.Button();
            this.panel_header_splitter_r0_0 = new System.Windows.Forms.Panel();
            this.label_title = new System.Windows.Forms.Label();
            this.button_help = new System.Windows.Forms.Button();
            this.panel_footer = new System.Windows.Forms.Panel();
            this.panel_footer_col0 = new System.Windows.Forms.Panel();
            this.panel_status_log = new System.Windows.Forms.Panel();
            this.listBoxLog = new System.Windows.Forms.ListBox();
            this.panel_debug = new System.Windows.Forms.Panel();
            this.checkBox_debug_tx = new System.Windows.Forms.CheckBox();
            this.checkBox_debug = new System.Windows.Forms.CheckBox();
            this.panel_status_log_buttons = new System.Windows.Forms.Panel();
            this.button_clear_logs = new System.Windows.Forms.Button();
            this.button_status_log_details = new System.Windows.Forms.Button();
            this.panel_state_left = new System.Windows.Forms.Panel();
            this.label_status = new System.Windows.Forms.Label();
            this.panel_footer_col0_row0 = new System.Windows.Forms.Panel();
            this.label_status_text = new System.Windows.Forms.Label();
            this.panel_footer_col1 = new System.Windows.Forms.Panel();
            this.label_line_busload = new System.Windows.Forms.Label();
            this.label_line_state_descr = new System.Windows.Forms.Label();
            this.label_line_state = new System.Windows.Forms.Label();
            this.panel_right = new System.Windows.Forms.Panel();
            this.panel_cancel_buttons = new System.Windows.Forms.Panel();
            this.button_cuobd_cancel = new System.Windows.Forms.Button();
            this.button_engine_cancel = new System.Windows.Forms.Button();
            this.button_update_topcase_cancel = new System.Windows.Forms.Button();
            this.button_update_accu_display_cancel = new System.Windows.Forms.Button();
            this.button_update_accu_cancel = new System.Windows.Forms.Button();
            this.button_update_tel_mod_cancel = new System.Windows.Forms.Button();
            this.button_update_ecu_b_cancel = new System.Windows.Forms.Button();
            this.button_update_ecu_a_cancel = new System.Windows.Forms.Button();
            this.button_update_speedometer_cancel = new System.Windows.Forms.Button();
            this.button_single_commands_cuobd = new System.Windows.Forms.Button();
            this.button_single_commands_topcase = new System.Windows.Forms.Button();
            this.button_single_commands_accu_display = new System.Windows.Forms.Button();
            this.button_single_commands_accu = new System.Windows.Forms.Button();
            this.label_cancel_action = new System.Windows.Forms.Label();
            this.label_single_commands = new System.Windows.Forms.Label();
            this.button_single_commands_tel_mod = new System.Windows.Forms.Button();
            this.button_single_commands_ecu_b = new System.Windows.Forms.Button();
            this.button_single_commands_ecu_a = new System.Windows.Forms.Button();
            this.button_single_commands_speedometer = new System.Windows.Forms.Button();
            this.tabPage_KeyReader = new System.Windows.Forms.TabPage();
            this.page_Speedometer1 = new Page_Speedometer();
            this.page_ECU1 = new Page_ECU();
            this.page_Updates1 = new Page_Updates();
            this.page_VIN1 = new Page_VIN();
            this.page_Engine1 = new Page_Engine();
            this.page_Commissioning1 = new Page_Commissioning();
            this.page_Accu1 = new Page_Accu();
            this.page_ScooterState1 = new Page_ScooterState();
            this.progressBar1 = new Gui.Controls.CustomProgressBar();
            this.logNote1 = new LogNote();
            this.can_Trace1 = new CAN_Trace();
            this.scooter_Connection1 = new Scooter_Connection();
            this.languageNote1 = new LanguageNote();
            this.page_KeyReader1 = new Page_KeyReader();
            this.tabControl_Devices.SuspendLayout();
            this.tabPage_Speedometer.SuspendLayout();
            this.tabPage_ECU.SuspendLayout();
            this.tabPage_Update.SuspendLayout();
            this.tabPage_VIN.SuspendLayout();
            this.tabPage_Engine.SuspendLayout();
            this.tabPage_Commissioning.SuspendLayout();
            this.tabPage_Accu.SuspendLayout();
            this.tabPage_ScooterState.SuspendLayout();
            this.panel_header.SuspendLayout();
            this.panel_header_row2.SuspendLayout();
            this.panel_header_r2_buttons.SuspendLayout();
            this.panel_header_r2_start.SuspendLayout();
            this.panel_header_row1.SuspendLayout();
            this.panel_header_r1_combo_box.SuspendLayout();
            this.panel_header_row0.SuspendLayout();
            this.panel_language.SuspendLayout();
            this.panel_footer.SuspendLayout();
            this.panel_footer_col0.SuspendLayout();
            this.panel_status_log.SuspendLayout();
            this.panel_debug.SuspendLayout();
            this.panel_status_log_buttons.SuspendLayout();
            this.panel_state_left.SuspendLayout();
            this.panel_footer_col0_row0.SuspendLayout();
            this.panel_footer_col1.SuspendLayout();
            this.panel_right.SuspendLayout();
            this.panel_cancel_buttons.SuspendLayout();
            this.tabPage_KeyReader.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Devices
            // 
            this.tabControl_Devices.Controls.Add(this.tabPage_Speedometer);
            this.tabControl_Devices.Controls.Add(this.tabPage_ECU);
            this.tabControl_Devices.Controls.Add(this.tabPage_Update);
            this.tabControl_Devices.Controls.Add(this.tabPage_VIN);
            this.tabControl_Devices.Controls.Add(this.tabPage_Engine);
            this.tabControl_Devices.Controls.Add(this.tabPage_Commissioning);
            this.tabControl_Devices.Controls.Add(this.tabPage_Accu);
            this.tabControl_Devices.Controls.Add(this.tabPage_ScooterState);
            this.tabControl_Devices.Controls.Add(this.tabPage_KeyReader);
            resources.ApplyResources(this.tabControl_Devices, "tabControl_Devices");
            this.tabControl_Devices.Name = "tabControl_Devices";
            this.tabControl_Devices.SelectedIndex = 0;
            this.tabControl_Devices.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl_Devices.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Devices_Selected);
            // 
            // tabPage_Speedometer
            // 
            this.tabPage_Speedometer.BackColor = System.Drawing.Color.White;
            this.tabPage_Speedometer.Controls.Add(this.page_Speedometer1);
            resources.ApplyResources(this.tabPage_Speedometer, "tabPage_Speedometer");
            this.tabPage_Speedometer.Name = "tabPage_Speedometer";
            // 
            // tabPage_ECU
            // 
            this.tabPage_ECU.Controls.Add(this.page_ECU1);
            resources.ApplyResources(this.tabPage_ECU, "tabPage_ECU");
            this.tabPage_ECU.Name = "tabPage_ECU";
            this.tabPage_ECU.UseVisualStyleBackColor = true;
            // 
            // tabPage_Update
            // 
            this.tabPage_Update.BackColor = System.Drawing.Color.White;
            this.tabPage_Update.Controls.Add(this.page_Updates1);
            resources.ApplyResources(this.tabPage_Update, "tabPage_Update");
            this.tabPage_Update.Name = "tabPage_Update";
            // 
            // tabPage_VIN
            // 
            this.tabPage_VIN.Controls.Add(this.page_VIN1);
            resources.ApplyResources(this.tabPage_VIN, "tabPage_VIN");
            this.tabPage_VIN.Name = "tabPage_VIN";
            this.tabPage_VIN.UseVisualStyleBackColor = true;
            // 
            // tabPage_Engine
            // 
            this.tabPage_Engine.Controls.Add(this.page_Engine1);
            resources.ApplyResources(this.tabPage_Engine, "tabPage_Engine");
            this.tabPage_Engine.Name = "tabPage_Engine";
            this.tabPage_Engine.UseVisualStyleBackColor = true;
            // 
            // tabPage_Commissioning
            // 
            this.tabPage_Commissioning.Controls.Add(this.page_Commissioning1);
            resources.ApplyResources(this.tabPage_Commissioning, "tabPage_Commissioning");
            this.tabPage_Commissioning.Name = "tabPage_Commissioning";
            this.tabPage_Commissioning.UseVisualStyleBackColor = true;
            // 
            // tabPage_Accu
            // 
            this.tabPage_Accu.Controls.Add(this.page_Accu1);
            resources.ApplyResources(this.tabPage_Accu, "tabPage_Accu");
            this.tabPage_Accu.Name = "tabPage_Accu";
            this.tabPage_Accu.UseVisualStyleBackColor = true;
            // 
            // tabPage_ScooterState
            // 
            this.tabPage_ScooterState.Controls.Add(this.page_ScooterState1);
            resources.ApplyResources(this.tabPage_ScooterState, "tabPage_ScooterState");
            this.tabPage_ScooterState.Name = "tabPage_ScooterState";
            this.tabPage_ScooterState.UseVisualStyleBackColor = true;
            // 
            // panel_header
            // 
            this.panel_header.Controls.Add(this.panel_header_row2);
            this.panel_header.Controls.Add(this.panel_header_row1);
            this.panel_header.Controls.Add(this.panel_header_row0);
            resources.ApplyResources(this.panel_header, "panel_header");
            this.panel_header.Name = "panel_header";
            // 
            // panel_header_row2
            // 
            this.panel_header_row2.Controls.Add(this.scooter_Connection1);
            this.panel_header_row2.Controls.Add(this.panel_header_r2_buttons);
            resources.ApplyResources(this.panel_header_row2, "panel_header_row2");
            this.panel_header_row2.Name = "panel_header_row2";
            // 
            // panel_header_r2_buttons
            // 
            this.panel_header_r2_buttons.Controls.Add(this.button_open);
            this.panel_header_r2_buttons.Controls.Add(this.button_close);
            this.panel_header_r2_buttons.Controls.Add(this.button_enter);
            this.panel_header_r2_buttons.Controls.Add(this.button_go);
            this.panel_header_r2_buttons.Controls.Add(this.panel_header_r2_start);
            this.panel_header_r2_buttons.Controls.Add(this.button_login);
            this.panel_header_r2_buttons.Controls.Add(this.button_logout);
            resources.ApplyResources(this.panel_header_r2_buttons, "panel_header_r2_buttons");
            this.panel_header_r2_buttons.Name = "panel_header_r2_buttons";
            // 
            // button_open
            // 
            resources.ApplyResources(this.button_open, "button_open");
            this.button_open.Name = "button_open";
            this.button_open.UseVisualStyleBackColor = true;
            this.button_open.Click += new System.EventHandler(this.button_open_Click);
            // 
            // button_close
            // 
            resources.ApplyResources(this.button_close, "button_close");
            this.button_close.Name = "button_close";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // button_enter
            // 
            resources.ApplyResources(this.button_enter, "button_enter");
            this.button_enter.Name = "button_enter";
            this.button_enter.UseVisualStyleBackColor = true;
            this.button_enter.Click += new System.EventHandler(this.button_enter_Click);
            // 
            // button_go
            // 
            resources.ApplyResources(this.button_go, "button_go");
            this.button_go.Name = "button_go";
            this.button_go.UseVisualStyleBackColor = true;
            this.button_go.Click += new System.EventHandler(this.button_go_Click);
            // 
            // panel_header_r2_start
            // 
            this.panel_header_r2_start.Controls.Add(this.button_start_scooter);
            resources.ApplyResources(this.panel_header_r2_start, "panel_header_r2_start");
            this.panel_header_r2_start.Name = "panel_header_r2_start";
            // 
            // button_start_scooter
            // 
            resources.ApplyResources(this.button_start_scooter, "button_start_scooter");
            this.button_start_scooter.Name = "button_start_scooter";
            this.button_start_scooter.UseVisualStyleBackColor = true;
            this.button_start_scooter.Click += new System.EventHandler(this.button_start_scooter_Click);
            // 
            // button_login
            // 
            resources.ApplyResources(this.button_login, "button_login");
            this.button_login.Name = "button_login";
            this.button_login.UseVisualStyleBackColor = true;
            this.button_login.Click += new System.EventHandler(this.button_login_Click);
            // 
            // button_logout
            // 
            resources.ApplyResources(this.button_logout, "button_logout");
            this.button_logout.Name = "button_logout";
            this.button_logout.UseVisualStyleBackColor = true;
            this.button_logout.Click += new System.EventHandler(this.button_logout_Click);
            // 
            // panel_header_row1
            // 
            this.panel_header_row1.Controls.Add(this.panel_header_r1_combo_box);
            this.panel_header_row1.Controls.Add(this.panel_header_splitter_r1_1);
            this.panel_header_row1.Controls.Add(this.button_reload_interfaces);
            this.panel_header_row1.Controls.Add(this.button_interface_settings);
            this.panel_header_row1.Controls.Add(this.panel_header_splitter_r1_2);
            this.panel_header_row1.Controls.Add(this.label_user);
            this.panel_header_row1.Controls.Add(this.label_logged_user);
            this.panel_header_row1.Controls.Add(this.panel_header_splitter_r1_0);
            this.panel_header_row1.Controls.Add(this.label_interface);
            resources.ApplyResources(this.panel_header_row1, "panel_header_row1");
            this.panel_header_row1.Name = "panel_header_row1";
            // 
            // panel_header_r1_combo_box
            // 
            this.panel_header_r1_combo_box.Controls.Add(this.comboBox_interface);
            resources.ApplyResources(this.panel_header_r1_combo_box, "panel_header_r1_combo_box");
            this.panel_header_r1_combo_box.Name = "panel_header_r1_combo_box";
            // 
            // comboBox_interface
            // 
            resources.ApplyResources(this.comboBox_interface, "comboBox_interface");
            this.comboBox_interface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_interface.FormattingEnabled = true;
            this.comboBox_interface.Name = "comboBox_interface";
            // 
            // panel_header_splitter_r1_1
            // 
            resources.ApplyResources(this.panel_header_splitter_r1_1, "panel_header_splitter_r1_1");
            this.panel_header_splitter_r1_1.Name = "panel_header_splitter_r1_1";
            // 
            // button_reload_interfaces
            // 
            resources.ApplyResources(this.button_reload_interfaces, "button_reload_interfaces");
            this.button_reload_interfaces.Name = "button_reload_interfaces";
            this.button_reload_interfaces.UseVisualStyleBackColor = true;
            this.button_reload_interfaces.Click += new System.EventHandler(this.button_reload_interfaces_Click);
            // 
            // button_interface_settings
            // 
            resources.ApplyResources(this.button_interface_settings, "button_interface_settings");
            this.button_interface_settings.Name = "button_interface_settings";
            this.button_interface_settings.UseVisualStyleBackColor = true;
            this.button_interface_settings.Click += new System.EventHandler(this.button_interface_settings_Click);
            // 
            // panel_header_splitter_r1_2
            // 
            resources.ApplyResources(this.panel_header_splitter_r1_2, "panel_header_splitter_r1_2");
            this.panel_header_splitter_r1_2.Name = "panel_header_splitter_r1_2";
            // 
            // label_user
            // 
            resources.ApplyResources(this.label_user, "label_user");
            this.label_user.ForeColor = System.Drawing.Color.DimGray;
            this.label_user.Name = "label_user";
            // 
            // label_logged_user
            // 
            this.label_logged_user.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_logged_user, "label_logged_user");
            this.label_logged_user.ForeColor = System.Drawing.Color.DimGray;
            this.label_logged_user.Name = "label_logged_user";
            // 
            // panel_header_splitter_r1_0
            // 
            resources.ApplyResources(this.panel_header_splitter_r1_0, "panel_header_splitter_r1_0");
            this.panel_header_splitter_r1_0.Name = "panel_header_splitter_r1_0";
            // 
            // label_interface
            // 
            resources.ApplyResources(this.label_interface, "label_interface");
            this.label_interface.Name = "label_interface";
            // 
            // panel_header_row0
            // 
            this.panel_header_row0.Controls.Add(this.panel_language);
            this.panel_header_row0.Controls.Add(this.panel_header_splitter_r0_0);
            this.panel_header_row0.Controls.Add(this.label_title);
            this.panel_header_row0.Controls.Add(this.button_help);
            resources.ApplyResources(this.panel_header_row0, "panel_header_row0");
            this.panel_header_row0.Name = "panel_header_row0";
            // 
            // panel_language
            // 
            this.panel_language.Controls.Add(this.languageNote1);
            this.panel_language.Controls.Add(this.comboBox_language);
            this.panel_language.Controls.Add(this.button_language_settings);
            resources.ApplyResources(this.panel_language, "panel_language");
            this.panel_language.Name = "panel_language";
            // 
            // comboBox_language
            // 
            this.comboBox_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_language, "comboBox_language");
            this.comboBox_language.FormattingEnabled = true;
            this.comboBox_language.Name = "comboBox_language";
            this.comboBox_language.SelectedIndexChanged += new System.EventHandler(this.comboBox_language_SelectedIndexChanged);
            // 
            // button_language_settings
            // 
            resources.ApplyResources(this.button_language_settings, "button_language_settings");
            this.button_language_settings.FlatAppearance.BorderSize = 0;
            this.button_language_settings.Name = "button_language_settings";
            this.button_language_settings.UseVisualStyleBackColor = true;
            this.button_language_settings.Click += new System.EventHandler(this.button_language_settings_Click);
            // 
            // panel_header_splitter_r0_0
            // 
            resources.ApplyResources(this.panel_header_splitter_r0_0, "panel_header_splitter_r0_0");
            this.panel_header_splitter_r0_0.Name = "panel_header_splitter_r0_0";
            // 
            // label_title
            // 
            resources.ApplyResources(this.label_title, "label_title");
            this.label_title.Name = "label_title";
            // 
            // button_help
            // 
            resources.ApplyResources(this.button_help, "button_help");
            this.button_help.Name = "button_help";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // panel_footer
            // 
            this.panel_footer.Controls.Add(this.panel_footer_col0);
            this.panel_footer.Controls.Add(this.panel_footer_col1);
            resources.ApplyResources(this.panel_footer, "panel_footer");
            this.panel_footer.Name = "panel_footer";
            // 
            // panel_footer_col0
            // 
            this.panel_footer_col0.Controls.Add(this.panel_status_log);
            this.panel_footer_col0.Controls.Add(this.progressBar1);
            this.panel_footer_col0.Controls.Add(this.panel_state_left);
            this.panel_footer_col0.Controls.Add(this.panel_footer_col0_row0);
            resources.ApplyResources(this.panel_footer_col0, "panel_footer_col0");
            this.panel_footer_col0.Name = "panel_footer_col0";
            // 
            // panel_status_log
            // 
            this.panel_status_log.Controls.Add(this.listBoxLog);
            this.panel_status_log.Controls.Add(this.panel_debug);
            this.panel_status_log.Controls.Add(this.panel_status_log_buttons);
            resources.ApplyResources(this.panel_status_log, "panel_status_log");
            this.panel_status_log.Name = "panel_status_log";
            // 
            // listBoxLog
            // 
            this.listBoxLog.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.listBoxLog, "listBoxLog");
            this.listBoxLog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxLog.FormattingEnabled = true;
            this.listBoxLog.Name = "listBoxLog";
            this.listBoxLog.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxLog_DrawItem);
            // 
            // panel_debug
            // 
            this.panel_debug.Controls.Add(this.checkBox_debug_tx);
            this.panel_debug.Controls.Add(this.checkBox_debug);
            resources.ApplyResources(this.panel_debug, "panel_debug");
            this.panel_debug.Name = "panel_debug";
            // 
            // checkBox_debug_tx
            // 
            resources.ApplyResources(this.checkBox_debug_tx, "checkBox_debug_tx");
            this.checkBox_debug_tx.Name = "checkBox_debug_tx";
            this.checkBox_debug_tx.UseVisualStyleBackColor = true;
            this.checkBox_debug_tx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox_debug_tx_MouseUp);
            // 
            // checkBox_debug
            // 
            resources.ApplyResources(this.checkBox_debug, "checkBox_debug");
            this.checkBox_debug.Name = "checkBox_debug";
            this.checkBox_debug.UseVisualStyleBackColor = true;
            this.checkBox_debug.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBox_debug_MouseUp);
            // 
            // panel_status_log_buttons
            // 
            this.panel_status_log_buttons.Controls.Add(this.button_clear_logs);
            this.panel_status_log_buttons.Controls.Add(this.button_status_log_details);
            resources.ApplyResources(this.panel_status_log_buttons, "panel_status_log_buttons");
            this.panel_status_log_buttons.Name = "panel_status_log_buttons";
            // 
            // button_clear_logs
            // 
            resources.ApplyResources(this.button_clear_logs, "button_clear_logs");
            this.button_clear_logs.Name = "button_clear_logs";
            this.button_clear_logs.UseVisualStyleBackColor = true;
            this.button_clear_logs.Click += new System.EventHandler(this.button_clear_logs_Click);
            // 
            // button_status_log_details
            // 
            resources.ApplyResources(this.button_status_log_details, "button_status_log_details");
            this.button_status_log_details.Name = "button_status_log_details";
            this.button_status_log_details.UseVisualStyleBackColor = true;
            this.button_status_log_details.Click += new System.EventHandler(this.button_status_log_details_Click);
            // 
            // panel_state_left
            // 
            this.panel_state_left.Controls.Add(this.logNote1);
            this.panel_state_left.Controls.Add(this.label_status);
            resources.ApplyResources(this.panel_state_left, "panel_state_left");
            this.panel_state_left.Name = "panel_state_left";
            // 
            // label_status
            // 
            resources.ApplyResources(this.label_status, "label_status");
            this.label_status.Name = "label_status";
            // 
            // panel_footer_col0_row0
            // 
            this.panel_footer_col0_row0.Controls.Add(this.label_status_text);
            this.panel_footer_col0_row0.Controls.Add(this.can_Trace1);
            resources.ApplyResources(this.panel_footer_col0_row0, "panel_footer_col0_row0");
            this.panel_footer_col0_row0.Name = "panel_footer_col0_row0";
            // 
            // label_status_text
            // 
            this.label_status_text.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.label_status_text, "label_status_text");
            this.label_status_text.Name = "label_status_text";
            // 
            // panel_footer_col1
            // 
            this.panel_footer_col1.Controls.Add(this.label_line_busload);
            this.panel_footer_col1.Controls.Add(this.label_line_state_descr);
            this.panel_footer_col1.Controls.Add(this.label_line_state);
            resources.ApplyResources(this.panel_footer_col1, "panel_footer_col1");
            this.panel_footer_col1.Name = "panel_footer_col1";
            // 
            // label_line_busload
            // 
            this.label_line_busload.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_line_busload, "label_line_busload");
            this.label_line_busload.Name = "label_line_busload";
            // 
            // label_line_state_descr
            // 
            resources.ApplyResources(this.label_line_state_descr, "label_line_state_descr");
            this.label_line_state_descr.Name = "label_line_state_descr";
            // 
            // label_line_state
            // 
            this.label_line_state.BackColor = System.Drawing.SystemColors.Control;
            this.label_line_state.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_line_state, "label_line_state");
            this.label_line_state.Name = "label_line_state";
            // 
            // panel_right
            // 
            resources.ApplyResources(this.panel_right, "panel_right");
            this.panel_right.Controls.Add(this.panel_cancel_buttons);
            this.panel_right.Controls.Add(this.button_single_commands_cuobd);
            this.panel_right.Controls.Add(this.button_single_commands_topcase);
            this.panel_right.Controls.Add(this.button_single_commands_accu_display);
            this.panel_right.Controls.Add(this.button_single_commands_accu);
            this.panel_right.Controls.Add(this.label_cancel_action);
            this.panel_right.Controls.Add(this.label_single_commands);
            this.panel_right.Controls.Add(this.button_single_commands_tel_mod);
            this.panel_right.Controls.Add(this.button_single_commands_ecu_b);
            this.panel_right.Controls.Add(this.button_single_commands_ecu_a);
            this.panel_right.Controls.Add(this.button_single_commands_speedometer);
            this.panel_right.Name = "panel_right";
            // 
            // panel_cancel_buttons
            // 
            resources.ApplyResources(this.panel_cancel_buttons, "panel_cancel_buttons");
            this.panel_cancel_buttons.Controls.Add(this.button_cuobd_cancel);
            this.panel_cancel_buttons.Controls.Add(this.button_engine_cancel);
            this.panel_cancel_buttons.Controls.Add(this.button_update_topcase_cancel);
            this.panel_cancel_buttons.Controls.Add(this.button_update_accu_display_cancel);
            this.panel_cancel_buttons.Controls.Add(this.button_update_accu_cancel);
            this.panel_cancel_buttons.Controls.Add(this.button_update_tel_mod_cancel);
            this.panel_cancel_buttons.Controls.Add(this.button_update_ecu_b_cancel);
            this.panel_cancel_buttons.Controls.Add(this.button_update_ecu_a_cancel);
            this.panel_cancel_buttons.Controls.Add(this.button_update_speedometer_cancel);
            this.panel_cancel_buttons.Name = "panel_cancel_buttons";
            // 
            // button_cuobd_cancel
            // 
            resources.ApplyResources(this.button_cuobd_cancel, "button_cuobd_cancel");
            this.button_cuobd_cancel.Name = "button_cuobd_cancel";
            this.button_cuobd_cancel.UseVisualStyleBackColor = true;
            this.button_cuobd_cancel.Click += new System.EventHandler(this.button_cuobd_cancel_Click);
            // 
            // button_engine_cancel
            // 
            resources.ApplyResources(this.button_engine_cancel, "button_engine_cancel");
            this.button_engine_cancel.Name = "button_engine_cancel";
            this.button_engine_cancel.UseVisualStyleBackColor = true;
            this.button_engine_cancel.Click += new System.EventHandler(this.button_engine_cancel_Click);
            // 
            // button_update_topcase_cancel
            // 
            resources.ApplyResources(this.button_update_topcase_cancel, "button_update_topcase_cancel");
            this.button_update_topcase_cancel.Name = "button_update_topcase_cancel";
            this.button_update_topcase_cancel.UseVisualStyleBackColor = true;
            this.button_update_topcase_cancel.Click += new System.EventHandler(this.button_update_topcase_cancel_Click);
            // 
            // button_update_accu_display_cancel
            // 
            resources.ApplyResources(this.button_update_accu_display_cancel, "button_update_accu_display_cancel");
            this.button_update_accu_display_cancel.Name = "button_update_accu_display_cancel";
            this.button_update_accu_display_cancel.UseVisualStyleBackColor = true;
            this.button_update_accu_display_cancel.Click += new System.EventHandler(this.button_update_accu_display_cancel_Click);
            // 
            // button_update_accu_cancel
            // 
            resources.ApplyResources(this.button_update_accu_cancel, "button_update_accu_cancel");
            this.button_update_accu_cancel.Name = "button_update_accu_cancel";
            this.button_update_accu_cancel.UseVisualStyleBackColor = true;
            this.button_update_accu_cancel.Click += new System.EventHandler(this.button_update_accu_cancel_Click);
            // 
            // button_update_tel_mod_cancel
            // 
            resources.ApplyResources(this.button_update_tel_mod_cancel, "button_update_tel_mod_cancel");
            this.button_update_tel_mod_cancel.Name = "button_update_tel_mod_cancel";
            this.button_update_tel_mod_cancel.UseVisualStyleBackColor = true;
            this.button_update_tel_mod_cancel.Click += new System.EventHandler(this.button_update_tel_mod_cancel_Click);
            // 
            // button_update_ecu_b_cancel
            // 
            resources.ApplyResources(this.button_update_ecu_b_cancel, "button_update_ecu_b_cancel");
            this.button_update_ecu_b_cancel.Name = "button_update_ecu_b_cancel";
            this.button_update_ecu_b_cancel.UseVisualStyleBackColor = true;
            this.button_update_ecu_b_cancel.Click += new System.EventHandler(this.button_update_ecu_b_cancel_Click);
            // 
            // button_update_ecu_a_cancel
            // 
            resources.ApplyResources(this.button_update_ecu_a_cancel, "button_update_ecu_a_cancel");
            this.button_update_ecu_a_cancel.Name = "button_update_ecu_a_cancel";
            this.button_update_ecu_a_cancel.UseVisualStyleBackColor = true;
            this.button_update_ecu_a_cancel.Click += new System.EventHandler(this.button_update_ecu_a_cancel_Click);
            // 
            // button_update_speedometer_cancel
            // 
            resources.ApplyResources(this.button_update_speedometer_cancel, "button_update_speedometer_cancel");
            this.button_update_speedometer_cancel.Name = "button_update_speedometer_cancel";
            this.button_update_speedometer_cancel.UseVisualStyleBackColor = true;
            this.button_update_speedometer_cancel.Click += new System.EventHandler(this.button_update_speedometer_cancel_Click);
            // 
            // button_single_commands_cuobd
            // 
            resources.ApplyResources(this.button_single_commands_cuobd, "button_single_commands_cuobd");
            this.button_single_commands_cuobd.Name = "button_single_commands_cuobd";
            this.button_single_commands_cuobd.UseVisualStyleBackColor = true;
            this.button_single_commands_cuobd.Click += new System.EventHandler(this.button_single_commands_cuobd_Click);
            // 
            // button_single_commands_topcase
            // 
            resources.ApplyResources(this.button_single_commands_topcase, "button_single_commands_topcase");
            this.button_single_commands_topcase.Name = "button_single_commands_topcase";
            this.button_single_commands_topcase.UseVisualStyleBackColor = true;
            this.button_single_commands_topcase.Click += new System.EventHandler(this.button_single_commands_topcase_Click);
            // 
            // button_single_commands_accu_display
            // 
            resources.ApplyResources(this.button_single_commands_accu_display, "button_single_commands_accu_display");
            this.button_single_commands_accu_display.Name = "button_single_commands_accu_display";
            this.button_single_commands_accu_display.UseVisualStyleBackColor = true;
            this.button_single_commands_accu_display.Click += new System.EventHandler(this.button_single_commands_accu_display_Click);
            // 
            // button_single_commands_accu
            // 
            resources.ApplyResources(this.button_single_commands_accu, "button_single_commands_accu");
            this.button_single_commands_accu.Name = "button_single_commands_accu";
            this.button_single_commands_accu.UseVisualStyleBackColor = true;
            this.button_single_commands_accu.Click += new System.EventHandler(this.button_single_commands_accu_Click);
            // 
            // label_cancel_action
            // 
            resources.ApplyResources(this.label_cancel_action, "label_cancel_action");
            this.label_cancel_action.Name = "label_cancel_action";
            // 
            // label_single_commands
            // 
            resources.ApplyResources(this.label_single_commands, "label_single_commands");
            this.label_single_commands.Name = "label_single_commands";
            // 
            // button_single_commands_tel_mod
            // 
            resources.ApplyResources(this.button_single_commands_tel_mod, "button_single_commands_tel_mod");
            this.button_single_commands_tel_mod.Name = "button_single_commands_tel_mod";
            this.button_single_commands_tel_mod.UseVisualStyleBackColor = true;
            this.button_single_commands_tel_mod.Click += new System.EventHandler(this.button_single_commands_tel_mod_Click);
            // 
            // button_single_commands_ecu_b
            // 
            resources.ApplyResources(this.button_single_commands_ecu_b, "button_single_commands_ecu_b");
            this.button_single_commands_ecu_b.Name = "button_single_commands_ecu_b";
            this.button_single_commands_ecu_b.UseVisualStyleBackColor = true;
            this.button_single_commands_ecu_b.Click += new System.EventHandler(this.button_single_commands_ecu_b_Click);
            // 
            // button_single_commands_ecu_a
            // 
            resources.ApplyResources(this.button_single_commands_ecu_a, "button_single_commands_ecu_a");
            this.button_single_commands_ecu_a.Name = "button_single_commands_ecu_a";
            this.button_single_commands_ecu_a.UseVisualStyleBackColor = true;
            this.button_single_commands_ecu_a.Click += new System.EventHandler(this.button_single_commands_ecu_a_Click);
            // 
            // button_single_commands_speedometer
            // 
            resources.ApplyResources(this.button_single_commands_speedometer, "button_single_commands_speedometer");
            this.button_single_commands_speedometer.Name = "button_single_commands_speedometer";
            this.button_single_commands_speedometer.UseVisualStyleBackColor = true;
            this.button_single_commands_speedometer.Click += new System.EventHandler(this.button_single_commands_speedometer_Click);
            // 
            // tabPage_KeyReader
            // 
            this.tabPage_KeyReader.Controls.Add(this.page_KeyReader1);
            resources.ApplyResources(this.tabPage_KeyReader, "tabPage_KeyReader");
            this.tabPage_KeyReader.Name = "tabPage_KeyReader";
            this.tabPage_KeyReader.UseVisualStyleBackColor = true;
            // 
            // page_Speedometer1
            // 
            resources.ApplyResources(this.page_Speedometer1, "page_Speedometer1");
            this.page_Speedometer1.Name = "page_Speedometer1";
            // 
            // page_ECU1
            // 
            this.page_ECU1.BLE_Key_CCK = new byte[6];
            this.page_ECU1.BLE_Key_ID0 = null;
            this.page_ECU1.BLE_Key_ID0_FW = new byte[2];
            this.page_ECU1.BLE_Key_ID1 = null;
            this.page_ECU1.BLE_Key_ID1_FW = new byte[2];
            this.page_ECU1.BLE_Key_ID2 = null;
            this.page_ECU1.BLE_Key_ID2_FW = new byte[2];
            this.page_ECU1.BLE_Key_ID3 = null;
            this.page_ECU1.BLE_Key_ID3_FW = new byte[2];
            this.page_ECU1.BLE_Key_ID4 = null;
            this.page_ECU1.BLE_Key_ID4_FW = new byte[2];
            this.page_ECU1.BLE_Key_ID5 = null;
            this.page_ECU1.BLE_Key_ID5_FW = new byte[2];
            this.page_ECU1.BLE_Key_SOC = new byte[1];
            resources.ApplyResources(this.page_ECU1, "page_ECU1");
            this.page_ECU1.Name = "page_ECU1";
            // 
            // page_Updates1
            // 
            resources.ApplyResources(this.page_Updates1, "page_Updates1");
            this.page_Updates1.BackColor = System.Drawing.Color.White;
            this.page_Updates1.Name = "page_Updates1";
            // 
            // page_VIN1
            // 
            resources.ApplyResources(this.page_VIN1, "page_VIN1");
            this.page_VIN1.Name = "page_VIN1";
            // 
            // page_Engine1
            // 
            resources.ApplyResources(this.page_Engine1, "page_Engine1");
            this.page_Engine1.Name = "page_Engine1";
            // 
            // page_Commissioning1
            // 
            this.page_Commissioning1.Active = false;
            resources.ApplyResources(this.page_Commissioning1, "page_Commissioning1");
            this.page_Commissioning1.Name = "page_Commissioning1";
            // 
            // page_Accu1
            // 
            resources.ApplyResources(this.page_Accu1, "page_Accu1");
            this.page_Accu1.Name = "page_Accu1";
            // 
            // page_ScooterState1
            // 
            this.page_ScooterState1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.page_ScooterState1, "page_ScooterState1");
            this.page_ScooterState1.Name = "page_ScooterState1";
            // 
            // progressBar1
            // 
            this.progressBar1.CustomText = null;
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // logNote1
            // 
            this.logNote1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.logNote1, "logNote1");
            this.logNote1.IgnoreChildren = false;
            this.logNote1.Name = "logNote1";
            // 
            // can_Trace1
            // 
            resources.ApplyResources(this.can_Trace1, "can_Trace1");
            this.can_Trace1.IgnoreChildren = true;
            this.can_Trace1.Name = "can_Trace1";
            this.can_Trace1.Paused = false;
            // 
            // scooter_Connection1
            // 
            resources.ApplyResources(this.scooter_Connection1, "scooter_Connection1");
            this.scooter_Connection1.IgnoreChildren = false;
            this.scooter_Connection1.Name = "scooter_Connection1";
            this.scooter_Connection1.VIN = "";
            // 
            // languageNote1
            // 
            this.languageNote1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.languageNote1, "languageNote1");
            this.languageNote1.IgnoreChildren = false;
            this.languageNote1.Name = "languageNote1";
            // 
            // page_KeyReader1
            // 
            resources.ApplyResources(this.page_KeyReader1, "page_KeyReader1");
            this.page_KeyReader1.Name = "page_KeyReader1";
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl_Devices);
            this.Controls.Add(this.panel_right);
            this.Controls.Add(this.panel_footer);
            this.Controls.Add(this.panel_header);
            this.Name = "frmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.tabControl_Devices.ResumeLayout(false);
            this.tabPage_Speedometer.ResumeLayout(false);
            this.tabPage_ECU.ResumeLayout(false);
            this.tabPage_Update.ResumeLayout(false);
            this.tabPage_VIN.ResumeLayout(false);
            this.tabPage_Engine.ResumeLayout(false);
            this.tabPage_Commissioning.ResumeLayout(false);
            this.tabPage_Accu.ResumeLayout(false);
            this.tabPage_ScooterState.ResumeLayout(false);
            this.panel_header.ResumeLayout(false);
            this.panel_header_row2.ResumeLayout(false);
            this.panel_header_r2_buttons.ResumeLayout(false);
            this.panel_header_r2_start.ResumeLayout(false);
            this.panel_header_row1.ResumeLayout(false);
            this.panel_header_r1_combo_box.ResumeLayout(false);
            this.panel_header_row0.ResumeLayout(false);
            this.panel_language.ResumeLayout(false);
            this.panel_footer.ResumeLayout(false);
            this.panel_footer_col0.ResumeLayout(false);
            this.panel_status_log.ResumeLayout(false);
            this.panel_debug.ResumeLayout(false);
            this.panel_status_log_buttons.ResumeLayout(false);
            this.panel_state_left.ResumeLayout(false);
            this.panel_footer_col0_row0.ResumeLayout(false);
            this.panel_footer_col1.ResumeLayout(false);
            this.panel_right.ResumeLayout(false);
            this.panel_cancel_buttons.ResumeLayout(false);
            this.tabPage_KeyReader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl_Devices;
        private System.Windows.Forms.TabPage tabPage_Speedometer;
        private System.Windows.Forms.TabPage tabPage_VIN;
        private System.Windows.Forms.TabPage tabPage_ECU;
        private System.Windows.Forms.TabPage tabPage_Engine;
        private System.Windows.Forms.TabPage tabPage_Commissioning;

        #region own GUI components
        private System.Windows.Forms.Panel panel_header;
        private System.Windows.Forms.Panel panel_header_row0;
        private System.Windows.Forms.Panel panel_header_row1;
        private System.Windows.Forms.Button button_interface_settings;
        private System.Windows.Forms.Label label_user;
        private System.Windows.Forms.Label label_logged_user;
        private System.Windows.Forms.Button button_reload_interfaces;
        private System.Windows.Forms.Label label_interface;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.Panel panel_header_row2;
        private Page_Speedometer page_Speedometer1;
        private Page_ECU page_ECU1;
        private System.Windows.Forms.TabPage tabPage_Update;
        private Page_Updates page_Updates1;
        private Page_VIN page_VIN1;
        private Page_Engine page_Engine1;
        private Page_Commissioning page_Commissioning1;
        private System.Windows.Forms.TabPage tabPage_Accu;
        private Page_Accu page_Accu1;
        private Scooter_Connection scooter_Connection1;
        private System.Windows.Forms.Panel panel_header_splitter_r1_0;
        private System.Windows.Forms.Panel panel_header_r1_combo_box;
        private System.Windows.Forms.ComboBox comboBox_interface;
        private System.Windows.Forms.Panel panel_header_r2_buttons;
        private System.Windows.Forms.Button button_go;
        private System.Windows.Forms.Button button_enter;
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.Button button_open;
        private System.Windows.Forms.Button button_login;
        private System.Windows.Forms.Panel panel_header_splitter_r1_2;
        private System.Windows.Forms.Panel panel_header_r2_start;
        private System.Windows.Forms.Panel panel_header_splitter_r1_1;
        private System.Windows.Forms.Panel panel_header_splitter_r0_0;
        private System.Windows.Forms.Panel panel_footer;
        private System.Windows.Forms.Panel panel_right;
        private System.Windows.Forms.Button button_single_commands_topcase;
        private System.Windows.Forms.Button button_single_commands_accu_display;
        private System.Windows.Forms.Button button_single_commands_accu;
        private System.Windows.Forms.Label label_cancel_action;
        private System.Windows.Forms.Label label_single_commands;
        private System.Windows.Forms.Button button_single_commands_tel_mod;
        private System.Windows.Forms.Button button_single_commands_ecu_b;
        private System.Windows.Forms.Button button_single_commands_ecu_a;
        private System.Windows.Forms.Button button_single_commands_speedometer;
        private System.Windows.Forms.Panel panel_footer_col0;
        private System.Windows.Forms.Panel panel_status_log;
        private System.Windows.Forms.ListBox listBoxLog;
        private System.Windows.Forms.Panel panel_debug;
        private System.Windows.Forms.CheckBox checkBox_debug_tx;
        private System.Windows.Forms.CheckBox checkBox_debug;
        private System.Windows.Forms.Panel panel_status_log_buttons;
        private System.Windows.Forms.Button button_clear_logs;
        private System.Windows.Forms.Button button_status_log_details;
        private Gui.Controls.CustomProgressBar progressBar1;
        private System.Windows.Forms.Panel panel_footer_col1;
        private System.Windows.Forms.Label label_line_busload;
        private System.Windows.Forms.Label label_line_state_descr;
        private System.Windows.Forms.Label label_line_state;
        private System.Windows.Forms.Button button_start_scooter;
        private System.Windows.Forms.Panel panel_language;
        private System.Windows.Forms.ComboBox comboBox_language;
        private System.Windows.Forms.Button button_language_settings;
        private System.Windows.Forms.Panel panel_state_left;
        private System.Windows.Forms.Label label_status;
        private LogNote logNote1;
        private LanguageNote languageNote1;
        private System.Windows.Forms.Button button_logout;
        private System.Windows.Forms.Button button_single_commands_cuobd;
        private System.Windows.Forms.Panel panel_footer_col0_row0;
        private System.Windows.Forms.Label label_status_text;
        private CAN_Trace can_Trace1;
        private System.Windows.Forms.Panel panel_cancel_buttons;
        private System.Windows.Forms.Button button_cuobd_cancel;
        private System.Windows.Forms.Button button_engine_cancel;
        private System.Windows.Forms.Button button_update_topcase_cancel;
        private System.Windows.Forms.Button button_update_accu_display_cancel;
        private System.Windows.Forms.Button button_update_accu_cancel;
        private System.Windows.Forms.Button button_update_tel_mod_cancel;
        private System.Windows.Forms.Button button_update_ecu_b_cancel;
        private System.Windows.Forms.Button button_update_ecu_a_cancel;
        private System.Windows.Forms.Button button_update_speedometer_cancel;
        #endregion

        private System.Windows.Forms.TabPage tabPage_ScooterState;
        private Page_ScooterState page_ScooterState1;
        private System.Windows.Forms.TabPage tabPage_KeyReader;
        private Page_KeyReader page_KeyReader1;
    }
}
