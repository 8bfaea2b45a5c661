namespace PelroZo
{
    partial class UploadResults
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
            this.dataGridView_Results = new System.Windows.Forms.DataGridView();
            this.column_Parameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_footer = new System.Windows.Forms.Panel();
            this.button_ok = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Results)).BeginInit();
            this.panel_footer.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView_Results
            // 
            this.dataGridView_Results.AllowUserToAddRows = false;
            this.dataGridView_Results.AllowUserToDeleteRows = false;
            this.dataGridView_Results.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Results.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Results.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_Parameter,
            this.column_Result});
            this.dataGridView_Results.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Results.Location = new System.Drawing.Point(0, 0);
            this.dataGridView_Results.Name = "dataGridView_Results";
            this.dataGridView_Results.ReadOnly = true;
            this.dataGridView_Results.RowHeadersVisible = false;
            this.dataGridView_Results.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Results.Size = new System.Drawing.Size(584, 411);
            this.dataGridView_Results.TabIndex = 0;
            // 
            // column_Parameter
            // 
            this.column_Parameter.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.column_Parameter.HeaderText = "Parameter";
            this.column_Parameter.Name = "column_Parameter";
            this.column_Parameter.ReadOnly = true;
            // 
            // column_Result
            // 
            this.column_Result.HeaderText = "Result";
            this.column_Result.Name = "column_Result";
            this.column_Result.ReadOnly = true;
            this.column_Result.Width = 100;
            // 
            // panel_footer
            // 
            this.panel_footer.Controls.Add(this.button_ok);
            this.panel_footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_footer.Location = new System.Drawing.Point(0, 411);
            this.panel_footer.Name = "panel_footer";
            this.panel_footer.Padding = new System.Windows.Forms.Padding(6);
            this.panel_footer.Size = new System.Drawing.Size(584, 40);
            this.panel_footer.TabIndex = 1;
            // 
            // button_ok
            // 
            this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_ok.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_ok.Location = new System.Drawing.Point(478, 6);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(100, 28);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // UploadResults
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 451);
            this.Controls.Add(this.dataGridView_Results);
            this.Controls.Add(this.panel_footer);
            this.MinimizeBox = false;
            this.Name = "UploadResults";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Results";
            this.Load += new System.EventHandler(this.UploadResults_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Results)).EndInit();
            this.panel_footer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView_Results;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Parameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Result;
        private System.Windows.Forms.Panel panel_footer;
        private System.Windows.Forms.Button button_ok;
    }
}
