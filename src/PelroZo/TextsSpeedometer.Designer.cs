using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelroZo
{
    partial class TextsSpeedometer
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
            this.label_file = new System.Windows.Forms.Label();
            this.dataGridView_texts = new System.Windows.Forms.DataGridView();
            this.panel_buttons = new System.Windows.Forms.Panel();
            this.label_info = new System.Windows.Forms.Label();
            this.button_upload = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_texts)).BeginInit();
            this.panel_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_file
            // 
            this.label_file.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_file.Location = new System.Drawing.Point(3, 3);
            this.label_file.Name = "label_file";
            this.label_file.Size = new System.Drawing.Size(778, 25);
            this.label_file.TabIndex = 0;
            this.label_file.Text = "File";
            this.label_file.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridView_texts
            // 
            this.dataGridView_texts.AllowUserToAddRows = false;
            this.dataGridView_texts.AllowUserToDeleteRows = false;
            this.dataGridView_texts.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_texts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_texts.Location = new System.Drawing.Point(3, 28);
            this.dataGridView_texts.Name = "dataGridView_texts";
            this.dataGridView_texts.ReadOnly = true;
            this.dataGridView_texts.RowHeadersVisible = false;
            this.dataGridView_texts.Size = new System.Drawing.Size(778, 380);
            this.dataGridView_texts.TabIndex = 1;
            // 
            // panel_buttons
            // 
            this.panel_buttons.Controls.Add(this.label_info);
            this.panel_buttons.Controls.Add(this.button_upload);
            this.panel_buttons.Controls.Add(this.button_cancel);
            this.panel_buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_buttons.Location = new System.Drawing.Point(3, 408);
            this.panel_buttons.Name = "panel_buttons";
            this.panel_buttons.Size = new System.Drawing.Size(778, 50);
            this.panel_buttons.TabIndex = 2;
            // 
            // label_info
            // 
            this.label_info.Location = new System.Drawing.Point(3, 12);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(500, 25);
            this.label_info.TabIndex = 2;
            this.label_info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_upload
            // 
            this.button_upload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_upload.Location = new System.Drawing.Point(548, 8);
            this.button_upload.Name = "button_upload";
            this.button_upload.Size = new System.Drawing.Size(110, 34);
            this.button_upload.TabIndex = 0;
            this.button_upload.Text = "Upload";
            this.button_upload.UseVisualStyleBackColor = true;
            this.button_upload.Click += new System.EventHandler(this.button_upload_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_cancel.Location = new System.Drawing.Point(664, 8);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(110, 34);
            this.button_cancel.TabIndex = 1;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // TextsSpeedometer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.dataGridView_texts);
            this.Controls.Add(this.label_file);
            this.Controls.Add(this.panel_buttons);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "TextsSpeedometer";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Texts speedometer and ECU A";
            this.Load += new System.EventHandler(this.TextsSpeedometer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_texts)).EndInit();
            this.panel_buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Label label_file;
        private DataGridView dataGridView_texts;
        private Panel panel_buttons;
        private Label label_info;
        private Button button_upload;
        private Button button_cancel;
    }
}
