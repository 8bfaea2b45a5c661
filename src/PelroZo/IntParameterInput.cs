using System;
using System.Windows.Forms;

namespace PelroZo
{
	/// <summary>
	/// A named number parameter; an empty field means no value.
	/// </summary>
	public partial class IntParameterInput : Gui.Controls.SimpleCustomControl
	{
		public IntParameterInput()
		{
			InitializeComponent();
		}

		[System.ComponentModel.Localizable(true)]
		public String _Name
		{
			get
			{
				return groupBox_Name.Text;
			}
			set
			{
				groupBox_Name.Text = value;
			}
		}

		public float _Value
		{
			get
			{
				return (float)numericUpDown_Parameter.Value;
			}
			set
			{
				numericUpDown_Parameter.Value = (decimal)value;
				numericUpDown_Parameter.Text = numericUpDown_Parameter.Value.ToString("F" + numericUpDown_Parameter.DecimalPlaces);
			}
		}

		public float _Minimum
		{
			get { return (float)numericUpDown_Parameter.Minimum; }
			set { numericUpDown_Parameter.Minimum = (decimal)value; }
		}

		public float _Maximum
		{
			get { return (float)numericUpDown_Parameter.Maximum; }
			set { numericUpDown_Parameter.Maximum = (decimal)value; }
		}

		public float _Increment
		{
			get { return (float)numericUpDown_Parameter.Increment; }
			set { numericUpDown_Parameter.Increment = (decimal)value; }
		}

		public uint _DecimalPlaces
		{
			get { return (uint)numericUpDown_Parameter.DecimalPlaces; }
			set { numericUpDown_Parameter.DecimalPlaces = (int)value; }
		}

		public void Set_NoValue()
		{
			this.numericUpDown_Parameter.Text = "";
		}

		public Boolean Have_NoValue()
		{
			return this.numericUpDown_Parameter.Text == "";
		}
	}
}
