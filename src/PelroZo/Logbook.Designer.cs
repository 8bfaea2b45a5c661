namespace PelroZo
{
    partial class Logbook
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Logbook));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel_Header = new System.Windows.Forms.Panel();
            this.button_Load = new System.Windows.Forms.Button();
            this.panel_Content = new System.Windows.Forms.Panel();
            this.tabControl_Logbook = new System.Windows.Forms.TabControl();
            this.tabPage_State = new System.Windows.Forms.TabPage();
            this.dataGridView_State = new System.Windows.Forms.DataGridView();
            this.tabPage_Warning = new System.Windows.Forms.TabPage();
            this.dataGridView_Warnings = new System.Windows.Forms.DataGridView();
            this.tabPage_Error = new System.Windows.Forms.TabPage();
            this.dataGridView_Errors = new System.Windows.Forms.DataGridView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel_Header.SuspendLayout();
            this.panel_Content.SuspendLayout();
            this.tabControl_Logbook.SuspendLayout();
            this.tabPage_State.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_State)).BeginInit();
            this.tabPage_Warning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Warnings)).BeginInit();
            this.tabPage_Error.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Errors)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Header
            // 
            this.panel_Header.Controls.Add(this.button_Load);
            this.panel_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Header.Location = new System.Drawing.Point(0, 0);
            this.panel_Header.Name = "panel_Header";
            this.panel_Header.Padding = new System.Windows.Forms.Padding(3);
            this.panel_Header.Size = new System.Drawing.Size(698, 30);
            this.panel_Header.TabIndex = 0;
            // 
            // button_Load
            // 
            this.button_Load.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_Load.Image = ((System.Drawing.Image)(resources.GetObject("button_Load.Image")));
            this.button_Load.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Load.Location = new System.Drawing.Point(3, 3);
            this.button_Load.Name = "button_Load";
            this.button_Load.Size = new System.Drawing.Size(87, 24);
            this.button_Load.TabIndex = 0;
            this.button_Load.Text = "Load";
            this.button_Load.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Load.UseVisualStyleBackColor = true;
            this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
            // 
            // panel_Content
            // 
            this.panel_Content.Controls.Add(this.tabControl_Logbook);
            this.panel_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Content.Location = new System.Drawing.Point(0, 30);
            this.panel_Content.Name = "panel_Content";
            this.panel_Content.Padding = new System.Windows.Forms.Padding(3);
            this.panel_Content.Size = new System.Drawing.Size(698, 292);
            this.panel_Content.TabIndex = 1;
            // 
            // tabControl_Logbook
            // 
            this.tabControl_Logbook.Controls.Add(this.tabPage_State);
            this.tabControl_Logbook.Controls.Add(this.tabPage_Warning);
            this.tabControl_Logbook.Controls.Add(this.tabPage_Error);
            this.tabControl_Logbook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Logbook.Location = new System.Drawing.Point(3, 3);
            this.tabControl_Logbook.Name = "tabControl_Logbook";
            this.tabControl_Logbook.SelectedIndex = 0;
            this.tabControl_Logbook.Size = new System.Drawing.Size(692, 286);
            this.tabControl_Logbook.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl_Logbook.TabIndex = 0;
            // 
            // tabPage_State
            // 
            this.tabPage_State.Controls.Add(this.dataGridView_State);
            this.tabPage_State.Location = new System.Drawing.Point(4, 25);
            this.tabPage_State.Name = "tabPage_State";
            this.tabPage_State.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_State.Size = new System.Drawing.Size(684, 257);
            this.tabPage_State.TabIndex = 0;
            this.tabPage_State.Text = "Status";
            this.tabPage_State.UseVisualStyleBackColor = true;
            // 
            // dataGridView_State
            // 
            this.dataGridView_State.AllowUserToAddRows = false;
            this.dataGridView_State.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_State.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_State.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_State.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView_State.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_State.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_State.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_State.MultiSelect = false;
            this.dataGridView_State.Name = "dataGridView_State";
            this.dataGridView_State.ReadOnly = true;
            this.dataGridView_State.RowTemplate.Height = 24;
            this.dataGridView_State.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_State.Size = new System.Drawing.Size(678, 251);
            this.dataGridView_State.TabIndex = 1;
            // 
            // tabPage_Warning
            // 
            this.tabPage_Warning.Controls.Add(this.dataGridView_Warnings);
            this.tabPage_Warning.Location = new System.Drawing.Point(4, 25);
            this.tabPage_Warning.Name = "tabPage_Warning";
            this.tabPage_Warning.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Warning.Size = new System.Drawing.Size(684, 257);
            this.tabPage_Warning.TabIndex = 1;
            this.tabPage_Warning.Text = "Warnung";
            this.tabPage_Warning.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Warnings
            // 
            this.dataGridView_Warnings.AllowUserToAddRows = false;
            this.dataGridView_Warnings.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_Warnings.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_Warnings.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Warnings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView_Warnings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Warnings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Warnings.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_Warnings.MultiSelect = false;
            this.dataGridView_Warnings.Name = "dataGridView_Warnings";
            this.dataGridView_Warnings.ReadOnly = true;
            this.dataGridView_Warnings.RowTemplate.Height = 24;
            this.dataGridView_Warnings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Warnings.Size = new System.Drawing.Size(678, 251);
            this.dataGridView_Warnings.TabIndex = 2;
            // 
            // tabPage_Error
            // 
            this.tabPage_Error.Controls.Add(this.dataGridView_Errors);
            this.tabPage_Error.Location = new System.Drawing.Point(4, 25);
            this.tabPage_Error.Name = "tabPage_Error";
            this.tabPage_Error.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Error.Size = new System.Drawing.Size(684, 257);
            this.tabPage_Error.TabIndex = 2;
            this.tabPage_Error.Text = "Error";
            this.tabPage_Error.UseVisualStyleBackColor = true;
            // 
            // dataGridView_Errors
            // 
            this.dataGridView_Errors.AllowUserToAddRows = false;
            this.dataGridView_Errors.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView_Errors.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_Errors.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Errors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView_Errors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Errors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Errors.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_Errors.MultiSelect = false;
            this.dataGridView_Errors.Name = "dataGridView_Errors";
            this.dataGridView_Errors.ReadOnly = true;
            this.dataGridView_Errors.RowTemplate.Height = 24;
            this.dataGridView_Errors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Errors.Size = new System.Drawing.Size(678, 251);
            this.dataGridView_Errors.TabIndex = 3;
            this.dataGridView_Errors.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Errors_CellClick);
            this.dataGridView_Errors.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_Errors_CellPainting);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.Add("search_glyph.png", ((System.Drawing.Image)(resources.GetObject("search_glyph.png"))));
            // 
            // Logbook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_Content);
            this.Controls.Add(this.panel_Header);
            this.Name = "Logbook";
            this.Size = new System.Drawing.Size(698, 322);
            this.panel_Header.ResumeLayout(false);
            this.panel_Content.ResumeLayout(false);
            this.tabControl_Logbook.ResumeLayout(false);
            this.tabPage_State.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_State)).EndInit();
            this.tabPage_Warning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Warnings)).EndInit();
            this.tabPage_Error.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Errors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Header;
        private System.Windows.Forms.Panel panel_Content;
        private System.Windows.Forms.Button button_Load;
        private System.Windows.Forms.TabControl tabControl_Logbook;
        private System.Windows.Forms.TabPage tabPage_State;
        private System.Windows.Forms.TabPage tabPage_Warning;
        private System.Windows.Forms.TabPage tabPage_Error;
        private System.Windows.Forms.DataGridView dataGridView_State;
        private System.Windows.Forms.DataGridView dataGridView_Warnings;
        private System.Windows.Forms.DataGridView dataGridView_Errors;
        private System.Windows.Forms.ImageList imageList1;
    }
}
