namespace PelroZo
{
    partial class frmServiceUrlSettings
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
            this.label_service_url = new System.Windows.Forms.Label();
            this.textBox_service_url = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_service_url
            // 
            this.label_service_url.Location = new System.Drawing.Point(12, 14);
            this.label_service_url.Name = "label_service_url";
            this.label_service_url.Size = new System.Drawing.Size(436, 20);
            this.label_service_url.TabIndex = 0;
            this.label_service_url.Text = "Address of the service (Service_URL):";
            // 
            // textBox_service_url
            // 
            this.textBox_service_url.Location = new System.Drawing.Point(12, 38);
            this.textBox_service_url.Name = "textBox_service_url";
            this.textBox_service_url.Size = new System.Drawing.Size(436, 22);
            this.textBox_service_url.TabIndex = 1;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(236, 74);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(100, 28);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(348, 74);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(100, 28);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // frmServiceUrlSettings
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(460, 114);
            this.Controls.Add(this.label_service_url);
            this.Controls.Add(this.textBox_service_url);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmServiceUrlSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Service settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmServiceUrlSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_service_url;
        private System.Windows.Forms.TextBox textBox_service_url;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
    }
}
