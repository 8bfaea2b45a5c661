namespace PelroZo
{
    partial class frmStatusLog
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
            this.listBox_log = new System.Windows.Forms.ListBox();
            this.panel_footer = new System.Windows.Forms.Panel();
            this.button_close = new System.Windows.Forms.Button();
            this.panel_footer.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox_log
            // 
            this.listBox_log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_log.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox_log.IntegralHeight = false;
            this.listBox_log.ItemHeight = 18;
            this.listBox_log.Name = "listBox_log";
            this.listBox_log.TabIndex = 0;
            this.listBox_log.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_log_DrawItem);
            // 
            // panel_footer
            // 
            this.panel_footer.Controls.Add(this.button_close);
            this.panel_footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_footer.Name = "panel_footer";
            this.panel_footer.Size = new System.Drawing.Size(800, 40);
            this.panel_footer.TabIndex = 1;
            // 
            // button_close
            // 
            this.button_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_close.Location = new System.Drawing.Point(684, 6);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(106, 28);
            this.button_close.TabIndex = 1;
            this.button_close.Text = "Close";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // frmStatusLog
            // 
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.listBox_log);
            this.Controls.Add(this.panel_footer);
            this.Name = "frmStatusLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Status log";
            this.Load += new System.EventHandler(this.frmStatusLog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStatusLog_FormClosed);
            this.panel_footer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listBox_log;
        private System.Windows.Forms.Panel panel_footer;
        private System.Windows.Forms.Button button_close;
    }
}
