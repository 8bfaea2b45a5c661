namespace PelroZo {
    partial class frmSingleButtonUpdate {
        /// <summary>
        /// Benötigte Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PelroZo.frmSingleButtonUpdate));
			this.button_ok = new System.Windows.Forms.Button();
			this.panel_header = new System.Windows.Forms.Panel();
			this.button_cancel = new System.Windows.Forms.Button();
			this.panel_footer = new System.Windows.Forms.Panel();
			this.panel_ecu_a = new System.Windows.Forms.Panel();
			this.label_ecu_a_state = new System.Windows.Forms.Label();
			this.label_ecu_a = new System.Windows.Forms.Label();
			this.panel_accu = new System.Windows.Forms.Panel();
			this.label_accu_state = new System.Windows.Forms.Label();
			this.label_accu = new System.Windows.Forms.Label();
			this.panel_ecu_b = new System.Windows.Forms.Panel();
			this.label_ecu_b_state = new System.Windows.Forms.Label();
			this.label_ecu_b = new System.Windows.Forms.Label();
			this.panel_tm = new System.Windows.Forms.Panel();
			this.label_tm_state = new System.Windows.Forms.Label();
			this.label_tm = new System.Windows.Forms.Label();
			this.panel_speedometer = new System.Windows.Forms.Panel();
			this.label_speedometer_state = new System.Windows.Forms.Label();
			this.label_speedometer = new System.Windows.Forms.Label();
			this.pictureBox_ecu_a = new System.Windows.Forms.PictureBox();
			this.panel_splitter2 = new System.Windows.Forms.Panel();
			this.pictureBox_accu = new System.Windows.Forms.PictureBox();
			this.panel_splitter5 = new System.Windows.Forms.Panel();
			this.pictureBox_ecu_b = new System.Windows.Forms.PictureBox();
			this.panel_splitter3 = new System.Windows.Forms.Panel();
			this.pictureBox_tm = new System.Windows.Forms.PictureBox();
			this.panel_splitter4 = new System.Windows.Forms.Panel();
			this.pictureBox_speedometer = new System.Windows.Forms.PictureBox();
			this.panel_splitter1 = new System.Windows.Forms.Panel();
			this.panel_content = new System.Windows.Forms.Panel();
			this.imageList_status = new System.Windows.Forms.ImageList(this.components);
			this.panel_footer.SuspendLayout();
			this.panel_ecu_a.SuspendLayout();
			this.panel_accu.SuspendLayout();
			this.panel_ecu_b.SuspendLayout();
			this.panel_tm.SuspendLayout();
			this.panel_speedometer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ecu_a)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_accu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ecu_b)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_tm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_speedometer)).BeginInit();
			this.panel_content.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_header
			// 
			resources.ApplyResources(this.panel_header, "panel_header");
			this.panel_header.Name = "panel_header";
			// 
			// panel_footer
			// 
			this.panel_footer.Controls.Add(this.button_ok);
			this.panel_footer.Controls.Add(this.button_cancel);
			resources.ApplyResources(this.panel_footer, "panel_footer");
			this.panel_footer.Name = "panel_footer";
			// 
			// button_ok
			// 
			resources.ApplyResources(this.button_ok, "button_ok");
			this.button_ok.Name = "button_ok";
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_cancel
			// 
			resources.ApplyResources(this.button_cancel, "button_cancel");
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// panel_ecu_a
			// 
			this.panel_ecu_a.Controls.Add(this.label_ecu_a_state);
			this.panel_ecu_a.Controls.Add(this.label_ecu_a);
			this.panel_ecu_a.Controls.Add(this.panel_splitter2);
			this.panel_ecu_a.Controls.Add(this.pictureBox_ecu_a);
			resources.ApplyResources(this.panel_ecu_a, "panel_ecu_a");
			this.panel_ecu_a.Name = "panel_ecu_a";
			// 
			// label_ecu_a_state
			// 
			resources.ApplyResources(this.label_ecu_a_state, "label_ecu_a_state");
			this.label_ecu_a_state.Name = "label_ecu_a_state";
			// 
			// label_ecu_a
			// 
			resources.ApplyResources(this.label_ecu_a, "label_ecu_a");
			this.label_ecu_a.Name = "label_ecu_a";
			// 
			// panel_splitter2
			// 
			resources.ApplyResources(this.panel_splitter2, "panel_splitter2");
			this.panel_splitter2.Name = "panel_splitter2";
			// 
			// panel_accu
			// 
			this.panel_accu.Controls.Add(this.label_accu_state);
			this.panel_accu.Controls.Add(this.label_accu);
			this.panel_accu.Controls.Add(this.panel_splitter5);
			this.panel_accu.Controls.Add(this.pictureBox_accu);
			resources.ApplyResources(this.panel_accu, "panel_accu");
			this.panel_accu.Name = "panel_accu";
			// 
			// label_accu_state
			// 
			resources.ApplyResources(this.label_accu_state, "label_accu_state");
			this.label_accu_state.Name = "label_accu_state";
			// 
			// label_accu
			// 
			resources.ApplyResources(this.label_accu, "label_accu");
			this.label_accu.Name = "label_accu";
			// 
			// panel_splitter5
			// 
			resources.ApplyResources(this.panel_splitter5, "panel_splitter5");
			this.panel_splitter5.Name = "panel_splitter5";
			// 
			// pictureBox_accu
			// 
			resources.ApplyResources(this.pictureBox_accu, "pictureBox_accu");
			this.pictureBox_accu.Name = "pictureBox_accu";
			this.pictureBox_accu.TabStop = false;
			// 
			// panel_ecu_b
			// 
			this.panel_ecu_b.Controls.Add(this.label_ecu_b_state);
			this.panel_ecu_b.Controls.Add(this.label_ecu_b);
			this.panel_ecu_b.Controls.Add(this.panel_splitter3);
			this.panel_ecu_b.Controls.Add(this.pictureBox_ecu_b);
			resources.ApplyResources(this.panel_ecu_b, "panel_ecu_b");
			this.panel_ecu_b.Name = "panel_ecu_b";
			// 
			// label_ecu_b_state
			// 
			resources.ApplyResources(this.label_ecu_b_state, "label_ecu_b_state");
			this.label_ecu_b_state.Name = "label_ecu_b_state";
			// 
			// label_ecu_b
			// 
			resources.ApplyResources(this.label_ecu_b, "label_ecu_b");
			this.label_ecu_b.Name = "label_ecu_b";
			// 
			// panel_splitter3
			// 
			resources.ApplyResources(this.panel_splitter3, "panel_splitter3");
			this.panel_splitter3.Name = "panel_splitter3";
			// 
			// pictureBox_ecu_b
			// 
			resources.ApplyResources(this.pictureBox_ecu_b, "pictureBox_ecu_b");
			this.pictureBox_ecu_b.Name = "pictureBox_ecu_b";
			this.pictureBox_ecu_b.TabStop = false;
			// 
			// panel_tm
			// 
			this.panel_tm.Controls.Add(this.label_tm_state);
			this.panel_tm.Controls.Add(this.label_tm);
			this.panel_tm.Controls.Add(this.panel_splitter4);
			this.panel_tm.Controls.Add(this.pictureBox_tm);
			resources.ApplyResources(this.panel_tm, "panel_tm");
			this.panel_tm.Name = "panel_tm";
			// 
			// label_tm_state
			// 
			resources.ApplyResources(this.label_tm_state, "label_tm_state");
			this.label_tm_state.Name = "label_tm_state";
			// 
			// label_tm
			// 
			resources.ApplyResources(this.label_tm, "label_tm");
			this.label_tm.Name = "label_tm";
			// 
			// panel_splitter4
			// 
			resources.ApplyResources(this.panel_splitter4, "panel_splitter4");
			this.panel_splitter4.Name = "panel_splitter4";
			// 
			// pictureBox_tm
			// 
			resources.ApplyResources(this.pictureBox_tm, "pictureBox_tm");
			this.pictureBox_tm.Name = "pictureBox_tm";
			this.pictureBox_tm.TabStop = false;
			// 
			// panel_speedometer
			// 
			this.panel_speedometer.Controls.Add(this.label_speedometer_state);
			this.panel_speedometer.Controls.Add(this.label_speedometer);
			this.panel_speedometer.Controls.Add(this.panel_splitter1);
			this.panel_speedometer.Controls.Add(this.pictureBox_speedometer);
			resources.ApplyResources(this.panel_speedometer, "panel_speedometer");
			this.panel_speedometer.Name = "panel_speedometer";
			// 
			// label_speedometer_state
			// 
			resources.ApplyResources(this.label_speedometer_state, "label_speedometer_state");
			this.label_speedometer_state.Name = "label_speedometer_state";
			// 
			// label_speedometer
			// 
			resources.ApplyResources(this.label_speedometer, "label_speedometer");
			this.label_speedometer.Name = "label_speedometer";
			// 
			// panel_splitter1
			// 
			resources.ApplyResources(this.panel_splitter1, "panel_splitter1");
			this.panel_splitter1.Name = "panel_splitter1";
			// 
			// pictureBox_speedometer
			// 
			resources.ApplyResources(this.pictureBox_speedometer, "pictureBox_speedometer");
			this.pictureBox_speedometer.Name = "pictureBox_speedometer";
			this.pictureBox_speedometer.TabStop = false;
			// 
			// pictureBox_ecu_a
			// 
			resources.ApplyResources(this.pictureBox_ecu_a, "pictureBox_ecu_a");
			this.pictureBox_ecu_a.Name = "pictureBox_ecu_a";
			this.pictureBox_ecu_a.TabStop = false;
			// 
			// panel_content
			// 
			this.panel_content.BackColor = System.Drawing.Color.White;
			this.panel_content.Controls.Add(this.panel_accu);
			this.panel_content.Controls.Add(this.panel_tm);
			this.panel_content.Controls.Add(this.panel_ecu_b);
			this.panel_content.Controls.Add(this.panel_ecu_a);
			this.panel_content.Controls.Add(this.panel_speedometer);
			resources.ApplyResources(this.panel_content, "panel_content");
			this.panel_content.Name = "panel_content";
			// 
			// imageList_status
			// 
			this.imageList_status.Images.Add(((System.Drawing.Image)(resources.GetObject("imageList_status.Images"))));
			this.imageList_status.Images.Add(((System.Drawing.Image)(resources.GetObject("imageList_status.Images1"))));
			this.imageList_status.Images.Add(((System.Drawing.Image)(resources.GetObject("imageList_status.Images2"))));
			this.imageList_status.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_status.Images.SetKeyName(0, "1385_Disable_16x16_72.png");
			this.imageList_status.Images.SetKeyName(1, "109_AllAnnotations_Default_16x16_72.png");
			this.imageList_status.Images.SetKeyName(2, "112_RightArrowLong_Green_16x16_72.png");
			// 
			// frmSingleButtonUpdate
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.panel_content);
			this.Controls.Add(this.panel_footer);
			this.Controls.Add(this.panel_header);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmSingleButtonUpdate";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmSingleButtonUpdate_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSingleButtonUpdate_FormClosed);
			this.panel_footer.ResumeLayout(false);
			this.panel_ecu_a.ResumeLayout(false);
			this.panel_accu.ResumeLayout(false);
			this.panel_ecu_b.ResumeLayout(false);
			this.panel_tm.ResumeLayout(false);
			this.panel_speedometer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ecu_a)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_accu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_ecu_b)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_tm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_speedometer)).EndInit();
			this.panel_content.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		#endregion

		private System.Windows.Forms.Panel panel_header;
		private System.Windows.Forms.Panel panel_footer;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.ImageList imageList_status;
		private System.Windows.Forms.Panel panel_content;
		private System.Windows.Forms.Panel panel_accu;
		private System.Windows.Forms.Label label_accu;
		private System.Windows.Forms.PictureBox pictureBox_accu;
		private System.Windows.Forms.Panel panel_tm;
		private System.Windows.Forms.Label label_tm;
		private System.Windows.Forms.PictureBox pictureBox_tm;
		private System.Windows.Forms.Panel panel_ecu_b;
		private System.Windows.Forms.Label label_ecu_b;
		private System.Windows.Forms.PictureBox pictureBox_ecu_b;
		private System.Windows.Forms.Panel panel_ecu_a;
		private System.Windows.Forms.Label label_ecu_a;
		private System.Windows.Forms.PictureBox pictureBox_ecu_a;
		private System.Windows.Forms.Panel panel_speedometer;
		private System.Windows.Forms.Label label_speedometer;
		private System.Windows.Forms.PictureBox pictureBox_speedometer;
		private System.Windows.Forms.Label label_accu_state;
		private System.Windows.Forms.Panel panel_splitter5;
		private System.Windows.Forms.Label label_tm_state;
		private System.Windows.Forms.Panel panel_splitter4;
		private System.Windows.Forms.Label label_ecu_b_state;
		private System.Windows.Forms.Panel panel_splitter3;
		private System.Windows.Forms.Label label_ecu_a_state;
		private System.Windows.Forms.Panel panel_splitter2;
		private System.Windows.Forms.Label label_speedometer_state;
		private System.Windows.Forms.Panel panel_splitter1;
		private System.Windows.Forms.Button button_ok;
	}
}
