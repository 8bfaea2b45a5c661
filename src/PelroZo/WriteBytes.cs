/*
 * Labelled text input with a Write button that checks text length the same way as the string
 * input. After each key or mouse release in the box, text longer than _Max_Length turns the box
 * red, shows a localized error and is cut to the limit.
 */
using System;
using System.Windows.Forms;

namespace PelroZo
{
	public partial class WriteBytes : Gui.Controls.SimpleCustomControl
	{
		public int _Max_Length { get; set; } = 20;

		public WriteBytes()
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
		public String _Text
		{
			get
			{
				return textBox_Parameter.Text;
			}
			set
			{
				textBox_Parameter.Text = value;
			}
		}

		public void Set_NoValue()
		{
			this.textBox_Parameter.Text = "";
		}

		public Boolean Have_NoValue()
		{
			if( this.textBox_Parameter.Text == "")
			{ 
				return true;
			}
			return false;
		}

		private void textBox_Parameter_KeyUp(object sender, KeyEventArgs e)
		{
			Check_Text_Length();
		}

		private void textBox_Parameter_MouseUp(object sender, MouseEventArgs e)
		{
			Check_Text_Length();
		}

		private void Check_Text_Length()
		{
			// With the default limit of 20, typing a 21st character shows the error and keeps the
			// first 20 characters.
			if(textBox_Parameter.Text.Length > _Max_Length)
			{
				textBox_Parameter.BackColor = System.Drawing.Color.Red;
				Gui.Notify.MsgBox.Error(String.Format(Localization.Manager.GetText("Wrong_input_max_length_of_text_is_0"), _Max_Length));
				textBox_Parameter.Text = textBox_Parameter.Text.Substring(0, _Max_Length);
			}
		}
	}
}
