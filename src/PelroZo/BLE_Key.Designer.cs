namespace PelroZo
{
    partial class BLE_Key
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox_Name = new System.Windows.Forms.GroupBox();
            this.panel_rx_level = new System.Windows.Forms.Panel();
            this.label_rx_level_value = new System.Windows.Forms.Label();
            this.label_rx_level_unit = new System.Windows.Forms.Label();
            this.label_rx_level_title = new System.Windows.Forms.Label();
            this.panel_soc = new System.Windows.Forms.Panel();
            this.label_soc_value = new System.Windows.Forms.Label();
            this.label_soc_unit = new System.Windows.Forms.Label();
            this.label_soc_title = new System.Windows.Forms.Label();
            this.panel_firmw_version = new System.Windows.Forms.Panel();
            this.label_firmw_version_value = new System.Windows.Forms.Label();
            this.label_firmw_version_title = new System.Windows.Forms.Label();
            this.panel_Id = new System.Windows.Forms.Panel();
            this.label_id_value = new System.Windows.Forms.Label();
            this.label_id_title = new System.Windows.Forms.Label();
            this.label_firmw_version_free = new System.Windows.Forms.Label();
            this.groupBox_Name.SuspendLayout();
            this.panel_rx_level.SuspendLayout();
            this.panel_soc.SuspendLayout();
            this.panel_firmw_version.SuspendLayout();
            this.panel_Id.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Name
            // 
            this.groupBox_Name.BackColor = System.Drawing.Color.Gainsboro;
            this.groupBox_Name.Controls.Add(this.panel_rx_level);
            this.groupBox_Name.Controls.Add(this.panel_soc);
            this.groupBox_Name.Controls.Add(this.panel_firmw_version);
            this.groupBox_Name.Controls.Add(this.panel_Id);
            this.groupBox_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Name.Location = new System.Drawing.Point(0, 0);
            this.groupBox_Name.Name = "groupBox_Name";
            this.groupBox_Name.Padding = new System.Windows.Forms.Padding(10);
            this.groupBox_Name.Size = new System.Drawing.Size(241, 191);
            this.groupBox_Name.TabIndex = 5;
            this.groupBox_Name.TabStop = false;
            this.groupBox_Name.Text = "BLE Key:";
            // 
            // panel_rx_level
            // 
            this.panel_rx_level.Controls.Add(this.label_rx_level_value);
            this.panel_rx_level.Controls.Add(this.label_rx_level_unit);
            this.panel_rx_level.Controls.Add(this.label_rx_level_title);
            this.panel_rx_level.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_rx_level.Location = new System.Drawing.Point(10, 143);
            this.panel_rx_level.Name = "panel_rx_level";
            this.panel_rx_level.Padding = new System.Windows.Forms.Padding(3);
            this.panel_rx_level.Size = new System.Drawing.Size(221, 39);
            this.panel_rx_level.TabIndex = 17;
            // 
            // label_rx_level_value
            // 
            this.label_rx_level_value.BackColor = System.Drawing.SystemColors.Control;
            this.label_rx_level_value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_rx_level_value.Location = new System.Drawing.Point(74, 3);
            this.label_rx_level_value.Name = "label_rx_level_value";
            this.label_rx_level_value.Size = new System.Drawing.Size(103, 33);
            this.label_rx_level_value.TabIndex = 16;
            this.label_rx_level_value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_rx_level_value.UseCompatibleTextRendering = true;
            // 
            // label_rx_level_unit
            // 
            this.label_rx_level_unit.BackColor = System.Drawing.Color.Gainsboro;
            this.label_rx_level_unit.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_rx_level_unit.Location = new System.Drawing.Point(177, 3);
            this.label_rx_level_unit.Name = "label_rx_level_unit";
            this.label_rx_level_unit.Size = new System.Drawing.Size(41, 33);
            this.label_rx_level_unit.TabIndex = 17;
            this.label_rx_level_unit.Text = "dBm";
            this.label_rx_level_unit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_rx_level_unit.UseCompatibleTextRendering = true;
            // 
            // label_rx_level_title
            // 
            this.label_rx_level_title.BackColor = System.Drawing.Color.Silver;
            this.label_rx_level_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_rx_level_title.Location = new System.Drawing.Point(3, 3);
            this.label_rx_level_title.Name = "label_rx_level_title";
            this.label_rx_level_title.Size = new System.Drawing.Size(71, 33);
            this.label_rx_level_title.TabIndex = 15;
            this.label_rx_level_title.Text = "Rx Level:";
            this.label_rx_level_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_rx_level_title.UseCompatibleTextRendering = true;
            // 
            // panel_soc
            // 
            this.panel_soc.Controls.Add(this.label_soc_value);
            this.panel_soc.Controls.Add(this.label_soc_unit);
            this.panel_soc.Controls.Add(this.label_soc_title);
            this.panel_soc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_soc.Location = new System.Drawing.Point(10, 104);
            this.panel_soc.Name = "panel_soc";
            this.panel_soc.Padding = new System.Windows.Forms.Padding(3);
            this.panel_soc.Size = new System.Drawing.Size(221, 39);
            this.panel_soc.TabIndex = 16;
            // 
            // label_soc_value
            // 
            this.label_soc_value.BackColor = System.Drawing.SystemColors.Control;
            this.label_soc_value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_soc_value.Location = new System.Drawing.Point(74, 3);
            this.label_soc_value.Name = "label_soc_value";
            this.label_soc_value.Size = new System.Drawing.Size(103, 33);
            this.label_soc_value.TabIndex = 13;
            this.label_soc_value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_soc_value.UseCompatibleTextRendering = true;
            // 
            // label_soc_unit
            // 
            this.label_soc_unit.BackColor = System.Drawing.Color.Gainsboro;
            this.label_soc_unit.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_soc_unit.Location = new System.Drawing.Point(177, 3);
            this.label_soc_unit.Name = "label_soc_unit";
            this.label_soc_unit.Size = new System.Drawing.Size(41, 33);
            this.label_soc_unit.TabIndex = 14;
            this.label_soc_unit.Text = "%";
            this.label_soc_unit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_soc_unit.UseCompatibleTextRendering = true;
            // 
            // label_soc_title
            // 
            this.label_soc_title.BackColor = System.Drawing.Color.Silver;
            this.label_soc_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_soc_title.Location = new System.Drawing.Point(3, 3);
            this.label_soc_title.Name = "label_soc_title";
            this.label_soc_title.Size = new System.Drawing.Size(71, 33);
            this.label_soc_title.TabIndex = 12;
            this.label_soc_title.Text = "SoC:";
            this.label_soc_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_soc_title.UseCompatibleTextRendering = true;
            // 
            // panel_firmw_version
            // 
            this.panel_firmw_version.Controls.Add(this.label_firmw_version_value);
            this.panel_firmw_version.Controls.Add(this.label_firmw_version_free);
            this.panel_firmw_version.Controls.Add(this.label_firmw_version_title);
            this.panel_firmw_version.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_firmw_version.Location = new System.Drawing.Point(10, 65);
            this.panel_firmw_version.Name = "panel_firmw_version";
            this.panel_firmw_version.Padding = new System.Windows.Forms.Padding(3);
            this.panel_firmw_version.Size = new System.Drawing.Size(221, 39);
            this.panel_firmw_version.TabIndex = 18;
            // 
            // label_firmw_version_value
            // 
            this.label_firmw_version_value.BackColor = System.Drawing.SystemColors.Control;
            this.label_firmw_version_value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_firmw_version_value.Location = new System.Drawing.Point(74, 3);
            this.label_firmw_version_value.Name = "label_firmw_version_value";
            this.label_firmw_version_value.Size = new System.Drawing.Size(103, 33);
            this.label_firmw_version_value.TabIndex = 12;
            this.label_firmw_version_value.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_firmw_version_value.UseCompatibleTextRendering = true;
            // 
            // label_firmw_version_title
            // 
            this.label_firmw_version_title.BackColor = System.Drawing.Color.Silver;
            this.label_firmw_version_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_firmw_version_title.Location = new System.Drawing.Point(3, 3);
            this.label_firmw_version_title.Name = "label_firmw_version_title";
            this.label_firmw_version_title.Size = new System.Drawing.Size(71, 33);
            this.label_firmw_version_title.TabIndex = 11;
            this.label_firmw_version_title.Text = "Firmware Version:";
            this.label_firmw_version_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_firmw_version_title.UseCompatibleTextRendering = true;
            // 
            // panel_Id
            // 
            this.panel_Id.Controls.Add(this.label_id_value);
            this.panel_Id.Controls.Add(this.label_id_title);
            this.panel_Id.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Id.Location = new System.Drawing.Point(10, 25);
            this.panel_Id.Name = "panel_Id";
            this.panel_Id.Padding = new System.Windows.Forms.Padding(3);
            this.panel_Id.Size = new System.Drawing.Size(221, 40);
            this.panel_Id.TabIndex = 15;
            // 
            // label_id_value
            // 
            this.label_id_value.BackColor = System.Drawing.SystemColors.Control;
            this.label_id_value.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_id_value.Location = new System.Drawing.Point(74, 3);
            this.label_id_value.Name = "label_id_value";
            this.label_id_value.Size = new System.Drawing.Size(144, 34);
            this.label_id_value.TabIndex = 10;
            this.label_id_value.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_id_value.UseCompatibleTextRendering = true;
            // 
            // label_id_title
            // 
            this.label_id_title.BackColor = System.Drawing.Color.Silver;
            this.label_id_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.label_id_title.Location = new System.Drawing.Point(3, 3);
            this.label_id_title.Name = "label_id_title";
            this.label_id_title.Size = new System.Drawing.Size(71, 34);
            this.label_id_title.TabIndex = 9;
            this.label_id_title.Text = "Id:";
            this.label_id_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_id_title.UseCompatibleTextRendering = true;
            // 
            // label_firmw_version_free
            // 
            this.label_firmw_version_free.BackColor = System.Drawing.Color.Gainsboro;
            this.label_firmw_version_free.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_firmw_version_free.Location = new System.Drawing.Point(177, 3);
            this.label_firmw_version_free.Name = "label_firmw_version_free";
            this.label_firmw_version_free.Size = new System.Drawing.Size(41, 33);
            this.label_firmw_version_free.TabIndex = 15;
            this.label_firmw_version_free.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_firmw_version_free.UseCompatibleTextRendering = true;
            // 
            // BLE_Key
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_Name);
            this.Name = "BLE_Key";
            this.Size = new System.Drawing.Size(241, 191);
            this.Load += new System.EventHandler(this.BLE_Key_Load);
            this.groupBox_Name.ResumeLayout(false);
            this.panel_rx_level.ResumeLayout(false);
            this.panel_soc.ResumeLayout(false);
            this.panel_firmw_version.ResumeLayout(false);
            this.panel_Id.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Name;
        private System.Windows.Forms.Panel panel_rx_level;
        private System.Windows.Forms.Label label_rx_level_value;
        private System.Windows.Forms.Label label_rx_level_unit;
        private System.Windows.Forms.Label label_rx_level_title;
        private System.Windows.Forms.Panel panel_soc;
        private System.Windows.Forms.Label label_soc_value;
        private System.Windows.Forms.Label label_soc_unit;
        private System.Windows.Forms.Label label_soc_title;
        private System.Windows.Forms.Panel panel_firmw_version;
        private System.Windows.Forms.Label label_firmw_version_value;
        private System.Windows.Forms.Label label_firmw_version_title;
        private System.Windows.Forms.Panel panel_Id;
        private System.Windows.Forms.Label label_id_value;
        private System.Windows.Forms.Label label_id_title;
        private System.Windows.Forms.Label label_firmw_version_free;
    }
}
