/*
 * Login dialog that checks a user name and password against a remote server and, on success,
 * publishes the credentials. HandleLogIn is reached by OK or by Enter in the password box. It sets
 * LayoutState.UserLogIn on the shared Layout_Mgr.Current, awaits Request.GetUserRights, and
 * releases that state again on every outcome. While UserLogIn or Device_Updates is active,
 * Layout_Changed keeps OK and Cancel disabled. The result is stored in the static
 * Security.LogIn.Current and Valid, and a successful login ends by calling LogUserIn with this
 * form and the accepted credentials.
 */
using Gui;
using Gui.Notify;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Remote.Service;
using Security;
using Utility;

namespace PelroZo
{
    public partial class LogIn : Form
    {
        #region Delegates
        /// <summary>
        /// Signature of the login callback: the dialog that performed the login and the credentials
        /// it accepted.
        /// </summary>
        public delegate void LogIn_Delegate(Form sender, Credentials user);
        #endregion // Delegates

        #region Events
        /// <summary>
        /// This is a public delegate field, not an event. HandleLogIn calls it without a null
        /// check, so a handler must be assigned before a login can succeed.
        /// </summary>
        public LogIn_Delegate LogUserIn;
        #endregion // Events

        public LogIn()
        {
            InitializeComponent();
        }

        #region Event handling
        private void LogIn_Load(object sender, EventArgs e)
        {
            Layout_Mgr.Current.Changed += Layout_Changed;
            // Prefills the user name from the stored Login_Name setting. When that is not empty,
            // focus starts in the password box, so the user only has to type the password.
            textBox_user.Text = ProgrammConfig.Get("Login_Name");
            if (textBox_user.Text != string.Empty)
            {
                textBox_password.Select();
            }
        }

        public void Layout_Changed(LayoutState state)
        {
            // Changed can be raised off the UI thread, so the call is re-run on the form's thread
            // through Invoke before any button is touched.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<LayoutState>(Layout_Changed), new object[] { state });
            }
            else
            {
                // Both buttons are disabled while a login or a device update is running. Any other
                // state enables them, which also re-arms Enter in the password box.
                switch (state)
                {
                    case LayoutState.UserLogIn:
                    case LayoutState.Device_Updates:
                        button_ok.Enabled = false;
                        button_cancel.Enabled = false;
                        break;
                    default:
                        button_ok.Enabled = true;
                        button_cancel.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// While the timer runs, it brings the form to front every second (Interval 1000 in the
        /// designer). It is stopped on Cancel and after a successful login.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.BringToFront();
        }

        private void LogIn_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribes from the shared manager so it no longer calls into this form after the
            // form closes.
            Layout_Mgr.Current.Changed -= Layout_Changed;
        }
        #endregion // Event handling

        #region Button handling
        private void button_cancel_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            Close();
        }
        private void button_ok_Click(object sender, EventArgs e)
        {
            HandleLogIn();
        }
        #endregion // Button handling

        #region Text handling

        /// <summary>
        /// Initiate a login
        /// </summary>
        private void textBox_password_KeyDown(object sender, KeyEventArgs e)
        {
            // Checking button_ok.Enabled keeps Enter from starting a second login while UserLogIn
            // is set.
            if ((e.KeyCode == Keys.Return) && button_ok.Enabled)
            {
                HandleLogIn();
            }
        }
        #endregion  // Text handling

        #region Private methods

