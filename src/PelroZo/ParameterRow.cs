/*
 * Shows one parameter as a row of three labels: the name fills the left side, and the value, on a
 * light background, and the unit are docked to the right. The _Name, _Value and _Unit properties
 * read and write those label texts directly, so they must be used from the UI thread.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

#endregion

namespace PelroZo
{
    public class ParameterRow : Gui.Controls.SimpleCustomControl
    {
        private IContainer components;
        private Label label_Name;
        private Label label_Value;
        private Label label_Unit;

        public ParameterRow()
        {
            InitializeComponent();
        }

        public string _Name
        {
            get => label_Name.Text;
            set => label_Name.Text = value;
        }

        /// <summary>
        /// No formatting or conversion is applied here; callers pass the finished value text.
        /// </summary>
        public string _Value
        {
            get => label_Value.Text;
            set => label_Value.Text = value;
        }
        public string _Unit
        {
            get => label_Unit.Text;
            set => label_Unit.Text = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label_Name = new Label();
            label_Value = new Label();
            label_Unit = new Label();
            SuspendLayout();
            // 
            // label_Name
            // 
            label_Name.Dock = DockStyle.Fill;
            label_Name.Location = new Point(5, 5);
            label_Name.Name = "label_Name";
            label_Name.Size = new Size(259, 25);
            label_Name.TabIndex = 0;
            label_Name.Text = "Name";
            label_Name.TextAlign = ContentAlignment.MiddleLeft;
            label_Name.UseCompatibleTextRendering = true;
            // 
            // label_Value
            // 
            label_Value.BackColor = Color.WhiteSmoke;
            label_Value.Dock = DockStyle.Right;
            label_Value.Location = new Point(264, 5);
            label_Value.Name = "label_Value";
            label_Value.Size = new Size(111, 25);
            label_Value.TabIndex = 1;
            label_Value.Text = "Value";
            label_Value.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_Unit
            // 
            label_Unit.Dock = DockStyle.Right;
            label_Unit.Location = new Point(375, 5);
            label_Unit.Name = "label_Unit";
            label_Unit.Size = new Size(56, 25);
            label_Unit.TabIndex = 2;
            label_Unit.Text = "Unit";
            label_Unit.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ParameterRow
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label_Name);
            Controls.Add(label_Value);
            Controls.Add(label_Unit);
            Name = "ParameterRow";
            Padding = new Padding(5);
            Size = new Size(436, 35);
            ResumeLayout(false);
        }
    }
}
