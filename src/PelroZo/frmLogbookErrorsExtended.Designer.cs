namespace PelroZo
{
    partial class frmLogbookErrorsExtended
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label_Error = new System.Windows.Forms.Label();
            this.dataGridView_Infos = new System.Windows.Forms.DataGridView();
            this.column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel_footer = new System.Windows.Forms.Panel();
            this.button_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Infos)).BeginInit();
            this.panel_footer.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Error
            // 
            this.label_Error.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label_Error.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Error.Location = new System.Drawing.Point(0, 0);
            this.label_Error.Name = "label_Error";
            this.label_Error.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label_Error.Size = new System.Drawing.Size(584, 30);
            this.label_Error.TabIndex = 0;
            this.label_Error.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridView_Infos
            // 
            this.dataGridView_Infos.AllowUserToAddRows = false;
            this.dataGridView_Infos.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_Infos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_Infos.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Infos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView_Infos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Infos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_Name,
            this.column_Value,
            this.column_Unit});
            this.dataGridView_Infos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Infos.Location = new System.Drawing.Point(0, 30);
            this.dataGridView_Infos.MultiSelect = false;
            this.dataGridView_Infos.Name = "dataGridView_Infos";
            this.dataGridView_Infos.ReadOnly = true;
            this.dataGridView_Infos.RowHeadersVisible = false;
            this.dataGridView_Infos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Infos.Size = new System.Drawing.Size(584, 531);
            this.dataGridView_Infos.TabIndex = 1;
            // 
            // column_Name
            // 
            this.column_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.column_Name.HeaderText = "Name";
            this.column_Name.Name = "column_Name";
            this.column_Name.ReadOnly = true;
            // 
            // column_Value
            // 
            this.column_Value.HeaderText = "Value";
            this.column_Value.Name = "column_Value";
            this.column_Value.ReadOnly = true;
            this.column_Value.Width = 120;
            // 
            // column_Unit
            // 
            this.column_Unit.HeaderText = "Unit";
            this.column_Unit.Name = "column_Unit";
            this.column_Unit.ReadOnly = true;
            this.column_Unit.Width = 70;
            // 
            // panel_footer
            // 
            this.panel_footer.Controls.Add(this.button_close);
            this.panel_footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_footer.Location = new System.Drawing.Point(0, 561);
            this.panel_footer.Name = "panel_footer";
            this.panel_footer.Padding = new System.Windows.Forms.Padding(6);
            this.panel_footer.Size = new System.Drawing.Size(584, 40);
            this.panel_footer.TabIndex = 2;
            // 
            // button_close
            // 
            this.button_close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_close.Location = new System.Drawing.Point(478, 6);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(100, 28);
            this.button_close.TabIndex = 0;
            this.button_close.Text = "Close";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // frmLogbookErrorsExtended
            // 
            this.AcceptButton = this.button_close;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 601);
            this.Controls.Add(this.dataGridView_Infos);
            this.Controls.Add(this.label_Error);
            this.Controls.Add(this.panel_footer);
            this.MinimizeBox = false;
            this.Name = "frmLogbookErrorsExtended";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Error Details";
            this.Load += new System.EventHandler(this.frmLogbookErrorsExtended_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Infos)).EndInit();
            this.panel_footer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_Error;
        private System.Windows.Forms.DataGridView dataGridView_Infos;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn column_Unit;
        private System.Windows.Forms.Panel panel_footer;
        private System.Windows.Forms.Button button_close;
    }
}
