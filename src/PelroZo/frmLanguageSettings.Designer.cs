namespace PelroZo
{
    partial class frmLanguageSettings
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

        private void InitializeComponent()
        {
            this.label_expire_days = new System.Windows.Forms.Label();
            this.numericUpDown_expire_days = new System.Windows.Forms.NumericUpDown();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_expire_days)).BeginInit();
            this.SuspendLayout();
            // 
            // label_expire_days
            // 
            this.label_expire_days.Location = new System.Drawing.Point(12, 16);
            this.label_expire_days.Name = "label_expire_days";
            this.label_expire_days.Size = new System.Drawing.Size(230, 20);
            this.label_expire_days.TabIndex = 0;
            this.label_expire_days.Text = "Keep downloaded languages (days):";
            // 
            // numericUpDown_expire_days
            // 
            this.numericUpDown_expire_days.Location = new System.Drawing.Point(248, 14);
            this.numericUpDown_expire_days.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            this.numericUpDown_expire_days.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_expire_days.Name = "numericUpDown_expire_days";
            this.numericUpDown_expire_days.Size = new System.Drawing.Size(80, 22);
            this.numericUpDown_expire_days.TabIndex = 1;
            this.numericUpDown_expire_days.Value = new decimal(new int[] { 7, 0, 0, 0 });
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(116, 52);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(100, 28);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(228, 52);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(100, 28);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // frmLanguageSettings
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(340, 92);
            this.Controls.Add(this.label_expire_days);
            this.Controls.Add(this.numericUpDown_expire_days);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLanguageSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Language settings";
            this.Load += new System.EventHandler(this.frmLanguageSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_expire_days)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_expire_days;
        private System.Windows.Forms.NumericUpDown numericUpDown_expire_days;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
    }
}
