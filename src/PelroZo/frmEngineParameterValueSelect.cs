using System;
using System.Windows.Forms;

namespace PelroZo
{
    /// <summary>
    /// Lets the user choose one value between the parameter's Min and Max, each shown as the page
    /// shows it (through Scale_Func where the parameter has one). OK stores the choice in the
    /// parameter and raises ParameterChanged_Event, which writes it to the engine.
    /// </summary>
    public partial class frmEngineParameterValueSelect : Form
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

        public frmEngineParameterValueSelect()
        {
            InitializeComponent();
            Localization.Manager.Set_Control_Language(this, GetType());
        }

        #region Form events
        private void frmEngineParameterValueSelect_Load(object sender, EventArgs e)
        {
            if (Parameter == null)
                return;

            label_parameter_name.Text = string.Format("{0} {1}", Parameter.Name, Parameter.Unit);

            object actual = Parameter.GetValue();
            for (int value = Parameter.Min; value <= Parameter.Max; value++)
            {
                comboBox_value.Items.Add(new Value_Item(value, Value_Text(value)));
                if (actual != null && Convert.ToInt32(actual) == value)
                    comboBox_value.SelectedIndex = comboBox_value.Items.Count - 1;
            }
        }
        #endregion  // Form events

        #region Button click events
        private void button_ok_Click(object sender, EventArgs e)
        {
            Value_Item item = comboBox_value.SelectedItem as Value_Item;

            if (Parameter != null && item != null)
            {
                if (!Parameter.SetValue(item.Value.ToString()))
                {
                    Gui.Notify.MsgBox.Error(string.Format(Localization.Manager.GetText("Value_0_can_not_be_set"), item.Text));
                    return;
                }
                ParameterChanged_Event?.Invoke(Parameter, SelectedRow);
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion  // Button click events

        #region Private Methods
        /// <summary>
        /// The raw value as the grid would show it.
        /// </summary>
        private string Value_Text(int value)
        {
            if (Parameter.Scale_Func != null)
                return Parameter.Scale_Func((byte)value);

            UserAction.Config.EngineParam.UShort ushort_parameter = Parameter as UserAction.Config.EngineParam.UShort;
            if (ushort_parameter != null && ushort_parameter.Scale_Func_Ushort != null)
                return ushort_parameter.Scale_Func_Ushort((ushort)value);

            return string.Format("{0:0.##}", value * Parameter.Scale_Factor);
        }

        /// <summary>
        /// One entry of the list: the raw value and its text.
        /// </summary>
        private class Value_Item
        {
            public int Value { get; }
            public string Text { get; }

            public Value_Item(int value, string text)
            {
                Value = value;
                Text = text;
            }

            public override string ToString()
            {
                return Text;
            }
        }
        #endregion  // Private Methods
    }
}
