namespace PelroZo
{
    partial class Scooter_Connection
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
            this.label_vin = new System.Windows.Forms.Label();
            this.textBox_vin = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_vin
            // 
            this.label_vin.Location = new System.Drawing.Point(0, 5);
            this.label_vin.Name = "label_vin";
            this.label_vin.Size = new System.Drawing.Size(40, 20);
            this.label_vin.TabIndex = 0;
            this.label_vin.Text = "VIN:";
            this.label_vin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_vin
            // 
            this.textBox_vin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_vin.BackColor = System.Drawing.Color.White;
            this.textBox_vin.Location = new System.Drawing.Point(44, 3);
            this.textBox_vin.Name = "textBox_vin";
            this.textBox_vin.ReadOnly = true;
            this.textBox_vin.Size = new System.Drawing.Size(196, 22);
            this.textBox_vin.TabIndex = 1;
            this.textBox_vin.TabStop = false;
            // 
            // Scooter_Connection
            // 
            this.Controls.Add(this.textBox_vin);
            this.Controls.Add(this.label_vin);
            this.Name = "Scooter_Connection";
            this.Size = new System.Drawing.Size(240, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_vin;
        private System.Windows.Forms.TextBox textBox_vin;
    }
}
