namespace PelroZo
{
    partial class Page_Commissioning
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
            this.label_base_path = new System.Windows.Forms.Label();
            this.textBox_base_path = new System.Windows.Forms.TextBox();
            this.label_step_1 = new System.Windows.Forms.Label();
            this.textBox_step_1 = new System.Windows.Forms.TextBox();
            this.label_step_2 = new System.Windows.Forms.Label();
            this.textBox_step_2 = new System.Windows.Forms.TextBox();
            this.label_step_3 = new System.Windows.Forms.Label();
            this.textBox_step_3 = new System.Windows.Forms.TextBox();
            this.label_texts = new System.Windows.Forms.Label();
            this.textBox_texts = new System.Windows.Forms.TextBox();
            this.button_base_path = new System.Windows.Forms.Button();
            this.button_start_commissioning = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_base_path
            // 
            this.label_base_path.Location = new System.Drawing.Point(12, 17);
            this.label_base_path.Name = "label_base_path";
            this.label_base_path.Size = new System.Drawing.Size(150, 20);
            this.label_base_path.TabIndex = 0;
            this.label_base_path.Text = "Base folder:";
            // 
            // textBox_base_path
            // 
            this.textBox_base_path.BackColor = System.Drawing.Color.White;
            this.textBox_base_path.Location = new System.Drawing.Point(168, 14);
            this.textBox_base_path.Name = "textBox_base_path";
            this.textBox_base_path.ReadOnly = true;
            this.textBox_base_path.Size = new System.Drawing.Size(600, 22);
            this.textBox_base_path.TabIndex = 1;
            // 
            // label_step_1
            // 
            this.label_step_1.Location = new System.Drawing.Point(12, 57);
            this.label_step_1.Name = "label_step_1";
            this.label_step_1.Size = new System.Drawing.Size(150, 20);
            this.label_step_1.TabIndex = 2;
            this.label_step_1.Text = "Step 1 - Speedometer:";
            // 
            // textBox_step_1
            // 
            this.textBox_step_1.BackColor = System.Drawing.Color.White;
            this.textBox_step_1.Location = new System.Drawing.Point(168, 54);
            this.textBox_step_1.Name = "textBox_step_1";
            this.textBox_step_1.ReadOnly = true;
            this.textBox_step_1.Size = new System.Drawing.Size(600, 22);
            this.textBox_step_1.TabIndex = 3;
            this.textBox_step_1.TextChanged += new System.EventHandler(this.textBox_step_1_TextChanged);
            // 
            // label_step_2
            // 
            this.label_step_2.Location = new System.Drawing.Point(12, 87);
            this.label_step_2.Name = "label_step_2";
            this.label_step_2.Size = new System.Drawing.Size(150, 20);
            this.label_step_2.TabIndex = 4;
            this.label_step_2.Text = "Step 2 - ECU A:";
            // 
            // textBox_step_2
            // 
            this.textBox_step_2.BackColor = System.Drawing.Color.White;
            this.textBox_step_2.Location = new System.Drawing.Point(168, 84);
            this.textBox_step_2.Name = "textBox_step_2";
            this.textBox_step_2.ReadOnly = true;
            this.textBox_step_2.Size = new System.Drawing.Size(600, 22);
            this.textBox_step_2.TabIndex = 5;
            this.textBox_step_2.TextChanged += new System.EventHandler(this.textBox_step_2_TextChanged);
            // 
            // label_step_3
            // 
            this.label_step_3.Location = new System.Drawing.Point(12, 117);
            this.label_step_3.Name = "label_step_3";
            this.label_step_3.Size = new System.Drawing.Size(150, 20);
            this.label_step_3.TabIndex = 6;
            this.label_step_3.Text = "Step 3 - ECU B:";
            // 
            // textBox_step_3
            // 
            this.textBox_step_3.BackColor = System.Drawing.Color.White;
            this.textBox_step_3.Location = new System.Drawing.Point(168, 114);
            this.textBox_step_3.Name = "textBox_step_3";
            this.textBox_step_3.ReadOnly = true;
            this.textBox_step_3.Size = new System.Drawing.Size(600, 22);
            this.textBox_step_3.TabIndex = 7;
            this.textBox_step_3.TextChanged += new System.EventHandler(this.textBox_step_3_TextChanged);
            // 
            // label_texts
            // 
            this.label_texts.Location = new System.Drawing.Point(12, 147);
            this.label_texts.Name = "label_texts";
            this.label_texts.Size = new System.Drawing.Size(150, 20);
            this.label_texts.TabIndex = 8;
            this.label_texts.Text = "Texts file:";
            // 
            // textBox_texts
            // 
            this.textBox_texts.BackColor = System.Drawing.Color.White;
            this.textBox_texts.Location = new System.Drawing.Point(168, 144);
            this.textBox_texts.Name = "textBox_texts";
            this.textBox_texts.ReadOnly = true;
            this.textBox_texts.Size = new System.Drawing.Size(600, 22);
            this.textBox_texts.TabIndex = 9;
            // 
            // button_base_path
            // 
            this.button_base_path.Enabled = false;
            this.button_base_path.Location = new System.Drawing.Point(780, 12);
            this.button_base_path.Name = "button_base_path";
            this.button_base_path.Size = new System.Drawing.Size(110, 26);
            this.button_base_path.TabIndex = 10;
            this.button_base_path.Text = "Choose ...";
            this.button_base_path.UseVisualStyleBackColor = true;
            this.button_base_path.Click += new System.EventHandler(this.button_base_path_Click);
            // 
            // button_start_commissioning
            // 
            this.button_start_commissioning.Enabled = false;
            this.button_start_commissioning.Location = new System.Drawing.Point(168, 184);
            this.button_start_commissioning.Name = "button_start_commissioning";
            this.button_start_commissioning.Size = new System.Drawing.Size(200, 32);
            this.button_start_commissioning.TabIndex = 11;
            this.button_start_commissioning.Text = "Start commissioning";
            this.button_start_commissioning.UseVisualStyleBackColor = true;
            this.button_start_commissioning.Click += new System.EventHandler(this.button_start_commissioning_Click);
            // 
            // Page_Commissioning
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label_base_path);
            this.Controls.Add(this.textBox_base_path);
            this.Controls.Add(this.label_step_1);
            this.Controls.Add(this.textBox_step_1);
            this.Controls.Add(this.label_step_2);
            this.Controls.Add(this.textBox_step_2);
            this.Controls.Add(this.label_step_3);
            this.Controls.Add(this.textBox_step_3);
            this.Controls.Add(this.label_texts);
            this.Controls.Add(this.textBox_texts);
            this.Controls.Add(this.button_base_path);
            this.Controls.Add(this.button_start_commissioning);
            this.Name = "Page_Commissioning";
            this.Size = new System.Drawing.Size(900, 260);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_base_path;
        private System.Windows.Forms.TextBox textBox_base_path;
        private System.Windows.Forms.Label label_step_1;
        private System.Windows.Forms.TextBox textBox_step_1;
        private System.Windows.Forms.Label label_step_2;
        private System.Windows.Forms.TextBox textBox_step_2;
        private System.Windows.Forms.Label label_step_3;
        private System.Windows.Forms.TextBox textBox_step_3;
        private System.Windows.Forms.Label label_texts;
        private System.Windows.Forms.TextBox textBox_texts;
        private System.Windows.Forms.Button button_base_path;
        private System.Windows.Forms.Button button_start_commissioning;
    }
}
