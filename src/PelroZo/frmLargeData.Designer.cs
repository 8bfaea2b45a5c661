namespace PelroZo
{
    partial class frmLargeData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLargeData));
            this.listBox_Data = new System.Windows.Forms.ListBox();
            this.panel_footer = new System.Windows.Forms.Panel();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.panel_footer.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox_Data
            // 
            resources.ApplyResources(this.listBox_Data, "listBox_Data");
            this.listBox_Data.FormattingEnabled = true;
            this.listBox_Data.Name = "listBox_Data";
            // 
            // panel_footer
            // 
            resources.ApplyResources(this.panel_footer, "panel_footer");
            this.panel_footer.Controls.Add(this.button_Save);
            this.panel_footer.Controls.Add(this.button_cancel);
            this.panel_footer.Name = "panel_footer";
            // 
            // button_Save
            // 
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // frmLargeData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox_Data);
            this.Controls.Add(this.panel_footer);
            this.Name = "frmLargeData";
            this.Load += new System.EventHandler(this.frmLargeData_Load);
            this.panel_footer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listBox_Data;
        private System.Windows.Forms.Panel panel_footer;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_cancel;
    }
}
