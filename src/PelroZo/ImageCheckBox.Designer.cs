namespace PelroZo {
    partial class ImageCheckBox {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// ImageCheckBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "ImageCheckBox";
			this.Size = new System.Drawing.Size(24, 24);
			this.ResumeLayout(false);

        }

        #endregion
	}
}
