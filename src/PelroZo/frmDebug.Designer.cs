namespace PelroZo
{
    partial class frmDebug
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDebug));
            this.richTextBox_Log = new System.Windows.Forms.RichTextBox();
            this.panel_footer = new System.Windows.Forms.Panel();
            this.button_copy = new System.Windows.Forms.Button();
            this.checkBox_active = new System.Windows.Forms.CheckBox();
            this.button_close = new System.Windows.Forms.Button();
            this.timer_actualize = new System.Windows.Forms.Timer(this.components);
            this.panel_footer.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox_Log
            // 
            this.richTextBox_Log.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.richTextBox_Log, "richTextBox_Log");
            this.richTextBox_Log.Name = "richTextBox_Log";
            // 
            // panel_footer
            // 
            this.panel_footer.Controls.Add(this.button_copy);
            this.panel_footer.Controls.Add(this.checkBox_active);
            this.panel_footer.Controls.Add(this.button_close);
            resources.ApplyResources(this.panel_footer, "panel_footer");
            this.panel_footer.Name = "panel_footer";
            // 
            // button_copy
            // 
            this.button_copy.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_copy, "button_copy");
            this.button_copy.Name = "button_copy";
            this.button_copy.UseVisualStyleBackColor = true;
            this.button_copy.Click += new System.EventHandler(this.button_copy_Click);
            // 
            // checkBox_active
            // 
            resources.ApplyResources(this.checkBox_active, "checkBox_active");
            this.checkBox_active.Checked = true;
            this.checkBox_active.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_active.Name = "checkBox_active";
            this.checkBox_active.UseVisualStyleBackColor = true;
            // 
            // button_close
            // 
            this.button_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_close, "button_close");
            this.button_close.Name = "button_close";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // timer_actualize
            // 
            this.timer_actualize.Enabled = true;
            this.timer_actualize.Interval = 1000;
            this.timer_actualize.Tick += new System.EventHandler(this.timer_actualize_Tick);
            // 
            // frmDebug
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.richTextBox_Log);
            this.Controls.Add(this.panel_footer);
            this.Name = "frmDebug";
            this.Load += new System.EventHandler(this.frmDebug_Load);
            this.panel_footer.ResumeLayout(false);
            this.panel_footer.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox richTextBox_Log;
        private System.Windows.Forms.Panel panel_footer;
        private System.Windows.Forms.Button button_close;
        private System.Windows.Forms.CheckBox checkBox_active;
        private System.Windows.Forms.Timer timer_actualize;
        private System.Windows.Forms.Button button_copy;
    }
}
