/*
 * Tool window whose buttons run single commands (enter, erase, upload, go, write software version)
 * against the assigned Device. The caller sets Device, Erase_Sectors and Records before use. Each
 * long-running command sets its own state on a private Layout_Mgr, and Layout_Changed then leaves
 * only the matching cancel button enabled. The command puts a fresh CancellationTokenSource into
 * _cancel, awaits the device call, and releases the state it set. Every cancel button simply calls
 * Cancel on whatever source _cancel holds at that moment.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using IntelHexFormat;
using Devices;
using UserAction;

namespace PelroZo
{
    public partial class frmSingleCommands_ECU : Form
    {
        #region Properties
        /// <summary>
        /// The command handlers skip their device call when this is null.
        /// </summary>
        public Device Device { get; set; }
        /// <summary>
        /// Sectors passed unchanged to Device.Erase.
        /// </summary>
        public byte[] Erase_Sectors { get; set; }
        /// <summary>
        /// Records uploaded by the transfer button; when this is null or empty, that button shows
        /// an error instead.
        /// </summary>
        public List<Record> Records { get; set; }
        #endregion  // Properties

        /// <summary>
        /// Token source of the most recently started command. Every cancel button cancels whatever
        /// instance this holds when it is clicked.
        /// </summary>
        private CancellationTokenSource _cancel;

        /// <summary>
        /// A private manager, not the shared Layout_Mgr.Current, so these states drive only this
        /// form's buttons.
        /// </summary>
        private Gui.Layout_Mgr _layout_mgr = new Gui.Layout_Mgr();

        public frmSingleCommands_ECU()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the controls must exist before their texts
            // can be localized.
            Localization.Manager.Set_Control_Language(this, this.GetType());
        }

        #region Form events

        private void frmSingleCommands_Load(object sender, EventArgs e)
        {
            _layout_mgr.Changed += Layout_Changed;
            // Setting Initialised at load enables the start buttons and disables every cancel
            // button.
            _layout_mgr.Set(Gui.LayoutState.Initialised);
        }

        /// <summary>
        /// Each busy state enables only its own cancel button, and Unknown disables all buttons.
        /// States not listed here leave the buttons as they are.
        /// </summary>
        private void Layout_Changed(Gui.LayoutState state)
        {
            switch (state)
            {
                case Gui.LayoutState.Unknown:
                    button_enter.Enabled = false;
                    button_erase.Enabled = false;
                    button_erase_cancel.Enabled = false;
                    button_transfer.Enabled = false;
                    button_transfer_cancel.Enabled = false;
                    button_go.Enabled = false;
                    button_enter_cancel.Enabled = false;
                    button_sw_version_to_speedometer.Enabled = false;
                    button_sw_version_to_speedometer_cancel.Enabled = false;
                    break;
                case Gui.LayoutState.Initialised:
                    button_enter.Enabled = true;
                    button_erase.Enabled = true;
                    button_erase_cancel.Enabled = false;
                    button_transfer.Enabled = true;
                    button_transfer_cancel.Enabled = false;
                    button_go.Enabled = true;
                    button_enter_cancel.Enabled = false;
                    button_sw_version_to_speedometer.Enabled = true;
                    button_sw_version_to_speedometer_cancel.Enabled = false;
                    break;
                case Gui.LayoutState.Device_Erases:
                    button_enter.Enabled = false;
                    button_erase.Enabled = false;
                    button_erase_cancel.Enabled = true;
                    button_transfer.Enabled = false;
                    button_transfer_cancel.Enabled = false;
                    button_go.Enabled = false;
                    button_enter_cancel.Enabled = false;
                    button_sw_version_to_speedometer.Enabled = false;
                    button_sw_version_to_speedometer_cancel.Enabled = false;
                    break;
                case Gui.LayoutState.Device_Uploades:
                    button_enter.Enabled = false;
                    button_erase.Enabled = false;
                    button_erase_cancel.Enabled = false;
                    button_transfer.Enabled = false;
                    button_transfer_cancel.Enabled = true;
                    button_go.Enabled = false;
                    button_enter_cancel.Enabled = false;
                    button_sw_version_to_speedometer.Enabled = false;
                    button_sw_version_to_speedometer_cancel.Enabled = false;
                    break;
                case Gui.LayoutState.Device_Enter:
                    button_enter.Enabled = false;
                    button_erase.Enabled = false;
                    button_erase_cancel.Enabled = false;
                    button_transfer.Enabled = false;
                    button_transfer_cancel.Enabled = false;
                    button_go.Enabled = false;
                    button_enter_cancel.Enabled = true;
                    button_sw_version_to_speedometer.Enabled = false;
                    button_sw_version_to_speedometer_cancel.Enabled = false;
                    break;
                case Gui.LayoutState.Device_Write_SW_Vers_To_Speedometer:
                    button_enter.Enabled = false;
                    button_erase.Enabled = false;
                    button_erase_cancel.Enabled = false;
                    button_transfer.Enabled = false;
                    button_transfer_cancel.Enabled = false;
                    button_go.Enabled = false;
                    button_enter_cancel.Enabled = false;
                    button_sw_version_to_speedometer.Enabled = false;
                    button_sw_version_to_speedometer_cancel.Enabled = true;
                    break;
                default:
                    break;
            }
        }
        #endregion  // Form events

        #region Button click events
        private async void button_enter_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                // Switches to Device_Enter, then gives Entry a fresh token, so only Enter's cancel
                // button can stop it.
                _layout_mgr.Set(Gui.LayoutState.Device_Enter);
                _cancel = new CancellationTokenSource();

                if (await Device.Entry(_cancel.Token))
                {
                    Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Entry_command_successful"));
                }
                else
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Entry_command_failed"));
                }
            }
            // Release runs even when Device is null, although no state was set in that case.
            _layout_mgr.Release(Gui.LayoutState.Device_Enter);
        }

        private async void button_erase_Click(object sender, EventArgs e)
        {
            // Clear FIFO
            Devices.Common.CAN_Channel.Clear_FIFO();
            
            // The FIFO is cleared above even when no Device is set. Only a successful erase shows
            // a message; a false result returns without one.
            if (Device != null)
            {
                _layout_mgr.Set(Gui.LayoutState.Device_Erases);
                _cancel = new CancellationTokenSource();

                if (await Device.Erase(Erase_Sectors, _cancel.Token))
                {
                    Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Sectors_are_deleted"));
                }
                _layout_mgr.Release(Gui.LayoutState.Device_Erases);
            }
        }
        private void button_erase_cancel_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                // Signals the token of whichever command last replaced _cancel.
                _cancel.Cancel();
            }
        }
        private void button_go_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                // Go takes no token and sets no layout state. The new source therefore matters
                // only to a later cancel click, and all buttons stay enabled.
                _cancel = new CancellationTokenSource();
                Device.Go();
            }
        }

        private async void button_transfer_Click(object sender, EventArgs e)
        {
            // Clear FIFO
            Devices.Common.CAN_Channel.Clear_FIFO();

            // All three conditions must hold. For example, an empty Records list with a Device set
            // still shows No_files_for_upload, and so does a null Device.
            if ((Records != null) && (Records.Count > 0) && (Device != null))
            {
                _layout_mgr.Set(Gui.LayoutState.Device_Uploades);
                _cancel = new CancellationTokenSource();

                if (await Device.Upload(Records, _cancel.Token))
                {
                    Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_uploaded"));
                    // After a successful upload, progress is reset to 0 of 100 and the status text
                    // is cleared.
                    Gui.Notify.State.SetProgress(0, 100);
                    Gui.Notify.State.AddMessage(string.Empty);
                }
                _layout_mgr.Release(Gui.LayoutState.Device_Uploades);
            }
            else
            {
                Gui.Notify.MsgBox.Error(Localization.Manager.GetText("No_files_for_upload"));
            }
        }
        private void button_transfer_cancel_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                // Cancels the upload's token; the upload handler releases Device_Uploades once
                // Upload returns.
                _cancel.Cancel();
            }
        }
        private void button_enter_cancel_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                // Cancels the token that Entry is waiting on.
                _cancel.Cancel();
            }
        }

        private async void button_sw_version_to_speedometer_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                // The source is created before the state is set, so it already exists when the
                // cancel button becomes enabled.
                _cancel = new CancellationTokenSource();
                _layout_mgr.Set(Gui.LayoutState.Device_Write_SW_Vers_To_Speedometer);
                // The helper's result is not checked; the state is released once the call
                // completes.
                await UserAction.Common.Write_Device_Software_Version_To_Speedometer(Device, _cancel.Token);
                _layout_mgr.Release(Gui.LayoutState.Device_Write_SW_Vers_To_Speedometer);
            }
        }

        private void button_sw_version_to_speedometer_cancel_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                // Cancels the token passed to the software version helper.
                _cancel.Cancel();
            }
        }

        #endregion  // Button click events
    }
}
