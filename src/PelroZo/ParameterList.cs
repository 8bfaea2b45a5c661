using System;
using System.Windows.Forms;

namespace PelroZo
{
	/// <summary>
	/// A named list parameter: the item number is the index of the selected item, -1 for no
	/// value.
	/// </summary>
	public partial class ParameterList : Gui.Controls.SimpleCustomControl
	{
		private int _saved_index = -1;

		public ParameterList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Item number a new list shows; kept for the designer.
		/// </summary>
		public int _Default { get; set; } = -1;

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

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public ComboBox.ObjectCollection _MyItems
		{
			get
			{
				return comboBox_Parameter.Items;
			}
		}

		/// <summary>
		/// A number outside the list selects nothing.
		/// </summary>
		public int _Item_Number
		{
			get
			{
				return comboBox_Parameter.SelectedIndex;
			}
			set
			{
				comboBox_Parameter.SelectedIndex = (value >= 0 && value < comboBox_Parameter.Items.Count) ? value : -1;
			}
		}

		public void Set_NoValue()
		{
			this.comboBox_Parameter.SelectedIndex = -1;
		}

		public Boolean Have_NoValue()
		{
			return this.comboBox_Parameter.SelectedIndex == -1;
		}

		public String SelectedText()
		{
			return Convert.ToString(this.comboBox_Parameter.SelectedItem) ?? "";
		}

		/// <summary>
		/// Replacing the items (new language) loses the selection; these keep it.
		/// </summary>
		public void Save_Selected_Index()
		{
			_saved_index = comboBox_Parameter.SelectedIndex;
		}

		public void Restore_Selected_Index()
		{
			_Item_Number = _saved_index;
		}
	}
}
