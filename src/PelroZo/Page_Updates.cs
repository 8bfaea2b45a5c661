/*
 * Runs the device firmware update page as a Windows Forms control. It has one panel per device,
 * each with buttons to load, clear, update and query versions. Load handlers parse a chosen hex
 * file into the shared IntelHexFormat.Records lists and set a per-device local-file flag. Update
 * handlers push Gui.Layout_Mgr states, refresh log identifiers, stop when several telemetry
 * modules are reported, and compare device and remote versions unless a local file was loaded.
 * They then call the UserAction update routines, record the outcome on the device's ImageCheckBox,
 * and end in a Finish_* helper that releases the device state. Layout_Changed and the update
 * channel list decide which buttons work and which remote files are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PelroZo
{
	/// <summary>
	/// Page control holding every device update panel; static code reaches the live instance
	/// through Gui.Pages.Page_Updates, as Update_Engine_Without_Local_File does when it sets the
	/// engine file name.
	/// </summary>
	public class Page_Updates : Gui.Controls.PageControl
	{
		/// <summary>
		/// The _localfile flags are set only after a user-picked file parsed successfully, and
		/// cleared by the matching clear button or a channel change; while one is true, that
		/// device's update handler skips the device and file version comparison and flashes the
		/// loaded records directly.
		/// </summary>
		private bool _localfile_ECU_A;
		private bool _localfile_ECU_B;
		private bool _localfile_Speedometer;
		private bool _localfile_Tel_Mod;
		private bool _localfile_Accu;
		private bool _localfile_Accu_Display;
		private bool _localfile_TopCase;
		private bool _localfile_CUOBD;
		private bool _localfile_Engine;
		/// <summary>
		/// Full path of the loaded engine file; button_update_engine_Click uses its file name
		/// prefix to pick which engine config file to download, and it is reset to empty when
		/// loading fails.
		/// </summary>
		private string _localfilename_Engine = string.Empty;
		/// <summary>
		/// Designer component container; Dispose releases it only when it was created and disposing
		/// is true.
		/// </summary>
		private IContainer components;

		private Panel panel_speedometer;

		private Button button_speedometer_version;

		private Button button_update_speedometer;

		private Button button_load_speedometer;

		private Label label_speedometer;

		private Panel panel_header_speedometer;

		private Label label_update_file_speedometer;

		private Label label_update_file_speedometer_title;

		private Button button_clear_filename_speedometer;

		private Panel panel_splitter_speedometer;

		private Panel panel_ecu_a;

		private Button button_ecu_a_version;

		private Button button_update_ecu_a;

		private Button button_load_ecu_a;

		private Label label_ecu_a;

		private Panel panel_header_ecu_a;

		private Label label_update_file_ecu_a;

		private Label label_update_file_ecu_a_title;

		private Panel panel_splitter_ecu_a;

		private Button button_clear_filename_ecu_a;

		private Panel panel_ecu_b;

		private Panel panel_header_ecu_b;

		private Panel panel_tm;

		private Panel panel_header_tm;

		private Panel panel_accu;

		private Panel panel_header_accu;

		private Panel panel_accu_display;

		private Panel panel_header_accu_display;

		private Button button_ecu_b_version;

		private Button button_update_ecu_b;

		private Button button_load_ecu_b;

		private Label label_ecu_b;

		private Label label_update_file_ecu_b;

		private Label label_update_file_ecu_b_title;

		private Panel panel_splitter_ecu_b;

		private Button button_clear_filename_ecu_b;

		private Button button_tel_mod_version;

		private Button button_update_tel_mod;

		private Button button_load_tel_mod;

		private Label label_tel_mod;

		private Label label_update_file_tel_mod;

		private Label label_update_file_tel_mod_title;

		private Panel panel_splitter_tm;

		private Button button_clear_filename_tel_mod;

		private Panel panel_top_case;

		private Panel panel_header_top_case;

		private Panel panel_splitter_accu;

		private Button button__clear_filename_accu;

		private Button button_transportmode_akku;

		private Button button_read_parameter_file_akku;

		private Button button_read_logbook_akku;

		private Button button_update_akku;

		private Button button_load_akku;

		private Label label_accu;

		private Label label_update_file_accu;

		private Label label_update_file_accu_title;

		private Button button_update_akku_display;

		private Button button_load_akku_display;

		private Label label_accu_display;

		private Label label_update_file_accu_display;

		private Label label_update_file_accu_display_title;

		private Panel panel_splitter_accu_display;

		private Button button_clear_filename_accu_display;

		private Button button_update_topcase;

		private Button button_load_topcase;

		private Label label_topcase;

		private Label label_update_file_topcase;

		private Label label_update_file_topcase_title;

		private Panel panel_splitter_top_case;

		private Button button_clear_filename_topcase;

		private Button button_ecu_a_sw_version;

		private Button button_ecu_b_sw_version;

		private Button button_ecu_a_update_bl_updater;

		private Button button_ecu_b_update_bl_updater;

		private Button button_tm_update_bl_updater;

		private Panel panel_update_header;

		private Button button_update_channels_refresh;

		/// <summary>
		/// Entries are added in the same order as Remote.UpdateChannel.List.Items, so a combo box
		/// index is used directly as the channel list index.
		/// </summary>
		private ComboBox comboBox_update_channels;

		private Label label_update_channels;

		private Button button_auto_update;

		private Button button_speedometer_sw_version;

		/// <summary>
		/// Each device has one ImageCheckBox; handlers set _Active when an update starts, _State to
		/// the outcome, _Local_File after a successful manual load and _NotActive when the loaded
		/// file is cleared.
		/// </summary>
		private ImageCheckBox imageCheckBox_ECU_A;

		private ImageCheckBox imageCheckBox_ECU_B;

		private ImageCheckBox imageCheckBox_Speedometer;

		private ImageCheckBox imageCheckBox_Tel_Mod;

		private ImageCheckBox imageCheckBox_Accu;

		private ImageCheckBox imageCheckBox_Accu_Display;

		private ImageCheckBox imageCheckBox_TopCase;

		private Button button_tel_mod_sw_version;

		private Panel panel_cuobd;

		private Button button_update_cuobd;

		private Button button_load_cuobd;

		private Label label_cuobd;

		private ImageCheckBox imageCheckBox_Cuobd;

		private Panel panel_header_cuobd;

		private Label label_update_file_cuobd;

		private Label label_update_file_cuobd_title;

		private Panel panel_splitter_cuobd;

		private Button button_clear_filename_cuobd;

		private Button button_cuobd_version;

		private Button button_cuobd_sw_version;

		private Panel panel_engine;

		private Button button_engine_node_info;

		private Button button_update_engine;

		private Button button_load_engine;

		private Label label_engine;

		private ImageCheckBox imageCheckBox_Engine;

		private Panel panel_header_engine;

		private Label label_update_file_engine;

		private Label label_update_file_engine_title;

		private Panel panel_splitter_engine;

		private Button button_clear_filename_engine;

		/// <summary>
		/// Builds the controls and wires all button handlers through InitializeComponent; texts are
		/// translated later, in the Load handler.
		/// </summary>
		public Page_Updates()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Translates all child control texts for this page type once the control is loaded, so the
		/// designer resource texts are replaced by the current language.
		/// </summary>
		private void Page_Updates_Load(object sender, EventArgs e)
		{
			Localization.Manager.Set_Control_Language(this, GetType());
		}

		/// <summary>
		/// Sets the enabled state of every action button from the global layout state; it is called
		/// with states such as busy, initialised or logged in, and states not listed in the switch
		/// leave the buttons as they are.
		/// </summary>
		public void Layout_Changed(Gui.LayoutState state)
		{
			// A layout change can be reported from a non-UI thread, so the call is marshalled back
			// onto the control's thread with the same state before any button is touched.
			if (InvokeRequired)
			{
				Invoke(new Action<Gui.LayoutState>(Layout_Changed), state);
			}
			else
			{
				// Three groups of states: any busy or running operation disables everything,
				// Initialised enables only the load buttons, and Interface_Initialised lets the
				// GUI policy decide per button.
				switch (state)
				{
				case Gui.LayoutState.Unknown:
				case Gui.LayoutState.Device_Busy:
				case Gui.LayoutState.Speedometer_Updates:
				case Gui.LayoutState.Speedometer_Version_Request:
				case Gui.LayoutState.ECU_A_Updates:
				case Gui.LayoutState.ECU_B_Updates:
				case Gui.LayoutState.Tel_Mod_Updates:
				case Gui.LayoutState.Accu_Updates:
				case Gui.LayoutState.Accu_Display_Updates:
				case Gui.LayoutState.TopCase_Updates:
				case Gui.LayoutState.CUOBD_Updates:
				case Gui.LayoutState.UserLoggedIn:
				case Gui.LayoutState.Learn_Engine:
				case Gui.LayoutState.Engine_Updates:
				case Gui.LayoutState.CAN_Trace_Run:
				case Gui.LayoutState.CAN_Trace_Pause:
				case Gui.LayoutState.Scooter_State_Watching:
					// Every action button, the load buttons included, is disabled so no second
					// device operation can start while one of these states is active.
					button_load_speedometer.Enabled = false;
					button_update_speedometer.Enabled = false;
					button_speedometer_version.Enabled = false;
					button_load_ecu_a.Enabled = false;
					button_update_ecu_a.Enabled = false;
					button_load_ecu_b.Enabled = false;
					button_update_ecu_b.Enabled = false;
					button_load_tel_mod.Enabled = false;
					button_update_tel_mod.Enabled = false;
					button_load_akku.Enabled = false;
					button_update_akku.Enabled = false;
					button_read_logbook_akku.Enabled = false;
					button_read_parameter_file_akku.Enabled = false;
					button_transportmode_akku.Enabled = false;
					button_load_akku_display.Enabled = false;
					button_update_akku_display.Enabled = false;
					button_load_topcase.Enabled = false;
					button_update_topcase.Enabled = false;
					button_ecu_a_version.Enabled = false;
					button_ecu_b_version.Enabled = false;
					button_tel_mod_version.Enabled = false;
					button_ecu_a_sw_version.Enabled = false;
					button_ecu_b_sw_version.Enabled = false;
					button_ecu_a_update_bl_updater.Enabled = false;
					button_ecu_b_update_bl_updater.Enabled = false;
					button_tm_update_bl_updater.Enabled = false;
					button_auto_update.Enabled = false;
					button_speedometer_sw_version.Enabled = false;
					button_tel_mod_sw_version.Enabled = false;
					button_load_cuobd.Enabled = false;
					button_update_cuobd.Enabled = false;
					button_cuobd_version.Enabled = false;
					button_cuobd_sw_version.Enabled = false;
					button_load_engine.Enabled = false;
					button_update_engine.Enabled = false;
					button_engine_node_info.Enabled = false;
					// A fresh login also drops all previously prepared update files and marks
					// every device check box not active, so no file loaded by the earlier user
					// stays selected.
					if (state == Gui.LayoutState.UserLoggedIn)
					{
						UserAction.Common.ClearUpdateFiles();
						imageCheckBox_Speedometer._NotActive = true;
						imageCheckBox_ECU_A._NotActive = true;
						imageCheckBox_ECU_B._NotActive = true;
						imageCheckBox_Tel_Mod._NotActive = true;
						imageCheckBox_Accu._NotActive = true;
						imageCheckBox_Accu_Display._NotActive = true;
						imageCheckBox_TopCase._NotActive = true;
						imageCheckBox_Cuobd._NotActive = true;
						imageCheckBox_Engine._NotActive = true;
					}
					break;
				// With the program initialised but no interface ready, only file loading is
				// possible; all update, version and bootloader buttons stay disabled because they
				// need a connected device.
				case Gui.LayoutState.Initialised:
					button_load_speedometer.Enabled = true;
					button_update_speedometer.Enabled = false;
					button_speedometer_version.Enabled = false;
					button_load_ecu_a.Enabled = true;
					button_update_ecu_a.Enabled = false;
					button_load_ecu_b.Enabled = true;
					button_update_ecu_b.Enabled = false;
					button_load_tel_mod.Enabled = true;
					button_update_tel_mod.Enabled = false;
					button_load_akku.Enabled = true;
					button_update_akku.Enabled = false;
					button_read_logbook_akku.Enabled = false;
					button_read_parameter_file_akku.Enabled = false;
					button_transportmode_akku.Enabled = false;
					button_load_akku_display.Enabled = true;
					button_update_akku_display.Enabled = false;
					button_load_topcase.Enabled = true;
					button_update_topcase.Enabled = false;
					button_ecu_a_version.Enabled = false;
					button_ecu_b_version.Enabled = false;
					button_tel_mod_version.Enabled = false;
					button_ecu_a_sw_version.Enabled = false;
					button_ecu_b_sw_version.Enabled = false;
					button_ecu_a_update_bl_updater.Enabled = false;
					button_ecu_b_update_bl_updater.Enabled = false;
					button_tm_update_bl_updater.Enabled = false;
					button_auto_update.Enabled = false;
					button_speedometer_sw_version.Enabled = false;
					button_tel_mod_sw_version.Enabled = false;
					button_load_cuobd.Enabled = true;
					button_update_cuobd.Enabled = false;
					button_cuobd_version.Enabled = false;
					button_cuobd_sw_version.Enabled = false;
					button_load_engine.Enabled = true;
					button_update_engine.Enabled = false;
					button_engine_node_info.Enabled = false;
					break;
				// Once the interface is ready, each button is enabled only if
				// Security.GuiPolicy.Manager.Enable grants it for this page and control.
				case Gui.LayoutState.Interface_Initialised:
					button_load_speedometer.Enabled = Security.GuiPolicy.Manager.Enable(this, button_load_speedometer);
					button_update_speedometer.Enabled = Security.GuiPolicy.Manager.Enable(this, button_update_speedometer);
					button_speedometer_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_speedometer_version);
					button_load_ecu_a.Enabled = Security.GuiPolicy.Manager.Enable(this, button_load_ecu_a);
					button_update_ecu_a.Enabled = Security.GuiPolicy.Manager.Enable(this, button_update_ecu_a);
					button_load_ecu_b.Enabled = Security.GuiPolicy.Manager.Enable(this, button_load_ecu_b);
					button_update_ecu_b.Enabled = Security.GuiPolicy.Manager.Enable(this, button_update_ecu_b);
					button_load_tel_mod.Enabled = Security.GuiPolicy.Manager.Enable(this, button_load_tel_mod);
					button_update_tel_mod.Enabled = Security.GuiPolicy.Manager.Enable(this, button_update_tel_mod);
					button_load_akku.Enabled = Security.GuiPolicy.Manager.Enable(this, button_load_akku);
					button_update_akku.Enabled = Security.GuiPolicy.Manager.Enable(this, button_update_akku);
					// The three accu buttons for logbook, parameter file and transport mode are
					// enabled unconditionally here, without consulting the GUI policy.
					button_read_logbook_akku.Enabled = true;
					button_read_parameter_file_akku.Enabled = true;
					button_transportmode_akku.Enabled = true;
					button_load_akku_display.Enabled = Security.GuiPolicy.Manager.Enable(this, button_load_akku_display);
					button_update_akku_display.Enabled = Security.GuiPolicy.Manager.Enable(this, button_update_akku_display);
					button_load_topcase.Enabled = Security.GuiPolicy.Manager.Enable(this, button_load_topcase);
					button_update_topcase.Enabled = Security.GuiPolicy.Manager.Enable(this, button_update_topcase);
					button_ecu_a_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_ecu_a_version);
					button_ecu_b_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_ecu_b_version);
					button_tel_mod_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_tel_mod_version);
					button_ecu_a_sw_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_ecu_a_sw_version);
					button_ecu_b_sw_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_ecu_b_sw_version);
					button_ecu_a_update_bl_updater.Enabled = Security.GuiPolicy.Manager.Enable(this, button_ecu_a_update_bl_updater);
					button_ecu_b_update_bl_updater.Enabled = Security.GuiPolicy.Manager.Enable(this, button_ecu_b_update_bl_updater);
					button_tm_update_bl_updater.Enabled = Security.GuiPolicy.Manager.Enable(this, button_tm_update_bl_updater);
					button_auto_update.Enabled = Security.GuiPolicy.Manager.Enable(this, button_auto_update);
					button_speedometer_sw_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_speedometer_sw_version);
					button_tel_mod_sw_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_tel_mod_sw_version);
					button_load_cuobd.Enabled = Security.GuiPolicy.Manager.Enable(this, button_load_cuobd);
					button_update_cuobd.Enabled = Security.GuiPolicy.Manager.Enable(this, button_update_cuobd);
					button_cuobd_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_cuobd_version);
					button_cuobd_sw_version.Enabled = Security.GuiPolicy.Manager.Enable(this, button_cuobd_sw_version);
					button_load_engine.Enabled = Security.GuiPolicy.Manager.Enable(this, button_load_engine);
					button_update_engine.Enabled = Security.GuiPolicy.Manager.Enable(this, button_update_engine);
					button_engine_node_info.Enabled = Security.GuiPolicy.Manager.Enable(this, button_engine_node_info);
					break;
				}
			}
		}

		/// <summary>
		/// Rebuilds the update channel list from the rights of the "UpdateChannel" policy object
		/// and fills the combo box from it; may be called from any thread.
		/// </summary>
		public void LoadUpdateChannels()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(LoadUpdateChannels));
			}
			else
			{
				// The policy object may be missing; in that case the channel list stays empty
				// after Init and the combo box ends up without entries.
				Security.GuiPolicy.Object update_channel_rights = Security.GuiPolicy.Manager.GetObject("UpdateChannel");
				Remote.UpdateChannel.List.Init();
				if (update_channel_rights != null)
				{
					foreach (KeyValuePair<string, Security.GuiPolicy.Right> update_channel_right in update_channel_rights.Rights)
					{
						// Only rights with View_Right become channels; the right's key is used as
						// both the display name and the remote folder, so a right keyed "beta"
						// maps to folder "beta".
						if (update_channel_right.Value.View_Right)
						{
							Remote.UpdateChannel.List.Items.Add(new Remote.UpdateChannel.Item
							{
								Name = update_channel_right.Key,
								Folder = update_channel_right.Key
							});
						}
					}
				}
				comboBox_update_channels.Items.Clear();
				if (Remote.UpdateChannel.List.Items.Count() > 0)
				{
					foreach (Remote.UpdateChannel.Item update_channel in Remote.UpdateChannel.List.Items)
					{
						comboBox_update_channels.Items.Add(update_channel.Name);
					}
					// After the combo box was cleared its index is -1, so selecting entry 0 raises
					// SelectedIndexChanged, which resets all loaded update files for the newly
					// selected channel.
					if (comboBox_update_channels.Items.Count > 0)
					{
						comboBox_update_channels.SelectedIndex = 0;
					}
				}
				// The status message is posted even when no channel was visible to the user.
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Update_channels_loaded"));
			}
		}

		private void button_update_channels_refresh_Click(object sender, EventArgs e)
		{
			LoadUpdateChannels();
		}

		/// <summary>
		/// Switching channels invalidates everything loaded so far: the channel list index follows
		/// the combo box, update files are cleared, every check box is marked not active and every
		/// local-file flag is reset.
		/// </summary>
		private void comboBox_update_channels_SelectedIndexChanged(object sender, EventArgs e)
		{
			Remote.UpdateChannel.List.SelectedIndex = comboBox_update_channels.SelectedIndex;
			UserAction.Common.ClearUpdateFiles();
			imageCheckBox_Speedometer._NotActive = true;
			imageCheckBox_ECU_A._NotActive = true;
			imageCheckBox_ECU_B._NotActive = true;
			imageCheckBox_Tel_Mod._NotActive = true;
			imageCheckBox_Accu._NotActive = true;
			imageCheckBox_Accu_Display._NotActive = true;
			imageCheckBox_TopCase._NotActive = true;
			imageCheckBox_Cuobd._NotActive = true;
			imageCheckBox_Engine._NotActive = true;
			// With the flags false, the next update of each device reads the device version and
			// compares it against the latest file of the new channel before flashing.
			_localfile_ECU_A = false;
			_localfile_ECU_B = false;
			_localfile_Speedometer = false;
			_localfile_Tel_Mod = false;
			_localfile_Accu = false;
			_localfile_Accu_Display = false;
			_localfile_TopCase = false;
			_localfile_CUOBD = false;
			_localfile_Engine = false;
		}

		/// <summary>
		/// Shows a file name in the label of the given device panel; it re-invokes itself on the UI
		/// thread when called from another thread, and device types without a panel label are
		/// ignored.
		/// </summary>
		public void Set_Filename(Devices.Definitions.DeviceType device, string filename)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<Devices.Definitions.DeviceType, string>(Set_Filename), device, filename);
				return;
			}
			switch (device)
			{
			case Devices.Definitions.DeviceType.Akku_Display:
				label_update_file_accu_display.Text = filename;
				break;
			case Devices.Definitions.DeviceType.CUOBD:
				label_update_file_cuobd.Text = filename;
				break;
			case Devices.Definitions.DeviceType.ECU_A:
				label_update_file_ecu_a.Text = filename;
				break;
			case Devices.Definitions.DeviceType.ECU_B:
				label_update_file_ecu_b.Text = filename;
				break;
			case Devices.Definitions.DeviceType.Engine:
				label_update_file_engine.Text = filename;
				break;
			case Devices.Definitions.DeviceType.Akku:
				label_update_file_accu.Text = filename;
				break;
			case Devices.Definitions.DeviceType.Speedometer:
				label_update_file_speedometer.Text = filename;
				break;
			case Devices.Definitions.DeviceType.TM:
				label_update_file_tel_mod.Text = filename;
				break;
			case Devices.Definitions.DeviceType.TopCase:
				label_update_file_topcase.Text = filename;
				break;
			}
		}

		/// <summary>
		/// Lets the user pick a speedometer hex file, parses it through
		/// Load_Speedometer_Update_File and, on success, marks it as the local file and mirrors it
		/// into commissioning step 1.
		/// </summary>
		private void button_load_speedometer_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			// The filter shows only .hex files; the dialog result is not checked, and a cancelled
			// dialog leaves FileName empty, which the next test treats as "nothing chosen".
			dialog.Filter = $"(.hex)|*.hex";
			dialog.ShowDialog();
			if (!(dialog.FileName != string.Empty))
			{
				return;
			}
			if (UserAction.Update.Software.Load_Speedometer_Update_File(dialog.FileName))
			{
				// A file inside the commissioning base path is shown on the commissioning page
				// relative to that base: with base D:\base\ the file D:\base\x\f.hex becomes
				// x\f.hex; any other file clears step 1 and turns its box white.
				if (!dialog.FileName.Contains(Utility.ProgrammConfig.Commissioning_Basepath))
				{
					Gui.Pages.Page_Commissioning.Set_TextBox_Text(1, string.Empty);
					Gui.Pages.Page_Commissioning.Set_TextBox_Color(1, Color.White);
					Utility.ProgrammConfig.Commissioning_Step_1_File = string.Empty;
				}
				else
				{
					Gui.Pages.Page_Commissioning.Set_TextBox_Text(1, dialog.FileName.Remove(0, Utility.ProgrammConfig.Commissioning_Basepath.Length));
					Gui.Pages.Page_Commissioning.Set_TextBox_Color(1, Color.LightGreen);
					Utility.ProgrammConfig.Commissioning_Step_1_File = dialog.FileName.Remove(0, Utility.ProgrammConfig.Commissioning_Basepath.Length);
				}
				string text = dialog.FileName;
				label_update_file_speedometer.Text = text;
				// From here on the speedometer update uses this file without a version check, and
				// the path is cached in AccessHistory.Catche for the log entries written during
				// the update.
				imageCheckBox_Speedometer._Local_File = true;
				AccessHistory.Catche.FileForUpdateSpeedometer = text;
				Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
				_localfile_Speedometer = true;
			}
			else
			{
				// A file the loader rejects empties the speedometer record list, so a later update
				// cannot flash stale data from an earlier file.
				IntelHexFormat.Records.Speedometer_SW = new List<IntelHexFormat.Record>();
				label_update_file_speedometer.Text = string.Empty;
				imageCheckBox_Speedometer._NotActive = true;
				Gui.Pages.Page_Commissioning.Set_TextBox_Text(1, string.Empty);
				Gui.Pages.Page_Commissioning.Set_TextBox_Color(1, Color.White);
				Utility.ProgrammConfig.Commissioning_Step_1_File = string.Empty;
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Wrong_file"));
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Speedometer_Loads_File);
			}
		}

		/// <summary>
		/// Flashes the speedometer: pushes the update and busy states, refreshes the VIN, stops if
		/// several telemetry modules are reported, optionally skips when up to date, then runs
		/// Update_Speedometer and shows the result.
		/// </summary>
		private async void button_update_speedometer_Click(object sender, EventArgs e)
		{
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Speedometer_Updates);
			label_speedometer.BackColor = Color.Yellow;
			imageCheckBox_Speedometer._Active = true;
			// Device_Busy is pushed on top of Speedometer_Updates; it is released before flashing
			// starts, while Speedometer_Updates is released only in Finish_Speedometer_Update.
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
			await AccessHistory.Log.RefreshVIN();
			// When the multiple telemetry module warning returns true, the update is abandoned and
			// both layout states are released without touching the device.
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				Finish_Speedometer_Update();
			}
			else
			{
				Devices.Common.Speedometer.Wake_Up();
				// The version comparison runs only when no local file was loaded; a local file is
				// always flashed as is.
				if (!_localfile_Speedometer)
				{
					try
					{
						// ECU A's communication with the speedometer is suspended for the version
						// read, with a token that cancels after 3000 ms, and resumed in the
						// finally block.
						await Devices.Common.ECU_A.Suspend_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_software_version"));
						// Task.Delay(...).Wait() blocks the calling thread for one second instead
						// of awaiting, so the page does not process input during these pauses.
						Task.Delay(1000).Wait();
						string device_speedometer_version = await UserAction.Update.Software.DeviceVersion_Speedometer();
						string file_speedometer_version = await UserAction.Update.Software.LatestFileVersion_Speedometer();
						Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_Speedometer_is_0"), string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_speedometer_version, device_speedometer_version)));
						Task.Delay(1000).Wait();
						// Only digits and dots of the device version are compared: a device reply
						// "V1.4.2" becomes "1.4.2" and is passed with the raw file version to
						// Should_Update; a false result means no update is needed.
						if (!UserAction.Update.Software.Should_Update(Version_Digits_Speedometer(device_speedometer_version), file_speedometer_version))
						{
							Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Doesnt_update_the_software_of_speedometer_It_is_up_to_date"));
							imageCheckBox_Speedometer._State = true;
							Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
							Finish_Speedometer_Update();
							// Returning from inside the try still runs the finally block, so
							// communication with the speedometer is resumed on the up-to-date path
							// as well.
							return;
						}
					}
					finally
					{
						await Devices.Common.ECU_A.Resume_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);
					}
				}
				// The busy state is released before the long flash routine so it can manage the
				// layout itself.
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				if (await UserAction.Update.Software.Update_Speedometer(false, null))
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Speedometer_file_successfully_uploaded"));
					imageCheckBox_Speedometer._State = true;
				}
				else
				{
					// ECU A is switched off after a failed upload only when the access log
					// reported no logging error.
					if (!AccessHistory.Log.Logging_Error)
					{
						Devices.Common.ECU_A.Switch_Off();
					}
					Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Error_uploading_the_file"));
					imageCheckBox_Speedometer._State = false;
				}
				Finish_Speedometer_Update();
			}
		}

		/// <summary>
		/// Reads the speedometer's bootloader version: clears the CAN receive FIFO, enters the
		/// bootloader, reads and shows the version, then sends Go to leave the bootloader.
		/// </summary>
		private async void button_speedometer_version_Click(object sender, EventArgs e)
		{
			Devices.Common.CAN_Channel.Clear_FIFO();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Speedometer_Version_Request);
			// Thread.Sleep blocks the UI thread for one second before the entry command, unlike
			// the awaited delays used by the other version handlers.
			Thread.Sleep(1000);
			// A new token source replaces the shared UserAction.Common field, so later speedometer
			// calls use this request's token.
			UserAction.Common.Speedometer_TokenSource = new CancellationTokenSource();
			if (await Devices.Common.Speedometer.Entry(UserAction.Common.Speedometer_TokenSource.Token))
			{
				Thread.Sleep(10);
				string text = await Devices.Common.Speedometer.Bootloader_Version(UserAction.Common.Speedometer_TokenSource.Token);
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Version_0"), text));
				Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("Version_0"), text));
				Thread.Sleep(10);
				Devices.Common.Speedometer.Go();
			}
			else
			{
				// If the entry command fails, no version is read and no Go is sent.
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Entry_command_failed"));
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Speedometer_Version_Request);
		}

		/// <summary>
		/// Forgets the loaded speedometer file: empties the records, clears the label and
		/// commissioning step 1, and drops the local-file flag so the next update checks versions
		/// again.
		/// </summary>
		private void button_clear_filename_speedometer_Click(object sender, EventArgs e)
		{
			IntelHexFormat.Records.Speedometer_SW = new List<IntelHexFormat.Record>();
			Set_Filename(Devices.Definitions.DeviceType.Speedometer, string.Empty);
			// Accept_Values is false only while commissioning step 1 is reset and is set back to
			// true right after.
			Utility.ProgrammConfig.Accept_Values = false;
			Gui.Pages.Page_Commissioning.Set_TextBox_Text(1, string.Empty);
			Gui.Pages.Page_Commissioning.Set_TextBox_Color(1, Color.White);
			Utility.ProgrammConfig.Accept_Values = true;
			_localfile_Speedometer = false;
			imageCheckBox_Speedometer._NotActive = true;
		}

		/// <summary>
		/// Reads the speedometer application software version while ECU A's communication with it
		/// is suspended, and shows it as ASCII text or a could-not-read message.
		/// </summary>
		private async void button_speedometer_sw_version_Click(object sender, EventArgs e)
		{
			try
			{
				Devices.Common.CAN_Channel.Clear_FIFO();
				Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Speedometer_Updates);
				await Task.Delay(1000);
				UserAction.Common.Speedometer_TokenSource = new CancellationTokenSource();
				await Devices.Common.ECU_A.Suspend_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);
				// Try_Read_Software_Version returns null when no version could be read, which
				// selects the could-not-read message below.
				byte[] speedometer_sw_version = await Devices.Common.Speedometer.Try_Read_Software_Version(UserAction.Common.Speedometer_TokenSource.Token);
				if (speedometer_sw_version != null)
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_Speedometer_is_0"), Encoding.ASCII.GetString(speedometer_sw_version)));
					Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("The_software_version_of_Speedometer_is_0"), Encoding.ASCII.GetString(speedometer_sw_version)));
				}
				else
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Could_not_read_the_software_version_of_Speedometer"));
					Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Could_not_read_the_software_version_of_Speedometer"));
				}
			}
			finally
			{
				// Resuming in the finally block keeps the speedometer communication restored even
				// if the read throws.
				await Devices.Common.ECU_A.Resume_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Speedometer_Updates);
		}

		/// <summary>
		/// Same flow as the speedometer load, for ECU A and commissioning step 2: parse with
		/// Load_ECU_A_Update_File, mirror a file under the commissioning base path, set the
		/// local-file flag.
		/// </summary>
		private void button_load_ecu_a_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = $"(.hex)|*.hex";
			dialog.ShowDialog();
			if (!(dialog.FileName != string.Empty))
			{
				return;
			}
			if (UserAction.Update.Software.Load_ECU_A_Update_File(dialog.FileName))
			{
				if (!dialog.FileName.Contains(Utility.ProgrammConfig.Commissioning_Basepath))
				{
					Gui.Pages.Page_Commissioning.Set_TextBox_Text(2, string.Empty);
					Gui.Pages.Page_Commissioning.Set_TextBox_Color(2, Color.White);
					Utility.ProgrammConfig.Commissioning_Step_2_File = string.Empty;
				}
				else
				{
					Gui.Pages.Page_Commissioning.Set_TextBox_Text(2, dialog.FileName.Remove(0, Utility.ProgrammConfig.Commissioning_Basepath.Length));
					Gui.Pages.Page_Commissioning.Set_TextBox_Color(2, Color.LightGreen);
					Utility.ProgrammConfig.Commissioning_Step_2_File = dialog.FileName.Remove(0, Utility.ProgrammConfig.Commissioning_Basepath.Length);
				}
				string text = dialog.FileName;
				label_update_file_ecu_a.Text = text;
				imageCheckBox_ECU_A._Local_File = true;
				AccessHistory.Catche.FileForUpdateECU_A = text;
				Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
				_localfile_ECU_A = true;
			}
			else
			{
				IntelHexFormat.Records.ECU_A_SW = new List<IntelHexFormat.Record>();
				label_update_file_ecu_a.Text = string.Empty;
				imageCheckBox_ECU_A._NotActive = true;
				Gui.Pages.Page_Commissioning.Set_TextBox_Text(2, string.Empty);
				Gui.Pages.Page_Commissioning.Set_TextBox_Color(2, Color.White);
				Utility.ProgrammConfig.Commissioning_Step_2_File = string.Empty;
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Wrong_file"));
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Loads_File);
			}
		}

		/// <summary>
		/// Flashes ECU A through UserAction.Update.Full.ECU_A; unlike the speedometer path there is
		/// no wake-up or suspended communication, and after success the new ECU A software version
		/// is written into the speedometer.
		/// </summary>
		private async void button_update_ecu_a_Click(object sender, EventArgs e)
		{
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Updates);
			label_ecu_a.BackColor = Color.Yellow;
			imageCheckBox_ECU_A._Active = true;
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
			await AccessHistory.Log.RefreshVIN();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				Finish_ECU_A_Update();
			}
			else
			{
				// Without a local file, the device version is compared to the latest file version
				// and the update stops early when Should_Update says it is current.
				if (!_localfile_ECU_A)
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_software_version"));
					Task.Delay(1000).Wait();
					string device_ecu_a_version = await UserAction.Update.Software.DeviceVersion_ECU_A();
					string file_ecu_a_version = await UserAction.Update.Software.LatestFileVersion_ECU_A();
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_ECU_A_is_0"), string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_ecu_a_version, device_ecu_a_version)));
					Task.Delay(1000).Wait();
					if (!UserAction.Update.Software.Should_Update(Version_Digits_ECU_A(device_ecu_a_version), file_ecu_a_version))
					{
						Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_A_It_is_up_to_date"));
						imageCheckBox_ECU_A._State = true;
						Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
						Finish_ECU_A_Update();
						return;
					}
				}
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				if (await UserAction.Update.Full.ECU_A(false))
				{
					// ECU_A_Updates is set again around writing the version to the speedometer,
					// which uses the shared ECU A token source, and released right after;
					// Finish_ECU_A_Update releases it once more.
					Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Updates);
					if (!await UserAction.Common.Write_Device_Software_Version_To_Speedometer(Devices.Common.ECU_A, UserAction.Common.ECU_A_TokenSource.Token))
					{
						// A failed version write only shows an error; the update itself still
						// counts as successful for the check box.
						Gui.Notify.MsgBox.Error(string.Format(Localization.Manager.GetText("Writing_0_software_version_in_speedometer_failed"), "ECU A"));
					}
					Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
					imageCheckBox_ECU_A._State = true;
				}
				else
				{
					imageCheckBox_ECU_A._State = false;
				}
				// ECU A is switched off after both success and failure, without the logging error
				// check used elsewhere.
				Devices.Common.ECU_A.Switch_Off();
				Finish_ECU_A_Update();
			}
		}

		/// <summary>
		/// Forgets the loaded ECU A file and resets commissioning step 2, with Accept_Values false
		/// only during the reset.
		/// </summary>
		private void button_clear_filename_ecu_a_Click(object sender, EventArgs e)
		{
			IntelHexFormat.Records.ECU_A_SW = new List<IntelHexFormat.Record>();
			Set_Filename(Devices.Definitions.DeviceType.ECU_A, string.Empty);
			Utility.ProgrammConfig.Accept_Values = false;
			Gui.Pages.Page_Commissioning.Set_TextBox_Text(2, string.Empty);
			Gui.Pages.Page_Commissioning.Set_TextBox_Color(2, Color.White);
			Utility.ProgrammConfig.Accept_Values = true;
			_localfile_ECU_A = false;
			imageCheckBox_ECU_A._NotActive = true;
		}

		/// <summary>
		/// Reads ECU A's bootloader version after entering the bootloader, and tells a bootloader
		/// updater version apart from a normal bootloader version.
		/// </summary>
		private async void button_ecu_a_version_Click(object sender, EventArgs e)
		{
			Devices.Common.CAN_Channel.Clear_FIFO();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Updates);
			await Task.Delay(1000);
			UserAction.Common.ECU_A_TokenSource = new CancellationTokenSource();
			if (await Devices.Common.ECU_A.Entry(UserAction.Common.ECU_A_TokenSource.Token))
			{
				await Task.Delay(1000);
				string version = await Devices.Common.ECU_A.Bootloader_Version(UserAction.Common.ECU_A_TokenSource.Token);
				// Go is sent only for a normal bootloader; when the bootloader updater answers,
				// the device is left where it is.
				if (Is_Bootloader_Updater_Version())
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_ECU_A_is_0"), version));
					Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_ECU_A_is_0"), version));
					await Task.Delay(10);
				}
				else
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Version_ECU_A_0"), version));
					Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("Bootloader_Version_ECU_A_0"), version));
					await Task.Delay(10);
					Devices.Common.ECU_A.Go();
				}

				// A version counts as a bootloader updater version when it splits on 'U' into
				// exactly two parts and the second part parses as System.Version: "B1.0U2.1" gives
				// "2.1" and yields true, "1.0" has no U and yields false, and "1.0U2" throws in
				// the parser, shows the error and yields false.
				bool Is_Bootloader_Updater_Version()
				{
					if (version != string.Empty)
					{
						string[] split = version.Split('U');
						if (split.Count() == 2)
						{
							try
							{
								new Version(split[1]);
								return true;
							}
							catch (Exception ex)
							{
								Gui.Notify.State.AddErrMessage(ex.Message);
							}
						}
					}
					return false;
				}
			}
			else
			{
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Command_failed"));
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
		}

		/// <summary>
		/// Reads the ECU A application software version and shows it as ASCII text, or a
		/// could-not-read message when the read returns null.
		/// </summary>
		private async void button_ecu_a_sw_version_Click(object sender, EventArgs e)
		{
			Devices.Common.CAN_Channel.Clear_FIFO();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Updates);
			await Task.Delay(1000);
			UserAction.Common.ECU_A_TokenSource = new CancellationTokenSource();
			byte[] ecu_A_Sw_Version = await Devices.Common.ECU_A.Read_Software_Version(UserAction.Common.ECU_A_TokenSource.Token);
			if (ecu_A_Sw_Version != null)
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_ECU_A_is_0"), Encoding.ASCII.GetString(ecu_A_Sw_Version)));
				Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("The_software_version_of_ECU_A_is_0"), Encoding.ASCII.GetString(ecu_A_Sw_Version)));
			}
			else
			{
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Could_not_read_the_software_version_of_ECU_A"));
				Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Could_not_read_the_software_version_of_ECU_A"));
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
		}

		/// <summary>
		/// Uploads the bootloader updater to ECU A: checks for multiple telemetry modules first,
		/// enters bootloader mode, downloads the updater stream from the remote files and uploads
		/// it.
		/// </summary>
		private async void button_ecu_a_update_bl_updater_Click(object sender, EventArgs e)
		{
			await AccessHistory.Log.RefreshVIN();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				return;
			}
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Updates);
			UserAction.Common.ECU_A_TokenSource = new CancellationTokenSource();
			// Device_Entry(true) runs before the download; its result is not checked here.
			await UserAction.Common.Device_Entry(true);
			string filename = Localization.Manager.GetText("ECU_A_Bootloader_Updater_file");
			Stream bootloader_updater_stream = await Remote.Files.GetFileStream_BL_Updater(Devices.Definitions.DeviceType.ECU_A);
			if (await UserAction.Update.Bootloader.Upload_File_ECU_A(filename, bootloader_updater_stream))
			{
				// After a successful upload the updater is started with Go and, after a blocking
				// 5000 ms wait, the bootloader version is read to show which updater version is
				// now running.
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader_Updater"));
				await Task.Delay(500);
				Devices.Common.ECU_A.Go();
				Gui.Notify.State.SetProgress(0, 100);
				Task.Delay(5000).Wait();
				string text = await Devices.Common.ECU_A.Bootloader_Version(UserAction.Common.ECU_A_TokenSource.Token);
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_is_0"), text));
				Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Finished"));
			}
			else if (!AccessHistory.Log.Logging_Error)
			{
				Devices.Common.ECU_A.Switch_Off();
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
		}

		/// <summary>
		/// Same flow as the ECU A load, for ECU B and commissioning step 3.
		/// </summary>
		private void button_load_ecu_b_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = $"(.hex)|*.hex";
			dialog.ShowDialog();
			if (!(dialog.FileName != string.Empty))
			{
				return;
			}
			if (UserAction.Update.Software.Load_ECU_B_Update_File(dialog.FileName))
			{
				if (!dialog.FileName.Contains(Utility.ProgrammConfig.Commissioning_Basepath))
				{
					Gui.Pages.Page_Commissioning.Set_TextBox_Text(3, string.Empty);
					Gui.Pages.Page_Commissioning.Set_TextBox_Color(3, Color.White);
					Utility.ProgrammConfig.Commissioning_Step_3_File = string.Empty;
				}
				else
				{
					Gui.Pages.Page_Commissioning.Set_TextBox_Text(3, dialog.FileName.Remove(0, Utility.ProgrammConfig.Commissioning_Basepath.Length));
					Gui.Pages.Page_Commissioning.Set_TextBox_Color(3, Color.LightGreen);
					Utility.ProgrammConfig.Commissioning_Step_3_File = dialog.FileName.Remove(0, Utility.ProgrammConfig.Commissioning_Basepath.Length);
				}
				string text = dialog.FileName;
				label_update_file_ecu_b.Text = text;
				imageCheckBox_ECU_B._Local_File = true;
				AccessHistory.Catche.FileForUpdateECU_B = text;
				Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
				_localfile_ECU_B = true;
			}
			else
			{
				IntelHexFormat.Records.ECU_B_SW = new List<IntelHexFormat.Record>();
				label_update_file_ecu_b.Text = string.Empty;
				imageCheckBox_ECU_B._NotActive = true;
				Gui.Pages.Page_Commissioning.Set_TextBox_Text(3, string.Empty);
				Gui.Pages.Page_Commissioning.Set_TextBox_Color(3, Color.White);
				Utility.ProgrammConfig.Commissioning_Step_3_File = string.Empty;
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Wrong_file"));
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Loads_File);
			}
		}

		/// <summary>
		/// Flashes ECU B like ECU A but wakes ECU B first; on early exits it calls
		/// Finish_ECU_B_Update before releasing Device_Busy.
		/// </summary>
		private async void button_update_ecu_b_Click(object sender, EventArgs e)
		{
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_B_Updates);
			label_ecu_b.BackColor = Color.Yellow;
			imageCheckBox_ECU_B._Active = true;
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
			await AccessHistory.Log.RefreshVIN();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				Finish_ECU_B_Update();
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				return;
			}
			Devices.Common.ECU_B.Wake_Up();
			if (!_localfile_ECU_B)
			{
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_software_version"));
				Task.Delay(1000).Wait();
				string device_ecu_b_version = await UserAction.Update.Software.DeviceVersion_ECU_B();
				string file_ecu_b_version = await UserAction.Update.Software.LatestFileVersion_ECU_B();
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_ECU_B_is_0"), string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_ecu_b_version, device_ecu_b_version)));
				Task.Delay(1000).Wait();
				if (!UserAction.Update.Software.Should_Update(Version_Digits_ECU_B(device_ecu_b_version), file_ecu_b_version))
				{
					Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Doesnt_update_the_software_of_ECU_B_It_is_up_to_date"));
					imageCheckBox_ECU_B._State = true;
					Finish_ECU_B_Update();
					Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
					return;
				}
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
			if (await UserAction.Update.Full.ECU_B(false))
			{
				Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_B_Updates);
				if (!await UserAction.Common.Write_Device_Software_Version_To_Speedometer(Devices.Common.ECU_B, UserAction.Common.ECU_B_TokenSource.Token))
				{
					Gui.Notify.MsgBox.Error(string.Format(Localization.Manager.GetText("Writing_0_software_version_in_speedometer_failed"), "ECU B"));
				}
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Updates);
				imageCheckBox_ECU_B._State = true;
			}
			else
			{
				imageCheckBox_ECU_B._State = false;
			}
			Devices.Common.ECU_A.Switch_Off();
			Finish_ECU_B_Update();
		}

		private void button_clear_filename_ecu_b_Click(object sender, EventArgs e)
		{
			IntelHexFormat.Records.ECU_B_SW = new List<IntelHexFormat.Record>();
			Set_Filename(Devices.Definitions.DeviceType.ECU_B, string.Empty);
			Utility.ProgrammConfig.Accept_Values = false;
			Gui.Pages.Page_Commissioning.Set_TextBox_Text(3, string.Empty);
			Gui.Pages.Page_Commissioning.Set_TextBox_Color(3, Color.White);
			Utility.ProgrammConfig.Accept_Values = true;
			_localfile_ECU_B = false;
			imageCheckBox_ECU_B._NotActive = true;
		}

		/// <summary>
		/// Same bootloader version query as for ECU A, against ECU B with the ECU B token source
		/// and texts.
		/// </summary>
		private async void button_ecu_b_version_Click(object sender, EventArgs e)
		{
			Devices.Common.CAN_Channel.Clear_FIFO();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_B_Updates);
			await Task.Delay(1000);
			UserAction.Common.ECU_B_TokenSource = new CancellationTokenSource();
			if (await Devices.Common.ECU_B.Entry(UserAction.Common.ECU_B_TokenSource.Token))
			{
				await Task.Delay(1000);
				string version = await Devices.Common.ECU_B.Bootloader_Version(UserAction.Common.ECU_B_TokenSource.Token);
				if (Is_Bootloader_Updater_Version())
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_ECU_B_is_0"), version));
					Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_ECU_B_is_0"), version));
					await Task.Delay(10);
				}
				else
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Version_ECU_B_0"), version));
					Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("Bootloader_Version_ECU_B_0"), version));
					await Task.Delay(10);
					Devices.Common.ECU_B.Go();
				}

				bool Is_Bootloader_Updater_Version()
				{
					if (version != string.Empty)
					{
						string[] split = version.Split('U');
						if (split.Count() == 2)
						{
							try
							{
								new Version(split[1]);
								return true;
							}
							catch (Exception ex)
							{
								Gui.Notify.State.AddErrMessage(ex.Message);
							}
						}
					}
					return false;
				}
			}
			else
			{
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Command_failed"));
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Updates);
		}

		/// <summary>
		/// Reads the ECU B application software version and shows it as ASCII text, or a
		/// could-not-read message when the read returns null.
		/// </summary>
		private async void button_ecu_b_sw_version_Click(object sender, EventArgs e)
		{
			Devices.Common.CAN_Channel.Clear_FIFO();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_B_Updates);
			await Task.Delay(1000);
			UserAction.Common.ECU_B_TokenSource = new CancellationTokenSource();
			byte[] ecu_B_Sw_Version = await Devices.Common.ECU_B.Read_Software_Version(UserAction.Common.ECU_B_TokenSource.Token);
			if (ecu_B_Sw_Version != null)
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_ECU_B_is_0"), Encoding.ASCII.GetString(ecu_B_Sw_Version)));
				Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("The_software_version_of_ECU_B_is_0"), Encoding.ASCII.GetString(ecu_B_Sw_Version)));
			}
			else
			{
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Could_not_read_the_software_version_of_ECU_B"));
				Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Could_not_read_the_software_version_of_ECU_B"));
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Updates);
		}

		/// <summary>
		/// Same bootloader updater upload as for ECU A, using the ECU B updater stream and the ECU
		/// B token source.
		/// </summary>
		private async void button_ecu_b_update_bl_updater_Click(object sender, EventArgs e)
		{
			await AccessHistory.Log.RefreshVIN();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				return;
			}
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_B_Updates);
			UserAction.Common.ECU_B_TokenSource = new CancellationTokenSource();
			await UserAction.Common.Device_Entry(true);
			string filename = Localization.Manager.GetText("ECU_B_Bootloader_Updater_file");
			Stream bootloader_updater_stream = await Remote.Files.GetFileStream_BL_Updater(Devices.Definitions.DeviceType.ECU_B);
			if (await UserAction.Update.Bootloader.Upload_File_ECU_B(filename, bootloader_updater_stream))
			{
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader_Updater"));
				await Task.Delay(500);
				Devices.Common.ECU_B.Go();
				Gui.Notify.State.SetProgress(0, 100);
				Task.Delay(5000).Wait();
				string text = await Devices.Common.ECU_B.Bootloader_Version(UserAction.Common.ECU_B_TokenSource.Token);
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_is_0"), text));
				Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Finished"));
			}
			else if (!AccessHistory.Log.Logging_Error)
			{
				Devices.Common.ECU_A.Switch_Off();
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Updates);
		}

		/// <summary>
		/// Loads a telemetry module hex file directly through IntelHexFormat.Parser; the
		/// lower-cased full path must contain "tm_", otherwise the file is rejected without
		/// parsing.
		/// </summary>
		private void button_load_tel_mod_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = $"(.hex)|*.hex";
			dialog.ShowDialog();
			if (dialog.FileName != string.Empty)
			{
				if (dialog.FileName.ToLower().Contains("tm_"))
				{
					try
					{
						// Tel_Mod_Loads_File is held while parsing and released on success here or
						// on failure at the end.
						Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Tel_Mod_Loads_File);
						IntelHexFormat.Records.Tel_Mod_SW = IntelHexFormat.Parser.Parse(dialog.FileName);
						// A parse result that is null or has no records is treated like a wrong
						// file.
						if (IntelHexFormat.Records.Tel_Mod_SW != null && IntelHexFormat.Records.Tel_Mod_SW.Count > 0)
						{
							Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Tel_Mod_Loads_File);
							label_update_file_tel_mod.Text = dialog.FileName;
							imageCheckBox_Tel_Mod._Local_File = true;
							AccessHistory.Catche.FileForUpdateTM = dialog.FileName;
							Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
							_localfile_Tel_Mod = true;
							return;
						}
					}
					catch (Exception ex)
					{
						// A parser exception shows its message and then falls through to the
						// wrong-file branch, so the user sees two error boxes.
						Gui.Notify.MsgBox.Error(ex.Message);
					}
				}
				IntelHexFormat.Records.Tel_Mod_SW = new List<IntelHexFormat.Record>();
				label_update_file_tel_mod.Text = string.Empty;
				imageCheckBox_Tel_Mod._NotActive = true;
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Wrong_file"));
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Tel_Mod_Loads_File);
			}
		}

		/// <summary>
		/// Flashes the telemetry module with UserAction.Update.Full.Tel_Mod; it refreshes the accu
		/// serial number for the log instead of the VIN.
		/// </summary>
		private async void button_update_tel_mod_Click(object sender, EventArgs e)
		{
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Tel_Mod_Updates);
			label_tel_mod.BackColor = Color.Yellow;
			imageCheckBox_Tel_Mod._Active = true;
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
			await AccessHistory.Log.RefreshAccuSNR();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				Finish_Tel_Mod_Update();
			}
			else
			{
				if (!_localfile_Tel_Mod)
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_software_version"));
					Task.Delay(1000).Wait();
					string device_tel_mod_version = await UserAction.Update.Software.DeviceVersion_Tel_Mod();
					string file_tel_mod_version = await UserAction.Update.Software.LatestFileVersion_Tel_Mod();
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_telemetrie_module_is_0"), string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_tel_mod_version, device_tel_mod_version)));
					Task.Delay(1000).Wait();
					if (!UserAction.Update.Software.Should_Update(Version_Digits_Tel_Mod(device_tel_mod_version), file_tel_mod_version))
					{
						Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Doesnt_update_the_software_of_telemetrie_module_It_is_up_to_date"));
						imageCheckBox_Tel_Mod._State = true;
						Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
						Finish_Tel_Mod_Update();
						return;
					}
				}
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				if (await UserAction.Update.Full.Tel_Mod(false))
				{
					imageCheckBox_Tel_Mod._State = true;
				}
				else
				{
					// On failure ECU A is switched off unless the access log reported a logging
					// error.
					if (!AccessHistory.Log.Logging_Error)
					{
						Devices.Common.ECU_A.Switch_Off();
					}
					imageCheckBox_Tel_Mod._State = false;
				}
				Finish_Tel_Mod_Update();
			}
		}

		/// <summary>
		/// Parses a telemetry module hex stream into the shared records, holding Tel_Mod_Loads_File
		/// meanwhile; returns true only for a non-empty result and reports parser exceptions in a
		/// message box.
		/// </summary>
		private bool Load_Tel_Mod_Update_Stream(Stream stream)
		{
			if (stream != null)
			{
				try
				{
					Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Tel_Mod_Loads_File);
					IntelHexFormat.Records.Tel_Mod_SW = IntelHexFormat.Parser.Parse(stream);
					if (IntelHexFormat.Records.Tel_Mod_SW != null && IntelHexFormat.Records.Tel_Mod_SW.Count > 0)
					{
						Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Tel_Mod_Loads_File);
						return true;
					}
				}
				catch (Exception ex)
				{
					Gui.Notify.MsgBox.Error(ex.Message);
				}
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Tel_Mod_Loads_File);
			return false;
		}

		/// <summary>
		/// Forgets the loaded telemetry module file; there is no commissioning step for this
		/// device.
		/// </summary>
		private void button_clear_filename_tel_mod_Click(object sender, EventArgs e)
		{
			IntelHexFormat.Records.Tel_Mod_SW = new List<IntelHexFormat.Record>();
			Set_Filename(Devices.Definitions.DeviceType.TM, string.Empty);
			_localfile_Tel_Mod = false;
			imageCheckBox_Tel_Mod._NotActive = true;
		}

		/// <summary>
		/// Enters bootloader mode through UserAction.Common.Device_Entry with six true flags, reads
		/// the telemetry module bootloader version and shows it.
		/// </summary>
		private async void button_tel_mod_version_Click(object sender, EventArgs e)
		{
			Devices.Common.CAN_Channel.Clear_FIFO();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Tel_Mod_Updates);
			await Task.Delay(1000);
			UserAction.Common.Tel_Mod_TokenSource = new CancellationTokenSource();
			if (await UserAction.Common.Device_Entry(true, true, true, true, true, true))
			{
				await Task.Delay(1000);
				string version = await Devices.Common.Tel_Mod.Bootloader_Version(UserAction.Common.Tel_Mod_TokenSource.Token);
				// Both branches show the same text; they differ only in that Go is sent when the
				// version is not a bootloader updater version.
				if (Is_Bootloader_Updater_Version())
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Version_Telemetrie_Module_0"), version));
					Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("Bootloader_Version_Telemetrie_Module_0"), version));
					await Task.Delay(10);
				}
				else
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Version_Telemetrie_Module_0"), version));
					Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("Bootloader_Version_Telemetrie_Module_0"), version));
					await Task.Delay(10);
					Devices.Common.Tel_Mod.Go();
				}

				// Same 'U' split and System.Version test as the ECU A helper.
				bool Is_Bootloader_Updater_Version()
				{
					if (version != string.Empty)
					{
						string[] split = version.Split('U');
						if (split.Count() == 2)
						{
							try
							{
								new Version(split[1]);
								return true;
							}
							catch (Exception ex)
							{
								Gui.Notify.State.AddErrMessage(ex.Message);
							}
						}
					}
					return false;
				}
			}
			else
			{
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Command_failed"));
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Tel_Mod_Updates);
		}

		/// <summary>
		/// Uploads the telemetry module bootloader updater after a successful Device_Entry and
		/// starts it through Device_Go(true); the token source is created only once entry
		/// succeeded.
		/// </summary>
		private async void button_tm_update_bl_updater_Click(object sender, EventArgs e)
		{
			await AccessHistory.Log.RefreshVIN();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				return;
			}
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Tel_Mod_Updates);
			label_tel_mod.BackColor = Color.Yellow;
			if (await UserAction.Common.Device_Entry(true, true, true, true, true, true))
			{
				UserAction.Common.Tel_Mod_TokenSource = new CancellationTokenSource();
				string filename = Localization.Manager.GetText("Telemetrie_Module_Bootloader_Updater_File");
				Stream bootloader_updater_stream = await Remote.Files.GetFileStream_BL_Updater(Devices.Definitions.DeviceType.TM);
				if (await UserAction.Update.Bootloader.Upload_File_Tel_Mod(filename, bootloader_updater_stream))
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_the_Bootloader_Updater"));
					await Task.Delay(500);
					await UserAction.Common.Device_Go(true);
				}
				else
				{
					if (!AccessHistory.Log.Logging_Error)
					{
						Devices.Common.ECU_A.Switch_Off();
					}
					Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_uploading_the_bootloader_updater_file"));
				}
			}
			else
			{
				// Failing to reach bootloader mode skips the download and upload entirely.
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Telemetrie_Module_can_not_change_to_the_bootloader_mode"));
			}
			// Cleanup runs on every path past the telemetry module check: label colour, layout
			// state, status text and progress bar are reset.
			label_tel_mod.BackColor = Color.White;
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Tel_Mod_Updates);
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Reads the telemetry module application software version; the status line uses a fixed
		/// English text, while the message box looks the same sentence up as a localization key.
		/// </summary>
		private async void button_tel_mod_sw_version_Click(object sender, EventArgs e)
		{
			Devices.Common.CAN_Channel.Clear_FIFO();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Tel_Mod_Updates);
			await Task.Delay(1000);
			UserAction.Common.Tel_Mod_TokenSource = new CancellationTokenSource();
			byte[] tel_Mod_Sw_Version = await Devices.Common.Tel_Mod.Read_Software_Version(UserAction.Common.Tel_Mod_TokenSource.Token);
			if (tel_Mod_Sw_Version != null)
			{
				Gui.Notify.State.AddMessage(string.Format("The software version of telemetry module is {0}.", Encoding.ASCII.GetString(tel_Mod_Sw_Version)));
				Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("The software version of telemetry module is {0}."), Encoding.ASCII.GetString(tel_Mod_Sw_Version)));
			}
			else
			{
				Gui.Notify.State.AddMessage("Could not read the software version of telemetry module.");
				Gui.Notify.MsgBox.Info("Could not read the software version of telemetry module.");
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Tel_Mod_Updates);
		}

		/// <summary>
		/// Loads a top case hex file through Load_TopCase_Update_File and marks it as the local
		/// file; rejected files empty the top case records.
		/// </summary>
		private void button_load_topcase_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = $"(.hex)|*.hex";
			dialog.ShowDialog();
			if (dialog.FileName != string.Empty)
			{
				if (UserAction.Update.Software.Load_TopCase_Update_File(dialog.FileName))
				{
					string result = dialog.FileName;
					label_update_file_topcase.Text = result;
					imageCheckBox_TopCase._Local_File = true;
					AccessHistory.Catche.FileForUpdateTopCase = result;
					Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
					_localfile_TopCase = true;
				}
				else
				{
					IntelHexFormat.Records.TopCase_SW = new List<IntelHexFormat.Record>();
					label_update_file_topcase.Text = string.Empty;
					imageCheckBox_TopCase._NotActive = true;
					Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Wrong_file"));
					Gui.Layout_Mgr.Current.Release(Gui.LayoutState.TopCase_Loads_File);
				}
			}
		}

		/// <summary>
		/// Flashes the top case: optional version check, download of the latest file when no
		/// records are loaded, bootloader entry, a required "started" log entry, the upload, then
		/// Device_Go and a success or error log entry.
		/// </summary>
		private async void button_update_topcase_Click(object sender, EventArgs e)
		{
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.TopCase_Updates);
			label_topcase.BackColor = Color.Yellow;
			imageCheckBox_TopCase._Active = true;
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
			await AccessHistory.Log.RefreshVIN();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				Finish_TopCase_Update();
				return;
			}
			if (!_localfile_TopCase)
			{
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_software_version"));
				Task.Delay(1000).Wait();
				string device_topCase_version = await UserAction.Update.Software.DeviceVersion_TopCase();
				string file_topCase_version = await UserAction.Update.Software.LatestFileVersion_TopCase();
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_TopCase_is_0"), string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_topCase_version, device_topCase_version)));
				Task.Delay(1000).Wait();
				if (!UserAction.Update.Software.Should_Update(Version_Digits_TopCase(device_topCase_version), file_topCase_version))
				{
					Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Doesnt_update_the_software_of_TopCase_It_is_up_to_date"));
					imageCheckBox_TopCase._State = true;
					Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
					Finish_TopCase_Update();
					return;
				}
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
			try
			{
				// Records are downloaded only when none are loaded, so a local file or an earlier
				// download is reused.
				if (IntelHexFormat.Records.TopCase_SW == null || IntelHexFormat.Records.TopCase_SW.Count == 0)
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("TopCase_file_download_started"));
					Stream stream = await Remote.Files.GetFileStream(Devices.Definitions.DeviceType.TopCase);
					// A null stream or a stream the loader rejects leaves the records empty, which
					// the check after the try turns into the invalid-file path.
					if (stream != null && UserAction.Update.Software.Load_File_Stream_TopCase(stream))
					{
						label_update_file_topcase.Text = Remote.Files.Last_Downloaded;
						AccessHistory.Catche.FileForUpdateTopCase = Remote.Files.Last_Downloaded;
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("TopCase_file_loaded"));
					}
				}
			}
			catch (Exception ex)
			{
				Gui.Notify.MsgBox.Error(ex.Message);
				Finish_TopCase_Update();
				imageCheckBox_TopCase._State = false;
				return;
			}
			Gui.Notify.State.SetProgress(0, 100);
			if (IntelHexFormat.Records.TopCase_SW != null && IntelHexFormat.Records.TopCase_SW.Count > 0)
			{
				Devices.Common.CAN_Channel.Clear_FIFO();
				// The CAN FIFO is cleared first so stale frames are not read as answers to the
				// entry command.
				if (await UserAction.Common.Device_Entry(false))
				{
					// The update proceeds only if the "started" entry could be written to the
					// access history; otherwise it is cancelled before any flashing.
					if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.TopCase, new AccessHistory.TaskInfo.File
					{
						Filename = AccessHistory.Catche.FileForUpdateTopCase
					}, new AccessHistory.State.Started()))
					{
						Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
						Finish_TopCase_Update();
						imageCheckBox_TopCase._State = false;
						return;
					}
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_upload_von_Top_Case"));
					if (await UserAction.Update.Software.Update_TopCase())
					{
						// After a successful upload the devices are sent Go before the success
						// entry is logged.
						await UserAction.Common.Device_Go(false);
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.TopCase, new AccessHistory.TaskInfo.File
						{
							Filename = AccessHistory.Catche.FileForUpdateTopCase
						}, new AccessHistory.State.Successful());
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("TopCase_file_successfully_uploaded"));
						imageCheckBox_TopCase._State = true;
					}
					else
					{
						// A failed upload is logged with the fixed text "Entry command failed."
						// and ECU A is switched off unless the access log reported a logging
						// error.
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.TopCase, new AccessHistory.TaskInfo.File
						{
							Filename = AccessHistory.Catche.FileForUpdateTopCase
						}, new AccessHistory.State.Error("Entry command failed."));
						if (!AccessHistory.Log.Logging_Error)
						{
							Devices.Common.ECU_A.Switch_Off();
						}
						imageCheckBox_TopCase._State = false;
					}
					Finish_TopCase_Update();
				}
				else
				{
					Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Entry_command_failed"));
					Finish_TopCase_Update();
					imageCheckBox_TopCase._State = false;
				}
			}
			else
			{
				// Reached when neither a local nor a downloaded file produced records; the attempt
				// is logged as an invalid file and the user is asked to choose one.
				await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.TopCase, new AccessHistory.TaskInfo.File
				{
					Filename = AccessHistory.Catche.FileForUpdateTopCase
				}, new AccessHistory.State.Error("Invalid file."));
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Please_select_a_valid_hex_file_forTopCase_first"));
				Finish_TopCase_Update();
				imageCheckBox_TopCase._State = false;
			}
		}

		/// <summary>
		/// Forgets the loaded top case file so the next update checks versions and downloads again.
		/// </summary>
		private void button_clear_filename_topcase_Click(object sender, EventArgs e)
		{
			IntelHexFormat.Records.TopCase_SW = new List<IntelHexFormat.Record>();
			Set_Filename(Devices.Definitions.DeviceType.TopCase, string.Empty);
			_localfile_TopCase = false;
			imageCheckBox_TopCase._NotActive = true;
		}

		/// <summary>
		/// Loads an accu hex file directly; the path must contain "SW" with that exact casing,
		/// otherwise it is rejected without parsing.
		/// </summary>
		private void button_load_akku_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = $"(.hex)|*.hex";
			dialog.ShowDialog();
			if (dialog.FileName != string.Empty)
			{
				if (dialog.FileName.Contains("SW"))
				{
					try
					{
						Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Accu_Loads_File);
						IntelHexFormat.Records.Accu_SW = IntelHexFormat.Parser.Parse(dialog.FileName);
						if (IntelHexFormat.Records.Accu_SW != null && IntelHexFormat.Records.Accu_SW.Count > 0)
						{
							Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Loads_File);
							label_update_file_accu.Text = dialog.FileName;
							imageCheckBox_Accu._Local_File = true;
							AccessHistory.Catche.FileForUpdateAkku = dialog.FileName;
							Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
							_localfile_Accu = true;
							return;
						}
					}
					catch (Exception ex)
					{
						Gui.Notify.MsgBox.Error(ex.Message);
					}
				}
				IntelHexFormat.Records.Accu_SW = new List<IntelHexFormat.Record>();
				label_update_file_accu.Text = string.Empty;
				imageCheckBox_Accu._NotActive = true;
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Wrong_file"));
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Loads_File);
			}
		}

		/// <summary>
		/// Flashes the accu with UserAction.Update.Software.Update_Accu after the optional version
		/// check; the accu serial number, not the VIN, is refreshed for logging.
		/// </summary>
		private async void button_update_akku_Click(object sender, EventArgs e)
		{
			label_accu.BackColor = Color.Yellow;
			imageCheckBox_Accu._Active = true;
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Accu_Updates);
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
			await AccessHistory.Log.RefreshAccuSNR();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				Finish_Accu_Update();
			}
			else
			{
				if (!_localfile_Accu)
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_software_version"));
					Task.Delay(1000).Wait();
					string device_accu_version = await UserAction.Update.Software.DeviceVersion_Accu();
					string file_accu_version = await UserAction.Update.Software.LatestFileVersion_Accu();
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_Accu_is_0"), string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_accu_version, device_accu_version)));
					Task.Delay(1000).Wait();
					if (!UserAction.Update.Software.Should_Update(Version_Digits_Accu(device_accu_version), file_accu_version))
					{
						Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Doesnt_update_the_software_of_accu_It_is_up_to_date"));
						imageCheckBox_Accu._State = true;
						Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
						Finish_Accu_Update();
						return;
					}
				}
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				if (await UserAction.Update.Software.Update_Accu())
				{
					imageCheckBox_Accu._State = true;
				}
				else
				{
					if (!AccessHistory.Log.Logging_Error)
					{
						Devices.Common.ECU_A.Switch_Off();
					}
					imageCheckBox_Accu._State = false;
				}
				Finish_Accu_Update();
			}
		}

		/// <summary>
		/// Forgets the loaded accu file.
		/// </summary>
		private void button_clear_filename_accu_Click(object sender, EventArgs e)
		{
			IntelHexFormat.Records.Accu_SW = new List<IntelHexFormat.Record>();
			Set_Filename(Devices.Definitions.DeviceType.Akku, string.Empty);
			_localfile_Accu = false;
			imageCheckBox_Accu._NotActive = true;
		}

		/// <summary>
		/// Sends the accu transport mode command with a fresh shared accu token and reports only
		/// whether it was sent; no layout state is set.
		/// </summary>
		private async void button_transportmode_akku_Click(object sender, EventArgs e)
		{
			UserAction.Common.Accu_TokenSource = new CancellationTokenSource();
			CancellationToken cancel_token = UserAction.Common.Accu_TokenSource.Token;
			if (await Devices.Common.Accu.Transport_Mode(cancel_token))
			{
				Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Command_send"));
			}
			else
			{
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Command_failed"));
			}
		}

		/// <summary>
		/// Reads the accu parameter area: switches the accu to bootloader mode, reads one flash
		/// site at a fixed address with retries, starts the application again and shows the bytes
		/// in a frmLargeData window.
		/// </summary>
		private async void button_read_parameter_file_akku_Click(object sender, EventArgs e)
		{
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				return;
			}
			UserAction.Common.Accu_TokenSource = new CancellationTokenSource();
			CancellationToken cancel_token = UserAction.Common.Accu_TokenSource.Token;
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Accu_Updates);
			// Bootloader_Mode is called with the shared accu token and the argument 30000; if it
			// fails, nothing is read.
			if (await Devices.Common.Accu.Bootloader_Mode(cancel_token, 30000L))
			{
				byte[] parameter_data = new byte[0];
				// Start address of the parameter area; count is the number of flash sites read
				// from it.
				uint address = 134443008u;
				uint count = 1u;
				// The site size is taken from the device and copied into
				// Devices.Accu.Flash.Site_Size before reading, so every site address and length
				// below uses the device's value.
				Devices.Accu.Flash.Site_Size = Devices.Common.Accu.Flashsitesize;
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Got_info_the_flash_site_size_is_0"), Devices.Accu.Flash.Site_Size));
				uint site_size = Devices.Accu.Flash.Site_Size;
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_Read"));
				// Site n is read from address + n * site_size; with a site size of 2048, site 3
				// starts 6144 bytes after address.
				for (uint site = 0u; site < count; site++)
				{
					bool repeat = true;
					int trials = 0;
					byte read_delay = 1;
					// The read buffer is reset before each site so data from the previous site is
					// not reused.
					Devices.Accu.ReadSiteBuffer.Init();
					while (repeat)
					{
						byte[] read_bytes = await Devices.Common.Accu.Read_FlashSite(new Devices.Accu.FlashSite
						{
							Address = address + site * site_size,
							Data = new byte[site_size]
						}, cancel_token, read_delay);
						if (read_bytes != null)
						{
							// Only a read of exactly site_size bytes is accepted and appended; a
							// read of any other length leaves repeat true, so the same site is
							// read again.
							if (read_bytes.Count() == site_size)
							{
								repeat = false;
								parameter_data = parameter_data.Concat(read_bytes).ToArray();
							}
							else
							{
								Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Wrong_site_length_0_Site_will_be_ignored"), site_size));
							}
						}
						else
						{
							Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Wrong_site_length_or_null"));
							repeat = true;
						}
						// Cancellation of the shared accu token is checked after every read; a
						// cancel releases the layout state, resets the status and ends the
						// handler.
						try
						{
							cancel_token.ThrowIfCancellationRequested();
						}
						catch
						{
							Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Action_canceled"));
							Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Updates);
							Gui.Notify.State.SetProgress(0, 100);
							Gui.Notify.State.AddMessage(string.Empty);
							return;
						}
						// The trial count is checked after every read; once it has reached 10 the
						// read is aborted with an error.
						if (trials >= 10)
						{
							Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Read_Sites_canceled_after_several_tries"));
							Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Updates);
							Gui.Notify.State.SetProgress(0, 100);
							Gui.Notify.State.AddMessage(string.Empty);
							return;
						}
						// Each further read waits longer: after the first retry the read delay is
						// 5, after the second 10, after the fourth 20, rising by 5 per retry.
						trials++;
						Devices.Common.CAN_Channel.Clear_FIFO();
						int factor = trials * 5;
						if (factor > 100)
						{
							factor = 100;
						}
						read_delay = (byte)factor;
					}
					// Progress is reported as sites done out of count, for example 1 of 1 here.
					Gui.Notify.State.SetProgress((int)(site + 1), (int)count);
				}
				// The application is restarted even though the data is shown regardless; a failed
				// start only adds an error message.
				if (!await Devices.Common.Accu.Start_Application(cancel_token))
				{
					Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Start_of_the_application_failed"));
				}
				// The collected bytes are shown modally together with their start address, so the
				// window can label offsets from that address.
				new frmLargeData
				{
					Data = parameter_data,
					DataAddress = address,
					TopMost = true
				}.ShowDialog();
			}
			else
			{
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Change_into_bootloader_mode_failed"));
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Updates);
			Gui.Notify.State.SetProgress(0, 100);
			Gui.Notify.State.AddMessage(string.Empty);
		}

		/// <summary>
		/// Reads the accu logbook the same way as the parameter area, but over 17 consecutive flash
		/// sites, so the data holds 17 * site_size bytes, for example 34816 bytes with a site size
		/// of 2048.
		/// </summary>
		private async void button_read_logbook_akku_Click(object sender, EventArgs e)
		{
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				return;
			}
			UserAction.Common.Accu_TokenSource = new CancellationTokenSource();
			CancellationToken cancel_token = UserAction.Common.Accu_TokenSource.Token;
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Accu_Updates);
			if (await Devices.Common.Accu.Bootloader_Mode(cancel_token, 30000L))
			{
				byte[] logbook_data = new byte[0];
				uint address = 134445056u;
				uint count = 17u;
				Devices.Accu.Flash.Site_Size = Devices.Common.Accu.Flashsitesize;
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Got_info_the_flash_site_size_is_0"), Devices.Accu.Flash.Site_Size));
				uint site_size = Devices.Accu.Flash.Site_Size;
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_Read"));
				for (uint site = 0u; site < count; site++)
				{
					bool repeat = true;
					int trials = 0;
					byte read_delay = 1;
					Devices.Accu.ReadSiteBuffer.Init();
					while (repeat)
					{
						byte[] read_bytes = await Devices.Common.Accu.Read_FlashSite(new Devices.Accu.FlashSite
						{
							Address = address + site * site_size,
							Data = new byte[site_size]
						}, cancel_token, read_delay);
						if (read_bytes != null)
						{
							if (read_bytes.Count() == site_size)
							{
								repeat = false;
								logbook_data = logbook_data.Concat(read_bytes).ToArray();
							}
							else
							{
								Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Wrong_site_length_0_Site_will_be_ignored"), site_size));
							}
						}
						else
						{
							Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Wrong_site_length_or_null"));
							repeat = true;
						}
						try
						{
							cancel_token.ThrowIfCancellationRequested();
						}
						catch
						{
							Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Action_canceled"));
							Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Updates);
							Gui.Notify.State.SetProgress(0, 100);
							Gui.Notify.State.AddMessage(string.Empty);
							return;
						}
						if (trials >= 10)
						{
							Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Read_Sites_canceled_after_several_tries"));
							Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Updates);
							Gui.Notify.State.SetProgress(0, 100);
							return;
						}
						trials++;
						Devices.Common.CAN_Channel.Clear_FIFO();
						int factor = trials * 5;
						if (factor > 100)
						{
							factor = 100;
						}
						read_delay = (byte)factor;
					}
					Gui.Notify.State.SetProgress((int)(site + 1), (int)count);
				}
				if (!await Devices.Common.Accu.Start_Application(cancel_token))
				{
					Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Start_of_the_application_failed"));
				}
				new frmLargeData
				{
					Data = logbook_data,
					DataAddress = address,
					TopMost = true
				}.ShowDialog();
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Updates);
			Gui.Notify.State.SetProgress(0, 100);
			Gui.Notify.State.AddMessage(string.Empty);
		}

		/// <summary>
		/// Loads an accu display hex file directly; unlike the accu, no file name pattern is
		/// required.
		/// </summary>
		private void button_load_akku_display_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = $"(.hex)|*.hex";
			dialog.ShowDialog();
			if (dialog.FileName != string.Empty)
			{
				try
				{
					Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Accu_Display_Loads_File);
					IntelHexFormat.Records.Accu_Display_SW = IntelHexFormat.Parser.Parse(dialog.FileName);
					if (IntelHexFormat.Records.Accu_Display_SW != null && IntelHexFormat.Records.Accu_Display_SW.Count > 0)
					{
						Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Display_Loads_File);
						label_update_file_accu_display.Text = dialog.FileName;
						imageCheckBox_Accu_Display._Local_File = true;
						AccessHistory.Catche.FileForUpdateAkku_Display = dialog.FileName;
						Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
						_localfile_Accu_Display = true;
						return;
					}
				}
				catch (Exception ex)
				{
					Gui.Notify.MsgBox.Error(ex.Message);
				}
				IntelHexFormat.Records.Accu_Display_SW = new List<IntelHexFormat.Record>();
				label_update_file_accu_display.Text = string.Empty;
				imageCheckBox_Accu_Display._NotActive = true;
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Wrong_file"));
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Display_Loads_File);
			}
		}

		/// <summary>
		/// Flashes the accu display: optional version check, download when no records are loaded, a
		/// "started" log entry, the flash site upload, then starting the accu application.
		/// </summary>
		private async void button_update_akku_display_Click(object sender, EventArgs e)
		{
			label_accu_display.BackColor = Color.Yellow;
			imageCheckBox_Accu_Display._Active = true;
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Accu_Display_Updates);
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				Finish_Accu_Display_Update();
			}
			else
			{
				await AccessHistory.Log.RefreshAccuSNR();
				if (!_localfile_Accu_Display)
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_software_version"));
					Task.Delay(1000).Wait();
					string device_accu_display_version = await UserAction.Update.Software.DeviceVersion_Accu_Display();
					string file_accu_display_version = await UserAction.Update.Software.LatestFileVersion_Accu_Display();
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_Accu_Display_is_0"), string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_accu_display_version, device_accu_display_version)));
					Task.Delay(1000).Wait();
					if (!UserAction.Update.Software.Should_Update(Version_Digits_Accu_Display(device_accu_display_version), file_accu_display_version))
					{
						Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Doesnt_update_the_software_of_accu_display_It_is_up_to_date"));
						imageCheckBox_Accu_Display._State = true;
						Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
						Finish_Accu_Display_Update();
						return;
					}
				}
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				try
				{
					// With no records loaded, the latest accu display file is downloaded and
					// parsed through Load_Accu_Display_Update_Stream; a failed download or parse
					// ends the update as failed.
					if (IntelHexFormat.Records.Accu_Display_SW == null || IntelHexFormat.Records.Accu_Display_SW.Count == 0)
					{
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("Akku_Display_file_download_started"));
						Stream stream = await Remote.Files.GetFileStream(Devices.Definitions.DeviceType.Akku_Display);
						if (stream != null && Load_Accu_Display_Update_Stream(stream))
						{
							label_update_file_accu_display.Text = Remote.Files.Last_Downloaded;
							AccessHistory.Catche.FileForUpdateAkku_Display = Remote.Files.Last_Downloaded;
							Gui.Notify.State.AddMessage(Localization.Manager.GetText("Akku_Display_file_loaded"));
						}
						else
						{
							Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Please_select_a_valid_hex_file_for_Accu_Display_first"));
							Finish_Accu_Display_Update();
							imageCheckBox_Accu_Display._State = false;
							return;
						}
					}
				}
				catch (Exception ex)
				{
					Gui.Notify.MsgBox.Error(ex.Message);
					Finish_Accu_Display_Update();
					imageCheckBox_Accu_Display._State = false;
					return;
				}
				Gui.Notify.State.AddMessage("");
				Gui.Notify.State.SetProgress(0, 100);
				// A failed "started" log entry cancels the update only when
				// Force_Logging_Update_Accu_Display is set; otherwise flashing goes ahead without
				// that entry.
				if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.Akku_Display, new AccessHistory.TaskInfo.File
				{
					Filename = AccessHistory.Catche.FileForUpdateAkku_Display
				}, new AccessHistory.State.Started()) && AccessHistory.Log.Force_Logging_Update_Accu_Display)
				{
					Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
					Finish_Accu_Display_Update();
					imageCheckBox_Accu_Display._State = false;
					return;
				}
				Devices.Common.CAN_Channel.Clear_FIFO();
				// A fresh accu display token source is stored before flashing and also used for
				// starting the accu application afterwards.
				UserAction.Common.Accu_Display_TokenSource = new CancellationTokenSource();
				// The accu display records are written flash site by flash site to the
				// Accu_Display device.
				if (await UserAction.Update.Software.Update_Accu_Flash_Sites(Devices.Common.Accu_Display, UserAction.Common.Accu_Display_TokenSource, IntelHexFormat.Records.Accu_Display_SW))
				{
					await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.Akku_Display, new AccessHistory.TaskInfo.File
					{
						Filename = AccessHistory.Catche.FileForUpdateAkku_Display
					}, new AccessHistory.State.Successful());
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Accu_Display_successfully_uploaded"));
					// After a successful upload the application is started on the accu device; the
					// check box shows success only if that start succeeds too.
					if (await Devices.Common.Accu.Start_Application(UserAction.Common.Accu_Display_TokenSource.Token))
					{
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("Accu_started"));
						imageCheckBox_Accu_Display._State = true;
					}
					else
					{
						if (!AccessHistory.Log.Logging_Error)
						{
							Devices.Common.ECU_A.Switch_Off();
						}
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Accu_start_failed"));
						imageCheckBox_Accu_Display._State = false;
					}
				}
				else
				{
					await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.Akku_Display, new AccessHistory.TaskInfo.File
					{
						Filename = AccessHistory.Catche.FileForUpdateAkku_Display
					}, new AccessHistory.State.Error());
					if (!AccessHistory.Log.Logging_Error)
					{
						Devices.Common.ECU_A.Switch_Off();
					}
					imageCheckBox_Accu_Display._State = false;
				}
				Finish_Accu_Display_Update();
			}
		}

		/// <summary>
		/// Parses an accu display hex stream into the shared records, holding
		/// Accu_Display_Loads_File meanwhile; returns true only for a non-empty result, and a null
		/// stream returns false after releasing the state.
		/// </summary>
		private bool Load_Accu_Display_Update_Stream(Stream stream)
		{
			if (stream != null)
			{
				try
				{
					Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Accu_Display_Loads_File);
					IntelHexFormat.Records.Accu_Display_SW = IntelHexFormat.Parser.Parse(stream);
					if (IntelHexFormat.Records.Accu_Display_SW != null && IntelHexFormat.Records.Accu_Display_SW.Count > 0)
					{
						Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Display_Loads_File);
						return true;
					}
				}
				catch (Exception ex)
				{
					Gui.Notify.MsgBox.Error(ex.Message);
				}
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Display_Loads_File);
			return false;
		}

		/// <summary>
		/// Forgets the loaded accu display file so the next update checks versions and downloads
		/// again.
		/// </summary>
		private void button_clear_filename_accu_display_Click(object sender, EventArgs e)
		{
			IntelHexFormat.Records.Accu_Display_SW = new List<IntelHexFormat.Record>();
			Set_Filename(Devices.Definitions.DeviceType.Akku_Display, string.Empty);
			_localfile_Accu_Display = false;
			imageCheckBox_Accu_Display._NotActive = true;
		}

		/// <summary>
		/// Loads a CUOBD hex file through Load_CUOBD_Update_File and marks it as the local file;
		/// rejected files empty the CUOBD records.
		/// </summary>
		private void button_load_cuobd_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = $"(.hex)|*.hex";
			dialog.ShowDialog();
			if (dialog.FileName != string.Empty)
			{
				if (UserAction.Update.Software.Load_CUOBD_Update_File(dialog.FileName))
				{
					string result = dialog.FileName;
					label_update_file_cuobd.Text = result;
					imageCheckBox_Cuobd._Local_File = true;
					AccessHistory.Catche.FileForUpdateCUOBD = result;
					Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
					_localfile_CUOBD = true;
				}
				else
				{
					IntelHexFormat.Records.CUOBD_SW = new List<IntelHexFormat.Record>();
					label_update_file_cuobd.Text = string.Empty;
					imageCheckBox_Cuobd._NotActive = true;
					Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Wrong_file"));
					Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Loads_File);
				}
			}
		}

		/// <summary>
		/// Flashes the CUOBD with the same sequence as the top case: optional version check,
		/// download when no records are loaded, entry, required "started" log entry, upload,
		/// Device_Go and a result log entry.
		/// </summary>
		private async void button_update_cuobd_Click(object sender, EventArgs e)
		{
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.CUOBD_Updates);
			label_cuobd.BackColor = Color.Yellow;
			imageCheckBox_Cuobd._Active = true;
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
			await AccessHistory.Log.RefreshVIN();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				Finish_CUOBD_Update();
				return;
			}
			if (!_localfile_CUOBD)
			{
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_software_version"));
				Task.Delay(1000).Wait();
				string device_CUOBD_version = await UserAction.Update.Software.DeviceVersion_CUOBD();
				string file_CUOBD_version = await UserAction.Update.Software.LatestFileVersion_CUOBD();
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_CUOBD_is_0"), string.Format(Localization.Manager.GetText(Localization.Manager.GetText("file_0_device_1")), file_CUOBD_version, device_CUOBD_version)));
				Task.Delay(1000).Wait();
				if (!UserAction.Update.Software.Should_Update(Version_Digits_CUOBD(device_CUOBD_version), file_CUOBD_version))
				{
					Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Doesnt_update_the_software_of_CUOBD_It_is_up_to_date"));
					imageCheckBox_Cuobd._State = true;
					Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
					Finish_CUOBD_Update();
					return;
				}
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
			try
			{
				if (IntelHexFormat.Records.CUOBD_SW == null || IntelHexFormat.Records.CUOBD_SW.Count == 0)
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("CUOBD_file_download_started"));
					Stream stream = await Remote.Files.GetFileStream(Devices.Definitions.DeviceType.CUOBD);
					if (stream != null && UserAction.Update.Software.Load_File_Stream_CUOBD(stream))
					{
						label_update_file_cuobd.Text = Remote.Files.Last_Downloaded;
						AccessHistory.Catche.FileForUpdateCUOBD = Remote.Files.Last_Downloaded;
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("CUOBD_file_loaded"));
					}
				}
			}
			catch (Exception ex)
			{
				Gui.Notify.MsgBox.Error(ex.Message);
				Finish_CUOBD_Update();
				imageCheckBox_Cuobd._State = false;
				return;
			}
			Gui.Notify.State.SetProgress(0, 100);
			if (IntelHexFormat.Records.CUOBD_SW != null && IntelHexFormat.Records.CUOBD_SW.Count > 0)
			{
				Devices.Common.CAN_Channel.Clear_FIFO();
				if (await UserAction.Common.Device_Entry(false))
				{
					if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.CUOBD, new AccessHistory.TaskInfo.File
					{
						Filename = AccessHistory.Catche.FileForUpdateCUOBD
					}, new AccessHistory.State.Started()))
					{
						Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
						Finish_CUOBD_Update();
						imageCheckBox_Cuobd._State = false;
						return;
					}
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_upload_CUOBD"));
					if (await UserAction.Update.Software.Update_CUOBD())
					{
						await UserAction.Common.Device_Go(false);
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.CUOBD, new AccessHistory.TaskInfo.File
						{
							Filename = AccessHistory.Catche.FileForUpdateCUOBD
						}, new AccessHistory.State.Successful());
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("CUOBD_file_successfully_uploaded"));
						imageCheckBox_Cuobd._State = true;
					}
					else
					{
						// On a failed upload ECU A is switched off, unless the access log reported
						// a logging error, before the error entry is logged.
						if (!AccessHistory.Log.Logging_Error)
						{
							Devices.Common.ECU_A.Switch_Off();
						}
						await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.CUOBD, new AccessHistory.TaskInfo.File
						{
							Filename = AccessHistory.Catche.FileForUpdateCUOBD
						}, new AccessHistory.State.Error("Entry comman failed."));
						imageCheckBox_Cuobd._State = false;
					}
					Finish_CUOBD_Update();
				}
				else
				{
					Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Entry_command_failed"));
					Finish_CUOBD_Update();
					imageCheckBox_Cuobd._State = false;
				}
			}
			else
			{
				await AccessHistory.Log.Add(AccessHistory.TaskType.Update, Devices.Definitions.DeviceType.CUOBD, new AccessHistory.TaskInfo.File
				{
					Filename = AccessHistory.Catche.FileForUpdateCUOBD
				}, new AccessHistory.State.Error("Invalid file."));
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Please_select_a_valid_hex_file_for_CUOBD_first"));
				Finish_CUOBD_Update();
				imageCheckBox_Cuobd._State = false;
			}
		}

		/// <summary>
		/// Forgets the loaded CUOBD file.
		/// </summary>
		private void button_clear_filename_cuobd_Click(object sender, EventArgs e)
		{
			IntelHexFormat.Records.CUOBD_SW = new List<IntelHexFormat.Record>();
			Set_Filename(Devices.Definitions.DeviceType.CUOBD, string.Empty);
			_localfile_CUOBD = false;
			imageCheckBox_Cuobd._NotActive = true;
		}

		/// <summary>
		/// Reads the CUOBD bootloader version; Go is sent only when the answer is not a bootloader
		/// updater version.
		/// </summary>
		private async void button_cuobd_version_Click(object sender, EventArgs e)
		{
			Devices.Common.CAN_Channel.Clear_FIFO();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.CUOBD_Updates);
			await Task.Delay(1000);
			UserAction.Common.CUOBD_TokenSource = new CancellationTokenSource();
			if (await Devices.Common.CUOBD.Entry(UserAction.Common.CUOBD_TokenSource.Token))
			{
				await Task.Delay(1000);
				string version = await Devices.Common.CUOBD.Bootloader_Version(UserAction.Common.CUOBD_TokenSource.Token);
				if (Is_Bootloader_Updater_Version())
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_CUOBD_is_0"), version));
					Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("Bootloader_Updater_Version_CUOBD_is_0"), version));
					await Task.Delay(10);
				}
				else
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Bootloader_Version_CUOBD_0"), version));
					Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("Bootloader_Version_CUOBD_0"), version));
					await Task.Delay(10);
					Devices.Common.CUOBD.Go();
				}

				bool Is_Bootloader_Updater_Version()
				{
					if (version != string.Empty)
					{
						string[] split = version.Split('U');
						if (split.Count() == 2)
						{
							try
							{
								new Version(split[1]);
								return true;
							}
							catch (Exception ex)
							{
								Gui.Notify.State.AddErrMessage(ex.Message);
							}
						}
					}
					return false;
				}
			}
			else
			{
				Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Command_failed"));
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Updates);
		}

		/// <summary>
		/// Reads the CUOBD application software version and shows it as ASCII text, or a
		/// could-not-read message when the read returns null.
		/// </summary>
		private async void button_cuobd_sw_version_Click(object sender, EventArgs e)
		{
			Devices.Common.CAN_Channel.Clear_FIFO();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.CUOBD_Updates);
			await Task.Delay(1000);
			UserAction.Common.CUOBD_TokenSource = new CancellationTokenSource();
			byte[] cUOBD_Sw_Version = await Devices.Common.CUOBD.Read_Software_Version(UserAction.Common.CUOBD_TokenSource.Token);
			if (cUOBD_Sw_Version != null)
			{
				Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("The_software_version_of_CUOBD_is_0"), Encoding.ASCII.GetString(cUOBD_Sw_Version)));
				Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("The_software_version_of_CUOBD_is_0"), Encoding.ASCII.GetString(cUOBD_Sw_Version)));
			}
			else
			{
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Could_not_read_the_software_version_of_CUOBD"));
				Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Could_not_read_the_software_version_of_CUOBD"));
			}
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Updates);
		}

		/// <summary>
		/// Loads an engine file with the .h86 extension through Load_Engine_Update_File and keeps
		/// its path for choosing the config file at update time.
		/// </summary>
		private void button_load_engine_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = $"(.h86)|*.h86";
			dialog.ShowDialog();
			if (dialog.FileName != string.Empty)
			{
				if (UserAction.Update.Software.Load_Engine_Update_File(dialog.FileName))
				{
					string result = dialog.FileName;
					label_update_file_engine.Text = result;
					AccessHistory.Catche.FileForUpdateEngine = result;
					Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
					_localfile_Engine = true;
					_localfilename_Engine = dialog.FileName;
					imageCheckBox_Engine._Local_File = true;
				}
				else
				{
					IntelHexFormat.Records.Engine_SW = new List<IntelHexFormat.Record>();
					_localfilename_Engine = string.Empty;
					label_update_file_engine.Text = string.Empty;
					Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Wrong_file"));
					Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Loads_File);
				}
			}
		}

		/// <summary>
		/// Updates the engine nodes: without a local file both nodes are updated from downloaded
		/// files, with a local file a config matching the file name prefix is downloaded and the
		/// records are flashed; every failure falls through to the shared failure tail.
		/// </summary>
		private async void button_update_engine_Click(object sender, EventArgs e)
		{
			try
			{
				// Device_Busy is held for the whole engine update and released on each exit, while
				// Engine_Updates is released by Finish_Engine_Update.
				Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
				await AccessHistory.Log.RefreshVIN();
				if (await UserAction.Common.WarnByMultipleTelemetrieModules())
				{
					Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
					return;
				}
				label_engine.BackColor = Color.Yellow;
				imageCheckBox_Engine._Active = true;
				Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Engine_Updates);
				// Without a local file, the node with config prefix "ae3mt_" is updated first and
				// the "ae3s_" node only if the first succeeded, with a 500 ms pause between;
				// success needs both.
				if (!_localfile_Engine)
				{
					// The records and label are cleared first, so the label later shows the
					// downloaded file name.
					IntelHexFormat.Records.Engine_SW = new List<IntelHexFormat.Record>();
					Set_Filename(Devices.Definitions.DeviceType.Engine, string.Empty);
					if (await Update_Engine_Without_Local_File("ae3mt_"))
					{
						await Task.Delay(500);
						if (await Update_Engine_Without_Local_File("ae3s_"))
						{
							Gui.Notify.State.AddMessage(Localization.Manager.GetText("Action_successful"));
							imageCheckBox_Engine._State = true;
							Finish_Engine_Update();
							Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
							return;
						}
					}
				}
				else if (IntelHexFormat.Records.Engine_SW != null && IntelHexFormat.Records.Engine_SW.Count() > 0)
				{
					// The prefix is chosen from the local file name: "axm_" or "a0m_" selects
					// "ae3mt_", "axs_" or "a0s_" selects "ae3s_"; for a file named a0s_x.h86 the
					// second test sets "ae3s_".
					string configfile_prefix = string.Empty;
					if (Path.GetFileName(_localfilename_Engine).StartsWith("axm_") || Path.GetFileName(_localfilename_Engine).StartsWith("a0m_"))
					{
						configfile_prefix = "ae3mt_";
					}
					if (Path.GetFileName(_localfilename_Engine).StartsWith("axs_") || Path.GetFileName(_localfilename_Engine).StartsWith("a0s_"))
					{
						configfile_prefix = "ae3s_";
					}
					// A file name matching neither pattern stops the update with an error naming
					// the file.
					if (configfile_prefix == string.Empty)
					{
						Gui.Notify.MsgBox.Error(string.Format(Localization.Manager.GetText("The_config_file_can_not_be_determined_for_hex_file_0"), _localfilename_Engine));
						imageCheckBox_Engine._State = false;
						Finish_Engine_Update();
						Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
						return;
					}
					// The config is downloaded on a thread pool task; if the download returns null
					// an error box is shown and null is passed on as the config.
					if (await UserAction.Update.Software.Update_And_Validate_Engine_Node(await Task.Run(async () =>
					{
						Stream config_file_stream = await Remote.Files.GetFileStream_Engine(configfile_prefix);
						if (config_file_stream == null)
						{
							Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Can_not_download_config_file_Action_will_be_aborted"));
							return null;
						}
						return new Devices.Engine.Cfi_Config(config_file_stream);
					}), IntelHexFormat.Records.Engine_SW))
					{
						Gui.Notify.State.AddMessage(Localization.Manager.GetText("Action_successful"));
						imageCheckBox_Engine._State = true;
						Finish_Engine_Update();
						Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
						return;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception anywhere in the update is shown in the status area and then handled
				// by the failure tail below.
				Gui.Notify.State.AddErrMessage(ex.Message);
			}
			// Reached whenever no success path returned: a failed node update, empty local records
			// or an exception.
			Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Action_not_successful"));
			imageCheckBox_Engine._State = false;
			Finish_Engine_Update();
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
		}

		/// <summary>
		/// Reads the bootloader info of the "ae3mt_" node and then the "ae3s_" node, and shows both
		/// in one message box.
		/// </summary>
		private async void button_engine_node_info_Click(object sender, EventArgs e)
		{
			try
			{
				label_engine.BackColor = Color.Yellow;
				Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Engine_Updates);
				UserAction.Common.Engine_TokenSource = new CancellationTokenSource();
				string info_master = await UserAction.Update.Software.Get_Engine_Bootloader_Info("ae3mt_");
				UserAction.Common.Engine_TokenSource.Token.ThrowIfCancellationRequested();
				// A cancellation check turned into an Exception carrying the localized "canceled"
				// text, which the outer catch shows.
				try
				{
					UserAction.Common.Engine_TokenSource.Token.ThrowIfCancellationRequested();
				}
				catch
				{
					throw new Exception(Localization.Manager.GetText("Action_canceled"));
				}
				string info_slave = await UserAction.Update.Software.Get_Engine_Bootloader_Info("ae3s_");
				Gui.Notify.MsgBox.Info($"Master:{info_master}\n Slave:{info_slave}");
			}
			catch (Exception ex)
			{
				Gui.Notify.MsgBox.Error(ex.Message);
			}
			finally
			{
				label_engine.BackColor = Color.White;
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Updates);
				Gui.Notify.State.SetProgress(0, 100);
			}
		}

		/// <summary>
		/// Forgets the loaded engine file so the next update runs the two-node download path.
		/// </summary>
		private void button_clear_filename_engine_Click(object sender, EventArgs e)
		{
			IntelHexFormat.Records.Engine_SW = new List<IntelHexFormat.Record>();
			Set_Filename(Devices.Definitions.DeviceType.Engine, string.Empty);
			_localfile_Engine = false;
			imageCheckBox_Engine._NotActive = true;
		}

		/// <summary>
		/// Runs the one-button update of all devices in a topmost frmSingleButtonUpdate window
		/// after the VIN refresh and the multiple telemetry module check.
		/// </summary>
		private async void button_auto_update_Click(object sender, EventArgs e)
		{
			await Task.Delay(500);
			frmSingleButtonUpdate frmsbu = new frmSingleButtonUpdate();
			frmsbu.TopMost = true;
			frmsbu.Show();
			Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
			// Every device row in the single-button window starts out disabled before the run
			// begins.
			Gui.Notify.State.ChangeSingleButtonUpdateState(Devices.Definitions.DeviceType.Unknown, Gui.Forms.SingleButtonUpdate.State.Disable, string.Empty);
			await AccessHistory.Log.RefreshVIN();
			if (await UserAction.Common.WarnByMultipleTelemetrieModules())
			{
				frmsbu.Close();
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
			}
			else
			{
				Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
				// ECU A is switched off only when SingleButton.Start reports failure and the
				// access log reported no logging error.
				if (!await UserAction.Update.SingleButton.Start() && !AccessHistory.Log.Logging_Error)
				{
					Devices.Common.ECU_A.Switch_Off();
				}
				// The window stays open after the run and gets its final layout through
				// Finish_Layout; it is closed only on the telemetry module warning path.
				frmsbu.Finish_Layout();
			}
		}

		/// <summary>
		/// Disposes the designer components before the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: creates each device panel with its buttons, check box and file header,
		/// applies the localized resources, attaches every Click handler and the Load handler, and
		/// adds the panels to the page.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Page_Updates));
			this.panel_speedometer = new System.Windows.Forms.Panel();
			this.button_speedometer_sw_version = new System.Windows.Forms.Button();
			this.button_speedometer_version = new System.Windows.Forms.Button();
			this.button_update_speedometer = new System.Windows.Forms.Button();
			this.button_load_speedometer = new System.Windows.Forms.Button();
			this.label_speedometer = new System.Windows.Forms.Label();
			this.imageCheckBox_Speedometer = new PelroZo.ImageCheckBox();
			this.panel_header_speedometer = new System.Windows.Forms.Panel();
			this.label_update_file_speedometer = new System.Windows.Forms.Label();
			this.panel_splitter_speedometer = new System.Windows.Forms.Panel();
			this.label_update_file_speedometer_title = new System.Windows.Forms.Label();
			this.button_clear_filename_speedometer = new System.Windows.Forms.Button();
			this.panel_ecu_a = new System.Windows.Forms.Panel();
			this.button_ecu_a_update_bl_updater = new System.Windows.Forms.Button();
			this.button_ecu_a_sw_version = new System.Windows.Forms.Button();
			this.button_ecu_a_version = new System.Windows.Forms.Button();
			this.button_update_ecu_a = new System.Windows.Forms.Button();
			this.button_load_ecu_a = new System.Windows.Forms.Button();
			this.label_ecu_a = new System.Windows.Forms.Label();
			this.imageCheckBox_ECU_A = new PelroZo.ImageCheckBox();
			this.panel_header_ecu_a = new System.Windows.Forms.Panel();
			this.label_update_file_ecu_a = new System.Windows.Forms.Label();
			this.label_update_file_ecu_a_title = new System.Windows.Forms.Label();
			this.panel_splitter_ecu_a = new System.Windows.Forms.Panel();
			this.button_clear_filename_ecu_a = new System.Windows.Forms.Button();
			this.panel_ecu_b = new System.Windows.Forms.Panel();
			this.button_ecu_b_update_bl_updater = new System.Windows.Forms.Button();
			this.button_ecu_b_sw_version = new System.Windows.Forms.Button();
			this.button_ecu_b_version = new System.Windows.Forms.Button();
			this.button_update_ecu_b = new System.Windows.Forms.Button();
			this.button_load_ecu_b = new System.Windows.Forms.Button();
			this.label_ecu_b = new System.Windows.Forms.Label();
			this.imageCheckBox_ECU_B = new PelroZo.ImageCheckBox();
			this.panel_header_ecu_b = new System.Windows.Forms.Panel();
			this.label_update_file_ecu_b = new System.Windows.Forms.Label();
			this.label_update_file_ecu_b_title = new System.Windows.Forms.Label();
			this.panel_splitter_ecu_b = new System.Windows.Forms.Panel();
			this.button_clear_filename_ecu_b = new System.Windows.Forms.Button();
			this.panel_tm = new System.Windows.Forms.Panel();
			this.button_tm_update_bl_updater = new System.Windows.Forms.Button();
			this.button_tel_mod_sw_version = new System.Windows.Forms.Button();
			this.button_tel_mod_version = new System.Windows.Forms.Button();
			this.button_update_tel_mod = new System.Windows.Forms.Button();
			this.button_load_tel_mod = new System.Windows.Forms.Button();
			this.label_tel_mod = new System.Windows.Forms.Label();
			this.imageCheckBox_Tel_Mod = new PelroZo.ImageCheckBox();
			this.panel_header_tm = new System.Windows.Forms.Panel();
			this.label_update_file_tel_mod = new System.Windows.Forms.Label();
			this.label_update_file_tel_mod_title = new System.Windows.Forms.Label();
			this.panel_splitter_tm = new System.Windows.Forms.Panel();
			this.button_clear_filename_tel_mod = new System.Windows.Forms.Button();
			this.panel_accu = new System.Windows.Forms.Panel();
			this.button_transportmode_akku = new System.Windows.Forms.Button();
			this.button_read_parameter_file_akku = new System.Windows.Forms.Button();
			this.button_read_logbook_akku = new System.Windows.Forms.Button();
			this.button_update_akku = new System.Windows.Forms.Button();
			this.button_load_akku = new System.Windows.Forms.Button();
			this.label_accu = new System.Windows.Forms.Label();
			this.imageCheckBox_Accu = new PelroZo.ImageCheckBox();
			this.panel_header_accu = new System.Windows.Forms.Panel();
			this.label_update_file_accu = new System.Windows.Forms.Label();
			this.label_update_file_accu_title = new System.Windows.Forms.Label();
			this.panel_splitter_accu = new System.Windows.Forms.Panel();
			this.button__clear_filename_accu = new System.Windows.Forms.Button();
			this.panel_accu_display = new System.Windows.Forms.Panel();
			this.button_update_akku_display = new System.Windows.Forms.Button();
			this.button_load_akku_display = new System.Windows.Forms.Button();
			this.label_accu_display = new System.Windows.Forms.Label();
			this.imageCheckBox_Accu_Display = new PelroZo.ImageCheckBox();
			this.panel_header_accu_display = new System.Windows.Forms.Panel();
			this.label_update_file_accu_display = new System.Windows.Forms.Label();
			this.label_update_file_accu_display_title = new System.Windows.Forms.Label();
			this.panel_splitter_accu_display = new System.Windows.Forms.Panel();
			this.button_clear_filename_accu_display = new System.Windows.Forms.Button();
			this.panel_top_case = new System.Windows.Forms.Panel();
			this.button_update_topcase = new System.Windows.Forms.Button();
			this.button_load_topcase = new System.Windows.Forms.Button();
			this.label_topcase = new System.Windows.Forms.Label();
			this.imageCheckBox_TopCase = new PelroZo.ImageCheckBox();
			this.panel_header_top_case = new System.Windows.Forms.Panel();
			this.label_update_file_topcase = new System.Windows.Forms.Label();
			this.label_update_file_topcase_title = new System.Windows.Forms.Label();
			this.panel_splitter_top_case = new System.Windows.Forms.Panel();
			this.button_clear_filename_topcase = new System.Windows.Forms.Button();
			this.panel_update_header = new System.Windows.Forms.Panel();
			this.button_auto_update = new System.Windows.Forms.Button();
			this.button_update_channels_refresh = new System.Windows.Forms.Button();
			this.comboBox_update_channels = new System.Windows.Forms.ComboBox();
			this.label_update_channels = new System.Windows.Forms.Label();
			this.panel_cuobd = new System.Windows.Forms.Panel();
			this.button_cuobd_sw_version = new System.Windows.Forms.Button();
			this.button_cuobd_version = new System.Windows.Forms.Button();
			this.button_update_cuobd = new System.Windows.Forms.Button();
			this.button_load_cuobd = new System.Windows.Forms.Button();
			this.label_cuobd = new System.Windows.Forms.Label();
			this.imageCheckBox_Cuobd = new PelroZo.ImageCheckBox();
			this.panel_header_cuobd = new System.Windows.Forms.Panel();
			this.label_update_file_cuobd = new System.Windows.Forms.Label();
			this.label_update_file_cuobd_title = new System.Windows.Forms.Label();
			this.panel_splitter_cuobd = new System.Windows.Forms.Panel();
			this.button_clear_filename_cuobd = new System.Windows.Forms.Button();
			this.panel_engine = new System.Windows.Forms.Panel();
			this.button_engine_node_info = new System.Windows.Forms.Button();
			this.button_update_engine = new System.Windows.Forms.Button();
			this.button_load_engine = new System.Windows.Forms.Button();
			this.label_engine = new System.Windows.Forms.Label();
			this.imageCheckBox_Engine = new PelroZo.ImageCheckBox();
			this.panel_header_engine = new System.Windows.Forms.Panel();
			this.label_update_file_engine = new System.Windows.Forms.Label();
			this.label_update_file_engine_title = new System.Windows.Forms.Label();
			this.panel_splitter_engine = new System.Windows.Forms.Panel();
			this.button_clear_filename_engine = new System.Windows.Forms.Button();
			this.panel_speedometer.SuspendLayout();
			this.panel_header_speedometer.SuspendLayout();
			this.panel_ecu_a.SuspendLayout();
			this.panel_header_ecu_a.SuspendLayout();
			this.panel_ecu_b.SuspendLayout();
			this.panel_header_ecu_b.SuspendLayout();
			this.panel_tm.SuspendLayout();
			this.panel_header_tm.SuspendLayout();
			this.panel_accu.SuspendLayout();
			this.panel_header_accu.SuspendLayout();
			this.panel_accu_display.SuspendLayout();
			this.panel_header_accu_display.SuspendLayout();
			this.panel_top_case.SuspendLayout();
			this.panel_header_top_case.SuspendLayout();
			this.panel_update_header.SuspendLayout();
			this.panel_cuobd.SuspendLayout();
			this.panel_header_cuobd.SuspendLayout();
			this.panel_engine.SuspendLayout();
			this.panel_header_engine.SuspendLayout();
			base.SuspendLayout();
			this.panel_speedometer.Controls.Add(this.button_speedometer_sw_version);
			this.panel_speedometer.Controls.Add(this.button_speedometer_version);
			this.panel_speedometer.Controls.Add(this.button_update_speedometer);
			this.panel_speedometer.Controls.Add(this.button_load_speedometer);
			this.panel_speedometer.Controls.Add(this.label_speedometer);
			this.panel_speedometer.Controls.Add(this.imageCheckBox_Speedometer);
			this.panel_speedometer.Controls.Add(this.panel_header_speedometer);
			resources.ApplyResources(this.panel_speedometer, "panel_speedometer");
			this.panel_speedometer.Name = "panel_speedometer";
			resources.ApplyResources(this.button_speedometer_sw_version, "button_speedometer_sw_version");
			this.button_speedometer_sw_version.Name = "button_speedometer_sw_version";
			this.button_speedometer_sw_version.UseVisualStyleBackColor = true;
			this.button_speedometer_sw_version.Click += new System.EventHandler(button_speedometer_sw_version_Click);
			resources.ApplyResources(this.button_speedometer_version, "button_speedometer_version");
			this.button_speedometer_version.Name = "button_speedometer_version";
			this.button_speedometer_version.UseVisualStyleBackColor = true;
			this.button_speedometer_version.Click += new System.EventHandler(button_speedometer_version_Click);
			resources.ApplyResources(this.button_update_speedometer, "button_update_speedometer");
			this.button_update_speedometer.Name = "button_update_speedometer";
			this.button_update_speedometer.UseVisualStyleBackColor = true;
			this.button_update_speedometer.Click += new System.EventHandler(button_update_speedometer_Click);
			resources.ApplyResources(this.button_load_speedometer, "button_load_speedometer");
			this.button_load_speedometer.Name = "button_load_speedometer";
			this.button_load_speedometer.UseVisualStyleBackColor = true;
			this.button_load_speedometer.Click += new System.EventHandler(button_load_speedometer_Click);
			resources.ApplyResources(this.label_speedometer, "label_speedometer");
			this.label_speedometer.Name = "label_speedometer";
			this.imageCheckBox_Speedometer._Active = false;
			this.imageCheckBox_Speedometer._Local_File = false;
			this.imageCheckBox_Speedometer._NotActive = false;
			this.imageCheckBox_Speedometer._State = false;
			resources.ApplyResources(this.imageCheckBox_Speedometer, "imageCheckBox_Speedometer");
			this.imageCheckBox_Speedometer.IgnoreChildren = false;
			this.imageCheckBox_Speedometer.Name = "imageCheckBox_Speedometer";
			this.panel_header_speedometer.Controls.Add(this.label_update_file_speedometer);
			this.panel_header_speedometer.Controls.Add(this.panel_splitter_speedometer);
			this.panel_header_speedometer.Controls.Add(this.label_update_file_speedometer_title);
			this.panel_header_speedometer.Controls.Add(this.button_clear_filename_speedometer);
			resources.ApplyResources(this.panel_header_speedometer, "panel_header_speedometer");
			this.panel_header_speedometer.Name = "panel_header_speedometer";
			this.label_update_file_speedometer.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label_update_file_speedometer, "label_update_file_speedometer");
			this.label_update_file_speedometer.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_speedometer.Name = "label_update_file_speedometer";
			this.label_update_file_speedometer.UseCompatibleTextRendering = true;
			resources.ApplyResources(this.panel_splitter_speedometer, "panel_splitter_speedometer");
			this.panel_splitter_speedometer.Name = "panel_splitter_speedometer";
			resources.ApplyResources(this.label_update_file_speedometer_title, "label_update_file_speedometer_title");
			this.label_update_file_speedometer_title.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_speedometer_title.Name = "label_update_file_speedometer_title";
			resources.ApplyResources(this.button_clear_filename_speedometer, "button_clear_filename_speedometer");
			this.button_clear_filename_speedometer.Name = "button_clear_filename_speedometer";
			this.button_clear_filename_speedometer.UseVisualStyleBackColor = true;
			this.button_clear_filename_speedometer.Click += new System.EventHandler(button_clear_filename_speedometer_Click);
			this.panel_ecu_a.Controls.Add(this.button_ecu_a_update_bl_updater);
			this.panel_ecu_a.Controls.Add(this.button_ecu_a_sw_version);
			this.panel_ecu_a.Controls.Add(this.button_ecu_a_version);
			this.panel_ecu_a.Controls.Add(this.button_update_ecu_a);
			this.panel_ecu_a.Controls.Add(this.button_load_ecu_a);
			this.panel_ecu_a.Controls.Add(this.label_ecu_a);
			this.panel_ecu_a.Controls.Add(this.imageCheckBox_ECU_A);
			this.panel_ecu_a.Controls.Add(this.panel_header_ecu_a);
			resources.ApplyResources(this.panel_ecu_a, "panel_ecu_a");
			this.panel_ecu_a.Name = "panel_ecu_a";
			resources.ApplyResources(this.button_ecu_a_update_bl_updater, "button_ecu_a_update_bl_updater");
			this.button_ecu_a_update_bl_updater.Name = "button_ecu_a_update_bl_updater";
			this.button_ecu_a_update_bl_updater.UseVisualStyleBackColor = true;
			this.button_ecu_a_update_bl_updater.Click += new System.EventHandler(button_ecu_a_update_bl_updater_Click);
			resources.ApplyResources(this.button_ecu_a_sw_version, "button_ecu_a_sw_version");
			this.button_ecu_a_sw_version.Name = "button_ecu_a_sw_version";
			this.button_ecu_a_sw_version.UseVisualStyleBackColor = true;
			this.button_ecu_a_sw_version.Click += new System.EventHandler(button_ecu_a_sw_version_Click);
			resources.ApplyResources(this.button_ecu_a_version, "button_ecu_a_version");
			this.button_ecu_a_version.Name = "button_ecu_a_version";
			this.button_ecu_a_version.UseVisualStyleBackColor = true;
			this.button_ecu_a_version.Click += new System.EventHandler(button_ecu_a_version_Click);
			resources.ApplyResources(this.button_update_ecu_a, "button_update_ecu_a");
			this.button_update_ecu_a.Name = "button_update_ecu_a";
			this.button_update_ecu_a.UseVisualStyleBackColor = true;
			this.button_update_ecu_a.Click += new System.EventHandler(button_update_ecu_a_Click);
			resources.ApplyResources(this.button_load_ecu_a, "button_load_ecu_a");
			this.button_load_ecu_a.Name = "button_load_ecu_a";
			this.button_load_ecu_a.UseVisualStyleBackColor = true;
			this.button_load_ecu_a.Click += new System.EventHandler(button_load_ecu_a_Click);
			resources.ApplyResources(this.label_ecu_a, "label_ecu_a");
			this.label_ecu_a.Name = "label_ecu_a";
			this.imageCheckBox_ECU_A._Active = false;
			this.imageCheckBox_ECU_A._Local_File = false;
			this.imageCheckBox_ECU_A._NotActive = false;
			this.imageCheckBox_ECU_A._State = false;
			resources.ApplyResources(this.imageCheckBox_ECU_A, "imageCheckBox_ECU_A");
			this.imageCheckBox_ECU_A.IgnoreChildren = false;
			this.imageCheckBox_ECU_A.Name = "imageCheckBox_ECU_A";
			this.panel_header_ecu_a.Controls.Add(this.label_update_file_ecu_a);
			this.panel_header_ecu_a.Controls.Add(this.label_update_file_ecu_a_title);
			this.panel_header_ecu_a.Controls.Add(this.panel_splitter_ecu_a);
			this.panel_header_ecu_a.Controls.Add(this.button_clear_filename_ecu_a);
			resources.ApplyResources(this.panel_header_ecu_a, "panel_header_ecu_a");
			this.panel_header_ecu_a.Name = "panel_header_ecu_a";
			this.label_update_file_ecu_a.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label_update_file_ecu_a, "label_update_file_ecu_a");
			this.label_update_file_ecu_a.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_ecu_a.Name = "label_update_file_ecu_a";
			this.label_update_file_ecu_a.UseCompatibleTextRendering = true;
			resources.ApplyResources(this.label_update_file_ecu_a_title, "label_update_file_ecu_a_title");
			this.label_update_file_ecu_a_title.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_ecu_a_title.Name = "label_update_file_ecu_a_title";
			resources.ApplyResources(this.panel_splitter_ecu_a, "panel_splitter_ecu_a");
			this.panel_splitter_ecu_a.Name = "panel_splitter_ecu_a";
			resources.ApplyResources(this.button_clear_filename_ecu_a, "button_clear_filename_ecu_a");
			this.button_clear_filename_ecu_a.Name = "button_clear_filename_ecu_a";
			this.button_clear_filename_ecu_a.UseVisualStyleBackColor = true;
			this.button_clear_filename_ecu_a.Click += new System.EventHandler(button_clear_filename_ecu_a_Click);
			this.panel_ecu_b.Controls.Add(this.button_ecu_b_update_bl_updater);
			this.panel_ecu_b.Controls.Add(this.button_ecu_b_sw_version);
			this.panel_ecu_b.Controls.Add(this.button_ecu_b_version);
			this.panel_ecu_b.Controls.Add(this.button_update_ecu_b);
			this.panel_ecu_b.Controls.Add(this.button_load_ecu_b);
			this.panel_ecu_b.Controls.Add(this.label_ecu_b);
			this.panel_ecu_b.Controls.Add(this.imageCheckBox_ECU_B);
			this.panel_ecu_b.Controls.Add(this.panel_header_ecu_b);
			resources.ApplyResources(this.panel_ecu_b, "panel_ecu_b");
			this.panel_ecu_b.Name = "panel_ecu_b";
			resources.ApplyResources(this.button_ecu_b_update_bl_updater, "button_ecu_b_update_bl_updater");
			this.button_ecu_b_update_bl_updater.Name = "button_ecu_b_update_bl_updater";
			this.button_ecu_b_update_bl_updater.UseVisualStyleBackColor = true;
			this.button_ecu_b_update_bl_updater.Click += new System.EventHandler(button_ecu_b_update_bl_updater_Click);
			resources.ApplyResources(this.button_ecu_b_sw_version, "button_ecu_b_sw_version");
			this.button_ecu_b_sw_version.Name = "button_ecu_b_sw_version";
			this.button_ecu_b_sw_version.UseVisualStyleBackColor = true;
			this.button_ecu_b_sw_version.Click += new System.EventHandler(button_ecu_b_sw_version_Click);
			resources.ApplyResources(this.button_ecu_b_version, "button_ecu_b_version");
			this.button_ecu_b_version.Name = "button_ecu_b_version";
			this.button_ecu_b_version.UseVisualStyleBackColor = true;
			this.button_ecu_b_version.Click += new System.EventHandler(button_ecu_b_version_Click);
			resources.ApplyResources(this.button_update_ecu_b, "button_update_ecu_b");
			this.button_update_ecu_b.Name = "button_update_ecu_b";
			this.button_update_ecu_b.UseVisualStyleBackColor = true;
			this.button_update_ecu_b.Click += new System.EventHandler(button_update_ecu_b_Click);
			resources.ApplyResources(this.button_load_ecu_b, "button_load_ecu_b");
			this.button_load_ecu_b.Name = "button_load_ecu_b";
			this.button_load_ecu_b.UseVisualStyleBackColor = true;
			this.button_load_ecu_b.Click += new System.EventHandler(button_load_ecu_b_Click);
			resources.ApplyResources(this.label_ecu_b, "label_ecu_b");
			this.label_ecu_b.Name = "label_ecu_b";
			this.imageCheckBox_ECU_B._Active = false;
			this.imageCheckBox_ECU_B._Local_File = false;
			this.imageCheckBox_ECU_B._NotActive = false;
			this.imageCheckBox_ECU_B._State = false;
			resources.ApplyResources(this.imageCheckBox_ECU_B, "imageCheckBox_ECU_B");
			this.imageCheckBox_ECU_B.IgnoreChildren = false;
			this.imageCheckBox_ECU_B.Name = "imageCheckBox_ECU_B";
			this.panel_header_ecu_b.Controls.Add(this.label_update_file_ecu_b);
			this.panel_header_ecu_b.Controls.Add(this.label_update_file_ecu_b_title);
			this.panel_header_ecu_b.Controls.Add(this.panel_splitter_ecu_b);
			this.panel_header_ecu_b.Controls.Add(this.button_clear_filename_ecu_b);
			resources.ApplyResources(this.panel_header_ecu_b, "panel_header_ecu_b");
			this.panel_header_ecu_b.Name = "panel_header_ecu_b";
			this.label_update_file_ecu_b.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label_update_file_ecu_b, "label_update_file_ecu_b");
			this.label_update_file_ecu_b.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_ecu_b.Name = "label_update_file_ecu_b";
			this.label_update_file_ecu_b.UseCompatibleTextRendering = true;
			resources.ApplyResources(this.label_update_file_ecu_b_title, "label_update_file_ecu_b_title");
			this.label_update_file_ecu_b_title.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_ecu_b_title.Name = "label_update_file_ecu_b_title";
			resources.ApplyResources(this.panel_splitter_ecu_b, "panel_splitter_ecu_b");
			this.panel_splitter_ecu_b.Name = "panel_splitter_ecu_b";
			resources.ApplyResources(this.button_clear_filename_ecu_b, "button_clear_filename_ecu_b");
			this.button_clear_filename_ecu_b.Name = "button_clear_filename_ecu_b";
			this.button_clear_filename_ecu_b.UseVisualStyleBackColor = true;
			this.button_clear_filename_ecu_b.Click += new System.EventHandler(button_clear_filename_ecu_b_Click);
			this.panel_tm.Controls.Add(this.button_tm_update_bl_updater);
			this.panel_tm.Controls.Add(this.button_tel_mod_sw_version);
			this.panel_tm.Controls.Add(this.button_tel_mod_version);
			this.panel_tm.Controls.Add(this.button_update_tel_mod);
			this.panel_tm.Controls.Add(this.button_load_tel_mod);
			this.panel_tm.Controls.Add(this.label_tel_mod);
			this.panel_tm.Controls.Add(this.imageCheckBox_Tel_Mod);
			this.panel_tm.Controls.Add(this.panel_header_tm);
			resources.ApplyResources(this.panel_tm, "panel_tm");
			this.panel_tm.Name = "panel_tm";
			resources.ApplyResources(this.button_tm_update_bl_updater, "button_tm_update_bl_updater");
			this.button_tm_update_bl_updater.Name = "button_tm_update_bl_updater";
			this.button_tm_update_bl_updater.UseVisualStyleBackColor = true;
			this.button_tm_update_bl_updater.Click += new System.EventHandler(button_tm_update_bl_updater_Click);
			resources.ApplyResources(this.button_tel_mod_sw_version, "button_tel_mod_sw_version");
			this.button_tel_mod_sw_version.Name = "button_tel_mod_sw_version";
			this.button_tel_mod_sw_version.UseVisualStyleBackColor = true;
			this.button_tel_mod_sw_version.Click += new System.EventHandler(button_tel_mod_sw_version_Click);
			resources.ApplyResources(this.button_tel_mod_version, "button_tel_mod_version");
			this.button_tel_mod_version.Name = "button_tel_mod_version";
			this.button_tel_mod_version.UseVisualStyleBackColor = true;
			this.button_tel_mod_version.Click += new System.EventHandler(button_tel_mod_version_Click);
			resources.ApplyResources(this.button_update_tel_mod, "button_update_tel_mod");
			this.button_update_tel_mod.Name = "button_update_tel_mod";
			this.button_update_tel_mod.UseVisualStyleBackColor = true;
			this.button_update_tel_mod.Click += new System.EventHandler(button_update_tel_mod_Click);
			resources.ApplyResources(this.button_load_tel_mod, "button_load_tel_mod");
			this.button_load_tel_mod.Name = "button_load_tel_mod";
			this.button_load_tel_mod.UseVisualStyleBackColor = true;
			this.button_load_tel_mod.Click += new System.EventHandler(button_load_tel_mod_Click);
			resources.ApplyResources(this.label_tel_mod, "label_tel_mod");
			this.label_tel_mod.Name = "label_tel_mod";
			this.imageCheckBox_Tel_Mod._Active = false;
			this.imageCheckBox_Tel_Mod._Local_File = false;
			this.imageCheckBox_Tel_Mod._NotActive = false;
			this.imageCheckBox_Tel_Mod._State = false;
			resources.ApplyResources(this.imageCheckBox_Tel_Mod, "imageCheckBox_Tel_Mod");
			this.imageCheckBox_Tel_Mod.IgnoreChildren = false;
			this.imageCheckBox_Tel_Mod.Name = "imageCheckBox_Tel_Mod";
			this.panel_header_tm.Controls.Add(this.label_update_file_tel_mod);
			this.panel_header_tm.Controls.Add(this.label_update_file_tel_mod_title);
			this.panel_header_tm.Controls.Add(this.panel_splitter_tm);
			this.panel_header_tm.Controls.Add(this.button_clear_filename_tel_mod);
			resources.ApplyResources(this.panel_header_tm, "panel_header_tm");
			this.panel_header_tm.Name = "panel_header_tm";
			this.label_update_file_tel_mod.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label_update_file_tel_mod, "label_update_file_tel_mod");
			this.label_update_file_tel_mod.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_tel_mod.Name = "label_update_file_tel_mod";
			this.label_update_file_tel_mod.UseCompatibleTextRendering = true;
			resources.ApplyResources(this.label_update_file_tel_mod_title, "label_update_file_tel_mod_title");
			this.label_update_file_tel_mod_title.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_tel_mod_title.Name = "label_update_file_tel_mod_title";
			resources.ApplyResources(this.panel_splitter_tm, "panel_splitter_tm");
			this.panel_splitter_tm.Name = "panel_splitter_tm";
			resources.ApplyResources(this.button_clear_filename_tel_mod, "button_clear_filename_tel_mod");
			this.button_clear_filename_tel_mod.Name = "button_clear_filename_tel_mod";
			this.button_clear_filename_tel_mod.UseVisualStyleBackColor = true;
			this.button_clear_filename_tel_mod.Click += new System.EventHandler(button_clear_filename_tel_mod_Click);
			this.panel_accu.Controls.Add(this.button_transportmode_akku);
			this.panel_accu.Controls.Add(this.button_read_parameter_file_akku);
			this.panel_accu.Controls.Add(this.button_read_logbook_akku);
			this.panel_accu.Controls.Add(this.button_update_akku);
			this.panel_accu.Controls.Add(this.button_load_akku);
			this.panel_accu.Controls.Add(this.label_accu);
			this.panel_accu.Controls.Add(this.imageCheckBox_Accu);
			this.panel_accu.Controls.Add(this.panel_header_accu);
			resources.ApplyResources(this.panel_accu, "panel_accu");
			this.panel_accu.Name = "panel_accu";
			resources.ApplyResources(this.button_transportmode_akku, "button_transportmode_akku");
			this.button_transportmode_akku.Name = "button_transportmode_akku";
			this.button_transportmode_akku.UseVisualStyleBackColor = true;
			this.button_transportmode_akku.Click += new System.EventHandler(button_transportmode_akku_Click);
			resources.ApplyResources(this.button_read_parameter_file_akku, "button_read_parameter_file_akku");
			this.button_read_parameter_file_akku.Name = "button_read_parameter_file_akku";
			this.button_read_parameter_file_akku.UseVisualStyleBackColor = true;
			this.button_read_parameter_file_akku.Click += new System.EventHandler(button_read_parameter_file_akku_Click);
			resources.ApplyResources(this.button_read_logbook_akku, "button_read_logbook_akku");
			this.button_read_logbook_akku.Name = "button_read_logbook_akku";
			this.button_read_logbook_akku.UseVisualStyleBackColor = true;
			this.button_read_logbook_akku.Click += new System.EventHandler(button_read_logbook_akku_Click);
			resources.ApplyResources(this.button_update_akku, "button_update_akku");
			this.button_update_akku.Name = "button_update_akku";
			this.button_update_akku.UseVisualStyleBackColor = true;
			this.button_update_akku.Click += new System.EventHandler(button_update_akku_Click);
			resources.ApplyResources(this.button_load_akku, "button_load_akku");
			this.button_load_akku.Name = "button_load_akku";
			this.button_load_akku.UseVisualStyleBackColor = true;
			this.button_load_akku.Click += new System.EventHandler(button_load_akku_Click);
			resources.ApplyResources(this.label_accu, "label_accu");
			this.label_accu.Name = "label_accu";
			this.imageCheckBox_Accu._Active = false;
			this.imageCheckBox_Accu._Local_File = false;
			this.imageCheckBox_Accu._NotActive = false;
			this.imageCheckBox_Accu._State = false;
			resources.ApplyResources(this.imageCheckBox_Accu, "imageCheckBox_Accu");
			this.imageCheckBox_Accu.IgnoreChildren = false;
			this.imageCheckBox_Accu.Name = "imageCheckBox_Accu";
			this.panel_header_accu.Controls.Add(this.label_update_file_accu);
			this.panel_header_accu.Controls.Add(this.label_update_file_accu_title);
			this.panel_header_accu.Controls.Add(this.panel_splitter_accu);
			this.panel_header_accu.Controls.Add(this.button__clear_filename_accu);
			resources.ApplyResources(this.panel_header_accu, "panel_header_accu");
			this.panel_header_accu.Name = "panel_header_accu";
			this.label_update_file_accu.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label_update_file_accu, "label_update_file_accu");
			this.label_update_file_accu.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_accu.Name = "label_update_file_accu";
			this.label_update_file_accu.UseCompatibleTextRendering = true;
			resources.ApplyResources(this.label_update_file_accu_title, "label_update_file_accu_title");
			this.label_update_file_accu_title.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_accu_title.Name = "label_update_file_accu_title";
			resources.ApplyResources(this.panel_splitter_accu, "panel_splitter_accu");
			this.panel_splitter_accu.Name = "panel_splitter_accu";
			resources.ApplyResources(this.button__clear_filename_accu, "button__clear_filename_accu");
			this.button__clear_filename_accu.Name = "button__clear_filename_accu";
			this.button__clear_filename_accu.UseVisualStyleBackColor = true;
			this.button__clear_filename_accu.Click += new System.EventHandler(button_clear_filename_accu_Click);
			this.panel_accu_display.Controls.Add(this.button_update_akku_display);
			this.panel_accu_display.Controls.Add(this.button_load_akku_display);
			this.panel_accu_display.Controls.Add(this.label_accu_display);
			this.panel_accu_display.Controls.Add(this.imageCheckBox_Accu_Display);
			this.panel_accu_display.Controls.Add(this.panel_header_accu_display);
			resources.ApplyResources(this.panel_accu_display, "panel_accu_display");
			this.panel_accu_display.Name = "panel_accu_display";
			resources.ApplyResources(this.button_update_akku_display, "button_update_akku_display");
			this.button_update_akku_display.Name = "button_update_akku_display";
			this.button_update_akku_display.UseVisualStyleBackColor = true;
			this.button_update_akku_display.Click += new System.EventHandler(button_update_akku_display_Click);
			resources.ApplyResources(this.button_load_akku_display, "button_load_akku_display");
			this.button_load_akku_display.Name = "button_load_akku_display";
			this.button_load_akku_display.UseVisualStyleBackColor = true;
			this.button_load_akku_display.Click += new System.EventHandler(button_load_akku_display_Click);
			resources.ApplyResources(this.label_accu_display, "label_accu_display");
			this.label_accu_display.Name = "label_accu_display";
			this.imageCheckBox_Accu_Display._Active = false;
			this.imageCheckBox_Accu_Display._Local_File = false;
			this.imageCheckBox_Accu_Display._NotActive = false;
			this.imageCheckBox_Accu_Display._State = false;
			resources.ApplyResources(this.imageCheckBox_Accu_Display, "imageCheckBox_Accu_Display");
			this.imageCheckBox_Accu_Display.IgnoreChildren = false;
			this.imageCheckBox_Accu_Display.Name = "imageCheckBox_Accu_Display";
			this.panel_header_accu_display.Controls.Add(this.label_update_file_accu_display);
			this.panel_header_accu_display.Controls.Add(this.label_update_file_accu_display_title);
			this.panel_header_accu_display.Controls.Add(this.panel_splitter_accu_display);
			this.panel_header_accu_display.Controls.Add(this.button_clear_filename_accu_display);
			resources.ApplyResources(this.panel_header_accu_display, "panel_header_accu_display");
			this.panel_header_accu_display.Name = "panel_header_accu_display";
			this.label_update_file_accu_display.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label_update_file_accu_display, "label_update_file_accu_display");
			this.label_update_file_accu_display.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_accu_display.Name = "label_update_file_accu_display";
			this.label_update_file_accu_display.UseCompatibleTextRendering = true;
			resources.ApplyResources(this.label_update_file_accu_display_title, "label_update_file_accu_display_title");
			this.label_update_file_accu_display_title.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_accu_display_title.Name = "label_update_file_accu_display_title";
			resources.ApplyResources(this.panel_splitter_accu_display, "panel_splitter_accu_display");
			this.panel_splitter_accu_display.Name = "panel_splitter_accu_display";
			resources.ApplyResources(this.button_clear_filename_accu_display, "button_clear_filename_accu_display");
			this.button_clear_filename_accu_display.Name = "button_clear_filename_accu_display";
			this.button_clear_filename_accu_display.UseVisualStyleBackColor = true;
			this.button_clear_filename_accu_display.Click += new System.EventHandler(button_clear_filename_accu_display_Click);
			this.panel_top_case.Controls.Add(this.button_update_topcase);
			this.panel_top_case.Controls.Add(this.button_load_topcase);
			this.panel_top_case.Controls.Add(this.label_topcase);
			this.panel_top_case.Controls.Add(this.imageCheckBox_TopCase);
			this.panel_top_case.Controls.Add(this.panel_header_top_case);
			resources.ApplyResources(this.panel_top_case, "panel_top_case");
			this.panel_top_case.Name = "panel_top_case";
			resources.ApplyResources(this.button_update_topcase, "button_update_topcase");
			this.button_update_topcase.Name = "button_update_topcase";
			this.button_update_topcase.UseVisualStyleBackColor = true;
			this.button_update_topcase.Click += new System.EventHandler(button_update_topcase_Click);
			resources.ApplyResources(this.button_load_topcase, "button_load_topcase");
			this.button_load_topcase.Name = "button_load_topcase";
			this.button_load_topcase.UseVisualStyleBackColor = true;
			this.button_load_topcase.Click += new System.EventHandler(button_load_topcase_Click);
			resources.ApplyResources(this.label_topcase, "label_topcase");
			this.label_topcase.Name = "label_topcase";
			this.imageCheckBox_TopCase._Active = false;
			this.imageCheckBox_TopCase._Local_File = false;
			this.imageCheckBox_TopCase._NotActive = false;
			this.imageCheckBox_TopCase._State = false;
			resources.ApplyResources(this.imageCheckBox_TopCase, "imageCheckBox_TopCase");
			this.imageCheckBox_TopCase.IgnoreChildren = false;
			this.imageCheckBox_TopCase.Name = "imageCheckBox_TopCase";
			this.panel_header_top_case.Controls.Add(this.label_update_file_topcase);
			this.panel_header_top_case.Controls.Add(this.label_update_file_topcase_title);
			this.panel_header_top_case.Controls.Add(this.panel_splitter_top_case);
			this.panel_header_top_case.Controls.Add(this.button_clear_filename_topcase);
			resources.ApplyResources(this.panel_header_top_case, "panel_header_top_case");
			this.panel_header_top_case.Name = "panel_header_top_case";
			this.label_update_file_topcase.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label_update_file_topcase, "label_update_file_topcase");
			this.label_update_file_topcase.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_topcase.Name = "label_update_file_topcase";
			this.label_update_file_topcase.UseCompatibleTextRendering = true;
			resources.ApplyResources(this.label_update_file_topcase_title, "label_update_file_topcase_title");
			this.label_update_file_topcase_title.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_topcase_title.Name = "label_update_file_topcase_title";
			resources.ApplyResources(this.panel_splitter_top_case, "panel_splitter_top_case");
			this.panel_splitter_top_case.Name = "panel_splitter_top_case";
			resources.ApplyResources(this.button_clear_filename_topcase, "button_clear_filename_topcase");
			this.button_clear_filename_topcase.Name = "button_clear_filename_topcase";
			this.button_clear_filename_topcase.UseVisualStyleBackColor = true;
			this.button_clear_filename_topcase.Click += new System.EventHandler(button_clear_filename_topcase_Click);
			this.panel_update_header.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel_update_header.Controls.Add(this.button_auto_update);
			this.panel_update_header.Controls.Add(this.button_update_channels_refresh);
			this.panel_update_header.Controls.Add(this.comboBox_update_channels);
			this.panel_update_header.Controls.Add(this.label_update_channels);
			resources.ApplyResources(this.panel_update_header, "panel_update_header");
			this.panel_update_header.Name = "panel_update_header";
			resources.ApplyResources(this.button_auto_update, "button_auto_update");
			this.button_auto_update.Name = "button_auto_update";
			this.button_auto_update.UseVisualStyleBackColor = true;
			this.button_auto_update.Click += new System.EventHandler(button_auto_update_Click);
			resources.ApplyResources(this.button_update_channels_refresh, "button_update_channels_refresh");
			this.button_update_channels_refresh.Name = "button_update_channels_refresh";
			this.button_update_channels_refresh.UseVisualStyleBackColor = true;
			this.button_update_channels_refresh.Click += new System.EventHandler(button_update_channels_refresh_Click);
			resources.ApplyResources(this.comboBox_update_channels, "comboBox_update_channels");
			this.comboBox_update_channels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_update_channels.FormattingEnabled = true;
			this.comboBox_update_channels.Name = "comboBox_update_channels";
			this.comboBox_update_channels.SelectedIndexChanged += new System.EventHandler(comboBox_update_channels_SelectedIndexChanged);
			resources.ApplyResources(this.label_update_channels, "label_update_channels");
			this.label_update_channels.Name = "label_update_channels";
			this.panel_cuobd.Controls.Add(this.button_cuobd_sw_version);
			this.panel_cuobd.Controls.Add(this.button_cuobd_version);
			this.panel_cuobd.Controls.Add(this.button_update_cuobd);
			this.panel_cuobd.Controls.Add(this.button_load_cuobd);
			this.panel_cuobd.Controls.Add(this.label_cuobd);
			this.panel_cuobd.Controls.Add(this.imageCheckBox_Cuobd);
			this.panel_cuobd.Controls.Add(this.panel_header_cuobd);
			resources.ApplyResources(this.panel_cuobd, "panel_cuobd");
			this.panel_cuobd.Name = "panel_cuobd";
			resources.ApplyResources(this.button_cuobd_sw_version, "button_cuobd_sw_version");
			this.button_cuobd_sw_version.Name = "button_cuobd_sw_version";
			this.button_cuobd_sw_version.UseVisualStyleBackColor = true;
			this.button_cuobd_sw_version.Click += new System.EventHandler(button_cuobd_sw_version_Click);
			resources.ApplyResources(this.button_cuobd_version, "button_cuobd_version");
			this.button_cuobd_version.Name = "button_cuobd_version";
			this.button_cuobd_version.UseVisualStyleBackColor = true;
			this.button_cuobd_version.Click += new System.EventHandler(button_cuobd_version_Click);
			resources.ApplyResources(this.button_update_cuobd, "button_update_cuobd");
			this.button_update_cuobd.Name = "button_update_cuobd";
			this.button_update_cuobd.UseVisualStyleBackColor = true;
			this.button_update_cuobd.Click += new System.EventHandler(button_update_cuobd_Click);
			resources.ApplyResources(this.button_load_cuobd, "button_load_cuobd");
			this.button_load_cuobd.Name = "button_load_cuobd";
			this.button_load_cuobd.UseVisualStyleBackColor = true;
			this.button_load_cuobd.Click += new System.EventHandler(button_load_cuobd_Click);
			resources.ApplyResources(this.label_cuobd, "label_cuobd");
			this.label_cuobd.Name = "label_cuobd";
			this.imageCheckBox_Cuobd._Active = false;
			this.imageCheckBox_Cuobd._Local_File = false;
			this.imageCheckBox_Cuobd._NotActive = false;
			this.imageCheckBox_Cuobd._State = false;
			resources.ApplyResources(this.imageCheckBox_Cuobd, "imageCheckBox_Cuobd");
			this.imageCheckBox_Cuobd.IgnoreChildren = false;
			this.imageCheckBox_Cuobd.Name = "imageCheckBox_Cuobd";
			this.panel_header_cuobd.Controls.Add(this.label_update_file_cuobd);
			this.panel_header_cuobd.Controls.Add(this.label_update_file_cuobd_title);
			this.panel_header_cuobd.Controls.Add(this.panel_splitter_cuobd);
			this.panel_header_cuobd.Controls.Add(this.button_clear_filename_cuobd);
			resources.ApplyResources(this.panel_header_cuobd, "panel_header_cuobd");
			this.panel_header_cuobd.Name = "panel_header_cuobd";
			this.label_update_file_cuobd.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label_update_file_cuobd, "label_update_file_cuobd");
			this.label_update_file_cuobd.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_cuobd.Name = "label_update_file_cuobd";
			this.label_update_file_cuobd.UseCompatibleTextRendering = true;
			resources.ApplyResources(this.label_update_file_cuobd_title, "label_update_file_cuobd_title");
			this.label_update_file_cuobd_title.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_cuobd_title.Name = "label_update_file_cuobd_title";
			resources.ApplyResources(this.panel_splitter_cuobd, "panel_splitter_cuobd");
			this.panel_splitter_cuobd.Name = "panel_splitter_cuobd";
			resources.ApplyResources(this.button_clear_filename_cuobd, "button_clear_filename_cuobd");
			this.button_clear_filename_cuobd.Name = "button_clear_filename_cuobd";
			this.button_clear_filename_cuobd.UseVisualStyleBackColor = true;
			this.button_clear_filename_cuobd.Click += new System.EventHandler(button_clear_filename_cuobd_Click);
			this.panel_engine.Controls.Add(this.button_engine_node_info);
			this.panel_engine.Controls.Add(this.button_update_engine);
			this.panel_engine.Controls.Add(this.button_load_engine);
			this.panel_engine.Controls.Add(this.label_engine);
			this.panel_engine.Controls.Add(this.imageCheckBox_Engine);
			this.panel_engine.Controls.Add(this.panel_header_engine);
			resources.ApplyResources(this.panel_engine, "panel_engine");
			this.panel_engine.Name = "panel_engine";
			resources.ApplyResources(this.button_engine_node_info, "button_engine_node_info");
			this.button_engine_node_info.Name = "button_engine_node_info";
			this.button_engine_node_info.UseVisualStyleBackColor = true;
			this.button_engine_node_info.Click += new System.EventHandler(button_engine_node_info_Click);
			resources.ApplyResources(this.button_update_engine, "button_update_engine");
			this.button_update_engine.Name = "button_update_engine";
			this.button_update_engine.UseVisualStyleBackColor = true;
			this.button_update_engine.Click += new System.EventHandler(button_update_engine_Click);
			resources.ApplyResources(this.button_load_engine, "button_load_engine");
			this.button_load_engine.Name = "button_load_engine";
			this.button_load_engine.UseVisualStyleBackColor = true;
			this.button_load_engine.Click += new System.EventHandler(button_load_engine_Click);
			resources.ApplyResources(this.label_engine, "label_engine");
			this.label_engine.Name = "label_engine";
			this.imageCheckBox_Engine._Active = false;
			this.imageCheckBox_Engine._Local_File = false;
			this.imageCheckBox_Engine._NotActive = false;
			this.imageCheckBox_Engine._State = false;
			resources.ApplyResources(this.imageCheckBox_Engine, "imageCheckBox_Engine");
			this.imageCheckBox_Engine.IgnoreChildren = false;
			this.imageCheckBox_Engine.Name = "imageCheckBox_Engine";
			this.panel_header_engine.Controls.Add(this.label_update_file_engine);
			this.panel_header_engine.Controls.Add(this.label_update_file_engine_title);
			this.panel_header_engine.Controls.Add(this.panel_splitter_engine);
			this.panel_header_engine.Controls.Add(this.button_clear_filename_engine);
			resources.ApplyResources(this.panel_header_engine, "panel_header_engine");
			this.panel_header_engine.Name = "panel_header_engine";
			this.label_update_file_engine.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label_update_file_engine, "label_update_file_engine");
			this.label_update_file_engine.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_engine.Name = "label_update_file_engine";
			this.label_update_file_engine.UseCompatibleTextRendering = true;
			resources.ApplyResources(this.label_update_file_engine_title, "label_update_file_engine_title");
			this.label_update_file_engine_title.ForeColor = System.Drawing.Color.Gray;
			this.label_update_file_engine_title.Name = "label_update_file_engine_title";
			resources.ApplyResources(this.panel_splitter_engine, "panel_splitter_engine");
			this.panel_splitter_engine.Name = "panel_splitter_engine";
			resources.ApplyResources(this.button_clear_filename_engine, "button_clear_filename_engine");
			this.button_clear_filename_engine.Name = "button_clear_filename_engine";
			this.button_clear_filename_engine.UseVisualStyleBackColor = true;
			this.button_clear_filename_engine.Click += new System.EventHandler(button_clear_filename_engine_Click);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.Controls.Add(this.panel_engine);
			base.Controls.Add(this.panel_cuobd);
			base.Controls.Add(this.panel_top_case);
			base.Controls.Add(this.panel_accu_display);
			base.Controls.Add(this.panel_accu);
			base.Controls.Add(this.panel_tm);
			base.Controls.Add(this.panel_ecu_b);
			base.Controls.Add(this.panel_ecu_a);
			base.Controls.Add(this.panel_speedometer);
			base.Controls.Add(this.panel_update_header);
			base.Name = "Page_Updates";
			base.Load += new System.EventHandler(Page_Updates_Load);
			this.panel_speedometer.ResumeLayout(false);
			this.panel_header_speedometer.ResumeLayout(false);
			this.panel_ecu_a.ResumeLayout(false);
			this.panel_header_ecu_a.ResumeLayout(false);
			this.panel_ecu_b.ResumeLayout(false);
			this.panel_header_ecu_b.ResumeLayout(false);
			this.panel_tm.ResumeLayout(false);
			this.panel_header_tm.ResumeLayout(false);
			this.panel_accu.ResumeLayout(false);
			this.panel_header_accu.ResumeLayout(false);
			this.panel_accu_display.ResumeLayout(false);
			this.panel_header_accu_display.ResumeLayout(false);
			this.panel_top_case.ResumeLayout(false);
			this.panel_header_top_case.ResumeLayout(false);
			this.panel_update_header.ResumeLayout(false);
			this.panel_cuobd.ResumeLayout(false);
			this.panel_header_cuobd.ResumeLayout(false);
			this.panel_engine.ResumeLayout(false);
			this.panel_header_engine.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Ends any speedometer update path: releases Speedometer_Updates, restores the label
		/// colour, clears the status text and resets the progress bar to 0 of 100.
		/// </summary>
		private void Finish_Speedometer_Update()
		{
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Speedometer_Updates);
			label_speedometer.BackColor = Color.White;
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Keeps only digits and dots of a version string, in order: "SW 2.10.3b" becomes "2.10.3";
		/// a string without digits becomes empty, and a null version throws when enumerated.
		/// </summary>
		internal static string Version_Digits_Speedometer(string version)
		{
			string result = string.Empty;
			string text = version;
			foreach (char c in text)
			{
				if ("1234567890.".Contains(c))
				{
					result += c;
				}
			}
			return result;
		}

		/// <summary>
		/// Ends any ECU A update path with the same reset as the speedometer, for the ECU A label
		/// and layout state.
		/// </summary>
		private void Finish_ECU_A_Update()
		{
			label_ecu_a.BackColor = Color.White;
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Same digit and dot filter as Version_Digits_Speedometer, used for the ECU A device
		/// version.
		/// </summary>
		internal static string Version_Digits_ECU_A(string version)
		{
			string result = string.Empty;
			string text = version;
			foreach (char c in text)
			{
				if ("1234567890.".Contains(c))
				{
					result += c;
				}
			}
			return result;
		}

		/// <summary>
		/// Ends any ECU B update path with the same reset, for the ECU B label and layout state.
		/// </summary>
		private void Finish_ECU_B_Update()
		{
			label_ecu_b.BackColor = Color.White;
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_B_Updates);
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Same digit and dot filter, used for the ECU B device version.
		/// </summary>
		internal static string Version_Digits_ECU_B(string version)
		{
			string result = string.Empty;
			string text = version;
			foreach (char c in text)
			{
				if ("1234567890.".Contains(c))
				{
					result += c;
				}
			}
			return result;
		}

		/// <summary>
		/// Ends any telemetry module update path with the same reset, for its label and layout
		/// state.
		/// </summary>
		private void Finish_Tel_Mod_Update()
		{
			label_tel_mod.BackColor = Color.White;
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Tel_Mod_Updates);
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Same digit and dot filter, used for the telemetry module device version.
		/// </summary>
		internal static string Version_Digits_Tel_Mod(string version)
		{
			string result = string.Empty;
			string text = version;
			foreach (char c in text)
			{
				if ("1234567890.".Contains(c))
				{
					result += c;
				}
			}
			return result;
		}

		/// <summary>
		/// Ends any top case update path with the same reset, for its label and layout state.
		/// </summary>
		private void Finish_TopCase_Update()
		{
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.TopCase_Updates);
			label_topcase.BackColor = Color.White;
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Same digit and dot filter, used for the top case device version.
		/// </summary>
		internal static string Version_Digits_TopCase(string version)
		{
			string result = string.Empty;
			string text = version;
			foreach (char c in text)
			{
				if ("1234567890.".Contains(c))
				{
					result += c;
				}
			}
			return result;
		}

		/// <summary>
		/// Ends any accu update path with the same reset, for its label and layout state.
		/// </summary>
		private void Finish_Accu_Update()
		{
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Updates);
			label_accu.BackColor = Color.White;
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Same digit and dot filter, used for the accu device version.
		/// </summary>
		internal static string Version_Digits_Accu(string version)
		{
			string result = string.Empty;
			string text = version;
			foreach (char c in text)
			{
				if ("1234567890.".Contains(c))
				{
					result += c;
				}
			}
			return result;
		}

		/// <summary>
		/// Ends any accu display update path with the same reset, for its label and layout state.
		/// </summary>
		private void Finish_Accu_Display_Update()
		{
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Accu_Display_Updates);
			label_accu_display.BackColor = Color.White;
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Same digit and dot filter, used for the accu display device version.
		/// </summary>
		internal static string Version_Digits_Accu_Display(string version)
		{
			string result = string.Empty;
			string text = version;
			foreach (char c in text)
			{
				if ("1234567890.".Contains(c))
				{
					result += c;
				}
			}
			return result;
		}

		/// <summary>
		/// Ends any CUOBD update path with the same reset, for its label and layout state.
		/// </summary>
		private void Finish_CUOBD_Update()
		{
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.CUOBD_Updates);
			label_cuobd.BackColor = Color.White;
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Same digit and dot filter, used for the CUOBD device version.
		/// </summary>
		internal static string Version_Digits_CUOBD(string version)
		{
			string result = string.Empty;
			string text = version;
			foreach (char c in text)
			{
				if ("1234567890.".Contains(c))
				{
					result += c;
				}
			}
			return result;
		}

		/// <summary>
		/// Ends any engine update path with the same reset, for its label and Engine_Updates.
		/// </summary>
		private void Finish_Engine_Update()
		{
			label_engine.BackColor = Color.White;
			Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Updates);
			Gui.Notify.State.AddMessage(string.Empty);
			Gui.Notify.State.SetProgress(0, 100);
		}

		/// <summary>
		/// Updates one engine node without a local file: downloads the config for the given prefix,
		/// asks the node for its bootloader signature, downloads the hex file named after that
		/// signature, parses it and flashes and validates it; returns true only if every step
		/// succeeded.
		/// </summary>
		internal static async Task<bool> Update_Engine_Without_Local_File(string configfileprefix)
		{
			// The config download and parsing run on a thread pool task; a missing stream shows an
			// error and yields a null config, which leads straight to the failure message.
			Devices.Engine.Cfi_Config config = await Task.Run(async () =>
			{
				Stream configfile_stream = await Remote.Files.GetFileStream_Engine(configfileprefix);
				if (configfile_stream == null)
				{
					Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Can_not_download_config_file_Action_will_be_aborted"));
					return null;
				}
				return new Devices.Engine.Cfi_Config(configfile_stream);
			});
			if (config != null)
			{
				string device_response = await UserAction.Update.Software.Get_Engine_Bootloader_Signature(config);
				// An empty signature means the node did not answer usefully, so nothing is
				// downloaded.
				if (device_response != string.Empty)
				{
					Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("MCU_Node_Signature_0"), device_response.Trim()));
					string required_file_name = string.Empty;
					// The signature is split on spaces with empty parts dropped and each part
					// trimmed; exactly two parts are joined with "_" and lower-cased, so "AXM
					// 0102" requests "axm_0102", and any other count leaves the requested name
					// empty.
					string[] device_response_split = device_response.Split(' ').Where((string p) => p != "").Select((string p) => p.Trim()).ToArray();
					if (device_response_split.Count() == 2)
					{
						required_file_name = string.Join("_", device_response_split).ToLower();
					}
					Stream stream = await Remote.Files.GetFileStream_Engine(required_file_name);
					if (stream != null)
					{
						// The downloaded file replaces the shared engine records, and its name is
						// shown through the page instance and cached for the access log before
						// flashing.
						IntelHexFormat.Records.Engine_SW = IntelHexFormat.Parser.Parse(stream);
						Gui.Pages.Page_Updates.Set_Filename(Devices.Definitions.DeviceType.Engine, Remote.Files.Last_Downloaded);
						AccessHistory.Catche.FileForUpdateEngine = Remote.Files.Last_Downloaded;
						// Flashing runs only for a non-empty record list, and the && stops before
						// the update call when parsing yielded nothing.
						if (IntelHexFormat.Records.Engine_SW != null && IntelHexFormat.Records.Engine_SW.Count() > 0 && await UserAction.Update.Software.Update_And_Validate_Engine_Node(config, IntelHexFormat.Records.Engine_SW))
						{
							Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Update_of_MCU_Node_0_successful"), config.Device_Node));
							return true;
						}
					}
				}
			}
			// Every failed path ends here; config?.Device_Node gives null when the config download
			// already failed, so the message then names no node.
			Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Update_of_MCU_Node_0_failed"), config?.Device_Node));
			return false;
		}
	}
}
