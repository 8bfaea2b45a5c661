namespace PelroZo {
    partial class CAN_Trace {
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
			this.button_trace_start = new System.Windows.Forms.Button();
			this.button_trace_pause = new System.Windows.Forms.Button();
			this.button_trace_stop = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_trace_start
			// 
			this.button_trace_start.Enabled = false;
			this.button_trace_start.Location = new System.Drawing.Point(3, 3);
			this.button_trace_start.Name = "button_trace_start";
			this.button_trace_start.Size = new System.Drawing.Size(90, 24);
			this.button_trace_start.TabIndex = 0;
			this.button_trace_start.Text = "Start trace";
			this.button_trace_start.UseVisualStyleBackColor = true;
			this.button_trace_start.Click += new System.EventHandler(this.button_trace_start_Click);
			// 
			// button_trace_pause
			// 
			this.button_trace_pause.Enabled = false;
			this.button_trace_pause.Location = new System.Drawing.Point(99, 3);
			this.button_trace_pause.Name = "button_trace_pause";
			this.button_trace_pause.Size = new System.Drawing.Size(90, 24);
			this.button_trace_pause.TabIndex = 1;
			this.button_trace_pause.Text = "Pause";
			this.button_trace_pause.UseVisualStyleBackColor = true;
			this.button_trace_pause.Click += new System.EventHandler(this.button_trace_pause_Click);
			// 
			// button_trace_stop
			// 
			this.button_trace_stop.Enabled = false;
			this.button_trace_stop.Location = new System.Drawing.Point(195, 3);
			this.button_trace_stop.Name = "button_trace_stop";
			this.button_trace_stop.Size = new System.Drawing.Size(90, 24);
			this.button_trace_stop.TabIndex = 2;
			this.button_trace_stop.Text = "Stop trace";
			this.button_trace_stop.UseVisualStyleBackColor = true;
			this.button_trace_stop.Click += new System.EventHandler(this.button_trace_stop_Click);
			// 
			// CAN_Trace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.button_trace_start);
			this.Controls.Add(this.button_trace_pause);
			this.Controls.Add(this.button_trace_stop);
			this.Name = "CAN_Trace";
			this.Size = new System.Drawing.Size(290, 30);
			this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.Button button_trace_start;
		private System.Windows.Forms.Button button_trace_pause;
		private System.Windows.Forms.Button button_trace_stop;
	}
}
