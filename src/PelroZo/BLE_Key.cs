/*
 * Shows one BLE key record as labelled rows inside a group box. _DisplayType picks which rows are
 * visible through SetLayout. Setting _Value decodes a byte array into the row labels through
 * DisplayValues: bytes 0–5 become the id, byte 6 the SoC, byte 7 a signed Rx level and bytes 7–8
 * the firmware version, depending on the display type. DisplayValues branches on _DisplayType, but
 * changing _DisplayType does not redraw the values, so set the display type before the value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Gui.Controls.Simple.BLE_Key;
using Gui.Controls;
using Utility;

namespace PelroZo
{
    public partial class BLE_Key : SimpleCustomControl
    {    
        #region Property for Form Designer

        // BLE_Key:
        [Localizable(true)]
        public string _Name

        { 

            get { return this.groupBox_Name.Text; }
            set { this.groupBox_Name.Text = value; }
        }

        private BLE_KeyDisplayType _display_type;
        public BLE_KeyDisplayType _DisplayType
        {
            get
            {
                return _display_type;
            }
            set
            {
                _display_type = value;

                // Only shows or hides panels; label texts from an earlier _Value stay as they are
                // until _Value is set again.
                this.SetLayout();
            }
        }

        // Values:
        private byte[] _value = new byte[0];

        public byte[] _Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;

                // Every assignment redraws the labels at once, including null, which DisplayValues
                // treats like an empty array.
                DisplayValues();
            }
        }

        #endregion

        private void BLE_Key_Load(object sender, EventArgs e)
        {
            // Applies the display type chosen in the designer once the control loads.
            this.SetLayout();
        }

        private void SetLayout()
        {
            // All panels are hidden first, so each case lists only the rows it shows; a display
            // type not named in the switch leaves every row hidden.
            this.panel_Id.Visible = false;
            this.panel_soc.Visible = false;
            this.panel_rx_level.Visible = false;
            this.panel_firmw_version.Visible = false;

            switch (this._DisplayType)
            {
                case BLE_KeyDisplayType.Connected:
                    this.panel_Id.Visible = true;
                    this.panel_soc.Visible = true;
                    this.panel_rx_level.Visible = true;
                    break;
                
                case BLE_KeyDisplayType.LastLearned:
                    this.panel_Id.Visible = true;
                    this.panel_soc.Visible = true;
                    this.panel_firmw_version.Visible = true;
                    break;
                
                case BLE_KeyDisplayType.LastDeleted:
                    this.panel_Id.Visible = true;
                    break;
            }
        }

        public void Set_NoValue()
        {
            // Writes the field directly, so DisplayValues does not run; the labels are blanked
            // here instead.
            this._value = new byte[0];

            this.label_id_value.Text = "";
            this.label_soc_value.Text = "";
            this.label_rx_level_value.Text = "";
            this.label_firmw_version_value.Text = "";
        }

        private void DisplayValues()
        {
            if (this._value == null || _value.Count() == 0)
            {
                this.label_id_value.Text = "";
                this.label_soc_value.Text = "";
                this.label_rx_level_value.Text = "";
                this.label_firmw_version_value.Text = "";
            }
            else if (_value.Count() >= 6)
            {
                // The first six bytes are shown in reverse order, and Remove(17) keeps the first
                // 17 characters, the length of six two-digit hex pairs joined by five colons
                // (6×2+5).
                this.label_id_value.Text = HexConverter.BytesToText(
                    _value.Take(6).Reverse().ToArray(), ":").Remove(17);
            }
            else
            {
                // With fewer than six bytes the id is built from all of them, reversed; for 4
                // bytes Remove(11) keeps 4×2+3 = 11 characters. No SoC or Rx level byte can be
                // present, so the method stops here.
                this.label_id_value.Text = HexConverter.BytesToText(
                      _value.Reverse().ToArray(), ":").Remove((_value.Count() * 3) - 1);

                this.label_soc_value.Text = "";
                this.label_rx_level_value.Text = "";

                return;
            }

            if (_DisplayType == BLE_KeyDisplayType.Connected)
            {
                if (_value.Count() >= 7)
                    this.label_soc_value.Text = _value.ElementAt(6).ToString();
                else
                {
                    this.label_soc_value.Text = "";
                    this.label_rx_level_value.Text = "";
                    return;
                }

                // Byte 7 is read as signed, so 0xC4 (196) shows as -60 next to the dBm unit.
                if (_value.Count() >= 8)
                    this.label_rx_level_value.Text = ((SByte)_value.ElementAt(7)).ToString();
                else
                    this.label_rx_level_value.Text = "";
            }
            else if (_DisplayType == BLE_KeyDisplayType.LastLearned)
            {
                if (_value.Count() >= 7)
                    this.label_soc_value.Text = _value.ElementAt(6).ToString();
                else
                {
                    this.label_soc_value.Text = "";
                    this.label_firmw_version_value.Text = "";
                    return;
                }

                // Bytes 7 and 8 form the version; Remove(5) keeps 5 characters, two hex pairs and
                // the colon between them.
                if (_value.Count() >= 9)
                    this.label_firmw_version_value.Text = HexConverter.BytesToText(
                        _value.Skip(7).Take(2).ToArray(), ":").Remove(5);
                else
                    this.label_firmw_version_value.Text = "";
            }
        }
   
        public BLE_Key()
        {
            InitializeComponent();
        }
    }
}
