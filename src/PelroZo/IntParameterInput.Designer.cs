namespace PelroZo {
    partial class IntParameterInput {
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
			this.groupBox_Name = new System.Windows.Forms.GroupBox();
			this.numericUpDown_Parameter = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter)).BeginInit();
			this.groupBox_Name.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Name
			// 
			this.groupBox_Name.BackColor = System.Drawing.Color.Gainsboro;
			this.groupBox_Name.Controls.Add(this.numericUpDown_Parameter);
			this.groupBox_Name.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox_Name.Location = new System.Drawing.Point(0, 0);
			this.groupBox_Name.Name = "groupBox_Name";
			this.groupBox_Name.Padding = new System.Windows.Forms.Padding(6, 5, 6, 2);
			this.groupBox_Name.Size = new System.Drawing.Size(178, 55);
			this.groupBox_Name.TabIndex = 0;
			this.groupBox_Name.TabStop = false;
			this.groupBox_Name.Text = "Name";
			// 
			// numericUpDown_Parameter
			// 
			this.numericUpDown_Parameter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numericUpDown_Parameter.Location = new System.Drawing.Point(6, 20);
			this.numericUpDown_Parameter.Name = "numericUpDown_Parameter";
			this.numericUpDown_Parameter.Size = new System.Drawing.Size(166, 22);
			this.numericUpDown_Parameter.TabIndex = 0;
			// 
			// IntParameterInput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox_Name);
			this.Name = "IntParameterInput";
			this.Size = new System.Drawing.Size(178, 55);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Parameter)).EndInit();
			this.groupBox_Name.ResumeLayout(false);
			this.groupBox_Name.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Name;
        private System.Windows.Forms.NumericUpDown numericUpDown_Parameter;
	}
}
