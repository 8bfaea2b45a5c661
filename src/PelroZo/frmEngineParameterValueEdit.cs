using System;
using System.Windows.Forms;

namespace PelroZo
{
    /// <summary>
    /// Lets the user type a new raw value (the number the controller stores, before Scale_Factor)
    /// between the parameter's Min and Max. OK stores it in the parameter and raises
    /// ParameterChanged_Event, which writes it to the engine.
    /// </summary>
    public partial class frmEngineParameterValueEdit : Form
    {
        #region Properties
        public delegate void ParameterChanged_Delegate(UserAction.Config.EngineParam.Base parameter, DataGridViewRow selected_row);

        public event ParameterChanged_Delegate ParameterChanged_Event;

        public UserAction.Config.EngineParam.Base Parameter { get; set; }

        /// <summary>
        /// The page's grid row of the parameter; handed on with the event so the page can show
        /// the new value.
        /// </summary>
        public DataGridViewRow SelectedRow { get; set; }
        #endregion  // Properties

        public frmEngineParameterValueEdit()
        {
            InitializeComponent();
            Localization.Manager.Set_Control_Language(this, GetType());
        }

        #region Form events
        private void frmEngineParameterValueEdit_Load(object sender, EventArgs e)
        {
            if (Parameter == null)
                return;

            label_parameter_name.Text = string.Format("{0} = {1} {2}", Parameter.Name, Parameter.ToString(), Parameter.Unit);
            label_range.Text = string.Format("{0} .. {1}", Parameter.Min, Parameter.Max);
            textBox_value.Text = Convert.ToString(Parameter.GetValue());
            textBox_value.SelectAll();
        }
        #endregion  // Form events

        #region Button click events
        private void button_ok_Click(object sender, EventArgs e)
        {
            if (Parameter == null)
            {
                Close();
                return;
            }

            // The same number parsing as the parameter's SetValue (current culture).
            double value;
            if (!double.TryParse(textBox_value.Text, out value) || value < Parameter.Min || value > Parameter.Max)
            {
                Gui.Notify.MsgBox.Error(string.Format(Localization.Manager.GetText("The_value_must_be_between_0_and_1"), Parameter.Min, Parameter.Max));
                return;
            }

            if (!Parameter.SetValue(textBox_value.Text))
            {
                Gui.Notify.MsgBox.Error(string.Format(Localization.Manager.GetText("Value_0_can_not_be_set"), textBox_value.Text));
                return;
            }

            ParameterChanged_Event?.Invoke(Parameter, SelectedRow);

            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion  // Button click events
    }
}
