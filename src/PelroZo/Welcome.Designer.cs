namespace PelroZo {
	partial class Welcome {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PelroZo.Welcome));
			this.pictureBox_logo = new System.Windows.Forms.PictureBox();
			this.label_Title = new System.Windows.Forms.Label();
			this.label_version = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox_logo
			// 
			this.pictureBox_logo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_logo.Image")));
			this.pictureBox_logo.Location = new System.Drawing.Point(12, 12);
			this.pictureBox_logo.Name = "pictureBox_logo";
			this.pictureBox_logo.Size = new System.Drawing.Size(160, 148);
			this.pictureBox_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox_logo.TabIndex = 0;
			this.pictureBox_logo.TabStop = false;
			// 
			// label_Title
			// 
			this.label_Title.AutoSize = true;
			this.label_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_Title.Location = new System.Drawing.Point(218, 43);
			this.label_Title.Name = "label_Title";
			this.label_Title.Size = new System.Drawing.Size(284, 32);
			this.label_Title.TabIndex = 1;
			this.label_Title.Text = "PelroZo";
			// 
			// label_version
			// 
			this.label_version.AutoSize = true;
			this.label_version.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_version.Location = new System.Drawing.Point(219, 90);
			this.label_version.Name = "label_version";
			this.label_version.Size = new System.Drawing.Size(79, 25);
			this.label_version.TabIndex = 2;
			this.label_version.Text = "Version";
			// 
			// Welcome
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(589, 169);
			this.Controls.Add(this.label_version);
			this.Controls.Add(this.label_Title);
			this.Controls.Add(this.pictureBox_logo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Welcome";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Welcome";
			this.Load += new System.EventHandler(this.Welcome_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBox_logo;
		private System.Windows.Forms.Label label_Title;
		private System.Windows.Forms.Label label_version;
	}
}
