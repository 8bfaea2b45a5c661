using System;
using System.Timers;
using System.Xml.Serialization;
using Gui.Controls;
using Gui.Forms.Accu;
using Gui.Notify;
using Localization;

namespace PelroZo
{
    partial class Page_Accu
    {
        #region Private Members

        /// <summary>
        /// Event to list the parameters that were read
        /// </summary>
        /// <param name="sender">
        /// Instance which triggers the event
        /// </param>
        /// <param name="e">
        /// Event args
        /// </param>
        private void button_Parameter_List_Click(object sender, EventArgs e)
        {
            if (_parameters_read != null && _parameters_read.Count > 0)
            {
                new frmAccuParameters { Parameters = _parameters_read }.ShowDialog();
            }
            else
            {
                MsgBox.Info(Manager.GetText("No_parameters_to_show"));
            }
        }
        
        #endregion
    }
}
