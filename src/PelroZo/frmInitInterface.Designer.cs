namespace PelroZo
{
    partial class frmInitInterface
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
            this.label_read_buffer_size = new System.Windows.Forms.Label();
            this.numericUpDown_read_buffer_size = new System.Windows.Forms.NumericUpDown();
            this.label_write_buffer_size = new System.Windows.Forms.Label();
            this.numericUpDown_write_buffer_size = new System.Windows.Forms.NumericUpDown();
            this.label_wait_time = new System.Windows.Forms.Label();
            this.numericUpDown_wait_time = new System.Windows.Forms.NumericUpDown();
            this.label_msgs_threshold = new System.Windows.Forms.Label();
            this.numericUpDown_msgs_threshold = new System.Windows.Forms.NumericUpDown();
            this.checkBox_accept_error_messages = new System.Windows.Forms.CheckBox();
            this.checkBox_use_filter = new System.Windows.Forms.CheckBox();
            this.checkBox_read_single = new System.Windows.Forms.CheckBox();
            this.checkBox_event_based_reading = new System.Windows.Forms.CheckBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_read_buffer_size)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_write_buffer_size)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_wait_time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_msgs_threshold)).BeginInit();
            this.SuspendLayout();
            // 
            // label_read_buffer_size
            // 
            this.label_read_buffer_size.Location = new System.Drawing.Point(12, 16);
            this.label_read_buffer_size.Name = "label_read_buffer_size";
            this.label_read_buffer_size.Size = new System.Drawing.Size(210, 20);
            this.label_read_buffer_size.TabIndex = 0;
            this.label_read_buffer_size.Text = "Read buffer size (messages):";
            // 
            // numericUpDown_read_buffer_size
            // 
            this.numericUpDown_read_buffer_size.Location = new System.Drawing.Point(228, 14);
            this.numericUpDown_read_buffer_size.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDown_read_buffer_size.Name = "numericUpDown_read_buffer_size";
            this.numericUpDown_read_buffer_size.Size = new System.Drawing.Size(120, 22);
            this.numericUpDown_read_buffer_size.TabIndex = 1;
            // 
            // label_write_buffer_size
            // 
            this.label_write_buffer_size.Location = new System.Drawing.Point(12, 46);
            this.label_write_buffer_size.Name = "label_write_buffer_size";
            this.label_write_buffer_size.Size = new System.Drawing.Size(210, 20);
            this.label_write_buffer_size.TabIndex = 2;
            this.label_write_buffer_size.Text = "Write buffer size (messages):";
            // 
            // numericUpDown_write_buffer_size
            // 
            this.numericUpDown_write_buffer_size.Location = new System.Drawing.Point(228, 44);
            this.numericUpDown_write_buffer_size.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDown_write_buffer_size.Name = "numericUpDown_write_buffer_size";
            this.numericUpDown_write_buffer_size.Size = new System.Drawing.Size(120, 22);
            this.numericUpDown_write_buffer_size.TabIndex = 3;
            // 
            // label_wait_time
            // 
            this.label_wait_time.Location = new System.Drawing.Point(12, 76);
            this.label_wait_time.Name = "label_wait_time";
            this.label_wait_time.Size = new System.Drawing.Size(210, 20);
            this.label_wait_time.TabIndex = 4;
            this.label_wait_time.Text = "Wait time (ms):";
            // 
            // numericUpDown_wait_time
            // 
            this.numericUpDown_wait_time.Location = new System.Drawing.Point(228, 74);
            this.numericUpDown_wait_time.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.numericUpDown_wait_time.Name = "numericUpDown_wait_time";
            this.numericUpDown_wait_time.Size = new System.Drawing.Size(120, 22);
            this.numericUpDown_wait_time.TabIndex = 5;
            // 
            // label_msgs_threshold
            // 
            this.label_msgs_threshold.Location = new System.Drawing.Point(12, 106);
            this.label_msgs_threshold.Name = "label_msgs_threshold";
            this.label_msgs_threshold.Size = new System.Drawing.Size(210, 20);
            this.label_msgs_threshold.TabIndex = 6;
            this.label_msgs_threshold.Text = "Messages threshold:";
            // 
            // numericUpDown_msgs_threshold
            // 
            this.numericUpDown_msgs_threshold.Location = new System.Drawing.Point(228, 104);
            this.numericUpDown_msgs_threshold.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDown_msgs_threshold.Name = "numericUpDown_msgs_threshold";
            this.numericUpDown_msgs_threshold.Size = new System.Drawing.Size(120, 22);
            this.numericUpDown_msgs_threshold.TabIndex = 7;
            // 
            // checkBox_accept_error_messages
            // 
            this.checkBox_accept_error_messages.Location = new System.Drawing.Point(12, 134);
            this.checkBox_accept_error_messages.Name = "checkBox_accept_error_messages";
            this.checkBox_accept_error_messages.Size = new System.Drawing.Size(336, 24);
            this.checkBox_accept_error_messages.TabIndex = 8;
            this.checkBox_accept_error_messages.Text = "Accept error messages";
            this.checkBox_accept_error_messages.UseVisualStyleBackColor = true;
            // 
            // checkBox_use_filter
            // 
            this.checkBox_use_filter.Location = new System.Drawing.Point(12, 162);
            this.checkBox_use_filter.Name = "checkBox_use_filter";
            this.checkBox_use_filter.Size = new System.Drawing.Size(336, 24);
            this.checkBox_use_filter.TabIndex = 9;
            this.checkBox_use_filter.Text = "Use filter";
            this.checkBox_use_filter.UseVisualStyleBackColor = true;
            // 
            // checkBox_read_single
            // 
            this.checkBox_read_single.Location = new System.Drawing.Point(12, 190);
            this.checkBox_read_single.Name = "checkBox_read_single";
            this.checkBox_read_single.Size = new System.Drawing.Size(336, 24);
            this.checkBox_read_single.TabIndex = 10;
            this.checkBox_read_single.Text = "Read single messages";
            this.checkBox_read_single.UseVisualStyleBackColor = true;
            // 
            // checkBox_event_based_reading
            // 
            this.checkBox_event_based_reading.Location = new System.Drawing.Point(12, 218);
            this.checkBox_event_based_reading.Name = "checkBox_event_based_reading";
            this.checkBox_event_based_reading.Size = new System.Drawing.Size(336, 24);
            this.checkBox_event_based_reading.TabIndex = 11;
            this.checkBox_event_based_reading.Text = "Event based reading";
            this.checkBox_event_based_reading.UseVisualStyleBackColor = true;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(136, 254);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(100, 28);
            this.button_ok.TabIndex = 12;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(248, 254);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(100, 28);
            this.button_cancel.TabIndex = 13;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // frmInitInterface
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(360, 294);
            this.Controls.Add(this.label_read_buffer_size);
            this.Controls.Add(this.numericUpDown_read_buffer_size);
            this.Controls.Add(this.label_write_buffer_size);
            this.Controls.Add(this.numericUpDown_write_buffer_size);
            this.Controls.Add(this.label_wait_time);
            this.Controls.Add(this.numericUpDown_wait_time);
            this.Controls.Add(this.label_msgs_threshold);
            this.Controls.Add(this.numericUpDown_msgs_threshold);
            this.Controls.Add(this.checkBox_accept_error_messages);
            this.Controls.Add(this.checkBox_use_filter);
            this.Controls.Add(this.checkBox_read_single);
            this.Controls.Add(this.checkBox_event_based_reading);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInitInterface";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAN interface settings";
            this.Load += new System.EventHandler(this.frmInitInterface_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_read_buffer_size)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_write_buffer_size)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_wait_time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_msgs_threshold)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_read_buffer_size;
        private System.Windows.Forms.NumericUpDown numericUpDown_read_buffer_size;
        private System.Windows.Forms.Label label_write_buffer_size;
        private System.Windows.Forms.NumericUpDown numericUpDown_write_buffer_size;
        private System.Windows.Forms.Label label_wait_time;
        private System.Windows.Forms.NumericUpDown numericUpDown_wait_time;
        private System.Windows.Forms.Label label_msgs_threshold;
        private System.Windows.Forms.NumericUpDown numericUpDown_msgs_threshold;
        private System.Windows.Forms.CheckBox checkBox_accept_error_messages;
        private System.Windows.Forms.CheckBox checkBox_use_filter;
        private System.Windows.Forms.CheckBox checkBox_read_single;
        private System.Windows.Forms.CheckBox checkBox_event_based_reading;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
    }
}
