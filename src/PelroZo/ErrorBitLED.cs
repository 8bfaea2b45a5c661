/*
 * Shows a named flag as a lamp: of the two images docked at the right, only the one matching
 * _Value is visible.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Gui.Controls;

namespace PelroZo
{
    public partial class ErrorBitLED : SimpleCustomControl
    {
        private bool _value=false;

        #region Property for Form Designer

        [Localizable(true)]
        public string _Name
        {

            get { return this.label_Name.Text; }
            set { this.label_Name.Text = value; }
        }

        public bool _Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
                // Each assignment shows one picture and hides the other.
                this.pictureBox_On.Visible = value;
                this.pictureBox_Off.Visible = !value;
            }
        }


        #endregion

        public ErrorBitLED()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts with the lamp that matches _value.
        /// </summary>
        private void ErrorBitLED_Load(object sender, EventArgs e)
        {
            // Goes through the property setter so the picture visibility follows the field, which
            // is false unless set earlier.
            this._Value = this._value;
        }
    }
}
