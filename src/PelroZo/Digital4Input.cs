/*
 * Edits a 4-bit on/off value as four check boxes, where check box BitN stands for bit N of a byte.
 * Besides the checked states it keeps a no-value flag. Set_NoValue unchecks every box and greys
 * the text, while setting _Value or clicking any box clears the flag and turns the text black
 * again. While the flag is set the _Value getter returns 0, so callers use Have_NoValue to tell an
 * empty field from a real 0.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gui.Controls;
using Gui.Notify;
using Localization;

namespace PelroZo
{
    public partial class Digital4Input : SimpleCustomControl
    {
        #region Property for Form Designer

        [Localizable(true)]
        public string _Name
        {

            get { return this.groupBox_Name.Text; }
            set { this.groupBox_Name.Text = value; }
        }

        /// <summary>
        /// Caption of the Bit0 check box; _MyItems1 to _MyItems3 do the same for Bit1 to Bit3.
        /// </summary>
        [Localizable(true)]
        public string _MyItems
        {
            get { return this.checkBox_Bit0.Text; }
            set { this.checkBox_Bit0.Text = value; }
        }

        [Localizable(true)]
        public string _MyItems1
        {
            get { return this.checkBox_Bit1.Text; }
            set { this.checkBox_Bit1.Text = value; }
        }

        [Localizable(true)]
        public string _MyItems2
        {
            get { return this.checkBox_Bit2.Text; }
            set { this.checkBox_Bit2.Text = value; }
        }

        [Localizable(true)]
        public string _MyItems3
        {
            get { return this.checkBox_Bit3.Text; }
            set { this.checkBox_Bit3.Text = value; }
        }


        public byte _Value
        {
            get
            {
                // While no value is set, the checked states are not read and 0 is returned.
                if (_have_no_value == false)
                {
                    byte value_ret = 0;

                    // Weights 1, 2, 4 and 8 put each box on its own bit: Bit0 and Bit2 checked
                    // gives 1 + 4 = 5.
                    if (this.checkBox_Bit0.Checked == true) value_ret += 1;    // e.g. 1 = Bit0
                    if (this.checkBox_Bit1.Checked == true) value_ret += 2;    // e.g. 2 = Bit1
                    if (this.checkBox_Bit2.Checked == true) value_ret += 4;    // e.g. 4 = Bit2
                    if (this.checkBox_Bit3.Checked == true) value_ret += 8;    // e.g. 8 = Bit3

                    return value_ret;
                }
                else
                    return 0;
            }

            set
            {
                try
                {
                    // BitArray index 0 is the least significant bit. Only bits 0–3 are copied, so
                    // 26 (binary 11010) checks Bit1 and Bit3 and drops bit 4; the getter then
                    // returns 10.
                    BitArray array_bit = new BitArray(new byte[] { value });

                    this.checkBox_Bit0.Checked = array_bit[0];
                    this.checkBox_Bit1.Checked = array_bit[1];
                    this.checkBox_Bit2.Checked = array_bit[2];
                    this.checkBox_Bit3.Checked = array_bit[3];
                    this._have_no_value = false;

                    this.checkBox_Bit0.ForeColor = Color.Black;
                    this.checkBox_Bit1.ForeColor = Color.Black;
                    this.checkBox_Bit2.ForeColor = Color.Black;
                    this.checkBox_Bit3.ForeColor = Color.Black;
                }
                catch (Exception ex)
                {
                    // Reports the failure in a message box built from the localized text, the
                    // control's caption and the exception message, instead of passing the
                    // exception on.
                    MsgBox.Error(string.Format(Manager.GetText("Error_Input_for_0_1"), this._Name, ex.Message));
                }
            }
        }
        /// <summary>
        /// True until the first value or click, so a new control reads as having no value.
        /// </summary>
        private bool _have_no_value = true;


        #endregion

        public void Set_NoValue()
        {
            // Unchecking the boxes from code raises no MouseClick, so the flag set here stays set.
            this._have_no_value = true;

            this.checkBox_Bit0.Checked = false;
            this.checkBox_Bit1.Checked = false;
            this.checkBox_Bit2.Checked = false;
            this.checkBox_Bit3.Checked = false;

            this.checkBox_Bit0.ForeColor = Color.DarkGray;
            this.checkBox_Bit1.ForeColor = Color.DarkGray;
            this.checkBox_Bit2.ForeColor = Color.DarkGray;
            this.checkBox_Bit3.ForeColor = Color.DarkGray;
        }

        /// <summary>
        /// _Value returns 0 both for an empty field and for a stored 0, so this flag is the only
        /// way to tell them apart.
        /// </summary>
        public bool Have_NoValue()
        {
            return this._have_no_value;
        }

        public Digital4Input()
        {
            InitializeComponent();
        }

        private void checkBox_Bit0_MouseClick(object sender, MouseEventArgs e)
        {
            // A user click means the shown states are now a real value, so all four labels, not
            // just this one, lose the grey no-value look; the other three handlers do the same.
            this._have_no_value = false;

            this.checkBox_Bit0.ForeColor = Color.Black;
            this.checkBox_Bit1.ForeColor = Color.Black;
            this.checkBox_Bit2.ForeColor = Color.Black;
            this.checkBox_Bit3.ForeColor = Color.Black;
        }

        private void checkBox_Bit1_MouseClick(object sender, MouseEventArgs e)
        {
            this._have_no_value = false;

            this.checkBox_Bit0.ForeColor = Color.Black;
            this.checkBox_Bit1.ForeColor = Color.Black;
            this.checkBox_Bit2.ForeColor = Color.Black;
            this.checkBox_Bit3.ForeColor = Color.Black;
        }

        private void checkBox_Bit2_MouseClick(object sender, MouseEventArgs e)
        {
            this._have_no_value = false;

            this.checkBox_Bit0.ForeColor = Color.Black;
            this.checkBox_Bit1.ForeColor = Color.Black;
            this.checkBox_Bit2.ForeColor = Color.Black;
            this.checkBox_Bit3.ForeColor = Color.Black;
        }

        private void checkBox_Bit3_MouseClick(object sender, MouseEventArgs e)
        {
            this._have_no_value = false;

            this.checkBox_Bit0.ForeColor = Color.Black;
            this.checkBox_Bit1.ForeColor = Color.Black;
            this.checkBox_Bit2.ForeColor = Color.Black;
            this.checkBox_Bit3.ForeColor = Color.Black;
        }
    }
}
