using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Gui;
using Gui.Notify;
using Localization;

namespace PelroZo
{
	/// <summary>
	/// Footer buttons of the main window for the CAN trace: start, pause/restart and stop the
	/// recording of UserAction.CAN_Trace. The trace runs under LayoutState.CAN_Trace_Run (and
	/// CAN_Trace_Pause while paused), which keeps every other action disabled. After stop the
	/// recorded frames are listed in a window of their own.
	/// </summary>
	public partial class CAN_Trace : Gui.Controls.SimpleCustomControl
	{
		#region private variables
		private bool _paused = false;
		#endregion

		public CAN_Trace()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True while the running trace is paused; the pause button then offers restart.
		/// </summary>
		public bool Paused
		{
			get { return _paused; }
			set
			{
				_paused = value;
				button_trace_pause.Text = value ? Manager.GetText("Restart") : Manager.GetText("Pause");
			}
		}

		#region layout interaction
		/// <summary>
		/// Start is offered once an interface is open; pause and stop only while the trace runs.
		/// Any other action disables all three. States not listed leave the buttons as they are.
		/// </summary>
		public void Layout_Changed(LayoutState state)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<LayoutState>(Layout_Changed), state);
				return;
			}

			switch (state)
			{
				case LayoutState.Interface_Initialised:
					button_trace_start.Enabled = true;
					button_trace_pause.Enabled = false;
					button_trace_stop.Enabled = false;
					break;

				case LayoutState.CAN_Trace_Run:
				case LayoutState.CAN_Trace_Pause:
					button_trace_start.Enabled = false;
					button_trace_pause.Enabled = true;
					button_trace_stop.Enabled = true;
					break;

				case LayoutState.Unknown:
				case LayoutState.Initialised:
				case LayoutState.Device_Busy:
				case LayoutState.Speedometer_Updates:
				case LayoutState.Speedometer_Version_Request:
				case LayoutState.ECU_A_Updates:
				case LayoutState.ECU_B_Updates:
				case LayoutState.Tel_Mod_Updates:
				case LayoutState.Accu_Updates:
				case LayoutState.Accu_Display_Updates:
				case LayoutState.TopCase_Updates:
				case LayoutState.CUOBD_Updates:
				case LayoutState.UserLogIn:
				case LayoutState.UserLoggedIn:
				case LayoutState.Learn_Engine:
				case LayoutState.Engine_Updates:
				case LayoutState.Scooter_State_Watching:
				case LayoutState.Device_Updates:
				case LayoutState.Started:
				case LayoutState.Interface_Closed:
					button_trace_start.Enabled = false;
					button_trace_pause.Enabled = false;
					button_trace_stop.Enabled = false;
					break;
			}
		}
		#endregion

		#region user interaction
		/// <summary>
		/// The recording runs until stop; its task ends only then.
		/// </summary>
		private async void button_trace_start_Click(object sender, EventArgs e)
		{
			Paused = false;
			Layout_Mgr.Current.Set(LayoutState.CAN_Trace_Run);
			try
			{
				await UserAction.CAN_Trace.Start();
			}
			catch (Exception ex)
			{
				// The recording broke off: the trace states are given back so the buttons return.
				MsgBox.Error(ex.Message);
				Release_Trace_States();
			}
		}

		private void button_trace_pause_Click(object sender, EventArgs e)
		{
			if (!Paused)
			{
				UserAction.CAN_Trace.Pause();
				Paused = true;
				Layout_Mgr.Current.Set(LayoutState.CAN_Trace_Pause);
			}
			else
			{
				UserAction.CAN_Trace.Restart();
				Paused = false;
				Layout_Mgr.Current.Release(LayoutState.CAN_Trace_Pause);
			}
		}

		/// <summary>
		/// Waits until the recording loop has ended, then shows what was recorded.
		/// </summary>
		private async void button_trace_stop_Click(object sender, EventArgs e)
		{
			button_trace_pause.Enabled = false;
			button_trace_stop.Enabled = false;
			await UserAction.CAN_Trace.Stop();
			Release_Trace_States();
			Show_Trace(UserAction.CAN_Trace.FormattedTraceList);
		}
		#endregion

		#region private functions
		private void Release_Trace_States()
		{
			if (Paused)
			{
				Paused = false;
				Layout_Mgr.Current.Release(LayoutState.CAN_Trace_Pause);
			}
			Layout_Mgr.Current.Release(LayoutState.CAN_Trace_Run);
		}

		/// <summary>
		/// Lists the trace lines, one frame a line, in a window that stays open beside the main
		/// window.
		/// </summary>
		private void Show_Trace(List<string> lines)
		{
			if (lines == null) { return; }

			ListBox listBox_trace = new ListBox()
			{
				Name = "listBox_trace",
				Dock = DockStyle.Fill,
				Font = new Font(FontFamily.GenericMonospace, 9F),
				HorizontalScrollbar = true,
				IntegralHeight = false
			};
			listBox_trace.Items.AddRange(lines.ToArray());

			Form frm_trace = new Form()
			{
				Name = "frmCAN_Trace",
				Text = string.Format(Manager.GetText("Traced_0_messages"), lines.Count),
				ClientSize = new Size(760, 480),
				StartPosition = FormStartPosition.CenterScreen
			};
			frm_trace.Controls.Add(listBox_trace);
			frm_trace.Show(FindForm());
		}
		#endregion
	}
}
