/*
 * Small info window that shows a status text while a web request runs and lets the user abort that
 * request. The caller sets InfoText before showing the form and assigns CurrentRequest so that
 * Cancel can abort it. The window can then be updated or closed from worker threads through the
 * two Threadsafe methods.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace PelroZo
{
    public partial class frmRequestInfo : Form
    {
        #region Properties
        public string InfoText { get; set; } = "Connecting to service...";
        #endregion  // Properties

        public frmRequestInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Class style bit ORed into CreateParams so the window is created without a close box,
        /// which leaves Cancel as the only button.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;
        /// <summary>
        /// No close icon in form
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle |= CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }

        public void ThreadsafeSetInfoText(string text)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // A call from a worker thread is re-run on the UI thread, which blocks the
                    // caller until the label is set.
                    this.Invoke(new Action<string>(ThreadsafeSetInfoText), new object[] { text });
                }
                else
                {
                    label_Text.Text = text;
                    // Forces an immediate repaint so the new text appears even while the UI thread
                    // is busy.
                    this.Update();
                }
            }
            catch (Exception ex)
            {
                // Failures are written to the status area instead of being thrown to the calling
                // thread.
                Gui.Notify.State.AddErrMessage(string.Format("Error on frmRequestInfo: {0}.", ex.Message));
            }
        }

        public HttpWebRequest CurrentRequest { get; set; }

        public void ThreadsafeClose()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(ThreadsafeClose));
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Gui.Notify.State.AddErrMessage(string.Format("Error on frmRequestInfo: {0}.", ex.Message));
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // The property is read once into a local, so a concurrent change to null between the
            // check and the call cannot cause a call on null.
            HttpWebRequest tmp_request = CurrentRequest;
            tmp_request?.Abort();
        }

        private void frmLanguageRequestInfo_Load(object sender, EventArgs e)
        {
            // Load replaces the designer's placeholder text with InfoText, so InfoText must be set
            // before the form is shown.
            this.label_Text.Text = InfoText;
        }
    }
}
