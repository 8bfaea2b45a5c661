namespace PelroZo {
    partial class WriteBytes {
        /// <summary>
        /// Benötigte Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PelroZo.WriteBytes));
			this.groupBox_Name = new System.Windows.Forms.GroupBox();
			this.textBox_Parameter = new System.Windows.Forms.TextBox();
			this.button_write_accu_lightstrip = new System.Windows.Forms.Button();
			this.groupBox_Name.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Name
			// 
			this.groupBox_Name.BackColor = System.Drawing.Color.Gainsboro;
			this.groupBox_Name.Controls.Add(this.button_write_accu_lightstrip);
			this.groupBox_Name.Controls.Add(this.textBox_Parameter);
			this.groupBox_Name.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox_Name.Location = new System.Drawing.Point(0, 0);
			this.groupBox_Name.Name = "groupBox_Name";
			this.groupBox_Name.Padding = new System.Windows.Forms.Padding(6, 5, 6, 2);
			this.groupBox_Name.Size = new System.Drawing.Size(364, 81);
			this.groupBox_Name.TabIndex = 1;
			this.groupBox_Name.TabStop = false;
			this.groupBox_Name.Text = "Name";
			// 
			// textBox_Parameter
			// 
			this.textBox_Parameter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_Parameter.Location = new System.Drawing.Point(6, 20);
			this.textBox_Parameter.Name = "textBox_Parameter";
			this.textBox_Parameter.Size = new System.Drawing.Size(352, 22);
			this.textBox_Parameter.TabIndex = 0;
			this.textBox_Parameter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Parameter_KeyUp);
			this.textBox_Parameter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_Parameter_MouseUp);
			// 
			// button_write_accu_lightstrip
			// 
			this.button_write_accu_lightstrip.Image = ((System.Drawing.Image)(resources.GetObject("button_write_accu_lightstrip.Image")));
			this.button_write_accu_lightstrip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_write_accu_lightstrip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button_write_accu_lightstrip.Location = new System.Drawing.Point(233, 49);
			this.button_write_accu_lightstrip.Margin = new System.Windows.Forms.Padding(4);
			this.button_write_accu_lightstrip.Name = "button_write_accu_lightstrip";
			this.button_write_accu_lightstrip.Size = new System.Drawing.Size(121, 26);
			this.button_write_accu_lightstrip.TabIndex = 51;
			this.button_write_accu_lightstrip.Text = "Write";
			this.button_write_accu_lightstrip.UseVisualStyleBackColor = true;
			// 
			// WriteBytes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox_Name);
			this.Name = "WriteBytes";
			this.Size = new System.Drawing.Size(364, 81);
			this.groupBox_Name.ResumeLayout(false);
			this.groupBox_Name.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Name;
        private System.Windows.Forms.TextBox textBox_Parameter;
		private System.Windows.Forms.Button button_write_accu_lightstrip;
	}
}
