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
			// A number the user enters or spins ends the no-value state.
			numericUpDown_Parameter.ValueChanged += (sender, e) => _no_value = false;
			numericUpDown_Parameter.KeyPress += (sender, e) => _no_value = false;
		}

		/// <summary>
		/// Set by Set_NoValue: the NumericUpDown always holds a number (under Mono it also puts it
		/// back into its Text), so the state is kept here.
		/// </summary>
		private bool _no_value;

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
				_no_value = false;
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
			_no_value = true;
			// The edit box shown empty (the control's own Text keeps its number under Mono).
			foreach (Control edit in this.numericUpDown_Parameter.Controls)
			{
				edit.Text = "";
			}
		}

		public Boolean Have_NoValue()
		{
			return _no_value;
		}
	}
}
