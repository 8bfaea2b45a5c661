namespace PelroZo
{
    partial class frmEngineParameterValueEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label_parameter_name = new System.Windows.Forms.Label();
            this.label_range_description = new System.Windows.Forms.Label();
            this.label_range = new System.Windows.Forms.Label();
            this.textBox_value = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_parameter_name
            // 
            this.label_parameter_name.AutoEllipsis = true;
            this.label_parameter_name.Location = new System.Drawing.Point(12, 12);
            this.label_parameter_name.Name = "label_parameter_name";
            this.label_parameter_name.Size = new System.Drawing.Size(336, 22);
            this.label_parameter_name.TabIndex = 0;
            this.label_parameter_name.Text = "Parameter";
            // 
            // label_range_description
            // 
            this.label_range_description.Location = new System.Drawing.Point(12, 40);
            this.label_range_description.Name = "label_range_description";
            this.label_range_description.Size = new System.Drawing.Size(120, 22);
            this.label_range_description.TabIndex = 1;
            this.label_range_description.Text = "Raw value:";
            // 
            // label_range
            // 
            this.label_range.AutoEllipsis = true;
            this.label_range.Location = new System.Drawing.Point(138, 40);
            this.label_range.Name = "label_range";
            this.label_range.Size = new System.Drawing.Size(210, 22);
            this.label_range.TabIndex = 2;
            this.label_range.Text = "0 .. 100";
            // 
            // textBox_value
            // 
            this.textBox_value.Location = new System.Drawing.Point(12, 66);
            this.textBox_value.Name = "textBox_value";
            this.textBox_value.Size = new System.Drawing.Size(336, 24);
            this.textBox_value.TabIndex = 3;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(128, 104);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(106, 34);
            this.button_ok.TabIndex = 4;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(242, 104);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(106, 34);
            this.button_cancel.TabIndex = 5;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // frmEngineParameterValueEdit
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(360, 150);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.textBox_value);
            this.Controls.Add(this.label_range);
            this.Controls.Add(this.label_range_description);
            this.Controls.Add(this.label_parameter_name);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEngineParameterValueEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit value";
            this.Load += new System.EventHandler(this.frmEngineParameterValueEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_parameter_name;
        private System.Windows.Forms.Label label_range_description;
        private System.Windows.Forms.Label label_range;
        private System.Windows.Forms.TextBox textBox_value;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
    }
}
