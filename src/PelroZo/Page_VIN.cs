/*
 * Provides one VIN text box that feeds reading and writing the VIN on three devices: the
 * speedometer, ECU_A and CUOBD. Each read button fetches the VIN from its device and puts it into
 * the text box. Each write button checks the text, records a Started entry in AccessHistory.Log,
 * sends the ASCII bytes of the text to the device, then logs a Finished entry with the outcome.
 * Every device action brackets its work with Layout_Mgr.Current.Set and Release of a LayoutState,
 * and Layout_Changed turns a LayoutState into the enabled state of the six buttons. Speedometer
 * actions also suspend ECU_A's communication with the speedometer before talking to it and resume
 * it afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using AccessHistory.State;

using static Devices.Common;
using Devices.Definitions;

using Gui;
using Gui.Controls;
using Gui.Notify;

using Localization;
using Scooter;

using UserAction;

namespace PelroZo
{
    /// <summary>
    /// Page control whose button states are driven from outside through Layout_Changed. All its
    /// handlers share the single textBox_vin, both as the source of a VIN to write and as the
    /// target of a VIN just read.
    /// </summary>
    public class Page_VIN : PageControl
    {
        #region class data
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        private FlowLayoutPanel flowLayoutPanel_vin;
        private Panel panel_vin;
        private Label label_vin_nr;
        /// <summary>
        /// Single VIN entry shared by all three devices: read handlers overwrite it and write
        /// handlers send its current text, so a VIN read from one device can be written straight to
        /// another.
        /// </summary>
        private TextBox textBox_vin;
        private Panel panel_speedometer;
        private Label label_vin_speedometer;
        private Button button_vin_write_speedometer;
        private Button button_read_vin_speedometer;
        private Panel panel_ecu_a;
        private Label label_vin_ecu_a;
        private Button button_read_vin_ecu_a;
        private Button button_vin_write_ecu_a;
        private Panel panel_cuobd;
        private Label label_vin_cuobd;
        private Button button_vin_write_cuobd;
        private Button button_read_vin_cuobd;
        #endregion // class data

        #region class constructor
        /// <summary>
        /// Builds the controls with their resource texts; Page_VIN_Load later replaces these with
        /// the localized texts.
        /// </summary>
        public Page_VIN()
        {
            InitializeComponent();
        } // Page_VIN()
        #endregion // class constructor

        #region user interaction
        private void Page_VIN_Load(object sender, EventArgs e)
        {
            // Because the controls are language-depenent we need to replace the texts here 
            // by their localized string
            Manager.Set_Control_Language(this, this.GetType());
        } // Page_VIN_Load(object, EventArgs)
        #endregion // user interaction

        #region layout interaction
        /// <summary>
        /// Maps a layout state to the enabled flags of the six buttons. States that set nothing
        /// below leave the buttons as they were, so the flags from the last state that did set them
        /// stay in effect.
        /// </summary>
        public void Layout_Changed(LayoutState state)
        {
            // Layout changes may arrive from a non-UI thread. Invoke re-enters this method on the
            // UI thread with the same state, because Windows Forms controls may only be changed on
            // the thread that created them.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<LayoutState>(Layout_Changed), state);
            }
            else
            {
                switch (state)
                {
                    // Any state without its own case lands here. Only numeric values 33 to 35
                    // inclusive disable all buttons: a value of 34 disables them, while 32 or 36
                    // changes nothing.
                    default:
                        if ((int)state >= 33 && (int)state <= 35)
                        {
                            button_vin_write_speedometer.Enabled  = false;
                            button_vin_write_ecu_a.Enabled        = false;
                            button_vin_write_cuobd.Enabled        = false;
                            button_read_vin_speedometer.Enabled   = false;
                            button_read_vin_ecu_a.Enabled         = false;
                            button_read_vin_cuobd.Enabled         = false;
                        }
                        break;
                    
                    // While the state is unknown, another device action is running, or a user has
                    // logged in, every button is disabled so no read or write can start.
                    case LayoutState.Unknown:
                    case LayoutState.Device_Busy:
                    case LayoutState.UserLoggedIn:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;
                    
                    // Initialised still keeps every button off. Among the cases below, only
                    // Interface_Initialised enables any button.
                    case LayoutState.Initialised:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;

                    // Read buttons are enabled unconditionally. Each write button is enabled only
                    // if the security GUI policy allows that particular button on this page, so a
                    // user may be able to read a VIN without being allowed to change it.
                    case LayoutState.Interface_Initialised:
                        button_vin_write_speedometer.Enabled  = Security.GuiPolicy.Manager.Enable(this, button_vin_write_speedometer);
                        button_vin_write_ecu_a.Enabled        = Security.GuiPolicy.Manager.Enable(this, button_vin_write_ecu_a);
                        button_vin_write_cuobd.Enabled        = Security.GuiPolicy.Manager.Enable(this, button_vin_write_cuobd);
                        button_read_vin_speedometer.Enabled   = true;
                        button_read_vin_ecu_a.Enabled         = true;
                        button_read_vin_cuobd.Enabled         = true;
                        break;
                    
                    // While any device update, version request or engine learning is in progress,
                    // all six buttons stay disabled, so no second read or write can be started
                    // from this page while it lasts.
                    case LayoutState.Speedometer_Updates:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;

                    case LayoutState.Speedometer_Version_Request:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;

                    case LayoutState.ECU_A_Updates:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;

                    case LayoutState.ECU_B_Updates:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;

                    case LayoutState.Tel_Mod_Updates:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;

                    case LayoutState.Accu_Updates:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;

                    case LayoutState.CUOBD_Updates:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;

                    case LayoutState.Learn_Engine:
                        button_vin_write_speedometer.Enabled  = false;
                        button_vin_write_ecu_a.Enabled        = false;
                        button_vin_write_cuobd.Enabled        = false;
                        button_read_vin_speedometer.Enabled   = false;
                        button_read_vin_ecu_a.Enabled         = false;
                        button_read_vin_cuobd.Enabled         = false;
                        break;

                    // These states leave every button unchanged; the flags set by the preceding
                    // state remain in force.
                    case LayoutState.Device_Erases:
                    case LayoutState.Device_Uploades:
                    case LayoutState.Device_Enter:
                    case LayoutState.Device_Write_SW_Vers_To_Speedometer:
                    case LayoutState.Speedometer_Loads_File:
                    case LayoutState.ECU_A_Loads_File:
                    case LayoutState.ECU_B_Loads_File:
                    case LayoutState.Tel_Mod_Loads_File:
                    case LayoutState.CUOBD_Loads_File:
                    case LayoutState.UserLogIn:
                        break;
                } // switch (state)
            } // if (this.InvokeReqired) ... else
        } // Layout_Changed(LayoutState)
        #endregion // layout interaction

        #region Speedometer VIN number
        /// <summary>
        /// Reads the speedometer VIN. It marks Speedometer_Updates, halts ECU_A's traffic to the
        /// speedometer, then polls the speedometer until it answers or the shared token is
        /// cancelled. The finally block resumes ECU_A's traffic and releases the layout state on
        /// every exit, including the cancel return.
        /// </summary>
        private async void button_read_vin_speedometer_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before any CAN traffic so Layout_Changed can disable the page's buttons for
                // the duration; the matching Release is in the finally block.
                Layout_Mgr.Current.Set(LayoutState.Speedometer_Updates);
                // Replaces the shared speedometer token source, so cancelling
                // Common.Speedometer_TokenSource elsewhere ends the polling loop below. The token
                // is captured once and stays tied to this new source.
                Common.Speedometer_TokenSource = new CancellationTokenSource();
                CancellationToken speedometer_token = Common.Speedometer_TokenSource.Token;

                // Drops any frames left in the CAN receive buffer before ECU_A is told to suspend
                // and before the first request.
                CAN_Channel.Clear_FIFO();
                // A separate source that cancels after 3000 ms bounds how long suspending may
                // take; it is independent of the user-cancellable token.
                await ECU_A.Suspend_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);

                // There is no retry limit: the loop ends only when a VIN arrives or the token is
                // cancelled.
                bool repeat = true;
                while (repeat)
                {
                    // Waits 100 ms before each attempt, so a device that keeps failing is asked at
                    // most about ten times a second.
                    Thread.Sleep(100);
                    byte[] vin_number = null;
                    // A null result means no VIN was received, and the loop tries again. Any
                    // non-null array is taken as the answer.
                    if ((vin_number = await Speedometer.Read_VIN_Number(speedometer_token)) != null)
                    {
                        // Each byte becomes one character, so 17 received bytes give a
                        // 17-character string. Encoding.ASCII decodes bytes above 0x7F as '?'.
                        string vin = Encoding.ASCII.GetString(vin_number);
                        MsgBox.Info(vin);
                        // Showing the VIN in the text box lets the user write it to another device
                        // without retyping.
                        textBox_vin.Text = vin;
                        repeat = false;
                    } // if ((vin_number = await Speedometer.Read_VIN_Number(speedometer_token)) != null)

                    // Check wether the scan task should be cancelled
                    try
                    {
                        // Checked after every attempt, including a successful one. A cancel that
                        // arrives just as the VIN is read is therefore still reported as
                        // cancelled, although the text box already holds the VIN.
                        speedometer_token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        // The exception serves only as a signal. The user sees the cancel message,
                        // the state log gets an entry, and the return still runs the finally
                        // block.
                        MsgBox.Error(Manager.GetText("Action_canceled"));
                        State.AddMessage(Manager.GetText("Waiting_for_data_task_cancelled"));
                        return;
                    } // try
                } // while (repeat)
            }
            finally
            {
                // Runs on every exit path. Like the suspend call, it gets its own 3000 ms timeout
                // token.
                await ECU_A.Resume_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);
                Layout_Mgr.Current.Release(LayoutState.Speedometer_Updates);
            } // try
        } // button_read_vin_speedometer_Click(object, EventArgs)

        /// <summary>
        /// Writes the text box VIN to the speedometer in this order: validate, mark Device_Busy,
        /// refresh the logging VIN, log Started, suspend ECU_A's speedometer traffic, write, then
        /// log Finished with the outcome.
        /// </summary>
        private async void button_vin_write_speedometer_Click(object sender, EventArgs e)
        {
            try
            {
                // For an invalid VIN nothing is written or logged; only the error box is shown.
                if (!Scooter.VIN.Check(textBox_vin.Text, false))
                {
                    MsgBox.Error(Manager.GetText("Please_enter_valid_VIN_number_and_try_again"));
                }
                else
                {
                    // Device_Busy is held while the log and device calls run, and each early
                    // return below releases it again.
                    Layout_Mgr.Current.Set(LayoutState.Device_Busy);

                    // Update VIN for logging
                    if (!await AccessHistory.Log.RefreshVIN())
                    {
                        // Unlike the ECU_A and CUOBD writes, a failed RefreshVIN aborts the
                        // speedometer write before anything is logged or sent.
                        MsgBox.Error(Manager.GetText("Can_not_read_the_VIN_number_Action_will_be_aborted"));
                        Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                        return;
                    }
                    else
                    {
                        State.AddMessage(Manager.GetText("Init_logging_successful"));
                    } // if (!await AccessHistory.Log.RefreshVIN()) ... else

                    // Log: Start VIN number change
                    if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, DeviceType.Speedometer,
                            new AccessHistory.TaskInfo.Parameters
                            {
                                Items = new Dictionary<string, object>
                                {
                                    { "VIN_Number", textBox_vin.Text }
                                }
                            },
                            new AccessHistory.State.Started()))
                    {
                        // The write goes ahead only if the Started entry was recorded, so each
                        // attempted write is preceded by its Started log entry.
                        MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                        Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                        return;
                    } // if (!await AccessHistory.Log.Add(... )) ... else

                    // Clear CAN buffers from any remaining data
                    CAN_Channel.Clear_FIFO();
                    // ECU_A's traffic with the speedometer is paused, with a 3000 ms timeout,
                    // before the write; the finally block resumes it.
                    await ECU_A.Suspend_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);

                    // Write VIN to speedometer
                    Layout_Mgr.Current.Set(LayoutState.Speedometer_Updates);
                    // A fresh source replaces the shared one, so cancelling
                    // Common.Speedometer_TokenSource can stop this write.
                    Common.Speedometer_TokenSource = new CancellationTokenSource();
                    // The VIN goes out as ASCII bytes, one per character, so a 17-character VIN
                    // becomes 17 bytes. Encoding.ASCII sends any non-ASCII character as '?'. The
                    // returned bool alone decides which Finished entry is logged.
                    if (await Speedometer.Write_VIN_Number(Encoding.ASCII.GetBytes(textBox_vin.Text), Common.Speedometer_TokenSource.Token))
                    {
                        // The Finished entry repeats the VIN in Parameters and records VIN_Number
                        // as true in Results; the failure branch records false.
                        MsgBox.Info(Manager.GetText("VIN_number_successfully_written"));
                        // Log: VIN number has been changed
                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, DeviceType.Speedometer,
                            new AccessHistory.TaskInfo.Parameters
                            {
                                Items = new Dictionary<string, object>
                                {
                                    { "VIN_Number", textBox_vin.Text }
                                }
                            },
                            new AccessHistory.State.Finished()
                            {
                                Results = new Dictionary<string, bool> { { "VIN_Number", true } }
                            });
                    }
                    else
                    {
                        // A failed write is still logged, as a Finished entry with VIN_Number
                        // false, so the Started entry is always followed by an outcome.
                        MsgBox.Error(Manager.GetText("Write_of_VIN_number_failed"));
                        // Log: VIN number has not been changed
                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, DeviceType.Speedometer,
                            new AccessHistory.TaskInfo.Parameters
                            {
                                Items = new Dictionary<string, object>
                                {
                                    { "VIN_Number", textBox_vin.Text }
                                }
                            },
                            new AccessHistory.State.Finished()
                            {
                                Results = new Dictionary<string, bool> { { "VIN_Number", false } }
                            });
                    } // if (await Speedometer.Write_VIN_Number(Encoding.ASCII.GetBytes(textBox_vin.Text), Common.Speedometer_TokenSource.Token)) ... else
                    // Released in reverse order of setting: first the device state, then
                    // Device_Busy.
                    Layout_Mgr.Current.Release(LayoutState.Speedometer_Updates);
                    Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                } // if (!Scooter.VIN.Check(textBox_vin.Text, false)) ... else
            }
            finally
            {
                // Runs on every exit from the try block, with its own 3000 ms timeout.
                await ECU_A.Resume_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);
            }
        } // button_vin_write_speedometer_Click(object, EventArgs)
        #endregion // Speedometer VIN number

        #region ECU_A VIN Number
        /// <summary>
        /// Reads the ECU_A VIN through UserAction.Common.Read_VIN_ECU_A inside an ECU_A_Updates
        /// layout state, shows it, puts it in the text box and caches it as Scooter.VIN.Last.
        /// </summary>
        private async void button_read_vin_ecu_a_Click(object sender, EventArgs e)
        {
            Layout_Mgr.Current.Set(LayoutState.ECU_A_Updates);
            string vin = await UserAction.Common.Read_VIN_ECU_A();
            // An empty result gets no info box, but the text box and the cache below are still
            // overwritten with it, so an empty read clears both.
            if (vin != string.Empty)
            {
                MsgBox.Info(vin);
            } // if (vin != string.Empty)
            textBox_vin.Text = vin;

            // Cache VIN number - hint: need to locked becaus they are used in background tasks as well
            Scooter.VIN.Last = vin;

            // Released only after the text box and the cache have been updated.
            Layout_Mgr.Current.Release(LayoutState.ECU_A_Updates);
        } // button_read_vin_ecu_a_Click(object, EventArgs)

        /// <summary>
        /// Writes the text box VIN to ECU_A. It validates, marks Device_Busy, refreshes the logging
        /// VIN, logs Started, clears the CAN buffer, then writes. On success it caches the VIN; in
        /// both outcomes it logs Finished.
        /// </summary>
        private async void button_vin_write_ecu_a_Click(object sender, EventArgs e)
        {
            // Check VIN number for being valid - otherwise not to proceed
            if (!Scooter.VIN.Check(textBox_vin.Text, false))
            {
                // Returning before Device_Busy is set means no layout state has to be released.
                MsgBox.Error(Manager.GetText("Please_enter_valid_VIN_number_and_try_again"));
                return;
            } // if (!Scooter.VIN.Check(textBox_vin.Text, false))

            // Held until the end of the method; the logging-abort branch below releases it early.
            Layout_Mgr.Current.Set(LayoutState.Device_Busy);

            // Update VIN for logging
            if (await AccessHistory.Log.RefreshVIN())
            {
                // A failed RefreshVIN only skips this message; the write continues.
                State.AddMessage(Manager.GetText("Init_logging_successful"));
            } // if (await AccessHistory.Log.RefreshVIN())
            
            // Log: Start VIN number change
            if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, DeviceType.ECU_A,
                    new AccessHistory.TaskInfo.Parameters
                    {
                        Items = new Dictionary<string, object>
                        {
                            { "VIN_Number", textBox_vin.Text }
                        }
                    },
                    new AccessHistory.State.Started()) && AccessHistory.Log.Force_Logging_Update_Ecu_A)
            {
                // Aborts only when the Started entry failed and Force_Logging_Update_Ecu_A is
                // true. If Add returns false and the flag is true, the write stops here. If Add
                // returns false and the flag is false, the logging failure is ignored and the
                // write proceeds. Add is always called, because it is the left operand of &&.
                MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                return;
            } // if (!await AccessHistory.Log.Add(... ))

            // Clear CAN buffers from any remaining data
            CAN_Channel.Clear_FIFO();

            // Write VIN to ECU_A
            Layout_Mgr.Current.Set(LayoutState.ECU_A_Updates);
            // A fresh shared ECU_A token source, so cancelling Common.ECU_A_TokenSource elsewhere
            // can stop this write.
            Common.ECU_A_TokenSource = new CancellationTokenSource();
            // Sends one ASCII byte per character of the text box; the returned bool selects the
            // success or failure branch.
            if (await ECU_A.Write_VIN_Number(Encoding.ASCII.GetBytes(textBox_vin.Text), Common.ECU_A_TokenSource.Token))
            {
                // Only a successful write updates Scooter.VIN.Last; a failed one leaves the cached
                // VIN as it was.
                MsgBox.Info(Manager.GetText("VIN_number_successfully_written"));

                // Cache new VIN number - hint: need to locked becaus they are used in background tasks as well
                Scooter.VIN.Last = textBox_vin.Text;

                // Log: VIN number has been changed
                await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, DeviceType.ECU_A,
                    new AccessHistory.TaskInfo.Parameters
                    {
                        Items = new Dictionary<string, object>
                        {
                            { "VIN_Number", textBox_vin.Text }
                        }
                    },
                    new AccessHistory.State.Finished()
                    {
                        Results = new Dictionary<string, bool> { { "VIN_Number", true } }
                    });
            }
            else
            {
                // A failed write is logged as Finished with VIN_Number false and does not touch
                // the cached VIN.
                MsgBox.Error(Manager.GetText("Write_of_VIN_number_failed"));
                // Log: VIN number has not been changed
                await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, DeviceType.ECU_A,
                    new AccessHistory.TaskInfo.Parameters
                    {
                        Items = new Dictionary<string, object>
                        {
                            { "VIN_Number", textBox_vin.Text }
                        }
                    },
                    new AccessHistory.State.Finished()
                    {
                        Results = new Dictionary<string, bool> { { "VIN_Number", false } }
                    });
            } // if (await ECU_A.Write_VIN_Number(Encoding.ASCII.GetBytes(textBox_vin.Text), Common.ECU_A_TokenSource.Token)) ... else
            // Released in reverse order of setting, matching the speedometer write.
            Layout_Mgr.Current.Release(LayoutState.ECU_A_Updates);
            Layout_Mgr.Current.Release(LayoutState.Device_Busy);
        } // button_vin_write_ecu_a_Click(object, EventArgs)
        #endregion // ECU_A VIN Number

        #region CUOBD VIN number
        /// <summary>
        /// Reads the CUOBD VIN into the text box inside a CUOBD_Updates state. Unlike the ECU_A
        /// read, it leaves Scooter.VIN.Last unchanged.
        /// </summary>
        private async void button_read_vin_cuobd_Click(object sender, EventArgs e)
        {
            Layout_Mgr.Current.Set(LayoutState.CUOBD_Updates);
            string vin = await UserAction.Common.Read_VIN_CUOBD();
            // An empty result shows no info box, but the text box is still overwritten, so an
            // empty read clears it.
            if (vin != string.Empty)
            {
                MsgBox.Info(vin);
            } // if (vin != string.Empty)
            textBox_vin.Text = vin;
            Layout_Mgr.Current.Release(LayoutState.CUOBD_Updates);
        } // button_read_vin_cuobd_Click(object, EventArgs)

        /// <summary>
        /// Writes the text box VIN to CUOBD in the same order as the ECU_A write. The logging abort
        /// depends on Force_Logging_Update_CUOBD instead, and no VIN is cached afterwards.
        /// </summary>
        private async void button_vin_write_cuobd_Click(object sender, EventArgs e)
        {
            // Check VIN number for being valid - otherwise not to proceed
            if (!Scooter.VIN.Check(textBox_vin.Text, false))
            {
                // Nothing is set, logged or sent for an invalid VIN.
                MsgBox.Error(Manager.GetText("Please_enter_valid_VIN_number_and_try_again"));
                return;
            } // if (!Scooter.VIN.Check(textBox_vin.Text, false))

            // Held while the log and device calls run; the logging-abort branch releases it early.
            Layout_Mgr.Current.Set(LayoutState.Device_Busy);

            // Update VIN for logging
            if (await AccessHistory.Log.RefreshVIN())
            {
                // A failed RefreshVIN only skips this message; the write continues.
                State.AddMessage(Manager.GetText("Init_logging_successful"));
            } // if (await AccessHistory.Log.RefreshVIN())

            // Log: Start VIN number change
            if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, DeviceType.CUOBD,
                    new AccessHistory.TaskInfo.Parameters
                    {
                        Items = new Dictionary<string, object>
                        {
                            { "VIN_Number", textBox_vin.Text }
                        }
                    },
                    new AccessHistory.State.Started()) && AccessHistory.Log.Force_Logging_Update_CUOBD)
            {
                // Aborts only when the Started entry failed and Force_Logging_Update_CUOBD is
                // true. With the flag false, the write proceeds despite the failed log entry.
                MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                return;
            } // if (!await AccessHistory.Log.Add(... ))

            // Clear CAN buffers from any remaining data
            CAN_Channel.Clear_FIFO();

            // Write VIN to CUOBD
            Layout_Mgr.Current.Set(LayoutState.CUOBD_Updates);
            // A fresh shared CUOBD token source, so cancelling Common.CUOBD_TokenSource elsewhere
            // can stop this write.
            Common.CUOBD_TokenSource = new CancellationTokenSource();
            // Sends the text as ASCII bytes, one per character; the returned bool alone decides
            // which Finished entry is logged.
            if (await CUOBD.Write_VIN_Number(Encoding.ASCII.GetBytes(textBox_vin.Text), Common.CUOBD_TokenSource.Token))
            {
                // On success the CUOBD write logs Finished with true. Unlike ECU_A, it does not
                // update Scooter.VIN.Last.
                MsgBox.Info(Manager.GetText("VIN_number_successfully_written"));
                                    // Log: VIN number has been changed
                                    await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, DeviceType.CUOBD,
                                        new AccessHistory.TaskInfo.Parameters
                                        {
                                            Items = new Dictionary<string, object>
                                            {
                                                { "VIN_Number", textBox_vin.Text }
                                            }
                                        },
                                        new AccessHistory.State.Finished()
                                        {
                                            Results = new Dictionary<string, bool> { { "VIN_Number", true } }
                                        });
            }
            else
            {
                // A failed write is logged as Finished with VIN_Number false, closing the Started
                // entry.
                MsgBox.Error(Manager.GetText("Write_of_VIN_number_failed"));
                // Log: VIN number has not been changed
                await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, DeviceType.CUOBD,
                    new AccessHistory.TaskInfo.Parameters
                    {
                        Items = new Dictionary<string, object>
                        {
                            { "VIN_Number", textBox_vin.Text }
                        }
                    },
                    new AccessHistory.State.Finished()
                    {
                        Results = new Dictionary<string, bool> { { "VIN_Number", false } }
                    });
            } // if (await CUOBD.Write_VIN_Number(Encoding.ASCII.GetBytes(textBox_vin.Text), Common.CUOBD_TokenSource.Token)) ... else
            // Releases the device state first, then Device_Busy, which lets Layout_Changed
            // re-enable buttons according to the state that follows.
            Layout_Mgr.Current.Release(LayoutState.CUOBD_Updates);
            Layout_Mgr.Current.Release(LayoutState.Device_Busy);
        } // button_vin_write_cuobd_Click(object, EventArgs)
        #endregion // CUOBD VIN number
        #region // VIN

        /// <summary>
        /// Colours the box after each mouse release: light green when Scooter.VIN.Check accepts the
        /// text with its second argument true, white otherwise. The colour never blocks a write;
        /// the write handlers call Check with false.
        /// </summary>
        private void textBox_vin_MouseUp(object sender, MouseEventArgs e)
        {
            TextBox vinNumber = sender as TextBox;
            if(!Scooter.VIN.Check(vinNumber.Text, true))
            {
                // Vin number not valid
                vinNumber.BackColor = Color.White;
            }
            else
            {
                // Vin number valid
                vinNumber.BackColor = Color.LightGreen;
            }
        } // textBox_vin_MouseUp(object,MouseEventArgs);

        /// <summary>
        /// Applies the same colouring after each key release, so the box turns green as soon as the
        /// typed text passes the check and back to white when it stops passing.
        /// </summary>
        private void textBox_vin_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox vinNumber = sender as TextBox;
            if (!Scooter.VIN.Check(vinNumber.Text, true))
            {
                // Vin number not valid
                vinNumber.BackColor = Color.White;
            }
            else
            {
                // Vin number valid
                vinNumber.BackColor = Color.LightGreen;
            }
        } // textBox_vin_KeyUp(object,KeyEventArgs);

        #endregion // VIN

        #region class destructor
        /// <summary>
        /// Disposes the designer container when managed resources are being released, then lets the
        /// base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion // class destructor
        #region Visualisation Designer code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_VIN));
            this.flowLayoutPanel_vin = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_vin = new System.Windows.Forms.Panel();
            this.label_vin_nr = new System.Windows.Forms.Label();
            this.textBox_vin = new System.Windows.Forms.TextBox();
            this.panel_speedometer = new System.Windows.Forms.Panel();
            this.label_vin_speedometer = new System.Windows.Forms.Label();
            this.button_read_vin_speedometer = new System.Windows.Forms.Button();
            this.button_vin_write_speedometer = new System.Windows.Forms.Button();
            this.panel_ecu_a = new System.Windows.Forms.Panel();
            this.label_vin_ecu_a = new System.Windows.Forms.Label();
            this.button_read_vin_ecu_a = new System.Windows.Forms.Button();
            this.button_vin_write_ecu_a = new System.Windows.Forms.Button();
            this.panel_cuobd = new System.Windows.Forms.Panel();
            this.label_vin_cuobd = new System.Windows.Forms.Label();
            this.button_read_vin_cuobd = new System.Windows.Forms.Button();
            this.button_vin_write_cuobd = new System.Windows.Forms.Button();
            this.flowLayoutPanel_vin.SuspendLayout();
            this.panel_vin.SuspendLayout();
            this.panel_speedometer.SuspendLayout();
            this.panel_ecu_a.SuspendLayout();
            this.panel_cuobd.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel_vin
            // 
            resources.ApplyResources(this.flowLayoutPanel_vin, "flowLayoutPanel_vin");
            this.flowLayoutPanel_vin.Controls.Add(this.panel_vin);
            this.flowLayoutPanel_vin.Controls.Add(this.panel_speedometer);
            this.flowLayoutPanel_vin.Controls.Add(this.panel_ecu_a);
            this.flowLayoutPanel_vin.Controls.Add(this.panel_cuobd);
            this.flowLayoutPanel_vin.Name = "flowLayoutPanel_vin";
            // 
            // panel_vin
            // 
            resources.ApplyResources(this.panel_vin, "panel_vin");
            this.panel_vin.Controls.Add(this.label_vin_nr);
            this.panel_vin.Controls.Add(this.textBox_vin);
            this.panel_vin.Name = "panel_vin";
            // 
            // label_vin_nr
            // 
            resources.ApplyResources(this.label_vin_nr, "label_vin_nr");
            this.label_vin_nr.Name = "label_vin_nr";
            // 
            // textBox_vin
            // 
            resources.ApplyResources(this.textBox_vin, "textBox_vin");
            this.textBox_vin.Name = "textBox_vin";
            this.textBox_vin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_vin_KeyUp);
            this.textBox_vin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_vin_MouseUp);
            // 
            // panel_speedometer
            // 
            resources.ApplyResources(this.panel_speedometer, "panel_speedometer");
            this.panel_speedometer.Controls.Add(this.label_vin_speedometer);
            this.panel_speedometer.Controls.Add(this.button_read_vin_speedometer);
            this.panel_speedometer.Controls.Add(this.button_vin_write_speedometer);
            this.panel_speedometer.Name = "panel_speedometer";
            // 
            // label_vin_speedometer
            // 
            resources.ApplyResources(this.label_vin_speedometer, "label_vin_speedometer");
            this.label_vin_speedometer.Name = "label_vin_speedometer";
            // 
            // button_read_vin_speedometer
            // 
            resources.ApplyResources(this.button_read_vin_speedometer, "button_read_vin_speedometer");
            this.button_read_vin_speedometer.Name = "button_read_vin_speedometer";
            this.button_read_vin_speedometer.UseVisualStyleBackColor = true;
            this.button_read_vin_speedometer.Click += new System.EventHandler(this.button_read_vin_speedometer_Click);
            // 
            // button_vin_write_speedometer
            // 
            resources.ApplyResources(this.button_vin_write_speedometer, "button_vin_write_speedometer");
            this.button_vin_write_speedometer.Name = "button_vin_write_speedometer";
            this.button_vin_write_speedometer.UseVisualStyleBackColor = true;
            this.button_vin_write_speedometer.Click += new System.EventHandler(this.button_vin_write_speedometer_Click);
            // 
            // panel_ecu_a
            // 
            resources.ApplyResources(this.panel_ecu_a, "panel_ecu_a");
            this.panel_ecu_a.Controls.Add(this.label_vin_ecu_a);
            this.panel_ecu_a.Controls.Add(this.button_read_vin_ecu_a);
            this.panel_ecu_a.Controls.Add(this.button_vin_write_ecu_a);
            this.panel_ecu_a.Name = "panel_ecu_a";
            // 
            // label_vin_ecu_a
            // 
            resources.ApplyResources(this.label_vin_ecu_a, "label_vin_ecu_a");
            this.label_vin_ecu_a.Name = "label_vin_ecu_a";
            // 
            // button_read_vin_ecu_a
            // 
            resources.ApplyResources(this.button_read_vin_ecu_a, "button_read_vin_ecu_a");
            this.button_read_vin_ecu_a.Name = "button_read_vin_ecu_a";
            this.button_read_vin_ecu_a.UseVisualStyleBackColor = true;
            this.button_read_vin_ecu_a.Click += new System.EventHandler(this.button_read_vin_ecu_a_Click);
            // 
            // button_vin_write_ecu_a
            // 
            resources.ApplyResources(this.button_vin_write_ecu_a, "button_vin_write_ecu_a");
            this.button_vin_write_ecu_a.Name = "button_vin_write_ecu_a";
            this.button_vin_write_ecu_a.UseVisualStyleBackColor = true;
            this.button_vin_write_ecu_a.Click += new System.EventHandler(this.button_vin_write_ecu_a_Click);
            // 
            // panel_cuobd
            // 
            resources.ApplyResources(this.panel_cuobd, "panel_cuobd");
            this.panel_cuobd.Controls.Add(this.label_vin_cuobd);
            this.panel_cuobd.Controls.Add(this.button_read_vin_cuobd);
            this.panel_cuobd.Controls.Add(this.button_vin_write_cuobd);
            this.panel_cuobd.Name = "panel_cuobd";
            // 
            // label_vin_cuobd
            // 
            resources.ApplyResources(this.label_vin_cuobd, "label_vin_cuobd");
            this.label_vin_cuobd.Name = "label_vin_cuobd";
            // 
            // button_read_vin_cuobd
            // 
            resources.ApplyResources(this.button_read_vin_cuobd, "button_read_vin_cuobd");
            this.button_read_vin_cuobd.Name = "button_read_vin_cuobd";
            this.button_read_vin_cuobd.UseVisualStyleBackColor = true;
            this.button_read_vin_cuobd.Click += new System.EventHandler(this.button_read_vin_cuobd_Click);
            // 
            // button_vin_write_cuobd
            // 
            resources.ApplyResources(this.button_vin_write_cuobd, "button_vin_write_cuobd");
            this.button_vin_write_cuobd.Name = "button_vin_write_cuobd";
            this.button_vin_write_cuobd.UseVisualStyleBackColor = true;
            this.button_vin_write_cuobd.Click += new System.EventHandler(this.button_vin_write_cuobd_Click);
            // 
            // Page_VIN
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel_vin);
            this.Name = "Page_VIN";
            this.Load += new System.EventHandler(this.Page_VIN_Load);
            this.flowLayoutPanel_vin.ResumeLayout(false);
            this.panel_vin.ResumeLayout(false);
            this.panel_vin.PerformLayout();
            this.panel_speedometer.ResumeLayout(false);
            this.panel_ecu_a.ResumeLayout(false);
            this.panel_cuobd.ResumeLayout(false);
            this.ResumeLayout(false);

        } // InitializeComponent()
        #endregion // Visualisation Designer code
    } // class Page_VIN
} // namespace PelroZo
