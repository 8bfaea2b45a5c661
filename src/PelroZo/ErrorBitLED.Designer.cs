namespace PelroZo
{
    partial class ErrorBitLED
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorBitLED));
            this.label_Name = new System.Windows.Forms.Label();
            this.pictureBox_On = new System.Windows.Forms.PictureBox();
            this.pictureBox_Off = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_On)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Off)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Name.Location = new System.Drawing.Point(3, 3);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(337, 31);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "Name: ";
            this.label_Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox_On
            // 
            this.pictureBox_On.BackColor = System.Drawing.Color.White;
            this.pictureBox_On.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox_On.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_On.Image")));
            this.pictureBox_On.Location = new System.Drawing.Point(369, 3);
            this.pictureBox_On.Name = "pictureBox_On";
            this.pictureBox_On.Size = new System.Drawing.Size(29, 31);
            this.pictureBox_On.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox_On.TabIndex = 1;
            this.pictureBox_On.TabStop = false;
            // 
            // pictureBox_Off
            // 
            this.pictureBox_Off.BackColor = System.Drawing.Color.White;
            this.pictureBox_Off.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox_Off.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Off.Image")));
            this.pictureBox_Off.Location = new System.Drawing.Point(340, 3);
            this.pictureBox_Off.Name = "pictureBox_Off";
            this.pictureBox_Off.Size = new System.Drawing.Size(29, 31);
            this.pictureBox_Off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox_Off.TabIndex = 2;
            this.pictureBox_Off.TabStop = false;
            // 
            // ErrorBitLED
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.pictureBox_Off);
            this.Controls.Add(this.pictureBox_On);
            this.Name = "ErrorBitLED";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(401, 37);
            this.Load += new System.EventHandler(this.ErrorBitLED_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_On)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Off)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.PictureBox pictureBox_On;
        private System.Windows.Forms.PictureBox pictureBox_Off;
    }
}
