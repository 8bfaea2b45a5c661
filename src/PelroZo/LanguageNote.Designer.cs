namespace PelroZo
{
    partial class LanguageNote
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
            this.label_note = new System.Windows.Forms.Label();
            this.timer_blink = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label_note
            // 
            this.label_note.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_note.ForeColor = System.Drawing.Color.DarkOrange;
            this.label_note.Name = "label_note";
            this.label_note.TabIndex = 0;
            this.label_note.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timer_blink
            // 
            this.timer_blink.Interval = 500;
            this.timer_blink.Tick += new System.EventHandler(this.timer_blink_Tick);
            // 
            // LanguageNote
            // 
            this.Controls.Add(this.label_note);
            this.Name = "LanguageNote";
            this.Size = new System.Drawing.Size(90, 24);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_note;
        private System.Windows.Forms.Timer timer_blink;
    }
}
