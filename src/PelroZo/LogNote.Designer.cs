namespace PelroZo
{
    partial class LogNote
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
            this.label_log = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_log
            // 
            this.label_log.BackColor = System.Drawing.Color.Khaki;
            this.label_log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_log.Name = "label_log";
            this.label_log.TabIndex = 0;
            this.label_log.Text = "Log";
            this.label_log.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LogNote
            // 
            this.Controls.Add(this.label_log);
            this.Name = "LogNote";
            this.Size = new System.Drawing.Size(44, 22);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_log;
    }
}
