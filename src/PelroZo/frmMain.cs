/*
 * Top-level window that hosts the device tabs. On load it hands each page to the shared Pages
 * holder, subscribes itself, the pages and the CAN trace to Layout_Mgr changes, hooks State's log,
 * status, progress and access events, fills the CAN interface list and then asks for a login.
 * After login it applies the user's rights, loads the user's UI language from the remote service
 * or its local cache, and fills the language box. Layout_Changed is the one place that enables the
 * header and side buttons and shows the cancel buttons for each LayoutState, so other code changes
 * the GUI by setting or releasing a state. Handlers that may run off the UI thread marshal with
 * Invoke and return early once _closing is set, and the periodic line-state poll runs only while
 * an interface is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using CAN_Bus;
using CAN_Bus.Interfaces;

using Gui;
using Gui.Notify;
using Remote;

namespace PelroZo
{
	public partial class frmMain : Form
	{
        #region private variables
        /// <summary>
        /// Debug window opened by the debug check box. A new instance is created each time the box
        /// is checked, and it is asked to close through Start_Closing when the box is cleared.
        /// </summary>
        private frmDebug _debug_form;
        /// <summary>
        /// Periodic action whose callback is Show_State_Can_Line. It is created in frmMain_Load,
        /// started only after Interface.Open succeeds in button_open_Click, and stopped in
        /// button_close_Click and frmMain_FormClosing.
        /// </summary>
        private Utility.PeriodicalAction _line_state_task;
        /// <summary>
        /// Set as the first step of frmMain_FormClosing. Every marshalling handler below checks it
        /// and returns at once, so no Invoke is tried and no control is touched while the form is
        /// being torn down.
        /// </summary>
        private bool _closing = false;
        /// <summary>
        /// Guard for SetUpLanguage. It is true only while a localization download is awaiting the
        /// service, and a second caller during that time gets false instead of starting another
        /// download.
        /// </summary>
        private bool _downlad_language_active = false;
        /// <summary>
        /// Stays false while PrepareLanguageForUser clears, fills and selects the language box, so
        /// comboBox_language_SelectedIndexChanged ignores that selection. LogIn_Handler sets it
        /// true only after preparation returns true.
        /// </summary>
        private bool _language_initialized = false;
        /// <summary>
        /// Holds the designer's commissioning tab from frmMain_Load on, so
        /// tabControl_Devices_Selected can compare the selected tab against it by reference.
        /// </summary>
        private TabPage _tab_commissioning;
        /// <summary>
        /// Holds the scooter-state tab for the same comparison, used to stop watching when another
        /// tab is selected.
        /// </summary>
        private TabPage _tab_scooterstate;
        #endregion

        #region public methodes

        public frmMain()
        {
            // Only builds the designer controls. Pages, event subscriptions and the interface list
            // are wired in frmMain_Load, so none of them exist yet when the constructor returns.
            InitializeComponent();
        }
        #endregion

        #region private methodes

        #region own GUI events
        /// <summary>
        /// async void because it is an event handler. Steps run in order: pages, layout
        /// subscribers, State events, config and devices, CAN interfaces, the Initialised state,
        /// the service URL check and finally the login dialog.
        /// </summary>
        private async void frmMain_Load(object sender, EventArgs e)
        {
            // Appends the assembly version to the title that the resources applied in
            // InitializeComponent.
            this.Text += string.Format(", Version {0}", Gui.Version.MyAssemblyVersion());
            // Saved here so tabControl_Devices_Selected can identify these tabs by reference.
            _tab_commissioning = tabPage_Commissioning;
            _tab_scooterstate = tabPage_ScooterState;

            #region GUI-Manager - Init
            // Publishes each page instance to the shared Pages holder so other code can reach it
            // without a reference to this form. The Layout_Mgr subscriptions below read the pages
            // through Pages, so these assignments must come first.
            Pages.Page_Speedometer_Control = this.page_Speedometer1;
            Pages.Page_ECU = this.page_ECU1;
            Pages.Page_Updates = this.page_Updates1;
            Pages.Page_VIN = this.page_VIN1;
            Pages.Page_Engine = this.page_Engine1;
            Pages.Page_Commissioning = this.page_Commissioning1;
            Pages.Page_Accu = this.page_Accu1;
            Pages.Page_ScooterState = this.page_ScooterState1;
            Pages.Page_KeyReader = this.page_KeyReader1;

            // The form, every page and the CAN trace control all subscribe to the same Changed
            // event, so each layout change raised by Layout_Mgr reaches all of them.
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(this.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(Pages.Page_Speedometer_Control.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(Pages.Page_ECU.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(Pages.Page_Updates.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(Pages.Page_VIN.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(Pages.Page_Engine.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(Pages.Page_Commissioning.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(Pages.Page_Accu.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(Pages.Page_ScooterState.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(Pages.Page_KeyReader.Layout_Changed);
            Layout_Mgr.Current.Changed += new Layout_Mgr.Changed_Delegate(this.can_Trace1.Layout_Changed);

            // Unknown turns off the action buttons, login and logout through Layout_Changed until
            // Initialised is set further down.
            Layout_Mgr.Current.Set(LayoutState.Unknown);
            #endregion

            #region State (State-Implemantation)
            // Routes State's log, status text, progress and access-log events to this form. Each
            // handler checks InvokeRequired itself, so State may raise them from any thread.
            State.NewStatusLog += new State.NewMsg_Delegate(Log);
            State.NewStatusText += new State.NewMsg_Delegate(Status);
            State.NewProgressValue += new State.NewProgressValue_Delegate(Change_Progressbar);
            State.NewAccessLog += new State.AccessLog_Delegate(AccessLog);
            #endregion

            #region App-Configs, Init Ressources, Communication
            // read and initialize the program config
            Utility.ProgrammConfig.Init();

            // Devices
            Devices.Common.InitDevices();
            #endregion

            #region CAN-Bus
            // CAN-Bus
            Interface.Supported.Add(new CAN_Bus.Interfaces.Ixxat());
            Interface.Supported.Add(new CAN_Bus.Interfaces.Peak.Current());
            Interface.Supported.Add(new CAN_Bus.Interfaces.Virtual());

            // Detect runs after all interface types are in Interface.Supported. An empty result
            // leaves the combo box empty and nothing selected.
            List<string> intfs = Interface.Detect();
            // With no detected interface the combo box stays empty and nothing is selected.
            if (intfs.Count > 0)
            {
                foreach (string intf in intfs)
                {
                    comboBox_interface.Items.Add(intf);
                }
                // Items was empty before this loop, so SelectedIndex is still -1 and the index
                // expression yields 0. Setting Text on this drop-down list selects the first
                // detected interface.
                comboBox_interface.Text = comboBox_interface.Items[comboBox_interface.SelectedIndex + 1].ToString();
            }
            // Keeps the VIN shown in the connection control in step with Scooter.VIN through
            // ScooterVINChanged.
            Scooter.VIN.Changed += new Scooter.VIN.Changed_Delegate(ScooterVINChanged);
            Scooter.VIN.Last = "";
            // Only created here; button_open_Click starts it once an interface is open, because
            // Show_State_Can_Line reads Interface.Current.
            _line_state_task = new Utility.PeriodicalAction(500, Show_State_Can_Line);

            #endregion

            // now we can advertise our presence to the world
            Layout_Mgr.Current.Set(LayoutState.Initialised);

            // Asks for the service address when none is configured, before the login dialog is
            // shown. Without an address no login is possible, so the form closes.
            if(string.Empty == Utility.ProgrammConfig.Get("Service_URL") && !PromptUserForServiceUrl())
            {
                // Closing inside Load ends the form before any login dialog appears.
                this.Close();
                return;
            }

            // Awaiting hands control back to the message loop, so the main window can appear
            // before the modal login dialog opens a second later.
            await Task.Delay(1000);
            // StartLogin closes the whole form if the dialog ends without a valid login.
            StartLogin();
        }

        /// <summary>
        /// Shutdown order matters: the flag first, so callbacks stop marshalling, then the line
        /// poll, then the interface and, for the virtual interface, the simulated devices. Errors
        /// are shown in a message box, and e.Cancel is never set, so the form closes anyway.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Set before anything is stopped, so a poll or State event racing with the close
                // returns without touching controls.
                _closing = true;

                // Stopped before the interface closes, so no poll reads line flags from a closing
                // interface.
                _line_state_task.Stop_Action();
                if (Interface.Opended)
                {
                    Interface.Close();
                    // Simulated devices are started only for the Virtual interface type in
                    // button_open_Click, so only that type needs them stopped.
                    if (Interface.Current.GetType() == typeof(CAN_Bus.Interfaces.Virtual))
                    {
                        Devices.Virtual.Common.Stop_Devices();
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file path is relative, so it resolves against the process's current
                // directory. Any exception is reported with the localized Error_0 text.
                Help.ShowHelp(this, @".\Help\Evvanor_Updater.chm");
            }
            catch (Exception ex)
            {
                MsgBox.Error(string.Format(Localization.Manager.GetText("Error_0"), ex.Message));
            }
        }
        #endregion

        #region Scooter communication
        private void ScooterVINChanged(string vin)
        {
            // Subscribed to Scooter.VIN.Changed in frmMain_Load; button_logout_Click clears the
            // same property directly.
            scooter_Connection1.VIN = vin;
        }

        private void button_status_log_details_Click(object sender, EventArgs e)
        {
            // Non-modal; each click opens another status log window.
            frmStatusLog frm_status = new frmStatusLog();
            frm_status.Show();
        }
        #endregion

        #region Login - User, URL, Interface
        /// <summary>
        /// Shows the URL settings dialog modally and judges success by re-reading the config
        /// afterwards. Any way of closing the dialog counts as success as long as a non-empty
        /// Service_URL has been stored.
        /// </summary>
        private static bool PromptUserForServiceUrl()
        {
            frmServiceUrlSettings frmServiceUrlSettings = new frmServiceUrlSettings();
            frmServiceUrlSettings.ShowDialog();

            return Utility.ProgrammConfig.Get("Service_URL") != string.Empty;
        }

        /// <summary>
        /// Shows the login dialog and closes the form if the login is not valid
        /// </summary>
        private void StartLogin()
        {
            // LogIn_Handler closes the dialog it receives as sender when it finishes, which ends
            // ShowDialog. Only then is Security.LogIn.Valid checked. TopMost keeps the dialog
            // above the main window that frmMain_Load has just shown.
            LogIn login = new LogIn();
            login.LogUserIn += new LogIn.LogIn_Delegate(LogIn_Handler);
            login.TopMost = true;
            login.ShowDialog();
            // Closing the main form here is what ends the program after a failed or cancelled
            // startup or relogin.
            if (!Security.LogIn.Valid) { this.Close(); }
        }

        /// <summary>
        /// Button - Log in
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_login_Click(object sender, EventArgs e)
        {
            // Unlike StartLogin, this dialog is not TopMost, and a failed or abandoned login
            // leaves the form open.
            LogIn login = new LogIn();
            login.LogUserIn += new LogIn.LogIn_Delegate(LogIn_Handler);
            login.ShowDialog();
        }

        /// <summary>
        /// Runs when the login dialog reports a user and closes that dialog in finally, whether the
        /// steps succeed or throw. Because the method is async void, the dialog closes only after
        /// every awaited step below has run.
        /// </summary>
        private async void LogIn_Handler(Form sender, Security.Credentials user)
        {
            try
            {
                // Brings the main window forward again while the login dialog is still open.
                this.BringToFront();

                // apply user rights
                State.AddMessage("Applay the user rights to the gui elements of the main form.");
                // Applies the user's rights to this form's controls before any layout state is
                // raised that reads Security.GuiPolicy.Manager.Enable.
                Security.GuiPolicy.Manager.GetApplyRights(this);
                // UserLoggedIn disables the action buttons through Layout_Changed for 500 ms
                // before it is released again.
                Layout_Mgr.Current.Set(LayoutState.UserLoggedIn);
                await Task.Delay(500);

                Layout_Mgr.Current.Release(LayoutState.UserLoggedIn);

                // Cleared before the language box is refilled, so the selection that
                // PrepareLanguageForUser makes does not count as a user change.
                _language_initialized = false;

                #region Language Manager
                // PrepareLanguageForUser returns true whenever it runs to its end. An exception
                // from it skips the remaining steps and is shown by the catch below.
                if (await PrepareLanguageForUser()) { _language_initialized = true; }
                else
                {
                    // On the success path the label is filled instead by the UICultureChanged case
                    // of Layout_Changed.
                    label_logged_user.Text = Security.LogIn.Current.Name;
                }
                #endregion

                // Raised again because the language preparation awaited the service in between.
                this.BringToFront();

                // Reloads the update channel list for the user who has just logged in.
                Pages.Page_Updates.LoadUpdateChannels();

                // When the tab control holds exactly one page and that page is the commissioning
                // page, it is activated here. tabControl_Devices_Selected, which does this on a
                // tab switch, has no other tab to switch from in that case.
                if (tabControl_Devices != null && tabControl_Devices.TabPages != null &&
                    tabControl_Devices.TabPages.Count == 1 && tabControl_Devices.TabPages[0].Name == "tabPage_Commissioning")
                {
                    Pages.Page_Commissioning.Active = true;
                    Pages.Page_Commissioning.Init();
                }

                // Swaps the login button for the logout button and stores the user name under
                // Login_Name in the program config.
                if (Security.LogIn.Valid)
                {
                    button_login.Visible = false;
                    button_logout.Visible = true;
                    Utility.ProgrammConfig.Add_Update("Login_Name", Security.LogIn.Current.Name);
                }
            }
            catch (Exception ex)
            {
                // Errors from rights, language or channel loading are shown, and the dialog still
                // closes in finally.
                MsgBox.Error(ex.Message);
            }
            finally
            {
                // Closing the dialog ends the ShowDialog call in StartLogin or button_login_Click.
                sender.Close();
            }
        }

        /// <summary>
        /// Ends the session in a fixed order: the interface, credentials and rights, loaded
        /// languages, then the GUI. StartLogin at the end closes the form if the next login is not
        /// valid.
        /// </summary>
        private void button_logout_Click(object sender, EventArgs e)
        {
            #region logout actions
            if (Interface.Opended)
            {
                // Closes the open CAN interface so the next user starts without one.
                Interface.Close();
                // Releases the state that button_open_Click set after a successful open.
                Layout_Mgr.Current.Release(LayoutState.Interface_Initialised);
            }

            // Logout
            Security.LogIn.Current = null;
            // With Valid false, the StartLogin call below closes the form unless a new login
            // succeeds.
            Security.LogIn.Valid = false;
            Security.GuiPolicy.Manager.ClearUserRights();
            // Clearing the loaded languages means SetUpLanguage finds them not available at the
            // next login and loads them again, from the service or the cache.
            Localization.TextRessources.Manager.ClearLanguages();

            // Toggle GUI
            label_logged_user.Text = string.Empty;
            tabControl_Devices.Visible = false;
            State.AddMessage(string.Empty); // clear message box
            // The list box and State's logged messages are cleared together, because
            // listBoxLog_DrawItem reads State's log at the list box index.
            listBoxLog.Items.Clear(); // clear log list box
            Gui.Notify.State.ClearLoggedMessages(); // clear the log views
            State.SetProgress(0, 100);
            // Emptied here; PrepareLanguageForUser refills it after the next login.
            comboBox_language.Items.Clear();

            // Clears the VIN shown in the connection control.
            scooter_Connection1.VIN = "";

            // Shows the login button again in place of logout.
            button_login.Visible = true;
            button_logout.Visible = false;
            #endregion

            StartLogin();
        }
        #endregion

        #region Status log methodes
        /// <summary>
        /// Clears both the list box and the log kept by State, which listBoxLog_DrawItem reads by
        /// index, so the two stay aligned.
        /// </summary>
        private void button_clear_logs_Click(object sender, EventArgs e)
        {
            listBoxLog.Items.Clear(); // clear log list box
            State.ClearLoggedMessages(); // clear the log views
        }

        /// <summary>
        /// The list box is owner-drawn: its strings only give the row count, and each row is
        /// painted from the State.Log entry at the same index with that entry's background colour.
        /// The timestamped text inserted by Log is therefore not what appears, and State.Log must
        /// hold its entries in the same order as the list box for each row to show its own entry.
        /// </summary>
        private void listBoxLog_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // DrawItem can be raised with index -1 for an empty list box; such calls paint
                // nothing.
                if (e.Index >= 0 && e.Index < listBoxLog.Items.Count)
                {
                    // The default background is drawn first and then painted over with the entry's
                    // own colour.
                    e.DrawBackground();
                    Graphics g = e.Graphics;
                    Log.Item item = Gui.Notify.State.Log.ElementAt(e.Index);

                    g.FillRectangle(new SolidBrush(item.Background), e.Bounds);
                    // Text is drawn in black at the row's top-left corner, whatever the entry's
                    // background.
                    g.DrawString(item.Message, e.Font, new SolidBrush(Color.Black), new PointF(e.Bounds.X, e.Bounds.Y));
                    e.DrawFocusRectangle();
                }
            }
            catch (Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
        }

        /// <summary>
        /// The newest entry goes on top with a timestamp in 12-hour clock time and hundredths of a
        /// second, for example 03:07:09:42.
        /// </summary>
        private void Log(Log.Item msg)
        {
            try
            {
                if (_closing) { return; }
                if (this.InvokeRequired)
                {
                    // If the form handle is gone, Invoke throws and the message is dropped
                    // silently.
                    try { this.Invoke(new Action<Log.Item>(Log), msg); } catch { return; }
                }
                else
                {
                    listBoxLog.Items.Insert(0, string.Format("{0}: {1}", DateTime.Now.ToString("hh:mm:ss:ff"), msg.Message));
                    // Caps the list at 100 rows: after the 101st insert, row 100, the oldest one,
                    // is removed.
                    if (listBoxLog.Items.Count > 100)
                    {
                        listBoxLog.Items.RemoveAt(100);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows the latest status text in the footer label.
        /// </summary>
        private void Status(Log.Item msg)
        {
            if (_closing) { return; }
            if (this.InvokeRequired)
            {
                try { this.Invoke(new Action<Log.Item>(Status), msg); } catch { }
            }
            else
            {
                label_status_text.Text = msg.Message;
                // Refresh repaints the label at once, so the text appears even while the UI thread
                // stays busy before it returns to the message loop.
                label_status_text.Refresh();
            }
        }

        /// <summary>
        /// Shows progress as a percentage in the custom progress bar, with a localized text that
        /// carries value, maximum and percentage.
        /// </summary>
        private void Change_Progressbar(int value, int max_value)
        {
            if (_closing) { return; }
            if (this.InvokeRequired)
            {
                try { this.Invoke(new Action<int, int>(Change_Progressbar), value, max_value); } catch { }
            }
            else
            {
                // Worked example: value 45 and max_value 200 give 22.5, which Math.Round rounds to
                // the even neighbour, 22. A value above max_value gives more than 100; for
                // example, 250 of 200 gives 125. A max_value of 0 (an empty list) shows 0 %.
                int percent = (max_value != 0) ? (int)System.Math.Round((double)value / (double)max_value * 100) : 0;
                // The text is built before clamping, so a value above max_value still shows its
                // real percentage, for example 125, while the bar itself stops at 100 and an error
                // message is added.
                string customText = String.Format(Localization.Manager.GetText("Processed_0_1_2"), value, max_value, percent);
                if (percent > 100)
                {
                    State.AddErrMessage(Localization.Manager.GetText("Error_displaying_progress"));
                    percent = 100;
                }
                // CustomText is set before Value, so the bar's text matches the new value.
                progressBar1.CustomText = customText;
                progressBar1.Value = percent;
            }
        }

        /// <summary>
        /// Marshalled setter for a control's visibility, with the same closing guard as the other
        /// handlers.
        /// </summary>
        private void ShowControl(Control con, bool visible)
        {
            if (_closing) { return; }
            if (this.InvokeRequired)
            {
                try { this.Invoke(new Action<Control, bool>(ShowControl), con, visible); } catch { }
            }
            else
            {
                con.Visible = visible;
            }
        }

        /// <summary>
        /// Marshalled setter for a control's text; once the form is closing, the call does nothing.
        /// </summary>
        private void SetControlsText(Control con, string text)
        {
            if (_closing) { return; }

            if (this.InvokeRequired)
            {
                try { this.Invoke(new Action<Control, string>(SetControlsText), con, text); } catch { }
            }
            else
            {
                con.Text = text;
            }
        }

        /// <summary>
        /// Called by Show_State_Can_Line and button_close_Click. Only the Ixxat interface reports
        /// bus load, so the bus-load label is shown for Ixxat and hidden for every other interface
        /// type or when no interface is set.
        /// </summary>
        private void LineState(string state, Color color_state, string busload, Color color_busload)
        {
            try
            {
                if (_closing) { return; }
                if (this.InvokeRequired)
                {
                    try { this.Invoke(new Action<string, Color, string, Color>(LineState), state, color_state, busload, color_busload); } catch { return; }
                }
                else
                {
                    if (Interface.Current != null && Interface.Current.GetType() == typeof(CAN_Bus.Interfaces.Ixxat))
                    {
                        this.label_line_state.Text = state;
                        this.label_line_state.BackColor = color_state;
                        this.label_line_busload.Visible = true;
                        this.label_line_busload.Text = busload;
                        this.label_line_busload.BackColor = color_busload;
                    }
                    else
                    {
                        this.label_line_state.Text = state;
                        this.label_line_state.BackColor = color_state;
                        this.label_line_busload.Visible = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged as error messages rather than shown in a dialog, since this
                // runs on every poll.
                State.AddErrMessage(Localization.Manager.GetText("Error_LineState_method") + e.Message);
            }
        }
        #endregion

        #region Gui state layout methodes
        /// <summary>
        /// Maps each LayoutState to the enabled and visible state of the header, side and cancel
        /// buttons. Cases set each button explicitly instead of relative to the previous state;
        /// states without a case below only update LastLayoutState.
        /// </summary>
        private void Layout_Changed(LayoutState state)
        {
            if (_closing) { return; }

            if (this.InvokeRequired)
            {
                try { this.Invoke(new Action<LayoutState>(Layout_Changed), state); } catch { }
            }
            else
            {
                // Recorded before the switch, so even a state without a case becomes the last
                // layout state.
                Layout_Mgr.LastLayoutState = state;

                switch (state)
                {
                    // Startup, busy and just-logged-in states: every action button, login and
                    // logout are off and all cancel buttons hidden; only reloading the interface
                    // list stays possible.
                    case LayoutState.Unknown:
                    case LayoutState.Device_Busy:
                    case LayoutState.UserLoggedIn:
                        #region Common

                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        // Reloading the interface list stays available even in these locked
                        // states.
                        button_reload_interfaces.Enabled = true;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;


                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;

                        #endregion
                    // Ready without a device job: open needs at least one supported interface type
                    // and close follows Interface.Opended. Device commands stay off, while
                    // interface settings and logout depend on the user's rights and login.
                    case LayoutState.Initialised:
                        #region if Initialised-Event raised and Updates idle
                        button_open.Enabled = Interface.Supported.Count > 0;
                        button_close.Enabled = Interface.Opended;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = true;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = true;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        // Enable asks the GUI policy whether the current user may use this
                        // control.
                        button_interface_settings.Enabled = Security.GuiPolicy.Manager.Enable(this, button_interface_settings);

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = true;
                        button_language_settings.Enabled = true;

                        // Logout is offered only while a valid login exists.
                        button_logout.Enabled = Security.LogIn.Valid;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        // The interface can be chosen again here; Interface_Initialised locks the
                        // box while the interface is open.
                        comboBox_interface.Enabled = true;

                        break;
                        #endregion
                    // Interface open: enter, go, start and each device's single-command button
                    // follow the user's rights, while interface selection, reload and settings
                    // stay locked until it is closed.
                    case LayoutState.Interface_Initialised:
                        #region if Broadcast_Initialised-Event raised and Updates idle
                        // Open and close mirror Interface.Opended, so only one of the two is
                        // usable at a time.
                        button_open.Enabled = !Interface.Opended;
                        button_close.Enabled = Interface.Opended;
                        button_enter.Enabled = Security.GuiPolicy.Manager.Enable(this, button_enter);
                        button_go.Enabled = Security.GuiPolicy.Manager.Enable(this, button_go);

                        button_login.Enabled = true;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = Security.GuiPolicy.Manager.Enable(this, button_single_commands_speedometer);

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = Security.GuiPolicy.Manager.Enable(this, button_single_commands_ecu_a);

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = Security.GuiPolicy.Manager.Enable(this, button_single_commands_ecu_b);

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = Security.GuiPolicy.Manager.Enable(this, button_single_commands_tel_mod);

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = Security.GuiPolicy.Manager.Enable(this, button_single_commands_accu);

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = Security.GuiPolicy.Manager.Enable(this, button_single_commands_accu_display);

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = Security.GuiPolicy.Manager.Enable(this, button_single_commands_topcase);

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = Security.GuiPolicy.Manager.Enable(this, button_start_scooter);

                        comboBox_language.Enabled = true;
                        button_language_settings.Enabled = true;

                        button_logout.Enabled = Security.LogIn.Valid;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = Security.GuiPolicy.Manager.Enable(this, button_single_commands_cuobd);

                        comboBox_interface.Enabled = false;

                        break;
                        #endregion
                    // During a device job every button is off and only that job's cancel button is
                    // shown. The update cases that follow differ only in which cancel button that
                    // is.
                    case LayoutState.Speedometer_Updates:
                        #region if Speedometer_Updates (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = true;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // A speedometer version request shares the speedometer cancel button with the
                    // speedometer update.
                    case LayoutState.Speedometer_Version_Request:
                        #region if Speedometer_Version_Request (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = true;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // ECU A job: only the ECU A cancel button is shown.
                    case LayoutState.ECU_A_Updates:
                        #region if ECU_A_Updates (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = true;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // ECU B job: only the ECU B cancel button is shown.
                    case LayoutState.ECU_B_Updates:
                        #region if ECU_B_Updates (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = true;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // Telemetry module job: only its cancel button is shown.
                    case LayoutState.Tel_Mod_Updates:
                        #region if Tel_Mod_Updates (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = true;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // Accu job: only the accu cancel button is shown.
                    case LayoutState.Accu_Updates:
                        #region if Accu_Updates (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = true;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // Accu display job: only the accu display cancel button is shown.
                    case LayoutState.Accu_Display_Updates:
                        #region if Accu_Display_Updates (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = true;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // Top case job: only the top case cancel button is shown.
                    case LayoutState.TopCase_Updates:
                        #region if TopCase_Updates (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = true;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // Engine learning turns off the same buttons as a device job.
                    case LayoutState.Learn_Engine:
                        #region if Learn_Engine raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;
                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                    #endregion
                    // Engine job: only the engine cancel button is shown.
                    case LayoutState.Engine_Updates:
                        #region if Engine_Updates (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;
                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = true;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // CUOBD job: only the CUOBD cancel button is shown.
                    case LayoutState.CUOBD_Updates:
                        #region if CUOBD_Updates (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        button_cuobd_cancel.Visible = true;
                        button_single_commands_cuobd.Enabled = false;

                        break;
                        #endregion
                    // Trace running or paused and scooter-state watching lock every button and
                    // show no cancel button.
                    case LayoutState.CAN_Trace_Run:
                    case LayoutState.CAN_Trace_Pause:
                    case LayoutState.Scooter_State_Watching:
                        #region if CAN_Trace_* or Scooter_State_* (even the cancel_request event) raised
                        button_open.Enabled = false;
                        button_close.Enabled = false;
                        button_enter.Enabled = false;
                        button_go.Enabled = false;

                        button_login.Enabled = false;

                        button_update_speedometer_cancel.Visible = false;
                        button_single_commands_speedometer.Enabled = false;

                        button_update_ecu_a_cancel.Visible = false;
                        button_single_commands_ecu_a.Enabled = false;

                        button_update_ecu_b_cancel.Visible = false;
                        button_single_commands_ecu_b.Enabled = false;

                        button_update_tel_mod_cancel.Visible = false;
                        button_single_commands_tel_mod.Enabled = false;

                        button_update_accu_cancel.Visible = false;
                        button_single_commands_accu.Enabled = false;

                        button_update_accu_display_cancel.Visible = false;
                        button_single_commands_accu_display.Enabled = false;

                        button_reload_interfaces.Enabled = false;

                        button_update_topcase_cancel.Visible = false;
                        button_single_commands_topcase.Enabled = false;

                        button_cuobd_cancel.Visible = false;
                        button_single_commands_cuobd.Enabled = false;

                        button_interface_settings.Enabled = false;

                        button_engine_cancel.Visible = false;
                        button_start_scooter.Enabled = false;

                        comboBox_language.Enabled = false;
                        button_language_settings.Enabled = false;

                        button_logout.Enabled = false;

                        break;
                        #endregion
                    case LayoutState.UICultureChanged:
                        #region if UICultureChanged-Event raised
                        // Only refreshes the user label. It reads Security.LogIn.Current.Name, and
                        // in this form the state is raised only after a login.
                        this.label_logged_user.Text = Security.LogIn.Current.Name;

                        break;
                        #endregion
                }
            }

        }
        #endregion

        #region BUS methodes
        /// <summary>
        /// Builds the line-state text from the interface flags: the status line first, then one
        /// extra line per raised flag, with any flag turning the background orange. For example, a
        /// data overrun plus bus off gives three lines on orange. With no open interface both texts
        /// stay empty, which blanks the labels.
        /// </summary>
        private void Show_State_Can_Line()
        {
            Color color_state = this.BackColor;
            string text_state = string.Empty;

            Color color_busload = this.BackColor;
            string text_busload = string.Empty;

            if (Interface.Opended)
            {
                // The plain status line keeps the form's own background colour unless a flag below
                // changes it.
                text_state = string.Format("{0}", Interface.Current.LineStatus());
                color_state = this.BackColor;

                if (Interface.Current.LineDataOverrun())
                {
                    text_state += Environment.NewLine + Localization.Manager.GetText("Data_Overrun");
                    color_state = Color.Orange;
                }
                if (Interface.Current.LineErrorOverrun())
                {
                    text_state += Environment.NewLine + Localization.Manager.GetText("Error_Overrun");
                    color_state = Color.Orange;
                }
                if (Interface.Current.LineBusCErr())
                {
                    text_state += Environment.NewLine + "CErr!";
                    color_state = Color.Orange;
                }
                if (Interface.Current.LineBusOff())
                {
                    text_state += Environment.NewLine + Localization.Manager.GetText("BusOff");
                    color_state = Color.Orange;
                }
                if (Interface.Current.LineError())
                {
                    text_state += Environment.NewLine + Localization.Manager.GetText("LineError");
                    color_state = Color.Orange;
                }

                // Bus load is read only for the Ixxat interface, matching LineState, which shows
                // the load label only for that type.
                if (Interface.Current.GetType() == typeof(CAN_Bus.Interfaces.Ixxat))
                {
                    text_busload = string.Format(Localization.Manager.GetText("Load_0"), Interface.Current.LineBusLoad());
                    color_busload = this.BackColor;

                    // A bus load above 90 marks the load label orange; exactly 90 stays normal.
                    // LineBusLoad is read twice, so text and colour can come from different
                    // readings.
                    if (Interface.Current.LineBusLoad() > 90) { color_busload = Color.Orange; }
                }
            }

            // LineState marshals the result to the UI thread when needed.
            LineState(text_state, color_state, text_busload, color_busload);
        }
        #endregion

        /// <summary>
        /// Shows or hides the log notice control as State reports access-log activity.
        /// </summary>
        private void AccessLog(bool active)
        {
            try
            {
                if (_closing) { return; }
                if (this.InvokeRequired)
                {
                    try { this.Invoke(new Action<bool>(AccessLog), active); } catch { return; }
                }
                else
                {
                    // The note is visible exactly while State reports the access log as active.
                    logNote1.Visible = active;
                }
            }
            catch { }
        }

        #region BUS methodes
        /// <summary>
        /// Rebuilds the interface list. Clear resets SelectedIndex to -1, so the index expression
        /// picks the first detected entry. Initialised is set only when something was found, so an
        /// empty detection leaves the layout unchanged.
        /// </summary>
        private void button_reload_interfaces_Click(object sender, EventArgs e)
        {
            comboBox_interface.Items.Clear();
            List<string> intfs = Interface.Detect();
            if (intfs.Count > 0)
            {
                foreach (string intf in intfs)
                {
                    comboBox_interface.Items.Add(intf);
                }
                comboBox_interface.Text = comboBox_interface.Items[comboBox_interface.SelectedIndex + 1].ToString();
                Layout_Mgr.Current.Set(LayoutState.Initialised);
            }
        }

        private void button_open_Click(object sender, EventArgs e)
        {
            State.AddMessage(Localization.Manager.GetText("Initialize_CAN_250_kBaud"));
            // The combo index is passed to Interface.Open as a byte, so indices above 255 are
            // rejected first.
            int index = comboBox_interface.SelectedIndex;
            if (index > 255)
            {
                MsgBox.Error(Localization.Manager.GetText("Adapter_number_too_large"));
                return;
            }

            // On success the line poll, device communication, simulated devices when needed and
            // the interface-open layout follow in this order.
            if (Interface.Open((byte)index))
            {
                State.AddMessage(Localization.Manager.GetText("Select_Adapter_OK"));
                State.AddMessage(Localization.Manager.GetText("Initialize_CAN_OK"));
                // Started only after a successful open, because Show_State_Can_Line reads
                // Interface.Current.
                _line_state_task.Start();
                // Passes the Intf_Relativ_Index entry at the same position as the combo index on
                // to device communication.
                Devices.Common.InitCommunication(Interface.Current, Interface.Intf_Relativ_Index.ElementAt(index));
                if (Interface.Current.GetType() == typeof(CAN_Bus.Interfaces.Virtual))
                {
                    // Simulated devices run only for the Virtual interface type;
                    // button_close_Click and form closing stop them again.
                    Devices.Virtual.Common.Init_And_Start_Devices(Interface.Current);
                }
                // Switches the buttons to the interface-open layout.
                Layout_Mgr.Current.Set(LayoutState.Interface_Initialised);
            }
            else
            {
                MsgBox.Error(Localization.Manager.GetText("Initialize_CAN_Failed"));
            }   
        }

        /// <summary>
        /// Stops the poll and blanks the line labels before closing, so no poll reads the interface
        /// while it shuts down. The one-second wait under a wait cursor comes before device
        /// communication is closed.
        /// </summary>
        private async void button_close_Click(object sender, EventArgs e)
        {
            _line_state_task.Stop_Action();
            LineState("", BackColor, "", BackColor);
            try
            {
                Interface.Close();
                this.Cursor = Cursors.WaitCursor;
                await Task.Delay(1000);
                this.Cursor = Cursors.Default;
                Devices.Common.CloseCommunication();

                if (Interface.Current.GetType() == typeof(CAN_Bus.Interfaces.Virtual))
                {
                    Devices.Virtual.Common.Stop_Devices();
                }
                // Releases the state that button_open_Click set after the successful open.
                Layout_Mgr.Current.Release(LayoutState.Interface_Initialised);
            }
            catch (Exception ex)
            {
                MsgBox.Error(ex.Message);
                // On any error the layout is also forced to Unknown after the release, turning off
                // the action buttons.
                Layout_Mgr.Current.Release(LayoutState.Interface_Initialised);
                Layout_Mgr.Current.Set(LayoutState.Unknown);
            }
        }
        #endregion

        #region Speedometer/ECU methodes
        private async void button_enter_Click(object sender, EventArgs e)
        {
            // Awaited so the device entry command runs without blocking the UI thread.
            await UserAction.Common.Device_Entry(true);
        }

        private async void button_go_Click(object sender, EventArgs e)
        {
            // Awaited so the device go command runs without blocking the UI thread.
            await UserAction.Common.Device_Go(true);
        }
        #endregion

        #region Start Scooter
        private void button_interface_settings_Click(object sender, EventArgs e)
        {
            frmInitInterface frmint = new frmInitInterface();
            frmint.ShowDialog();
        }

        private void button_start_scooter_Click(object sender, EventArgs e)
        {
            UserAction.Common.Wake_ECU_A_Up();
        }
        #endregion

        #region Update Speedometer
        private void button_version_cancel_Click(object sender, EventArgs e)
        {
            UserAction.Common.Speedometer_TokenSource.Cancel();
        }

        /// <summary>
        /// Cancels the running speedometer job through its token source when one exists, then calls
        /// Files.CancelDownload to stop a pending download.
        /// </summary>
        private void button_update_speedometer_cancel_Click(object sender, EventArgs e)
        {
            UserAction.Common.Speedometer_TokenSource?.Cancel();
            Files.CancelDownload();
        }

        private void button_single_commands_speedometer_Click(object sender, EventArgs e)
        {
            // The speedometer gets a fixed list of erase sectors, while the other devices derive
            // theirs from their records with Get_Erase_Sectors_ECU.
            frmSingleCommands frmsc = new frmSingleCommands
            {
                Text = "Speedometer",
                Device = Devices.Common.Speedometer,
                Erase_Sectors = new byte[] { 3, 4, 5, 6, 7 },
                Records = IntelHexFormat.Records.Speedometer_SW
            };
            // Modal, so the main window waits until the single-command dialog closes.
            frmsc.ShowDialog();
        }
        #endregion

        #region Update ECU
        private void button_update_ecu_a_cancel_Click(object sender, EventArgs e)
        {
            // Cancels the ECU A job when its token source exists and calls Files.CancelDownload.
            UserAction.Common.ECU_A_TokenSource?.Cancel();
            Files.CancelDownload();
        }

        private void button_single_commands_ecu_a_Click(object sender, EventArgs e)
        {
            // Erase sectors are computed from the ECU A records, the same records handed to the
            // dialog.
            frmSingleCommands_ECU frmecu = new frmSingleCommands_ECU
            {
                Text = "ECU A",
                Device = Devices.Common.ECU_A,
                Erase_Sectors = UserAction.Common.Get_Erase_Sectors_ECU(IntelHexFormat.Records.ECU_A_SW),
                Records = IntelHexFormat.Records.ECU_A_SW
            };
            frmecu.ShowDialog();
        }
        #endregion

        #region Update ECU B
        private void button_update_ecu_b_cancel_Click(object sender, EventArgs e)
        {
            UserAction.Common.ECU_B_TokenSource?.Cancel();
            Files.CancelDownload();
        }

        private void button_single_commands_ecu_b_Click(object sender, EventArgs e)
        {
            // Same as ECU A, with the ECU B device and records.
            frmSingleCommands_ECU frmecu = new frmSingleCommands_ECU
            {
                Text = "ECU B",
                Device = Devices.Common.ECU_B,
                Erase_Sectors = UserAction.Common.Get_Erase_Sectors_ECU(IntelHexFormat.Records.ECU_B_SW),
                Records = IntelHexFormat.Records.ECU_B_SW
            };
            frmecu.ShowDialog();
        }
        #endregion

        #region Update Tel. Mod.
        private void button_update_tel_mod_cancel_Click(object sender, EventArgs e)
        {
            UserAction.Common.Tel_Mod_TokenSource?.Cancel();
            Files.CancelDownload();
        }

        private void button_single_commands_tel_mod_Click(object sender, EventArgs e)
        {
            // The telemetry module reuses the ECU sector calculation on its own records.
            frmSingleCommands frmsc = new frmSingleCommands
            {
                Text = "Telemetrie Modul",
                Device = Devices.Common.Tel_Mod,
                Erase_Sectors = UserAction.Common.Get_Erase_Sectors_ECU(IntelHexFormat.Records.Tel_Mod_SW),
                Records = IntelHexFormat.Records.Tel_Mod_SW
            };
            frmsc.ShowDialog();
        }
        #endregion

        #region Update Accu
        private void button_single_commands_accu_Click(object sender, EventArgs e)
        {
            // The accu dialog gets only records and device; no title or erase sectors are set
            // here.
            frmSingleCommands_Accu frmscv = new frmSingleCommands_Accu
            {
                Records = IntelHexFormat.Records.Accu_SW,
                Device = Devices.Common.Accu
            };
            frmscv.ShowDialog();
        }

        private void button_update_accu_cancel_Click(object sender, EventArgs e)
        {
            UserAction.Common.Accu_TokenSource?.Cancel();
            Files.CancelDownload();
        }

        private void button_single_commands_accu_display_Click(object sender, EventArgs e)
        {
            // Same dialog type as the accu, fed with the accu display device and records.
            frmSingleCommands_Accu frmscv = new frmSingleCommands_Accu
            {
                Records = IntelHexFormat.Records.Accu_Display_SW,
                Device = Devices.Common.Accu_Display
            };
            frmscv.ShowDialog();
        }

        private void button_update_accu_display_cancel_Click(object sender, EventArgs e)
        {
            UserAction.Common.Accu_Display_TokenSource?.Cancel();
            Files.CancelDownload();
        }
        #endregion

        #region Update Top Case
        private void button_update_topcase_cancel_Click(object sender, EventArgs e)
        {
            UserAction.Common.TopCase_TokenSource?.Cancel();
            Files.CancelDownload();
        }

        private void button_single_commands_topcase_Click(object sender, EventArgs e)
        {
            // The top case reuses the ECU sector calculation on its own records.
            frmSingleCommands frmTopCase = new frmSingleCommands()
            {
                Text = "Top Case",
                Device = Devices.Common.TopCase,
                Erase_Sectors = UserAction.Common.Get_Erase_Sectors_ECU(IntelHexFormat.Records.TopCase_SW),
                Records = IntelHexFormat.Records.TopCase_SW
            };
            frmTopCase.ShowDialog();
        }
        #endregion

        #region Update Engine
        private void button_engine_cancel_Click(object sender, EventArgs e)
        {
            // Unlike the update cancels, this calls no Files.CancelDownload; only the engine token
            // source is cancelled.
            UserAction.Common.Engine_TokenSource?.Cancel();
        }
        #endregion

        #region Update CUOBD
        private void button_cuobd_cancel_Click(object sender, EventArgs e)
        {
            // As with the engine, only the CUOBD token source is cancelled.
            UserAction.Common.CUOBD_TokenSource?.Cancel();
        }

        private void button_single_commands_cuobd_Click(object sender, EventArgs e)
        {
            frmSingleCommands frmCUOBD = new frmSingleCommands()
            {
                Text = "CUOBD",
                Device = Devices.Common.CUOBD,
                Erase_Sectors = UserAction.Common.Get_Erase_Sectors_ECU(IntelHexFormat.Records.CUOBD_SW),
                Records = IntelHexFormat.Records.CUOBD_SW
            };
            frmCUOBD.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Runs on each tab switch. The commissioning page is deactivated first, then
        /// re-initialised and activated only when its tab is the selected one, so it is active on
        /// that tab alone. Selecting any tab other than scooter state stops scooter-state watching.
        /// </summary>
        private void tabControl_Devices_Selected(object sender, TabControlEventArgs e)
        {
            if (Pages.Page_Commissioning != null)
            {
                Pages.Page_Commissioning.Active = false;
            }
            // Init runs before Active is set, so the page is prepared before it counts as active.
            if (tabControl_Devices.SelectedTab == _tab_commissioning)
            {
                Pages.Page_Commissioning.Init();
                Pages.Page_Commissioning.Active = true;
            }
            if(tabControl_Devices.SelectedTab != _tab_scooterstate)
            {
                if (Pages.Page_ScooterState != null)
                {
                    Pages.Page_ScooterState.Stop_Watching();
                }
            }
        }

        /// <summary>
        /// Reads Checked in MouseUp, after the click has changed it. Checking creates a fresh
        /// TopMost debug window each time; clearing asks the open one to close.
        /// </summary>
        private void checkBox_debug_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.checkBox_debug.Checked)
            {
                Debug.Show = true;
                _debug_form = new frmDebug();
                _debug_form.TopMost = true;
                // The window reports its closing through Debug_BeforeClosing, which resets the
                // debug flag and the check box.
                _debug_form.BeforeClosing += new frmDebug.BeforeClosing_Delegate(Debug_BeforeClosing);
                _debug_form.Show();
            }
            else
            {
                if (_debug_form != null) { _debug_form.Start_Closing(); }
            }
        }
        /// <summary>
        /// Called by the debug window before it closes, so Debug.Show and the check box follow the
        /// window.
        /// </summary>
        private void Debug_BeforeClosing()
        {
            Debug.Show = false;
            checkBox_debug.Checked = false;
        }

        private void checkBox_debug_tx_MouseUp(object sender, MouseEventArgs e)
        {
            // Turns the display of transmitted frames in the debug output on or off to match the
            // check box.
            Debug.Show_Tx = this.checkBox_debug_tx.Checked;
        }

        /// <summary>
        /// Called after login with _language_initialized false. It asks the service for the user's
        /// default language name, turns it into a UI culture name with a fallback to the thread's
        /// UI culture, sets that language up and applies it, then fills the language box. Problems
        /// along the way are only logged and the result is still true; exceptions propagate after
        /// the note stops blinking.
        /// </summary>
        private async Task<bool> PrepareLanguageForUser()
        {
            try
            {
                // The language note blinks for the whole preparation and stops in finally.
                languageNote1.Blinking = true;

                // Request the current user default language
                var lang_iso3_name = await Remote.Service.Request.UserDefaultLanguageName(Security.LogIn.Current?.Name, Security.LogIn.Current?.Pw);

                // A null or empty name from the service becomes an empty culture name, which
                // triggers the fallback to the thread's UI culture below.
                string ui_culture_name = (lang_iso3_name != null && lang_iso3_name != string.Empty) ?
                    Localization.Tools.Truncate(Localization.Tools.Iso3CultureToIso1Name(lang_iso3_name)) :
                    string.Empty;

                // fall back to the system ui-culture if no user default language is available
                if (ui_culture_name == string.Empty) { ui_culture_name = Localization.Tools.Truncate(System.Threading.Thread.CurrentThread.CurrentUICulture.Name); }

                // Recorded before setup, so comboBox_language_SelectedIndexChanged can restore it
                // if a later change fails.
                Localization.Manager.Last_Used_Language = ui_culture_name;

                // setup the language
                if (await SetUpLanguage(ui_culture_name))
                {
                    // The language is applied to this form only after SetUpLanguage has loaded it.
                    if (Localization.Manager.Set_Custom_Language(ui_culture_name, this, this.GetType()))
                    {
                        State.AddMessage(string.Format(Localization.Manager.GetText("Set_UI_culture_to"), ui_culture_name));
                        await Task.Delay(100);

                        // Set and released at once, which runs the UICultureChanged case of
                        // Layout_Changed and refreshes the user label.
                        Layout_Mgr.Current.Set(LayoutState.UICultureChanged);
                        Layout_Mgr.Current.Release(LayoutState.UICultureChanged);
                    }
                    else
                    {
                        State.AddErrLog(string.Format("Change the ui culture to {0} failed!", ui_culture_name));
                    }
                }
                else
                {
                    // A failed setup leaves the current UI language in place; the box is still
                    // filled below.
                    State.AddErrMessage(string.Format("Setup of '{0}' language failed!", ui_culture_name));
                }

                // Select the user default language

                // first init other values in the Combobox
                comboBox_language.Items.Clear();
                var langs = await Remote.Service.Request.GetAvaliableLanguageNames(Security.LogIn.Current?.Name, Security.LogIn.Current?.Pw);
                // Entries that are null or equal to def in any casing are left out of the box.
                langs?.Where(l => l != null && l.ToLower() != "def").ToList().ForEach(l => comboBox_language.Items.Add(l));

                // A null list leaves the box empty, and the index below becomes null.
                if (langs == null) { State.AddErrMessage("Request all available languages failed!"); }

                // Computed over the same filtered list as the box, so positions line up. For
                // example, langs deu, DEF, eng with user language ENG give the list deu, eng and
                // index 1, which selects eng. A null langs gives a null index, and the check below
                // is then false.
                int? index = langs
                    ?.Where(l => l != null && l.ToLower() != "def")
                    .Select(l => { return l.ToLower(); })
                    .ToList()
                    .IndexOf(lang_iso3_name?.ToLower());

                // A user language missing from the list gives -1 and only adds an error message,
                // leaving the box without a selection.
                if (index >= 0 && comboBox_language.Items.Count >= index)
                {
                    // This selection raises SelectedIndexChanged, which returns at once because
                    // _language_initialized is still false.
                    comboBox_language.SelectedIndex = (int)index;
                }
                else
                {
                    State.AddErrMessage("The user default language can not be selected!");
                }

                // Reached even after logged failures above; the caller treats true as ready.
                return true;
            }
            finally
            {
                languageNote1.Blinking = false;
            }
        }

        /// <summary>
        /// Makes sure the language for ui_culture_name is loaded in the text manager. When the
        /// local copy must be refreshed, it downloads, adds and caches it and sets its expiry;
        /// then, if the language is still not loaded, it loads the cached copy. Returns false on a
        /// concurrent download, a failed or empty download, or an empty cache.
        /// </summary>
        private async Task<bool> SetUpLanguage(string ui_culture_name)
        {
            // request the language file only if the local one must be refreshed
            if (Localization.TextRessources.Manager.MustBeRefreshed(ui_culture_name))
            {
                #region get the complete localization data

                // check, if download language is active
                if (_downlad_language_active)
                {
                    // The flag is set right after this check and before the await, so a second
                    // call arriving while the request is pending sees it and returns false.
                    State.AddErrLog("A download-language process is already active.");
                    return false;
                } _downlad_language_active = true;

                // request the complete localization data
                Remote.Service.Response result = await Remote.Service.Request.DefaultUserLocalization(Security.LogIn.Current?.Name, Security.LogIn.Current?.Pw);

                try
                {
                    // reset the active state
                    _downlad_language_active = false;

                    // Success needs a response, ErrorId 0 and non-empty content, and the parsed
                    // language must hold at least one object before it is added and cached.
                    if (result != null && result.ErrorId == 0 && result.Content != string.Empty)
                    {
                        Localization.TextRessources.Language obj = Remote.Service.JsonParser.GetLanguageObj(result.Content);
                        if (obj.Objects?.Count > 0)
                        {
                            // The parsed language is added before the raw content is cached and
                            // its expiry configured.
                            Localization.TextRessources.Manager.AddLanguage(obj, ui_culture_name);

                            // The raw response content is cached, so the cached path below can
                            // parse it again with the same parser.
                            Localization.TextRessources.Manager.CacheLanguage(result.Content, ui_culture_name);
                            Localization.TextRessources.Manager.ConfigureLanguageExpire(ui_culture_name);
                        }
                        else
                        {
                            State.AddErrLog(string.Format("The downloaded user default language is empty!", result.ErrorId.ToString()));
                            this.Focus();
                            return false;
                        }
                    }
                    else
                    {
                        // A null response and a nonzero ErrorId both end here; with a null
                        // response the logged ErrorId is empty.
                        State.AddErrLog(string.Format("Download of the user default language failed! ErrorId: {0}", result?.ErrorId.ToString()));
                        this.Focus();
                        return false;
                    }
                }
                finally
                {
                    // Reset on every path out of the download, including an exception from the
                    // parser or the text manager.
                    _downlad_language_active = false;
                }
                #endregion
            }

            #region Add Language to the Locatisation.manager
            // Also covers the case where no refresh was needed but the language is not loaded, for
            // example after logout cleared the loaded languages.
            if (!Localization.TextRessources.Manager.IsAvaliable(ui_culture_name))
            {
                // use the cached locatisation data
                string cached_data = Localization.TextRessources.Manager.GetCachedLanguage(ui_culture_name);
                // An empty cached copy means the language cannot be loaded, and setup fails.
                if (cached_data != string.Empty)
                {
                    Localization.TextRessources.Manager.AddLanguage(Remote.Service.JsonParser.GetLanguageObj(cached_data), ui_culture_name);
                }
                else
                {
                    State.AddErrLog("Error loading the cached language file!");
                    return false;
                }
            }
            #endregion

            return true;
        }

        private void button_language_settings_Click(object sender, EventArgs e)
        {
            frmLanguageSettings frmLanguageSettings = new frmLanguageSettings();
            frmLanguageSettings.ShowDialog();
        }

        /// <summary>
        /// Only reacts after PrepareLanguageForUser has finished and something is selected. It
        /// stores the new choice as the user's default on the service, sets it up and applies it;
        /// if any step fails, it tries to store and set up the previous language again and selects
        /// it in the box.
        /// </summary>
        private async void comboBox_language_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_language_initialized && comboBox_language.SelectedIndex >= 0)
            {
                try
                {
                    this.languageNote1.Blinking = true;

                    // The box holds only the service language names added in
                    // PrepareLanguageForUser.
                    string language = (string)comboBox_language.SelectedItem;
                    if (language == string.Empty)
                    {
                        MsgBox.Info("No valid language selected!");
                        return;
                    }

                    // not changed, no action
                    var u_lang = await Remote.Service.Request.UserDefaultLanguageName(Security.LogIn.Current?.Name, Security.LogIn.Current?.Pw);
                    if (u_lang == language)
                    {
                        MsgBox.Info("Language doesn't change.");
                        return;
                    }

                    // Converted to a UI culture name the same way as at login.
                    string ui_culture_name = Localization.Tools.Truncate(Localization.Tools.Iso3CultureToIso1Name(language));
                    // Kept so the failure path below can restore it.
                    string previous_language = Localization.Manager.Last_Used_Language;
                    // Set before the service call, so SetUpLanguage and later code see the new
                    // language as the last used one.
                    Localization.Manager.Last_Used_Language = ui_culture_name;

                    State.AddMessage(string.Format("The user default language will be changed to {0}.", language));

                    // request the service to store the language on the server database
                    if ((await Remote.Service.Request.SetDefaultUserLanguage(Security.LogIn.Current?.Name, Security.LogIn.Current?.Pw, language))?.ErrorId == 0)
                    {
                        // setup the language
                        if (await SetUpLanguage(ui_culture_name))
                        {
                            // The service has accepted the new default here; the UI follows only
                            // if the language also loads.
                            if (Localization.Manager.Set_Custom_Language(ui_culture_name, this, this.GetType()))
                            {
                                State.AddMessage(string.Format(Localization.Manager.GetText("Set_UI_culture_to"), ui_culture_name));
                                State.AddMessage(string.Format("The user default language is successfully changed to {0}.", ui_culture_name));
                                await Task.Delay(100);
                                // Runs the UICultureChanged case of Layout_Changed so the user
                                // label is refreshed.
                                Layout_Mgr.Current.Set(LayoutState.UICultureChanged);
                                Layout_Mgr.Current.Release(LayoutState.UICultureChanged);
                                // Success leaves here; every failure falls through to the revert
                                // below.
                                return;
                            }
                            else
                            {
                                State.AddErrLog(string.Format("Change the ui culture to {0} failed!", ui_culture_name));
                            }
                        }
                    }

                    // Revert path: the previous value is written back locally, sent to the service
                    // and set up again.
                    MsgBox.Error(string.Format("Change user default language to {0} failed! Try to revert the changes...", language));
                    Localization.Manager.Last_Used_Language = previous_language;
                    if ((await Remote.Service.Request.SetDefaultUserLanguage(Security.LogIn.Current?.Name, Security.LogIn.Current?.Pw, Localization.Manager.Last_Used_Language))?.ErrorId == 0)
                    {
                        if (await SetUpLanguage(Localization.Manager.Last_Used_Language))
                        {
                            MsgBox.Info("The changes are reverted.");
                        }
                        else
                        {
                            // The previous language was stored on the service but could not be
                            // loaded locally.
                            MsgBox.Error("Revert the changes failed!");
                        }
                    }
                    else
                    {
                        MsgBox.Error("Revert the changes failed!");
                    }

                    // Selects the restored language in the box, or clears the selection when none
                    // was recorded.
                    if (Localization.Manager.Last_Used_Language != string.Empty) { comboBox_language.SelectedItem = Localization.Manager.Last_Used_Language; }
                    else { comboBox_language.SelectedIndex = -1; }
                }
                finally
                {
                    // The note stops blinking on every exit, including the early returns above.
                    this.languageNote1.Blinking = false;
                }
            }
        }
        #endregion
    }
}
