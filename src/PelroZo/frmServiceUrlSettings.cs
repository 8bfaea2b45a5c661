using Localization;
using System;
using System.Windows.Forms;

namespace PelroZo
{
    /// <summary>
    /// Asks for the address of the REST service and stores it as "Service_URL" in init.json.
    /// When none is stored yet, the box starts with the service's public address.
    /// </summary>
    public partial class frmServiceUrlSettings : Form
    {
        private const string Default_Service_URL = "https://rest.service.example";

        public frmServiceUrlSettings()
        {
            InitializeComponent();
            Manager.Set_Control_Language(this, GetType());
        }

        private void frmServiceUrlSettings_Load(object sender, EventArgs e)
        {
            string url = Utility.ProgrammConfig.Get("Service_URL");
            textBox_service_url.Text = (url != string.Empty) ? url : Default_Service_URL;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // An empty box stores nothing, so the setting stays unset.
            string url = textBox_service_url.Text.Trim();
            if (url != string.Empty)
            {
                Utility.ProgrammConfig.Add_Update("Service_URL", url);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
