namespace PelroZo
{
    partial class Page_Engine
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Engine));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl_Engine = new System.Windows.Forms.TabControl();
            this.tabPage_Learning = new System.Windows.Forms.TabPage();
            this.label_Engine_Learning_State_Descr = new System.Windows.Forms.Label();
            this.engineLearnInfo1 = new EngineLearnInfo();
            this.button_stop_learn_engine = new System.Windows.Forms.Button();
            this.button_start_learn_engine = new System.Windows.Forms.Button();
            this.tabPage_Parameters = new System.Windows.Forms.TabPage();
            this.tabControl_Parameters = new System.Windows.Forms.TabControl();
            this.tabPage_ParameterChange = new System.Windows.Forms.TabPage();
            this.dataGridView_ParameterChange = new System.Windows.Forms.DataGridView();
            this.tabPage_SetOptions = new System.Windows.Forms.TabPage();
            this.dataGridView_SetOptions = new System.Windows.Forms.DataGridView();
            this.tabPage_Adjustment = new System.Windows.Forms.TabPage();
            this.dataGridView_Adjustment = new System.Windows.Forms.DataGridView();
            this.tabPage_SpecialAdjustment = new System.Windows.Forms.TabPage();
            this.dataGridView_SpecialAdjustement = new System.Windows.Forms.DataGridView();
            this.tabPage_HardwareSetting = new System.Windows.Forms.TabPage();
            this.dataGridView_HardwareSetting = new System.Windows.Forms.DataGridView();
            this.tabPage_HydroSetting = new System.Windows.Forms.TabPage();
            this.dataGridView_HydroSetting = new System.Windows.Forms.DataGridView();
            this.panel_Engine_Parameter_Header = new System.Windows.Forms.Panel();
            this.button_load_csv_file = new System.Windows.Forms.Button();
            this.button_save_permanent = new System.Windows.Forms.Button();
            this.button_write_parameter = new System.Windows.Forms.Button();
            this.button_read_parameter = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl_Engine.SuspendLayout();
            this.tabPage_Learning.SuspendLayout();
            this.tabPage_Parameters.SuspendLayout();
            this.tabControl_Parameters.SuspendLayout();
            this.tabPage_ParameterChange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ParameterChange)).BeginInit();
            this.tabPage_SetOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SetOptions)).BeginInit();
            this.tabPage_Adjustment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Adjustment)).BeginInit();
            this.tabPage_SpecialAdjustment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SpecialAdjustement)).BeginInit();
            this.tabPage_HardwareSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_HardwareSetting)).BeginInit();
            this.tabPage_HydroSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_HydroSetting)).BeginInit();
            this.panel_Engine_Parameter_Header.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Engine
            // 
            this.tabControl_Engine.Controls.Add(this.tabPage_Learning);
            this.tabControl_Engine.Controls.Add(this.tabPage_Parameters);
            resources.ApplyResources(this.tabControl_Engine, "tabControl_Engine");
            this.tabControl_Engine.Name = "tabControl_Engine";
            this.tabControl_Engine.SelectedIndex = 0;
            this.tabControl_Engine.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tabPage_Learning
            // 
            this.tabPage_Learning.Controls.Add(this.label_Engine_Learning_State_Descr);
            this.tabPage_Learning.Controls.Add(this.engineLearnInfo1);
            this.tabPage_Learning.Controls.Add(this.button_stop_learn_engine);
            this.tabPage_Learning.Controls.Add(this.button_start_learn_engine);
            resources.ApplyResources(this.tabPage_Learning, "tabPage_Learning");
            this.tabPage_Learning.Name = "tabPage_Learning";
            this.tabPage_Learning.UseVisualStyleBackColor = true;
            // 
            // label_Engine_Learning_State_Descr
            // 
            resources.ApplyResources(this.label_Engine_Learning_State_Descr, "label_Engine_Learning_State_Descr");
            this.label_Engine_Learning_State_Descr.Name = "label_Engine_Learning_State_Descr";
            // 
            // engineLearnInfo1
            // 
            this.engineLearnInfo1.BackColor = System.Drawing.Color.Silver;
            this.engineLearnInfo1.IgnoreChildren = false;
            resources.ApplyResources(this.engineLearnInfo1, "engineLearnInfo1");
            this.engineLearnInfo1.Name = "engineLearnInfo1";
            // 
            // button_stop_learn_engine
            // 
            resources.ApplyResources(this.button_stop_learn_engine, "button_stop_learn_engine");
            this.button_stop_learn_engine.Name = "button_stop_learn_engine";
            this.button_stop_learn_engine.UseVisualStyleBackColor = true;
            this.button_stop_learn_engine.Click += new System.EventHandler(this.button_stop_learn_engine_Click);
            // 
            // button_start_learn_engine
            // 
            resources.ApplyResources(this.button_start_learn_engine, "button_start_learn_engine");
            this.button_start_learn_engine.Name = "button_start_learn_engine";
            this.button_start_learn_engine.UseVisualStyleBackColor = true;
            this.button_start_learn_engine.Click += new System.EventHandler(this.button_start_learn_engine_Click);
            // 
            // tabPage_Parameters
            // 
            this.tabPage_Parameters.Controls.Add(this.tabControl_Parameters);
            this.tabPage_Parameters.Controls.Add(this.panel_Engine_Parameter_Header);
            resources.ApplyResources(this.tabPage_Parameters, "tabPage_Parameters");
            this.tabPage_Parameters.Name = "tabPage_Parameters";
            this.tabPage_Parameters.UseVisualStyleBackColor = true;
            // 
            // tabControl_Parameters
            // 
            this.tabControl_Parameters.Controls.Add(this.tabPage_ParameterChange);
            this.tabControl_Parameters.Controls.Add(this.tabPage_SetOptions);
            this.tabControl_Parameters.Controls.Add(this.tabPage_Adjustment);
            this.tabControl_Parameters.Controls.Add(this.tabPage_SpecialAdjustment);
            this.tabControl_Parameters.Controls.Add(this.tabPage_HardwareSetting);
            this.tabControl_Parameters.Controls.Add(this.tabPage_HydroSetting);
            resources.ApplyResources(this.tabControl_Parameters, "tabControl_Parameters");
            this.tabControl_Parameters.Name = "tabControl_Parameters";
            this.tabControl_Parameters.SelectedIndex = 0;
            // 
            // tabPage_ParameterChange
            // 
            this.tabPage_ParameterChange.Controls.Add(this.dataGridView_ParameterChange);
            resources.ApplyResources(this.tabPage_ParameterChange, "tabPage_ParameterChange");
            this.tabPage_ParameterChange.Name = "tabPage_ParameterChange";
            this.tabPage_ParameterChange.UseVisualStyleBackColor = true;
            // 
            // dataGridView_ParameterChange
            // 
            this.dataGridView_ParameterChange.AllowUserToAddRows = false;
            this.dataGridView_ParameterChange.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_ParameterChange.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_ParameterChange.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_ParameterChange, "dataGridView_ParameterChange");
            this.dataGridView_ParameterChange.MultiSelect = false;
            this.dataGridView_ParameterChange.Name = "dataGridView_ParameterChange";
            this.dataGridView_ParameterChange.ReadOnly = true;
            this.dataGridView_ParameterChange.RowHeadersVisible = false;
            this.dataGridView_ParameterChange.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_ParameterChange.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView_ParameterChange.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView_ParameterChange.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView_ParameterChange.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridView_ParameterChange.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            // 
            // tabPage_SetOptions
            // 
            this.tabPage_SetOptions.Controls.Add(this.dataGridView_SetOptions);
            resources.ApplyResources(this.tabPage_SetOptions, "tabPage_SetOptions");
            this.tabPage_SetOptions.Name = "tabPage_SetOptions";
            this.tabPage_SetOptions.UseVisualStyleBackColor = true;
            // 
            // dataGridView_SetOptions
            // 
            this.dataGridView_SetOptions.AllowUserToAddRows = false;
            this.dataGridView_SetOptions.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_SetOptions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_SetOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_SetOptions, "dataGridView_SetOptions");
            this.dataGridView_SetOptions.MultiSelect = false;
            this.dataGridView_SetOptions.Name = "dataGridView_SetOptions";
            this.dataGridView_SetOptions.ReadOnly = true;
            this.dataGridView_SetOptions.RowHeadersVisible = false;
            this.dataGridView_SetOptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_SetOptions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView_SetOptions.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView_SetOptions.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView_SetOptions.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridView_SetOptions.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            // 
            // tabPage_Adjustment
            // 
            this.tabPage_Adjustment.Controls.Add(this.dataGridView_Adjustment);
            resources.ApplyResources(this.tabPage_Adjustment, "tabPage_Adjustment");
            this.tabPage_Adjustment.Name = "tabPage_Adjustment";
            this.tabPage_Adjustment.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Adjustment
            // 
            this.dataGridView_Adjustment.AllowUserToAddRows = false;
            this.dataGridView_Adjustment.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_Adjustment.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_Adjustment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_Adjustment, "dataGridView_Adjustment");
            this.dataGridView_Adjustment.MultiSelect = false;
            this.dataGridView_Adjustment.Name = "dataGridView_Adjustment";
            this.dataGridView_Adjustment.ReadOnly = true;
            this.dataGridView_Adjustment.RowHeadersVisible = false;
            this.dataGridView_Adjustment.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Adjustment.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView_Adjustment.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView_Adjustment.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView_Adjustment.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridView_Adjustment.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            // 
            // tabPage_SpecialAdjustment
            // 
            this.tabPage_SpecialAdjustment.Controls.Add(this.dataGridView_SpecialAdjustement);
            resources.ApplyResources(this.tabPage_SpecialAdjustment, "tabPage_SpecialAdjustment");
            this.tabPage_SpecialAdjustment.Name = "tabPage_SpecialAdjustment";
            this.tabPage_SpecialAdjustment.UseVisualStyleBackColor = true;
            // 
            // dataGridView_SpecialAdjustement
            // 
            this.dataGridView_SpecialAdjustement.AllowUserToAddRows = false;
            this.dataGridView_SpecialAdjustement.AllowUserToDeleteRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_SpecialAdjustement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_SpecialAdjustement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_SpecialAdjustement, "dataGridView_SpecialAdjustement");
            this.dataGridView_SpecialAdjustement.MultiSelect = false;
            this.dataGridView_SpecialAdjustement.Name = "dataGridView_SpecialAdjustement";
            this.dataGridView_SpecialAdjustement.ReadOnly = true;
            this.dataGridView_SpecialAdjustement.RowHeadersVisible = false;
            this.dataGridView_SpecialAdjustement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_SpecialAdjustement.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView_SpecialAdjustement.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView_SpecialAdjustement.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView_SpecialAdjustement.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridView_SpecialAdjustement.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            // 
            // tabPage_HardwareSetting
            // 
            this.tabPage_HardwareSetting.Controls.Add(this.dataGridView_HardwareSetting);
            resources.ApplyResources(this.tabPage_HardwareSetting, "tabPage_HardwareSetting");
            this.tabPage_HardwareSetting.Name = "tabPage_HardwareSetting";
            this.tabPage_HardwareSetting.UseVisualStyleBackColor = true;
            // 
            // dataGridView_HardwareSetting
            // 
            this.dataGridView_HardwareSetting.AllowUserToAddRows = false;
            this.dataGridView_HardwareSetting.AllowUserToDeleteRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_HardwareSetting.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView_HardwareSetting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_HardwareSetting, "dataGridView_HardwareSetting");
            this.dataGridView_HardwareSetting.MultiSelect = false;
            this.dataGridView_HardwareSetting.Name = "dataGridView_HardwareSetting";
            this.dataGridView_HardwareSetting.ReadOnly = true;
            this.dataGridView_HardwareSetting.RowHeadersVisible = false;
            this.dataGridView_HardwareSetting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_HardwareSetting.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView_HardwareSetting.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView_HardwareSetting.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView_HardwareSetting.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridView_HardwareSetting.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            // 
            // tabPage_HydroSetting
            // 
            this.tabPage_HydroSetting.Controls.Add(this.dataGridView_HydroSetting);
            resources.ApplyResources(this.tabPage_HydroSetting, "tabPage_HydroSetting");
            this.tabPage_HydroSetting.Name = "tabPage_HydroSetting";
            this.tabPage_HydroSetting.UseVisualStyleBackColor = true;
            // 
            // dataGridView_HydroSetting
            // 
            this.dataGridView_HydroSetting.AllowUserToAddRows = false;
            this.dataGridView_HydroSetting.AllowUserToDeleteRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_HydroSetting.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView_HydroSetting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_HydroSetting, "dataGridView_HydroSetting");
            this.dataGridView_HydroSetting.MultiSelect = false;
            this.dataGridView_HydroSetting.Name = "dataGridView_HydroSetting";
            this.dataGridView_HydroSetting.ReadOnly = true;
            this.dataGridView_HydroSetting.RowHeadersVisible = false;
            this.dataGridView_HydroSetting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_HydroSetting.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView_HydroSetting.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView_HydroSetting.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
            this.dataGridView_HydroSetting.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridView_HydroSetting.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            // 
            // panel_Engine_Parameter_Header
            // 
            this.panel_Engine_Parameter_Header.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_Engine_Parameter_Header.Controls.Add(this.button_load_csv_file);
            this.panel_Engine_Parameter_Header.Controls.Add(this.button_save_permanent);
            this.panel_Engine_Parameter_Header.Controls.Add(this.button_write_parameter);
            this.panel_Engine_Parameter_Header.Controls.Add(this.button_read_parameter);
            resources.ApplyResources(this.panel_Engine_Parameter_Header, "panel_Engine_Parameter_Header");
            this.panel_Engine_Parameter_Header.Name = "panel_Engine_Parameter_Header";
            // 
            // button_load_csv_file
            // 
            resources.ApplyResources(this.button_load_csv_file, "button_load_csv_file");
            this.button_load_csv_file.Name = "button_load_csv_file";
            this.button_load_csv_file.UseVisualStyleBackColor = true;
            this.button_load_csv_file.Click += new System.EventHandler(this.button_load_csv_file_Click);
            // 
            // button_save_permanent
            // 
            resources.ApplyResources(this.button_save_permanent, "button_save_permanent");
            this.button_save_permanent.Name = "button_save_permanent";
            this.button_save_permanent.UseVisualStyleBackColor = true;
            this.button_save_permanent.Click += new System.EventHandler(this.button_save_permanent_Click);
            // 
            // button_write_parameter
            // 
            resources.ApplyResources(this.button_write_parameter, "button_write_parameter");
            this.button_write_parameter.Name = "button_write_parameter";
            this.button_write_parameter.UseVisualStyleBackColor = true;
            this.button_write_parameter.Click += new System.EventHandler(this.button_write_parameter_Click);
            // 
            // button_read_parameter
            // 
            resources.ApplyResources(this.button_read_parameter, "button_read_parameter");
            this.button_read_parameter.Name = "button_read_parameter";
            this.button_read_parameter.UseVisualStyleBackColor = true;
            this.button_read_parameter.Click += new System.EventHandler(this.button_read_parameter_Click);
            // 
            // imageList1
            // 
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageList1.Images"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("imageList1.Images1"))));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "112_Minus_Green_16x16_72.png");
            this.imageList1.Images.SetKeyName(1, "112_Plus_Orange_16x16_72.png");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl_Engine);
            this.Name = "Page_Engine";
            this.tabControl_Engine.ResumeLayout(false);
            this.tabPage_Learning.ResumeLayout(false);
            this.tabPage_Parameters.ResumeLayout(false);
            this.tabControl_Parameters.ResumeLayout(false);
            this.tabPage_ParameterChange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ParameterChange)).EndInit();
            this.tabPage_SetOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SetOptions)).EndInit();
            this.tabPage_Adjustment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Adjustment)).EndInit();
            this.tabPage_SpecialAdjustment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_SpecialAdjustement)).EndInit();
            this.tabPage_HardwareSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_HardwareSetting)).EndInit();
            this.tabPage_HydroSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_HydroSetting)).EndInit();
            this.panel_Engine_Parameter_Header.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl tabControl_Engine;
        private System.Windows.Forms.TabPage tabPage_Learning;
        private System.Windows.Forms.Label label_Engine_Learning_State_Descr;
        private EngineLearnInfo engineLearnInfo1;
        private System.Windows.Forms.Button button_stop_learn_engine;
        private System.Windows.Forms.Button button_start_learn_engine;

        private System.Windows.Forms.TabPage tabPage_Parameters;
        private System.Windows.Forms.Panel panel_Engine_Parameter_Header;
        private System.Windows.Forms.Button button_load_csv_file;
        private System.Windows.Forms.Button button_write_parameter;
        private System.Windows.Forms.Button button_read_parameter;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl_Parameters;
        private System.Windows.Forms.TabPage tabPage_ParameterChange;
        private System.Windows.Forms.DataGridView dataGridView_ParameterChange;
        private System.Windows.Forms.TabPage tabPage_SetOptions;
        private System.Windows.Forms.TabPage tabPage_Adjustment;
        private System.Windows.Forms.TabPage tabPage_SpecialAdjustment;
        private System.Windows.Forms.TabPage tabPage_HardwareSetting;
        private System.Windows.Forms.TabPage tabPage_HydroSetting;
        private System.Windows.Forms.DataGridView dataGridView_SetOptions;
        private System.Windows.Forms.DataGridView dataGridView_Adjustment;
        private System.Windows.Forms.DataGridView dataGridView_SpecialAdjustement;
        private System.Windows.Forms.DataGridView dataGridView_HardwareSetting;
        private System.Windows.Forms.DataGridView dataGridView_HydroSetting;
        private System.Windows.Forms.Button button_save_permanent;
    }
}
