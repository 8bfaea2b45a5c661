namespace PelroZo
{
    partial class Digital4Input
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox_Name = new System.Windows.Forms.GroupBox();
            this.checkBox_Bit3 = new System.Windows.Forms.CheckBox();
            this.checkBox_Bit2 = new System.Windows.Forms.CheckBox();
            this.checkBox_Bit1 = new System.Windows.Forms.CheckBox();
            this.checkBox_Bit0 = new System.Windows.Forms.CheckBox();
            this.groupBox_Name.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Name
            // 
            this.groupBox_Name.Controls.Add(this.checkBox_Bit3);
            this.groupBox_Name.Controls.Add(this.checkBox_Bit2);
            this.groupBox_Name.Controls.Add(this.checkBox_Bit1);
            this.groupBox_Name.Controls.Add(this.checkBox_Bit0);
            this.groupBox_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Name.Location = new System.Drawing.Point(3, 3);
            this.groupBox_Name.Name = "groupBox_Name";
            this.groupBox_Name.Padding = new System.Windows.Forms.Padding(5, 10, 5, 5);
            this.groupBox_Name.Size = new System.Drawing.Size(287, 98);
            this.groupBox_Name.TabIndex = 4;
            this.groupBox_Name.TabStop = false;
            this.groupBox_Name.Text = "On/Off Feedback";
            // 
            // checkBox_Bit3
            // 
            this.checkBox_Bit3.Location = new System.Drawing.Point(147, 45);
            this.checkBox_Bit3.Name = "checkBox_Bit3";
            this.checkBox_Bit3.Size = new System.Drawing.Size(132, 49);
            this.checkBox_Bit3.TabIndex = 7;
            this.checkBox_Bit3.Text = "Horn: Switch Off Handlebar";
            this.checkBox_Bit3.UseCompatibleTextRendering = true;
            this.checkBox_Bit3.UseVisualStyleBackColor = true;
            this.checkBox_Bit3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox_Bit3_MouseClick);
            // 
            // checkBox_Bit2
            // 
            this.checkBox_Bit2.Location = new System.Drawing.Point(147, 24);
            this.checkBox_Bit2.Name = "checkBox_Bit2";
            this.checkBox_Bit2.Size = new System.Drawing.Size(132, 21);
            this.checkBox_Bit2.TabIndex = 6;
            this.checkBox_Bit2.Text = "Horn: Switch On";
            this.checkBox_Bit2.UseVisualStyleBackColor = true;
            this.checkBox_Bit2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox_Bit2_MouseClick);
            // 
            // checkBox_Bit1
            // 
            this.checkBox_Bit1.Location = new System.Drawing.Point(5, 45);
            this.checkBox_Bit1.Name = "checkBox_Bit1";
            this.checkBox_Bit1.Size = new System.Drawing.Size(132, 49);
            this.checkBox_Bit1.TabIndex = 5;
            this.checkBox_Bit1.Text = "Blink: Switch Off Handlebar";
            this.checkBox_Bit1.UseCompatibleTextRendering = true;
            this.checkBox_Bit1.UseVisualStyleBackColor = true;
            this.checkBox_Bit1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox_Bit1_MouseClick);
            // 
            // checkBox_Bit0
            // 
            this.checkBox_Bit0.Location = new System.Drawing.Point(5, 24);
            this.checkBox_Bit0.Name = "checkBox_Bit0";
            this.checkBox_Bit0.Size = new System.Drawing.Size(132, 22);
            this.checkBox_Bit0.TabIndex = 4;
            this.checkBox_Bit0.Text = "Blink: Switch On";
            this.checkBox_Bit0.UseVisualStyleBackColor = true;
            this.checkBox_Bit0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox_Bit0_MouseClick);
            // 
            // Digital4Input
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.groupBox_Name);
            this.Name = "Digital4Input";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(293, 104);
            this.groupBox_Name.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Name;
        private System.Windows.Forms.CheckBox checkBox_Bit3;
        private System.Windows.Forms.CheckBox checkBox_Bit2;
        private System.Windows.Forms.CheckBox checkBox_Bit1;
        private System.Windows.Forms.CheckBox checkBox_Bit0;
    }
}
