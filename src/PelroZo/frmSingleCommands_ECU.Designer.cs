using PelroZo;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelroZo
{
    partial class frmSingleCommands_ECU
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSingleCommands_ECU));
            this.button_enter = new System.Windows.Forms.Button();
            this.button_transfer_cancel = new System.Windows.Forms.Button();
            this.button_erase_cancel = new System.Windows.Forms.Button();
            this.button_erase = new System.Windows.Forms.Button();
            this.button_go = new System.Windows.Forms.Button();
            this.button_transfer = new System.Windows.Forms.Button();
            this.button_enter_cancel = new System.Windows.Forms.Button();
            this.button_sw_version_to_speedometer = new System.Windows.Forms.Button();
            this.button_sw_version_to_speedometer_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_enter
            // 
            resources.ApplyResources(this.button_enter, "button_enter");
            this.button_enter.Name = "button_enter";
            this.button_enter.UseVisualStyleBackColor = true;
            this.button_enter.Click += new System.EventHandler(this.button_enter_Click);
            // 
            // button_transfer_cancel
            // 
            resources.ApplyResources(this.button_transfer_cancel, "button_transfer_cancel");
            this.button_transfer_cancel.Name = "button_transfer_cancel";
            this.button_transfer_cancel.UseVisualStyleBackColor = true;
            this.button_transfer_cancel.Click += new System.EventHandler(this.button_transfer_cancel_Click);
            // 
            // button_erase_cancel
            // 
            resources.ApplyResources(this.button_erase_cancel, "button_erase_cancel");
            this.button_erase_cancel.Name = "button_erase_cancel";
            this.button_erase_cancel.UseVisualStyleBackColor = true;
            this.button_erase_cancel.Click += new System.EventHandler(this.button_erase_cancel_Click);
            // 
            // button_erase
            // 
            resources.ApplyResources(this.button_erase, "button_erase");
            this.button_erase.Name = "button_erase";
            this.button_erase.UseVisualStyleBackColor = true;
            this.button_erase.Click += new System.EventHandler(this.button_erase_Click);
            // 
            // button_go
            // 
            resources.ApplyResources(this.button_go, "button_go");
            this.button_go.Name = "button_go";
            this.button_go.UseVisualStyleBackColor = true;
            this.button_go.Click += new System.EventHandler(this.button_go_Click);
            // 
            // button_transfer
            // 
            resources.ApplyResources(this.button_transfer, "button_transfer");
            this.button_transfer.Name = "button_transfer";
            this.button_transfer.UseVisualStyleBackColor = true;
            this.button_transfer.Click += new System.EventHandler(this.button_transfer_Click);
            // 
            // button_enter_cancel
            // 
            resources.ApplyResources(this.button_enter_cancel, "button_enter_cancel");
            this.button_enter_cancel.Name = "button_enter_cancel";
            this.button_enter_cancel.UseVisualStyleBackColor = true;
            this.button_enter_cancel.Click += new System.EventHandler(this.button_enter_cancel_Click);
            // 
            // button_sw_version_to_speedometer
            // 
            resources.ApplyResources(this.button_sw_version_to_speedometer, "button_sw_version_to_speedometer");
            this.button_sw_version_to_speedometer.Name = "button_sw_version_to_speedometer";
            this.button_sw_version_to_speedometer.UseVisualStyleBackColor = true;
            this.button_sw_version_to_speedometer.Click += new System.EventHandler(this.button_sw_version_to_speedometer_Click);
            // 
            // button_sw_version_to_speedometer_cancel
            // 
            resources.ApplyResources(this.button_sw_version_to_speedometer_cancel, "button_sw_version_to_speedometer_cancel");
            this.button_sw_version_to_speedometer_cancel.Name = "button_sw_version_to_speedometer_cancel";
            this.button_sw_version_to_speedometer_cancel.UseVisualStyleBackColor = true;
            this.button_sw_version_to_speedometer_cancel.Click += new System.EventHandler(this.button_sw_version_to_speedometer_cancel_Click);
            // 
            // frmSingleCommands_ECU
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_sw_version_to_speedometer_cancel);
            this.Controls.Add(this.button_sw_version_to_speedometer);
            this.Controls.Add(this.button_enter_cancel);
            this.Controls.Add(this.button_enter);
            this.Controls.Add(this.button_transfer_cancel);
            this.Controls.Add(this.button_erase_cancel);
            this.Controls.Add(this.button_erase);
            this.Controls.Add(this.button_go);
            this.Controls.Add(this.button_transfer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSingleCommands_ECU";
            this.Load += new System.EventHandler(this.frmSingleCommands_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Button button_enter;
        private Button button_transfer_cancel;
        private Button button_erase_cancel;
        private Button button_erase;
        private Button button_go;
        private Button button_transfer;
        private Button button_enter_cancel;
        private Button button_sw_version_to_speedometer;
        private Button button_sw_version_to_speedometer_cancel;
    }
}
