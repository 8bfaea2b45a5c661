namespace PelroZo
{
    partial class frmSingleCommands_Accu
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_bootloader_mode = new System.Windows.Forms.Button();
            this.button_start_application = new System.Windows.Forms.Button();
            this.button_delete_site = new System.Windows.Forms.Button();
            this.label_delete_site = new System.Windows.Forms.Label();
            this.numericUpDown_delete_site = new System.Windows.Forms.NumericUpDown();
            this.button_bootloader_info = new System.Windows.Forms.Button();
            this.numericUpDown_upload_site = new System.Windows.Forms.NumericUpDown();
            this.label_upload_site = new System.Windows.Forms.Label();
            this.button_upload_site = new System.Windows.Forms.Button();
            this.button_cancel_action = new System.Windows.Forms.Button();
            this.numericUpDown_read_site = new System.Windows.Forms.NumericUpDown();
            this.label_read_site = new System.Windows.Forms.Label();
            this.button_read_site = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_delete_site)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_upload_site)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_read_site)).BeginInit();
            this.SuspendLayout();
            // 
            // button_bootloader_mode
            // 
            this.button_bootloader_mode.Location = new System.Drawing.Point(46, 31);
            this.button_bootloader_mode.Margin = new System.Windows.Forms.Padding(5);
            this.button_bootloader_mode.Name = "button_bootloader_mode";
            this.button_bootloader_mode.Size = new System.Drawing.Size(228, 42);
            this.button_bootloader_mode.TabIndex = 48;
            this.button_bootloader_mode.Text = "Bootloader Mode";
            this.button_bootloader_mode.UseVisualStyleBackColor = true;
            this.button_bootloader_mode.Click += new System.EventHandler(this.button_bootloader_mode_Click);
            // 
            // button_start_application
            // 
            this.button_start_application.Location = new System.Drawing.Point(284, 31);
            this.button_start_application.Margin = new System.Windows.Forms.Padding(5);
            this.button_start_application.Name = "button_start_application";
            this.button_start_application.Size = new System.Drawing.Size(228, 42);
            this.button_start_application.TabIndex = 49;
            this.button_start_application.Text = "Start Application";
            this.button_start_application.UseVisualStyleBackColor = true;
            this.button_start_application.Click += new System.EventHandler(this.button_start_application_Click);
            // 
            // button_delete_site
            // 
            this.button_delete_site.Location = new System.Drawing.Point(284, 88);
            this.button_delete_site.Margin = new System.Windows.Forms.Padding(5);
            this.button_delete_site.Name = "button_delete_site";
            this.button_delete_site.Size = new System.Drawing.Size(228, 42);
            this.button_delete_site.TabIndex = 50;
            this.button_delete_site.Text = "Delete Site";
            this.button_delete_site.UseVisualStyleBackColor = true;
            this.button_delete_site.Click += new System.EventHandler(this.button_delete_site_Click);
            // 
            // label_delete_site
            // 
            this.label_delete_site.AutoSize = true;
            this.label_delete_site.Location = new System.Drawing.Point(51, 97);
            this.label_delete_site.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_delete_site.Name = "label_delete_site";
            this.label_delete_site.Size = new System.Drawing.Size(79, 18);
            this.label_delete_site.TabIndex = 51;
            this.label_delete_site.Text = "Delete Site";
            // 
            // numericUpDown_delete_site
            // 
            this.numericUpDown_delete_site.Location = new System.Drawing.Point(197, 95);
            this.numericUpDown_delete_site.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDown_delete_site.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numericUpDown_delete_site.Name = "numericUpDown_delete_site";
            this.numericUpDown_delete_site.Size = new System.Drawing.Size(73, 24);
            this.numericUpDown_delete_site.TabIndex = 52;
            // 
            // button_bootloader_info
            // 
            this.button_bootloader_info.Location = new System.Drawing.Point(46, 263);
            this.button_bootloader_info.Margin = new System.Windows.Forms.Padding(5);
            this.button_bootloader_info.Name = "button_bootloader_info";
            this.button_bootloader_info.Size = new System.Drawing.Size(228, 42);
            this.button_bootloader_info.TabIndex = 53;
            this.button_bootloader_info.Text = "Bootloader Info";
            this.button_bootloader_info.UseVisualStyleBackColor = true;
            this.button_bootloader_info.Click += new System.EventHandler(this.button_bootloader_info_Click);
            // 
            // numericUpDown_upload_site
            // 
            this.numericUpDown_upload_site.Location = new System.Drawing.Point(197, 154);
            this.numericUpDown_upload_site.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDown_upload_site.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numericUpDown_upload_site.Name = "numericUpDown_upload_site";
            this.numericUpDown_upload_site.Size = new System.Drawing.Size(73, 24);
            this.numericUpDown_upload_site.TabIndex = 56;
            // 
            // label_upload_site
            // 
            this.label_upload_site.AutoSize = true;
            this.label_upload_site.Location = new System.Drawing.Point(51, 156);
            this.label_upload_site.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_upload_site.Name = "label_upload_site";
            this.label_upload_site.Size = new System.Drawing.Size(84, 18);
            this.label_upload_site.TabIndex = 55;
            this.label_upload_site.Text = "Upload Site";
            // 
            // button_upload_site
            // 
            this.button_upload_site.Location = new System.Drawing.Point(284, 146);
            this.button_upload_site.Margin = new System.Windows.Forms.Padding(5);
            this.button_upload_site.Name = "button_upload_site";
            this.button_upload_site.Size = new System.Drawing.Size(228, 42);
            this.button_upload_site.TabIndex = 54;
            this.button_upload_site.Text = "Uplad Site";
            this.button_upload_site.UseVisualStyleBackColor = true;
            this.button_upload_site.Click += new System.EventHandler(this.button_upload_site_Click);
            // 
            // button_cancel_action
            // 
            this.button_cancel_action.Location = new System.Drawing.Point(284, 263);
            this.button_cancel_action.Margin = new System.Windows.Forms.Padding(5);
            this.button_cancel_action.Name = "button_cancel_action";
            this.button_cancel_action.Size = new System.Drawing.Size(228, 42);
            this.button_cancel_action.TabIndex = 57;
            this.button_cancel_action.Text = "Cancel";
            this.button_cancel_action.UseVisualStyleBackColor = true;
            this.button_cancel_action.Click += new System.EventHandler(this.button_cancel_action_Click);
            // 
            // numericUpDown_read_site
            // 
            this.numericUpDown_read_site.Location = new System.Drawing.Point(197, 212);
            this.numericUpDown_read_site.Margin = new System.Windows.Forms.Padding(4);
            this.numericUpDown_read_site.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numericUpDown_read_site.Name = "numericUpDown_read_site";
            this.numericUpDown_read_site.Size = new System.Drawing.Size(73, 24);
            this.numericUpDown_read_site.TabIndex = 60;
            // 
            // label_read_site
            // 
            this.label_read_site.AutoSize = true;
            this.label_read_site.Location = new System.Drawing.Point(51, 215);
            this.label_read_site.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_read_site.Name = "label_read_site";
            this.label_read_site.Size = new System.Drawing.Size(72, 18);
            this.label_read_site.TabIndex = 59;
            this.label_read_site.Text = "Read Site";
            // 
            // button_read_site
            // 
            this.button_read_site.Location = new System.Drawing.Point(284, 205);
            this.button_read_site.Margin = new System.Windows.Forms.Padding(5);
            this.button_read_site.Name = "button_read_site";
            this.button_read_site.Size = new System.Drawing.Size(228, 42);
            this.button_read_site.TabIndex = 58;
            this.button_read_site.Text = "Lese Seite";
            this.button_read_site.UseVisualStyleBackColor = true;
            this.button_read_site.Click += new System.EventHandler(this.button_read_site_Click);
            // 
            // frmSingleCommands_Accu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 326);
            this.Controls.Add(this.numericUpDown_read_site);
            this.Controls.Add(this.label_read_site);
            this.Controls.Add(this.button_read_site);
            this.Controls.Add(this.button_cancel_action);
            this.Controls.Add(this.numericUpDown_upload_site);
            this.Controls.Add(this.label_upload_site);
            this.Controls.Add(this.button_upload_site);
            this.Controls.Add(this.button_bootloader_info);
            this.Controls.Add(this.numericUpDown_delete_site);
            this.Controls.Add(this.label_delete_site);
            this.Controls.Add(this.button_delete_site);
            this.Controls.Add(this.button_start_application);
            this.Controls.Add(this.button_bootloader_mode);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmSingleCommands_Accu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Evvanor Updater";
            this.Load += new System.EventHandler(this.frmSingleCommands_Accu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_delete_site)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_upload_site)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_read_site)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_bootloader_mode;
        private System.Windows.Forms.Button button_start_application;
        private System.Windows.Forms.Button button_delete_site;
        private System.Windows.Forms.Label label_delete_site;
        private System.Windows.Forms.NumericUpDown numericUpDown_delete_site;
        private System.Windows.Forms.Button button_bootloader_info;
        private System.Windows.Forms.NumericUpDown numericUpDown_upload_site;
        private System.Windows.Forms.Label label_upload_site;
        private System.Windows.Forms.Button button_upload_site;
        private System.Windows.Forms.Button button_cancel_action;
        private System.Windows.Forms.NumericUpDown numericUpDown_read_site;
        private System.Windows.Forms.Label label_read_site;
        private System.Windows.Forms.Button button_read_site;
    }
}
