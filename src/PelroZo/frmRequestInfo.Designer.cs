using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelroZo
{
    partial class frmRequestInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRequestInfo));
            this.button_cancel = new System.Windows.Forms.Button();
            this.pictureBox_Network_Connection = new System.Windows.Forms.PictureBox();
            this.label_Text = new System.Windows.Forms.Label();
            this.pictureBox_warning = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Network_Connection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_warning)).BeginInit();
            this.SuspendLayout();
            // 
            // button_cancel
            // 
            this.button_cancel.Image = ((System.Drawing.Image)(resources.GetObject("button_cancel.Image")));
            this.button_cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_cancel.Location = new System.Drawing.Point(149, 74);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(79, 34);
            this.button_cancel.TabIndex = 0;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // pictureBox_Network_Connection
            // 
            this.pictureBox_Network_Connection.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Network_Connection.Image")));
            this.pictureBox_Network_Connection.Location = new System.Drawing.Point(6, 4);
            this.pictureBox_Network_Connection.Name = "pictureBox_Network_Connection";
            this.pictureBox_Network_Connection.Size = new System.Drawing.Size(39, 44);
            this.pictureBox_Network_Connection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_Network_Connection.TabIndex = 1;
            this.pictureBox_Network_Connection.TabStop = false;
            // 
            // label_Text
            // 
            this.label_Text.Location = new System.Drawing.Point(59, 12);
            this.label_Text.Name = "label_Text";
            this.label_Text.Size = new System.Drawing.Size(307, 59);
            this.label_Text.TabIndex = 2;
            this.label_Text.Text = "Connecting to Text-Service...";
            this.label_Text.UseCompatibleTextRendering = true;
            // 
            // pictureBox_warning
            // 
            this.pictureBox_warning.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_warning.Image")));
            this.pictureBox_warning.Location = new System.Drawing.Point(6, 76);
            this.pictureBox_warning.Name = "pictureBox_warning";
            this.pictureBox_warning.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_warning.TabIndex = 3;
            this.pictureBox_warning.TabStop = false;
            this.pictureBox_warning.Visible = false;
            // 
            // frmRequestInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(378, 113);
            this.Controls.Add(this.label_Text);
            this.Controls.Add(this.pictureBox_Network_Connection);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.pictureBox_warning);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmRequestInfo";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Info";
            this.Load += new System.EventHandler(this.frmLanguageRequestInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Network_Connection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_warning)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Button button_cancel;
        private PictureBox pictureBox_Network_Connection;
        private Label label_Text;
        private PictureBox pictureBox_warning;
    }
}