        /// <summary>
        /// Login in
        /// </summary>
        private async void HandleLogIn()
        {
            // If either field is empty, the input is rejected before any server call or layout
            // change.
            if ((textBox_user.Text == string.Empty) || (textBox_password.Text == string.Empty))
            {
                Gui.Notify.MsgBox.Error("Wrong imput!");
            }
            else
            {
                try
                {
                    // Lock the GUI
                    Layout_Mgr.Current.Set(LayoutState.UserLogIn);                
                    // UserLogIn has just been set, which disables OK and Cancel through
                    // Layout_Changed, so the request cannot be started twice.
                    State.AddMessage(string.Format("Request the rights of the user {0} on remote server.", this.textBox_user.Text));
                    // Authentication
                    Response response = await Request.GetUserRights(textBox_user.Text, textBox_password.Text);
                    // Brings the form back to front once the reply arrives, before any message box
                    // is shown.
                    this.BringToFront();
                    // A null response or a positive ErrorId counts as a failure. ErrorId 241 is
                    // reported as an account that still needs activation. After that, every
                    // failure case shows the same error and clears Security.LogIn.
                    if ((response == null) || (response.ErrorId > 0))
                    {
                        if (response == null)
                        {
                            State.AddMessage(string.Format("Request the rights of the user {0} on remote server failed.", this.textBox_user.Text));
                        }
                        else if (response.ErrorId == 241)
                        {
                            // User must be activated
                            MsgBox.Info(string.Format("User {0} must be activated!", this.textBox_user.Text));
                        }
                        else
                        {
                            State.AddMessage(string.Format("Request the rights of the user {0} on remote server failed. ErrorId = {1}.", this.textBox_user.Text, response.ErrorId));
                        }
                        MsgBox.Error("Login fails!");
                        this.Focus();
                        Security.LogIn.Current = null;
                        Security.LogIn.Valid = false;
                        Layout_Mgr.Current.Release(LayoutState.UserLogIn);
                    }
                    else
                    {
                        // A rights string shorter than 10 characters is refused before it is
                        // parsed. For example, a Content of length 3 shows the error and clears
                        // the login state.
                        if (response.Content.Length < 10)
                        {
                            MsgBox.Error(string.Format("The response rights-string {0} is not valid, login fails!", response.Content));
                            this.Focus();
                            Security.LogIn.Current = null;
                            Security.LogIn.Valid = false;
                            Layout_Mgr.Current.Release(LayoutState.UserLogIn);
                        }
                        else
                        {
                            // InitUserRights applies the rights string and returns false to refuse
                            // it. The credentials are stored only when it returns true.
                            if (Security.GuiPolicy.Manager.InitUserRights(response.Content))
                            {
                                State.AddMessage(string.Format("Request the rights of the user {0} on remote server successful.", this.textBox_user.Text));
                                Credentials user = new Credentials()
                                {
                                    Name = this.textBox_user.Text,
                                    Pw = this.textBox_password.Text
                                };
                                // Current and Valid are static. They are set before the state is
                                // released and before LogUserIn runs.
                                Security.LogIn.Current = user;
                                Security.LogIn.Valid = true;
                                timer1.Stop();

                                Layout_Mgr.Current.Release(LayoutState.UserLogIn);

                                // This runs after the release, so a handler sees the GUI unlocked.
                                this.LogUserIn(this, user);
                            }
                            else
                            {
                                // InitUserRights has shown why the rights string is refused.
                                this.Focus();
                                Security.LogIn.Current = null;
                                Security.LogIn.Valid = false;
                                Layout_Mgr.Current.Release(LayoutState.UserLogIn);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the request or from the rights handling shows its message
                    // and releases the lock. Security.LogIn is left unchanged on this path.
                    MsgBox.Error(ex.Message);
                    Layout_Mgr.Current.Release(LayoutState.UserLogIn);
                }
            }
        }

        #endregion // Private methods
        private void linkLabel_register_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Drops TopMost so the page opened next can appear above the dialog.
            TopMost = false;
            // Marks the link as visited and opens the registration page with the system's default
            // handler through Process.Start.
            this.linkLabel_register.LinkVisited = true;
            // Navigate to a URL.
            System.Diagnostics.Process.Start("https://portal.vendor.example/reg/dealer");
        }

        private void linkLabel_forgot_password_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same steps as the register link, but for the password recovery page.
            TopMost = false;
            this.linkLabel_forgot_password.LinkVisited = true;
            // Navigate to a URL.
            System.Diagnostics.Process.Start("https://portal.vendor.example/password/forgotten");
        }

        private void textBox_user_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the user box only moves focus to the password box; it does not start a
            // login.
            if (e.KeyCode == Keys.Return)
            {
                this.textBox_password.Focus();
            }
        }
    }
}
