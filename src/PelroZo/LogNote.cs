namespace PelroZo
{
    /// <summary>
    /// Footer indicator of the access log: the main window shows it while a log entry is sent to
    /// the service and hides it again afterwards.
    /// </summary>
    public partial class LogNote : Gui.Controls.SimpleCustomControl
    {
        public LogNote()
        {
            InitializeComponent();
        }
    }
}
