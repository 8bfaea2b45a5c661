using System;
using System.Windows.Forms;

namespace PelroZo
{
    /// <summary>
    /// Edits how many days a downloaded language file is used from the cache before it is
    /// requested from the service again (init.json "Language_Expire_Days").
    /// </summary>
    public partial class frmLanguageSettings : Form
    {
        public frmLanguageSettings()
        {
            InitializeComponent();
            Localization.Manager.Set_Control_Language(this, GetType());
        }

        private void frmLanguageSettings_Load(object sender, EventArgs e)
        {
            // Without a valid entry the cache expiry assumes a week.
            int days;
            if (!int.TryParse(Utility.ProgrammConfig.Get(Localization.TextRessources.Manager.Language_Expire_Days), out days))
            {
                days = 7;
            }
            numericUpDown_expire_days.Value = Math.Max(numericUpDown_expire_days.Minimum, Math.Min(numericUpDown_expire_days.Maximum, days));
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            Utility.ProgrammConfig.Add_Update(Localization.TextRessources.Manager.Language_Expire_Days, ((int)numericUpDown_expire_days.Value).ToString());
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
