/*
 * Runs single commands on a Device: Enter, Go, Erase and Transfer, with a Cancel button for each
 * long-running one. Each long-running handler sets a LayoutState on the layout manager, creates a
 * new CancellationTokenSource that the matching Cancel button signals, awaits the Device call,
 * reports the result and releases the state. Layout_Changed turns each state into the set of
 * enabled buttons. The caller fills Device, Erase_Sectors and Records before the buttons are used.
 */
using Gui;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Devices;

namespace PelroZo
{
    /// <summary>
    /// Fenster zur Ausführung der einzelnen CAN-Befehle am Controller
    /// </summary>
    public partial class frmSingleCommands : Form
    {
        /// <summary>
        /// Target of every command; each handler checks it for null before calling it.
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// Token source of the most recent command; it is replaced on each start, so a Cancel
        /// button only reaches the latest operation.
        /// </summary>
        CancellationTokenSource _cancel;

        Layout_Mgr _layout_mgr = new Layout_Mgr();

        /// <summary>
        /// Handed unchanged to Device.Erase.
        /// </summary>
        public byte[] Erase_Sectors { get; set; }

        /// <summary>
        /// Records sent by Transfer; if this is null or empty, Transfer shows an error instead.
        /// </summary>
        public List<IntelHexFormat.Record> Records { get; set; }

        public frmSingleCommands()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the controls it translates must already
            // exist.
            Localization.Manager.Set_Control_Language(this, GetType());
        }

        private void frmSingleCommands_Load(object sender, EventArgs e)
        {
            // Subscribes before the first Set so the handler can react to the Initialised state.
            _layout_mgr.Changed += Layout_Changed;

            _layout_mgr.Set(LayoutState.Initialised);
        }

        private void Layout_Changed(LayoutState state)
        {
            // In each busy state only the matching Cancel button stays enabled, so only one
            // command can run at a time; Initialised enables the four commands and disables all
            // cancels.
            switch(state)
            {
                case LayoutState.Unknown:
                    button_enter.Enabled = false;
                    button_erase.Enabled = false;
                    button_erase_cancel.Enabled = false;
                    button_transfer.Enabled = false;
                    button_transfer_cancel.Enabled = false;
                    button_go.Enabled = false;
                    button_enter_cancel.Enabled = false;
                    break;
                case LayoutState.Initialised:
                    button_enter.Enabled = true;
                    button_erase.Enabled = true;
                    button_erase_cancel.Enabled = false;
                    button_transfer.Enabled = true;
                    button_transfer_cancel.Enabled = false;
                    button_go.Enabled = true;
                    button_enter_cancel.Enabled = false;
                    break;
                case LayoutState.Device_Erases:
                    button_enter.Enabled = false;
                    button_erase.Enabled = false;
                    button_erase_cancel.Enabled = true;
                    button_transfer.Enabled = false;
                    button_transfer_cancel.Enabled = false;
                    button_go.Enabled = false;
                    button_enter_cancel.Enabled = false;
                    break;
                case LayoutState.Device_Uploades:
                    button_enter.Enabled = false;
                    button_erase.Enabled = false;
                    button_erase_cancel.Enabled = false;
                    button_transfer.Enabled = false;
                    button_transfer_cancel.Enabled = true;
                    button_go.Enabled = false;
                    button_enter_cancel.Enabled = false;
                    break;
                case LayoutState.Device_Enter:
                    button_enter.Enabled = false;
                    button_erase.Enabled = false;
                    button_erase_cancel.Enabled = false;
                    button_transfer.Enabled = false;
                    button_transfer_cancel.Enabled = false;
                    button_go.Enabled = false;
                    button_enter_cancel.Enabled = true;
                    break;
            }
        }

        private async void button_enter_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                _layout_mgr.Set(LayoutState.Device_Enter);

                _cancel = new CancellationTokenSource();

                // The awaited bool selects between the success and failure message boxes.
                if (await Device.Entry(_cancel.Token)) Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Entry_command_successful")); else Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Entry_command_failed"));
            }

            // Sits outside the null check, so it also runs when Device is null and no Set
            // happened.
            _layout_mgr.Release(LayoutState.Device_Enter);
        }

        private async void button_erase_Click(object sender, EventArgs e)
        {
            // Empties the CAN channel FIFO on every click, before the Device check.
            Common.CAN_Channel.Clear_FIFO();

            if (Device != null)
            {
                _layout_mgr.Set(LayoutState.Device_Erases);

                _cancel = new CancellationTokenSource();

                // On false, no message is shown here.
                if (await Device.Erase(Erase_Sectors, _cancel.Token))
                {
                    Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Sectors_are_deleted"));
                }

                _layout_mgr.Release(LayoutState.Device_Erases);
            }
        }

        private void button_erase_cancel_Click(object sender, EventArgs e)
        {
            // Only signals the token; the awaiting handler is the one that releases the layout
            // state.
            if (Device != null)
                _cancel.Cancel();
        }

        private void button_go_Click(object sender, EventArgs e)
        {
            if (Device != null)
            {
                // Go is called synchronously, with no layout change and no cancellation.
                Device.Go();
            }
        }

        private async void button_transfer_Click(object sender, EventArgs e)
        {
            Common.CAN_Channel.Clear_FIFO();

            // All three conditions are required; if any one fails, including a missing Device, the
            // "no files" error is shown.
            if (Records != null && Records.Count>0 && Device != null)
            {
                _layout_mgr.Set(LayoutState.Device_Uploades);

                _cancel = new CancellationTokenSource();

                if (await Device.Upload(Records, _cancel.Token))
                {
                    Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_uploaded"));
                    // After success, sets the progress to 0 of 100 and clears the status line.
                    Gui.Notify.State.SetProgress(0, 100);
                    Gui.Notify.State.AddMessage(String.Empty);
                }

                _layout_mgr.Release(LayoutState.Device_Uploades);
            }
            else
            {
                Gui.Notify.MsgBox.Error(Localization.Manager.GetText("No_files_for_upload"));
            }
        }

        private void button_transfer_cancel_Click(object sender, EventArgs e)
        {
            if (Device != null)
                _cancel.Cancel();
        }

        private void button_enter_cancel_Click(object sender, EventArgs e)
        {
            if (Device != null)
                _cancel.Cancel();
        }
    }
}
