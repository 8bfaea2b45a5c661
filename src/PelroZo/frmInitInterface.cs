using Localization;
using System;
using System.Windows.Forms;
using Utility;

namespace PelroZo
{
    /// <summary>
    /// Edits the CAN_Bus_Interface_* settings of the program configuration. They are read when an
    /// interface is opened, so the dialog is offered only while the interface is closed.
    /// </summary>
    public partial class frmInitInterface : Form
    {
        public frmInitInterface()
        {
            InitializeComponent();
            Manager.Set_Control_Language(this, GetType());
        }

        private void frmInitInterface_Load(object sender, EventArgs e)
        {
            numericUpDown_read_buffer_size.Value = ProgrammConfig.CAN_Bus_Interface_Read_Buffer_Size;
            numericUpDown_write_buffer_size.Value = ProgrammConfig.CAN_Bus_Interface_Write_Buffer_Size;
            numericUpDown_wait_time.Value = ProgrammConfig.CAN_Bus_Interface_Wait_Time;
            numericUpDown_msgs_threshold.Value = ProgrammConfig.CAN_Bus_Interface_Messages_Threshold;
            checkBox_accept_error_messages.Checked = ProgrammConfig.CAN_Bus_Interface_Accept_Error_Messages;
            checkBox_use_filter.Checked = ProgrammConfig.CAN_Bus_Interface_Use_Filter;
            checkBox_read_single.Checked = ProgrammConfig.CAN_Bus_Interface_Read_Single;
            checkBox_event_based_reading.Checked = ProgrammConfig.CAN_Bus_Interface_Event_Based_Reading;
        }

        /// <summary>
        /// The setters store the values and write init.json shortly after.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            ProgrammConfig.CAN_Bus_Interface_Read_Buffer_Size = (ushort)numericUpDown_read_buffer_size.Value;
            ProgrammConfig.CAN_Bus_Interface_Write_Buffer_Size = (ushort)numericUpDown_write_buffer_size.Value;
            ProgrammConfig.CAN_Bus_Interface_Wait_Time = (int)numericUpDown_wait_time.Value;
            ProgrammConfig.CAN_Bus_Interface_Messages_Threshold = (ushort)numericUpDown_msgs_threshold.Value;
            ProgrammConfig.CAN_Bus_Interface_Accept_Error_Messages = checkBox_accept_error_messages.Checked;
            ProgrammConfig.CAN_Bus_Interface_Use_Filter = checkBox_use_filter.Checked;
            ProgrammConfig.CAN_Bus_Interface_Read_Single = checkBox_read_single.Checked;
            ProgrammConfig.CAN_Bus_Interface_Event_Based_Reading = checkBox_event_based_reading.Checked;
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
