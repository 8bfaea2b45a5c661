/*
 * Shows the status of an update across five devices, Speedometer, ECU_A, ECU_B, TM and Akku, each
 * with an icon and a message line. While the form is open it subscribes to
 * Gui.Notify.State.NewSingleButtonUpdateState and routes each notification to ChangeState. Cancel
 * aborts both the update and the remote download, and Finish_Layout swaps Cancel for OK, which
 * closes the form.
 */
using System;
using System.Windows.Forms;
using SingleButtonUpdate = Gui.Forms.SingleButtonUpdate;

namespace PelroZo
{
	public partial class frmSingleButtonUpdate : Form
	{
		public frmSingleButtonUpdate()
		{
			InitializeComponent();
			Localization.Manager.Set_Control_Language(this, this.GetType());
		}

		/// <summary>
		/// Hides Cancel and shows OK, so closing the form is the only action left.
		/// </summary>
		public void Finish_Layout()
		{
			this.button_cancel.Visible = false;
			this.button_ok.Visible = true;
		}
		
		void frmSingleButtonUpdate_Load(object sender, EventArgs e)
		{
			// Removed in frmSingleButtonUpdate_FormClosed, however the form is closed.
			Gui.Notify.State.NewSingleButtonUpdateState += ChangeState;
		}

		void frmSingleButtonUpdate_FormClosed(object sender, FormClosedEventArgs e)
		{
			Gui.Notify.State.NewSingleButtonUpdateState -= ChangeState;
		}

		void ChangeState(Devices.Definitions.DeviceType device, SingleButtonUpdate.State state, String msg)
		{
			// Enable and Disable only toggle the Cancel button and return before the device
			// switch, so they never change any icon or message.
			if(state == SingleButtonUpdate.State.Enable)
			{
				this.button_cancel.Enabled = true;
				return;
			}
			else if(state == SingleButtonUpdate.State.Disable)
			{
				this.button_cancel.Enabled = false;
				return;
			}
			
			// Device types without a panel fall through the switch and are ignored.
			switch(device)
			{
				case (Devices.Definitions.DeviceType.Speedometer):
				{
					this.SetImage(this.pictureBox_speedometer, state);
					this.label_speedometer_state.Text = msg;
					break;
				}
				case (Devices.Definitions.DeviceType.ECU_A):
				{
					this.SetImage(this.pictureBox_ecu_a, state);
					this.label_ecu_a_state.Text = msg;
					break;
				}
				case (Devices.Definitions.DeviceType.ECU_B):
				{
					this.SetImage(this.pictureBox_ecu_b, state);
					this.label_ecu_b_state.Text = msg;
					break;
				}
				case (Devices.Definitions.DeviceType.TM):
				{
					this.SetImage(this.pictureBox_tm, state);
					this.label_tm_state.Text = msg;
					break;
				}
				case (Devices.Definitions.DeviceType.Akku):
				{
					this.SetImage(this.pictureBox_accu, state);
					this.label_accu_state.Text = msg;
					break;
				}
			}
		}

		void button_cancel_Click(object sender, EventArgs e)
		{
			UserAction.Update.SingleButton.Cancel();
			Remote.Files.CancelDownload();
		}
		
		void button_ok_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		void SetImage(PictureBox pb, SingleButtonUpdate.State state)
		{
			// Indices follow the order in which images are added to imageList_status: 0 is error,
			// 1 is success and 2 is update. Any other state clears the icon.
			switch(state)
			{
				case(SingleButtonUpdate.State.Error):  pb.Image = imageList_status.Images[0]; break;
				case(SingleButtonUpdate.State.Success): pb.Image = imageList_status.Images[1]; break;
				case(SingleButtonUpdate.State.Update): pb.Image = imageList_status.Images[2]; break;
				default: pb.Image = null; break;
			}
		}
	}
}
