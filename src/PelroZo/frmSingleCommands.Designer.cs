namespace PelroZo
{
    partial class frmSingleCommands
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
            this.button_enter = new System.Windows.Forms.Button();
            this.button_transfer_cancel = new System.Windows.Forms.Button();
            this.button_erase_cancel = new System.Windows.Forms.Button();
            this.button_erase = new System.Windows.Forms.Button();
            this.button_go = new System.Windows.Forms.Button();
            this.button_transfer = new System.Windows.Forms.Button();
            this.button_enter_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_enter
            // 
            this.button_enter.Location = new System.Drawing.Point(51, 28);
            this.button_enter.Margin = new System.Windows.Forms.Padding(5);
            this.button_enter.Name = "button_enter";
            this.button_enter.Size = new System.Drawing.Size(228, 42);
            this.button_enter.TabIndex = 47;
            this.button_enter.Text = "Enter";
            this.button_enter.UseVisualStyleBackColor = true;
            this.button_enter.Click += new System.EventHandler(this.button_enter_Click);
            // 
            // button_transfer_cancel
            // 
            this.button_transfer_cancel.Enabled = false;
            this.button_transfer_cancel.Location = new System.Drawing.Point(289, 221);
            this.button_transfer_cancel.Margin = new System.Windows.Forms.Padding(5);
            this.button_transfer_cancel.Name = "button_transfer_cancel";
            this.button_transfer_cancel.Size = new System.Drawing.Size(228, 42);
            this.button_transfer_cancel.TabIndex = 46;
            this.button_transfer_cancel.Text = "Cancel";
            this.button_transfer_cancel.UseVisualStyleBackColor = true;
            this.button_transfer_cancel.Click += new System.EventHandler(this.button_transfer_cancel_Click);
            // 
            // button_erase_cancel
            // 
            this.button_erase_cancel.Location = new System.Drawing.Point(289, 158);
            this.button_erase_cancel.Margin = new System.Windows.Forms.Padding(5);
            this.button_erase_cancel.Name = "button_erase_cancel";
            this.button_erase_cancel.Size = new System.Drawing.Size(228, 42);
            this.button_erase_cancel.TabIndex = 45;
            this.button_erase_cancel.Text = "Cancel";
            this.button_erase_cancel.UseVisualStyleBackColor = true;
            this.button_erase_cancel.Click += new System.EventHandler(this.button_erase_cancel_Click);
            // 
            // button_erase
            // 
            this.button_erase.Location = new System.Drawing.Point(51, 158);
            this.button_erase.Margin = new System.Windows.Forms.Padding(5);
            this.button_erase.Name = "button_erase";
            this.button_erase.Size = new System.Drawing.Size(228, 42);
            this.button_erase.TabIndex = 44;
            this.button_erase.Text = "Erase";
            this.button_erase.UseVisualStyleBackColor = true;
            this.button_erase.Click += new System.EventHandler(this.button_erase_Click);
            // 
            // button_go
            // 
            this.button_go.Location = new System.Drawing.Point(51, 94);
            this.button_go.Margin = new System.Windows.Forms.Padding(5);
            this.button_go.Name = "button_go";
            this.button_go.Size = new System.Drawing.Size(228, 42);
            this.button_go.TabIndex = 43;
            this.button_go.Text = "Go";
            this.button_go.UseVisualStyleBackColor = true;
            this.button_go.Click += new System.EventHandler(this.button_go_Click);
            // 
            // button_transfer
            // 
            this.button_transfer.Enabled = false;
            this.button_transfer.Location = new System.Drawing.Point(51, 221);
            this.button_transfer.Margin = new System.Windows.Forms.Padding(5);
            this.button_transfer.Name = "button_transfer";
            this.button_transfer.Size = new System.Drawing.Size(228, 42);
            this.button_transfer.TabIndex = 42;
            this.button_transfer.Text = "Transfer";
            this.button_transfer.UseVisualStyleBackColor = true;
            this.button_transfer.Click += new System.EventHandler(this.button_transfer_Click);
            // 
            // button_enter_cancel
            // 
            this.button_enter_cancel.Location = new System.Drawing.Point(289, 28);
            this.button_enter_cancel.Margin = new System.Windows.Forms.Padding(5);
            this.button_enter_cancel.Name = "button_enter_cancel";
            this.button_enter_cancel.Size = new System.Drawing.Size(228, 42);
            this.button_enter_cancel.TabIndex = 48;
            this.button_enter_cancel.Text = "Cancel";
            this.button_enter_cancel.UseVisualStyleBackColor = true;
            this.button_enter_cancel.Click += new System.EventHandler(this.button_enter_cancel_Click);
            // 
            // frmSingleCommands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 290);
            this.Controls.Add(this.button_enter_cancel);
            this.Controls.Add(this.button_enter);
            this.Controls.Add(this.button_transfer_cancel);
            this.Controls.Add(this.button_erase_cancel);
            this.Controls.Add(this.button_erase);
            this.Controls.Add(this.button_go);
            this.Controls.Add(this.button_transfer);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmSingleCommands";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Evvanor Updater";
            this.Load += new System.EventHandler(this.frmSingleCommands_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_enter;
        private System.Windows.Forms.Button button_transfer_cancel;
        private System.Windows.Forms.Button button_erase_cancel;
        private System.Windows.Forms.Button button_erase;
        private System.Windows.Forms.Button button_go;
        private System.Windows.Forms.Button button_transfer;
        private System.Windows.Forms.Button button_enter_cancel;
    }
}
