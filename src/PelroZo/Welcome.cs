/*
 * Splash form that shows the assembly version and closes itself after a delay.
 */
using System;
using System.Windows.Forms;

namespace PelroZo
{
	public partial class Welcome : Form
	{
		public Welcome()
		{
			InitializeComponent();
			label_version.Text = String.Format("Version: {0}", Gui.Version.MyAssemblyVersion());
		}

		void Close_Threadsafe() 
		{
			// The delayed callback may run off the UI thread, so the close is marshalled through
			// Invoke.
			if (this.InvokeRequired) 
			{
				this.Invoke(new Action(Close_Threadsafe)); 
			}
			else
			{
				this.Close();
			}
		}
		
		void Welcome_Load(object sender, EventArgs e)
		{
			new Utility.DelayedAction(1000, ()=>Close_Threadsafe());
		}
	}
}
