/*
 * Windows Forms page for viewing, editing, reading back and saving speedometer settings. It holds
 * thirteen choice lists, thirteen numeric inputs, a scooter-name text field and three BLE key
 * displays, spread over four tabs. Values reach the controls through Set_Parameter by key name or
 * through Download_Speedometer_Parameter, which reads each setting from the device in a fixed
 * order. GetActualParameter and the save handler collect them again, filtered by a validity check
 * and an execute-right check. Layout_Changed enables or disables the device buttons from the
 * global layout state, and device operations set and release layout states around their work.
 * Errors and progress go to the shared notification state, and a shared cancellation source on
 * Common lets the user abort a download after a failed read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using UserAction.Config;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using static Devices.Common;
using Newtonsoft.Json;
using Gui.Controls.Simple.BLE_Key;
using System.IO;
using Gui;
using UserAction;
using System.Threading;
using Localization;
using Gui.Notify;
using Notify = Gui.Notify;
using Utility;

namespace PelroZo
{
    /// <summary>
    /// Page control whose public Parameter_* properties expose the current control contents. The
    /// matching *_Valid properties report whether each control currently holds a value, as judged
    /// by its Have_NoValue method.
    /// </summary>
    public class Page_Speedometer : Gui.Controls.PageControl
    {
        private IContainer components;
        /// <summary>
        /// Outer white panel holding the tab control, a splitter panel and the header with the
        /// upload, download, save and load buttons.
        /// </summary>
        private Panel panel_konfig_speedometer;
        private TabControl tabControl_speedometer_parameter;
        private TabPage tabPage_speedometer_parameter_selection;
        private TabPage tabPage_spedometer_parameter_entry;

        private TabPage tabPage_speedometer_parameter_others;
        /// <summary>
        /// Starts the Excel text import that leads into Upload_Texts_Handler. Layout_Changed
        /// enables and disables it together with the upload, download and firmware buttons.
        /// </summary>
        private Button button_texts_speedometer;
        private Label label_texts;
        private Panel panel_speedometer_parameter_header;
        private Button button_upload_speedometer_parameter;
        private Button button_download_speedometer_parameter;

        /// <summary>
        /// The save and load buttons are never touched by Layout_Changed, so they stay usable in
        /// every layout state.
        /// </summary>
        private Button button_save_speedometer_parameter;
        private Button button_load_speedometer_parameter;
        private Label label_bluetooth;
        private Button button_bluetooth_firmvare_update;
        private TabPage tabPage_speedometer_ble;
        private Panel panel_splitter;
        #region ParameterList Controls   
        /// <summary>
        /// Hosts the thirteen ParameterList controls on the selection tab, including
        /// parameterList_abs_built_in, which is declared further down.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel_select_parameters;        
        /// <summary>
        /// Returns the list's raw item index. GetActualParameter and the save handler add 1 to this
        /// value for Language only.
        /// </summary>
        public int Parameter_Language { get { return parameterList_speedometer_language._Item_Number; } }
        public int Parameter_Blinker { get { return parameterList_speedometer_blinker._Item_Number; } }
        public int Parameter_Brightness { get { return parameterList_speedometer_brightness._Item_Number; } }
        public int Parameter_Time { get { return parameterList_speedometer_time._Item_Number; } }
        public int Parameter_Left_Corner { get { return parameterList_speedometer_left_corner._Item_Number; } }
        public int Parameter_Right_Corner { get { return parameterList_speedometer_right_corner._Item_Number; } }
        public int Parameter_Version { get { return parameterList_speedometer_version._Item_Number; } }
        public int Parameter_Menue { get { return parameterList_speedometer_menue._Item_Number; } }
        public int Parameter_TopCase { get { return parameterList_speedometer_topcase._Item_Number; } }
        public int Parameter_Accu { get { return parameterList_speedometer_accu._Item_Number; } }
        public int Parameter_Control_Pad { get { return parameterList_speedometer_control_pad._Item_Number; } }
        public int Parameter_Unit { get { return parameterList_speedometer_unit._Item_Number; } }
        public int Parameter_ABS_Built_In { get { return parameterList_abs_built_in._Item_Number; } }
        #endregion ParameterList Controls

        /// <summary>
        /// Choice-list controls, each holding one item index. InitializeComponent starts them at
        /// _Item_Number and _Default of -1 and fills their items from resources: seven for
        /// language, six for each corner, three for version and two for the rest.
        /// </summary>
        private ParameterList parameterList_speedometer_right_corner;
        private ParameterList parameterList_speedometer_left_corner;
        private ParameterList parameterList_speedometer_unit;
        private ParameterList parameterList_speedometer_control_pad;
        private ParameterList parameterList_speedometer_accu;
        private ParameterList parameterList_speedometer_topcase;
        private ParameterList parameterList_speedometer_menue;
        private ParameterList parameterList_speedometer_version;
        private ParameterList parameterList_speedometer_brightness;
        private ParameterList parameterList_speedometer_time;
        private ParameterList parameterList_speedometer_blinker;
        private ParameterList parameterList_speedometer_language;



        /// <summary>
        /// Hosts the eight numeric speedometer inputs on the entry tab.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel_enter_parameters;
        #region IntParameterInput Controls
        private IntParameterInput intParameterInput_speedometer_hysteresis_favorite_high;
        private IntParameterInput intParameterInput_speedometer_hysteresis_favorite_low;
        private IntParameterInput intParameterInput_speedometer_ambient_bright;
        private IntParameterInput intParameterInput_speedometer_ambient_dark;
        private IntParameterInput intParameterInput_speedometer_min_brightness;
        private IntParameterInput intParameterInput_speedometer_distance_warning;
        private IntParameterInput intParameterInput_speedometer_brightness;
        private IntParameterInput intParameterInput_speedometer_volume;        
        /// <summary>
        /// The numeric inputs store float values. GetActualParameter and the save handler cast them
        /// to int, which drops any fraction.
        /// </summary>
        public float Parameter_Volume { get { return intParameterInput_speedometer_volume._Value; } }
        public float Parameter_Brightness_Value { get { return intParameterInput_speedometer_brightness._Value; } }
        public float Parameter_Distance_Warning { get { return intParameterInput_speedometer_distance_warning._Value; } }
        public float Parameter_Minimum_Brightness { get { return intParameterInput_speedometer_min_brightness._Value; } }
        public float Parameter_Ambient_Dark { get { return intParameterInput_speedometer_ambient_dark._Value; } }
        public float Parameter_Ambient_Bright { get { return intParameterInput_speedometer_ambient_bright._Value; } }
        public float Parameter_Hysteresis_Favorite_Low { get { return intParameterInput_speedometer_hysteresis_favorite_low._Value; } }
        public float Parameter_Hysteresis_Favorite_High { get { return intParameterInput_speedometer_hysteresis_favorite_high._Value; } }
        #endregion IntParameterInput Controls

        /// <summary>
        /// Hosts the five BLE numeric inputs, the scooter-name field and the three BLE key displays
        /// on the BLE tab.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel_ble_parameters;
        #region IntParameterInput - BLE Controls
        /// <summary>
        /// Scan inputs allow 0 to 65535. The download fills each of them from two bytes of the
        /// device reply through action3.
        /// </summary>
        private IntParameterInput intParameterInput_Scan_Auth_Delay;
        private IntParameterInput intParameterInput_Scan_Auth_Timeout;
        private IntParameterInput intParameterInput_Scan_Auth_Intervall;
        private IntParameterInput intParameterInput_Scan_Auth_Window;
        /// <summary>
        /// Allows 0 to 2E+09. The download fills it from four bytes through action3, and
        /// Set_Parameter converts incoming values with ToUInt32 rather than ToUInt16.
        /// </summary>
        private IntParameterInput intParameterInput_BLE_Response_Timeout;
        public float Parameter_Scan_Authenticate_Window { get { return intParameterInput_Scan_Auth_Window._Value; } }
        public float Parameter_Scan_Authenticate_Intervall { get { return intParameterInput_Scan_Auth_Intervall._Value; } }
        public float Parameter_Scan_Authenticate_Timeout { get { return intParameterInput_Scan_Auth_Timeout._Value; } }        
        public float Parameter_Scan_Authenticate_Delay_Between_Scans { get { return intParameterInput_Scan_Auth_Delay._Value; } }        
        #endregion IntParameterInput Controls

        /// <summary>
        /// Limited to 26 characters by InitializeComponent. The download fills it from an ASCII
        /// reply.
        /// </summary>
        private StrParameterInput strParameterInput_BLE_Scootername;
        #region BLE_Key Controls
        /// <summary>
        /// Key displays filled only by the download and by Set_Parameter. GetActualParameter and
        /// the save handler never include them.
        /// </summary>
        private BLE_Key ble_Key_connected;
        private BLE_Key ble_Key_last_learned;
        private BLE_Key ble_Key_last_deleted;
        #endregion BLE_Key Controls

        #region StrParameterInput Controls
        public string Parameter_BLE_Scootername { get { return strParameterInput_BLE_Scootername._Text; } }
        /// <summary>
        /// Read-only view of the BLE response timeout input, placed in this region next to the
        /// scooter name.
        /// </summary>
        public float Parameter_BLE_Response_Timeout { get { return intParameterInput_BLE_Response_Timeout._Value; } }
        #endregion StrParameterInput Controls

        /// <summary>
        /// ABS choice list. It is declared apart from the other lists but is handled the same way
        /// everywhere, with key "ABS_Built_In".
        /// </summary>
        private ParameterList parameterList_abs_built_in;




        #region Valid Parameter
        /// <summary>
        /// Each *_Valid property is the negation of the control's Have_NoValue. GetActualParameter
        /// and the save handler skip a parameter whose property is false.
        /// </summary>
        public bool Parameter_Language_Valid { get { return !parameterList_speedometer_language.Have_NoValue(); } }
        public bool Parameter_Blinker_Valid { get { return !parameterList_speedometer_blinker.Have_NoValue(); } }
        public bool Parameter_Brightness_Valid { get { return !parameterList_speedometer_brightness.Have_NoValue(); } }
        public bool Parameter_Time_Valid { get { return !parameterList_speedometer_time.Have_NoValue(); } }
        public bool Parameter_Left_Corner_Valid { get { return !parameterList_speedometer_left_corner.Have_NoValue(); } }
        public bool Parameter_Right_Corner_Valid { get { return !parameterList_speedometer_right_corner.Have_NoValue(); } }
        public bool Parameter_Version_Valid { get { return !parameterList_speedometer_version.Have_NoValue(); } }
        public bool Parameter_Menue_Valid { get { return !parameterList_speedometer_menue.Have_NoValue(); } }
        public bool Parameter_TopCase_Valid { get { return !parameterList_speedometer_topcase.Have_NoValue(); } }
        public bool Parameter_Accu_Valid { get { return !parameterList_speedometer_accu.Have_NoValue(); } }
        public bool Parameter_Control_Pad_Valid { get { return !parameterList_speedometer_control_pad.Have_NoValue(); } }
        public bool Parameter_Unit_Valid { get { return !parameterList_speedometer_unit.Have_NoValue(); } }
        public bool Parameter_ABS_Built_In_Valid { get { return !parameterList_abs_built_in.Have_NoValue(); } }
        /// <summary>
        /// Validity of the numeric, text and BLE numeric inputs follows the same rule as the lists
        /// above.
        /// </summary>
        public bool Parameter_Volume_Valid { get { return !intParameterInput_speedometer_volume.Have_NoValue(); } }
        public bool Parameter_Brightness_Value_Valid { get { return !intParameterInput_speedometer_brightness.Have_NoValue(); } }
        public bool Parameter_Distance_Warning_Valid { get { return !intParameterInput_speedometer_distance_warning.Have_NoValue(); } }
        public bool Parameter_Minimum_Brightness_Valid { get { return !intParameterInput_speedometer_min_brightness.Have_NoValue(); } }
        public bool Parameter_Ambient_Dark_Valid { get { return !intParameterInput_speedometer_ambient_dark.Have_NoValue(); } }
        public bool Parameter_Ambient_Bright_Valid { get { return !intParameterInput_speedometer_ambient_bright.Have_NoValue(); } }
        public bool Parameter_Hysteresis_Favorite_Low_Valid { get { return !intParameterInput_speedometer_hysteresis_favorite_low.Have_NoValue(); } }
        public bool Parameter_Hysteresis_Favorite_High_Valid { get { return !intParameterInput_speedometer_hysteresis_favorite_high.Have_NoValue(); } }
        public bool Parameter_BLE_Scootername_Valid { get { return !strParameterInput_BLE_Scootername.Have_NoValue(); } }
        public bool Parameter_BLE_Response_Timeout_Valid { get { return !intParameterInput_BLE_Response_Timeout.Have_NoValue(); } }
        public bool Parameter_Scan_Authenticate_Window_Valid { get { return !intParameterInput_Scan_Auth_Window.Have_NoValue(); } }
        public bool Parameter_Scan_Authenticate_Intervall_Valid { get { return !intParameterInput_Scan_Auth_Intervall.Have_NoValue(); } }
        public bool Parameter_Scan_Authenticate_Timeout_Valid { get { return !intParameterInput_Scan_Auth_Timeout.Have_NoValue(); } }
        public bool Parameter_Scan_Authenticate_Delay_Between_Scans_Valid { get { return !intParameterInput_Scan_Auth_Delay.Have_NoValue(); } }
        #endregion Valid Parameter

        /// <summary>
        /// InitializeComponent must run first because ResetActualParameter calls methods on
        /// controls it creates. The reset then puts the numeric inputs and key displays into the
        /// no-value state, replacing designer defaults such as 50 for volume.
        /// </summary>
        public Page_Speedometer()
        {
            InitializeComponent();
            ResetActualParameter();
        }

        /// <summary>
        /// Applies localized texts to this page's controls when the page loads.
        /// </summary>
        private void Page_Speedometer_Load(object sender, EventArgs e)
        {
            Localization.Manager.Set_Control_Language(this, this.GetType());
        }

        /// <summary>
        /// Maps a global layout state to the enabled state of four buttons: texts, upload, download
        /// and Bluetooth firmware update. Interface_Initialised is the only state that enables
        /// them. The listed busy, update and trace states disable them, and the last group and any
        /// unlisted state leave them as they are.
        /// </summary>
        public void Layout_Changed(LayoutState state)
        {
            // The layout manager may call from a worker thread. The call is re-posted
            // synchronously to the UI thread, and the off-thread invocation returns so no control
            // is touched from the wrong thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<LayoutState>(Layout_Changed), new object[] { state });
                return;
            }

            switch (state)
            {
                case LayoutState.Unknown:
                case LayoutState.Device_Busy:
                // Unknown, Device_Busy and UserLoggedIn all disable the buttons. Only UserLoggedIn
                // also clears the entered values.
                case LayoutState.UserLoggedIn:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    // After a login the thirteen numeric inputs and three key displays go back to
                    // the no-value state. The choice lists and the scooter name keep their
                    // contents.
                    if (state == LayoutState.UserLoggedIn)
                    {
                        intParameterInput_speedometer_volume.Set_NoValue();
                        intParameterInput_speedometer_distance_warning.Set_NoValue();
                        intParameterInput_speedometer_ambient_dark.Set_NoValue();
                        intParameterInput_speedometer_hysteresis_favorite_low.Set_NoValue();
                        intParameterInput_speedometer_brightness.Set_NoValue();
                        intParameterInput_speedometer_min_brightness.Set_NoValue();
                        intParameterInput_speedometer_ambient_bright.Set_NoValue();
                        intParameterInput_speedometer_hysteresis_favorite_high.Set_NoValue();
                        intParameterInput_BLE_Response_Timeout.Set_NoValue();
                        intParameterInput_Scan_Auth_Window.Set_NoValue();
                        intParameterInput_Scan_Auth_Intervall.Set_NoValue();
                        intParameterInput_Scan_Auth_Timeout.Set_NoValue();
                        intParameterInput_Scan_Auth_Delay.Set_NoValue();
                        ble_Key_connected.Set_NoValue();
                        ble_Key_last_learned.Set_NoValue();
                        ble_Key_last_deleted.Set_NoValue();
                        // The display types are set again after Set_NoValue, matching the values
                        // InitializeComponent assigns.
                        ble_Key_connected._DisplayType = BLE_KeyDisplayType.Connected;
                        ble_Key_last_learned._DisplayType = BLE_KeyDisplayType.LastLearned;
                        ble_Key_last_deleted._DisplayType = BLE_KeyDisplayType.LastDeleted;
                    }
                    break;
                // Initialised disables the buttons, as do all the update states below; the device
                // interface is ready only once Interface_Initialised arrives.
                case LayoutState.Initialised:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    break;
                // The only state that enables the four device buttons.
                case LayoutState.Interface_Initialised:
                    button_texts_speedometer.Enabled = true;
                    button_upload_speedometer_parameter.Enabled = true;
                    button_download_speedometer_parameter.Enabled = true;
                    button_bluetooth_firmvare_update.Enabled = true;
                    break;
                // Set by the download, upload and firmware handlers of this page while they talk
                // to the speedometer, so the buttons cannot start a second operation.
                case LayoutState.Speedometer_Updates:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    break;
                case LayoutState.Speedometer_Version_Request:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    break;
                case LayoutState.ECU_A_Updates:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    break;
                case LayoutState.ECU_B_Updates:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    break;
                case LayoutState.Tel_Mod_Updates:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    break;
                case LayoutState.Accu_Updates:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    break;
                case LayoutState.Learn_Engine:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    break;
                // While a CAN trace runs or pauses, or while the scooter state is watched, the
                // buttons stay disabled.
                case LayoutState.CAN_Trace_Run:
                case LayoutState.CAN_Trace_Pause:
                case LayoutState.Scooter_State_Watching:
                    button_texts_speedometer.Enabled = false;
                    button_upload_speedometer_parameter.Enabled = false;
                    button_download_speedometer_parameter.Enabled = false;
                    button_bluetooth_firmvare_update.Enabled = false;
                    break;
                // These states deliberately fall through to default and change nothing, so the
                // buttons keep whatever state the previous layout gave them.
                case LayoutState.Device_Erases:
                case LayoutState.Device_Uploades:
                case LayoutState.Device_Enter:
                case LayoutState.Device_Write_SW_Vers_To_Speedometer:
                case LayoutState.Speedometer_Loads_File:
                case LayoutState.ECU_A_Loads_File:
                case LayoutState.ECU_B_Loads_File:
                case LayoutState.Tel_Mod_Loads_File:
                case LayoutState.UICultureChanged:
                case LayoutState.Engine_Updates:
                case LayoutState.Engine_Loads_File:
                case LayoutState.Engine_Parameter_Change:
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes one named value into its control. The keys are the same strings
        /// GetActualParameter produces, plus three BLE key names. An EmptyParam value puts the
        /// control into the no-value state instead of assigning.
        /// </summary>
        public void Set_Parameter(string name, object value)
        {
            try
            {
                // Synchronous re-entry on the UI thread when called from elsewhere. The invoked
                // call runs its own try block, so conversion errors are handled on the UI thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string, object>(Set_Parameter), new object[] { name, value });
                    return;
                }

                // Names are matched exactly and are case-sensitive. Several differ from the
                // property names, for example "Hysterese_Favoriten_Low" for
                // Parameter_Hysteresis_Favorite_Low.
                switch (name)
                {
                    // The value is stored directly as the item index, with no offset; the download
                    // path subtracts 1 for Language before storing.
                    case "Language":
                        // EmptyParam is the marker for an unknown value. It is also what the catch
                        // block passes back in after a failed conversion.
                        if (value is EmptyParam)
                            parameterList_speedometer_language.Set_NoValue();
                        else
                            parameterList_speedometer_language._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Blinker":
                        if (value is EmptyParam)
                            parameterList_speedometer_blinker.Set_NoValue();
                        else
                            parameterList_speedometer_blinker._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Brightness":
                        if (value is EmptyParam)
                            parameterList_speedometer_brightness.Set_NoValue();
                        else
                            parameterList_speedometer_brightness._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Time":
                        if (value is EmptyParam)
                            parameterList_speedometer_time.Set_NoValue();
                        else
                            parameterList_speedometer_time._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Left_Corner":
                        if (value is EmptyParam)
                            parameterList_speedometer_left_corner.Set_NoValue();
                        else
                            parameterList_speedometer_left_corner._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Right_Corner":
                        if (value is EmptyParam)
                            parameterList_speedometer_right_corner.Set_NoValue();
                        else
                            parameterList_speedometer_right_corner._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Version":
                        if (value is EmptyParam)
                            parameterList_speedometer_version.Set_NoValue();
                        else
                            parameterList_speedometer_version._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Menue":
                        if (value is EmptyParam)
                            parameterList_speedometer_menue.Set_NoValue();
                        else
                            parameterList_speedometer_menue._Item_Number = Convert.ToInt16(value);
                        break;
                    case "TopCase":
                        if (value is EmptyParam)
                            parameterList_speedometer_topcase.Set_NoValue();
                        else
                            parameterList_speedometer_topcase._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Accu":
                        if (value is EmptyParam)
                            parameterList_speedometer_accu.Set_NoValue();
                        else
                            parameterList_speedometer_accu._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Control_Pad":
                        if (value is EmptyParam)
                            parameterList_speedometer_control_pad.Set_NoValue();
                        else
                            parameterList_speedometer_control_pad._Item_Number = Convert.ToInt16(value);
                        break;
                    case "Unit":
                        if (value is EmptyParam)
                            parameterList_speedometer_unit.Set_NoValue();
                        else
                            parameterList_speedometer_unit._Item_Number = Convert.ToInt16(value);
                        break;
                    case "ABS_Built_In":
                        if (value is EmptyParam)
                            parameterList_abs_built_in.Set_NoValue();
                        else
                            parameterList_abs_built_in._Item_Number = Convert.ToInt16(value);
                        break;
                    // Numeric inputs use Convert.ToUInt16, so a negative value or one above 65535
                    // throws and the control ends up without a value.
                    case "Volume":
                        if (value is EmptyParam)
                            intParameterInput_speedometer_volume.Set_NoValue();
                        else
                            intParameterInput_speedometer_volume._Value = Convert.ToUInt16(value);
                        break;
                    case "Brightness_Value":
                        if (value is EmptyParam)
                            intParameterInput_speedometer_brightness.Set_NoValue();
                        else
                            intParameterInput_speedometer_brightness._Value = Convert.ToUInt16(value);
                        break;
                    case "Distance_Warning":
                        if (value is EmptyParam)
                            intParameterInput_speedometer_distance_warning.Set_NoValue();
                        else
                            intParameterInput_speedometer_distance_warning._Value = Convert.ToUInt16(value);
                        break;
                    case "Minimum_Brightness":
                        if (value is EmptyParam)
                            intParameterInput_speedometer_min_brightness.Set_NoValue();
                        else
                            intParameterInput_speedometer_min_brightness._Value = Convert.ToUInt16(value);
                        break;
                    case "Ambient_Dark":
                        if (value is EmptyParam)
                            intParameterInput_speedometer_ambient_dark.Set_NoValue();
                        else
                            intParameterInput_speedometer_ambient_dark._Value = Convert.ToUInt16(value);
                        break;
                    case "Ambient_Bright":
                        if (value is EmptyParam)
                            intParameterInput_speedometer_ambient_bright.Set_NoValue();
                        else
                            intParameterInput_speedometer_ambient_bright._Value = Convert.ToUInt16(value);
                        break;
                    // The key is spelled "Hysterese_Favoriten_Low", the same spelling
                    // GetActualParameter writes.
                    case "Hysterese_Favoriten_Low":
                        if (value is EmptyParam)
                            intParameterInput_speedometer_hysteresis_favorite_low.Set_NoValue();
                        else
                            intParameterInput_speedometer_hysteresis_favorite_low._Value = Convert.ToUInt16(value);
                        break;
                    case "Hysterese_Favoriten_High":
                        if (value is EmptyParam)
                            intParameterInput_speedometer_hysteresis_favorite_high.Set_NoValue();
                        else
                            intParameterInput_speedometer_hysteresis_favorite_high._Value = Convert.ToUInt16(value);
                        break;
                    // A direct cast: anything other than a string or null throws
                    // InvalidCastException and the field is cleared through the catch.
                    case "BLE_Scootername":
                        if (value is EmptyParam)
                            strParameterInput_BLE_Scootername.Set_NoValue();
                        else
                            strParameterInput_BLE_Scootername._Text = (string)value;
                        break;
                    // ToUInt32 lets this value exceed the 65535 limit of the other inputs, up to
                    // the control's maximum of 2E+09.
                    case "BLE_Response_Timeout":
                        if (value is EmptyParam)
                            intParameterInput_BLE_Response_Timeout.Set_NoValue();
                        else
                            intParameterInput_BLE_Response_Timeout._Value = System.Convert.ToUInt32(value);
                        break;
                    case "Scan_Authenticate_Window":
                        if (value is EmptyParam)
                            intParameterInput_Scan_Auth_Window.Set_NoValue();
                        else
                            intParameterInput_Scan_Auth_Window._Value = Convert.ToUInt16(value);
                        break;
                    case "Scan_Authenticate_Intervall":
                        if (value is EmptyParam)
                            intParameterInput_Scan_Auth_Intervall.Set_NoValue();
                        else
                            intParameterInput_Scan_Auth_Intervall._Value = Convert.ToUInt16(value);
                        break;
                    case "Scan_Authenticate_Timeout":
                        if (value is EmptyParam)
                            intParameterInput_Scan_Auth_Timeout.Set_NoValue();
                        else
                            intParameterInput_Scan_Auth_Timeout._Value = Convert.ToUInt16(value);
                        break;
                    case "Scan_Authenticate_Delay_Between_Scans":
                        if (value is EmptyParam)
                            intParameterInput_Scan_Auth_Delay.Set_NoValue();
                        else
                            intParameterInput_Scan_Auth_Delay._Value = Convert.ToUInt16(value);
                        break;
                    // The three BLE key entries expect a byte array. Another type fails the cast
                    // and the key display is cleared.
                    case "BLE_Key_Connected":
                        if (value is EmptyParam)
                            ble_Key_connected.Set_NoValue();
                        else
                            ble_Key_connected._Value = (byte[])value;
                        break;
                    case "BLE_Key_Last_Learned":
                        if (value is EmptyParam)
                            ble_Key_last_learned.Set_NoValue();
                        else
                            ble_Key_last_learned._Value = (byte[])value;
                        break;
                    case "BLE_Key_Last_Deleted":
                        if (value is EmptyParam)
                            ble_Key_last_deleted.Set_NoValue();
                        else
                            ble_Key_last_deleted._Value = (byte[])value;
                        break;
                    // Unknown names are ignored silently, without a message.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Reports the parameter name and the exception text through the shared
                // notification state.
                State.AddErrMessage(string.Format(Manager.GetText("Error_reading_parameter_0_1"), name, ex.Message));
                // Calls the method again with EmptyParam so the control shows no value rather than
                // a stale one. That path only calls Set_NoValue and does not convert anything.
                Set_Parameter(name, new EmptyParam());
            }
        }
        /// <summary>
        /// Builds the name-to-value map of everything currently shown that has a value and that the
        /// security policy lets this user execute. The upload handler uses it as the logged item
        /// list. Parameters without the right are skipped silently here, whereas the save handler
        /// reports them.
        /// </summary>
        public Dictionary<string, object> GetActualParameter()
        {
            Dictionary<string, object> Parameter = new Dictionary<string, object>();

            // The policy is asked per control, with the page name and the control's field name as
            // text. Language is stored one higher than the list index. For example, index 2
            // becomes 3, which matches the download path that stores a device value of 3 as index
            // 2.
            if(Parameter_Language_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_language"))
            {
                Parameter.Add("Language", parameterList_speedometer_language._Item_Number + 1);
            }
            // The remaining lists are stored as their raw index, without the Language offset.
            if (Parameter_Blinker_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_blinker"))
            {
                Parameter.Add("Blinker", parameterList_speedometer_blinker._Item_Number);
            }
            if (Parameter_Brightness_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_brightness"))
            {
                Parameter.Add("Brightness", parameterList_speedometer_brightness._Item_Number);
            }
            if (Parameter_Time_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_time"))
            {
                Parameter.Add("Time", parameterList_speedometer_time._Item_Number);
            }
            if (Parameter_Left_Corner_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_left_corner"))
            {
                Parameter.Add("Left_Corner", parameterList_speedometer_left_corner._Item_Number);
            }
            if (Parameter_Right_Corner_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_right_corner"))
            {
                Parameter.Add("Right_Corner", parameterList_speedometer_right_corner._Item_Number);
            }
            if (Parameter_Version_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_version"))
            {
                Parameter.Add("Version", parameterList_speedometer_version._Item_Number);
            }
            if (Parameter_Menue_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_menue"))
            {
                Parameter.Add("Menue", parameterList_speedometer_menue._Item_Number);
            }
            if (Parameter_TopCase_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_topcase"))
            {
                Parameter.Add("TopCase", parameterList_speedometer_topcase._Item_Number);
            }
            if (Parameter_Accu_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_accu"))
            {
                Parameter.Add("Accu", parameterList_speedometer_accu._Item_Number);
            }
            if (Parameter_Control_Pad_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_control_pad"))
            {
                Parameter.Add("Control_Pad", parameterList_speedometer_control_pad._Item_Number);
            }
            if (Parameter_Unit_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_unit"))
            {
                Parameter.Add("Unit", parameterList_speedometer_unit._Item_Number);
            }
            if (Parameter_ABS_Built_In_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_abs_built_in"))
            {
                Parameter.Add("ABS_Built_In", parameterList_abs_built_in._Item_Number);
            }
            // Float values are cast to int, so a fraction would be cut off. The controls are set
            // to zero decimal places.
            if (Parameter_Volume_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_volume"))
            {
                Parameter.Add("Volume", (int)intParameterInput_speedometer_volume._Value);
            }
            if (Parameter_Brightness_Value_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_brightness"))
            {
                Parameter.Add("Brightness_Value", (int)intParameterInput_speedometer_brightness._Value);
            }
            if (Parameter_Distance_Warning_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_distance_warning"))
            {
                Parameter.Add("Distance_Warning", (int)intParameterInput_speedometer_distance_warning._Value);
            }
            if (Parameter_Minimum_Brightness_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_min_brightness"))
            {
                Parameter.Add("Minimum_Brightness", (int)intParameterInput_speedometer_min_brightness._Value);
            }
            if (Parameter_Ambient_Dark_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_ambient_dark"))
            {
                Parameter.Add("Ambient_Dark", (int)intParameterInput_speedometer_ambient_dark._Value);
            }
            if (Parameter_Ambient_Bright_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_ambient_bright"))
            {
                Parameter.Add("Ambient_Bright", (int)intParameterInput_speedometer_ambient_bright._Value);
            }
            if (Parameter_Hysteresis_Favorite_Low_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_hysteresis_favorite_low"))
            {
                Parameter.Add("Hysterese_Favoriten_Low", (int)intParameterInput_speedometer_hysteresis_favorite_low._Value);
            }
            if (Parameter_Hysteresis_Favorite_High_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_hysteresis_favorite_high"))
            {
                Parameter.Add("Hysterese_Favoriten_High", (int)intParameterInput_speedometer_hysteresis_favorite_high._Value);
            }
            // The text is stored as entered, without length or encoding checks here.
            if (Parameter_BLE_Scootername_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "strParameterInput_BLE_Scootername"))
            {
                Parameter.Add("BLE_Scootername", strParameterInput_BLE_Scootername._Text);
            }
            // Goes through the same int cast as the other inputs, although Set_Parameter reads it
            // as an unsigned 32-bit value.
            if (Parameter_BLE_Response_Timeout_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_BLE_Response_Timeout"))
            {
                Parameter.Add("BLE_Response_Timeout", (int)intParameterInput_BLE_Response_Timeout._Value);
            }
            if (Parameter_Scan_Authenticate_Window_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_Scan_Auth_Window"))
            {
                Parameter.Add("Scan_Authenticate_Window", (int)intParameterInput_Scan_Auth_Window._Value);
            }
            if (Parameter_Scan_Authenticate_Intervall_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_Scan_Auth_Intervall"))
            {
                Parameter.Add("Scan_Authenticate_Intervall", (int)intParameterInput_Scan_Auth_Intervall._Value);
            }
            if (Parameter_Scan_Authenticate_Timeout_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_Scan_Auth_Timeout"))
            {
                Parameter.Add("Scan_Authenticate_Timeout", (int)intParameterInput_Scan_Auth_Timeout._Value);
            }
            if (Parameter_Scan_Authenticate_Delay_Between_Scans_Valid && Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_Scan_Auth_Delay"))
            {
                Parameter.Add("Scan_Authenticate_Delay_Between_Scans", (int)intParameterInput_Scan_Auth_Delay._Value);
            }

            // The BLE key displays are never part of this map.
            return Parameter;
        }

        /// <summary>
        /// Reads every speedometer setting from the device in a fixed order and fills the controls.
        /// It returns a map of human-readable result lines to success flags, or null if the user
        /// cancels or an error escapes the per-parameter handling. Each read goes through one of
        /// four local helpers that share error handling, cancellation handling and progress
        /// reporting.
        /// </summary>
        public async Task<Dictionary<string, bool>> Download_Speedometer_Parameter()
        {
            // Captured by the local helpers. It is assigned before any helper runs, and each
            // helper adds exactly one entry per call.
            Dictionary<string, bool> results = null;

            // Shared progress counter, advanced in every helper's finally block.
            double param_nr = 0;
            // Matches the number of reads below: 21 through action, 1 through action2, 5 through
            // action3 and 3 through action4. Adding or removing a read means changing this value,
            // or the progress bar stops short or overruns.
            double param_count = 30;

            // Reads one single-byte parameter and records it. On failure the shared token source
            // decides how the caller sees the error: an OperationCanceledException means abort was
            // requested, and a plain Exception means this value failed.
            async Task<int> action(byte b0, byte b1, string param_text, CancellationToken cancel)
            {
                try
                {
                    int result = await Speedometer.Read_ByteParameter(b0, b1, cancel);
                    // The key embeds the value, so a success key reads like "Parameter 'Volume
                    // 50'.". Because Dictionary.Add rejects a repeated key, the labels passed in
                    // must stay distinct.
                    results.Add(String.Format("Parameter '{0} {1}'.", param_text, result.ToString()), true);
                    return result;
                }
                catch(Exception ex)
                {
                    // The failure key leaves out the value and is marked false, so the result
                    // dialog lists the failed parameter.
                    State.AddErrMessage(String.Format(Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                    results.Add(String.Format("Parameter '{0}'.", param_text), false);
                    // Checks the shared Common.Speedometer_TokenSource, not the per-call token
                    // from get_token. A per-call timeout alone therefore surfaces as an ordinary
                    // failure.
                    try
                    {
                        Common.Speedometer_TokenSource.Token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        // Swaps in a new shared source so later reads do not see the cancellation
                        // again. It then throws an OperationCanceledException with exactly that
                        // type, which the caller checks for to offer the cancel prompt.
                        Common.Speedometer_TokenSource = new CancellationTokenSource();
                        throw new OperationCanceledException(Manager.GetText("Action_canceled"));
                    }
                    // Rethrown as a plain Exception carrying only the message, so the caller's
                    // exact type check does not treat it as a cancel.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // Runs on success and on failure, so each call advances the progress by one.
                    param_nr++;
                    Notify.State.SetProgress((int)param_nr, (int)param_count);
                }
            }

            // Reads an ASCII byte string. The read is repeated as long as
            // Speedometer.Read_ASCII_Bytes returns null; an exception ends the loop and goes to
            // the shared failure handling.
            async Task<byte[]> action2(byte b0, byte b1, string param_text, CancellationToken cancel)
            {
                try
                {
                    byte [] result = null;
                    while (result == null)
                    {
                        result = await Speedometer.Read_ASCII_Bytes(b0, b1, cancel);
                    }
                    // The recorded text is the reply decoded as ASCII. The caller decodes it the
                    // same way for the control.
                    results.Add(String.Format("Parameter '{0} {1}'.", param_text, ASCIIEncoding.ASCII.GetString(result)), true);
                    return result;
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(String.Format(Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                    results.Add(String.Format("Parameter '{0}'.", param_text), false);
                    try
                    {
                        Common.Speedometer_TokenSource.Token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        Common.Speedometer_TokenSource = new CancellationTokenSource();
                        throw new OperationCanceledException(Manager.GetText("Action_canceled"));
                    }
                    throw new Exception(ex.Message);
                }
                finally
                {
                    param_nr++;
                    Notify.State.SetProgress((int)param_nr, (int)param_count);
                }
            }

            // Reads a multi-byte value and turns it into an int. Only the first take_bytes bytes
            // of the reply are used, and they are treated as most-significant byte first.
            async Task<int> action3(byte b0, byte b1, string param_text, CancellationToken cancel, byte take_bytes)
            {
                try
                {
                    int result = 0;
                    // Take returns fewer bytes if the reply is shorter, and the loop below pads
                    // such a reply too.
                    byte[] bytes = (await Speedometer.Read_SingleParameter(b0, b1, cancel)).Take(take_bytes).ToArray();
                    // Left-pads with zero bytes to four. For example, reply bytes 0x01 0x2C with
                    // take_bytes 2 become 00 00 01 2C.
                    for (int i = bytes.Length; i < 4; i++)
                    {
                        bytes = new byte[1].Concat(bytes).ToArray();
                    }
                    // Reverses the bytes before BitConverter. On a little-endian machine, 00 00 01
                    // 2C becomes 2C 01 00 00, which reads as 0x012C = 300.
                    result = BitConverter.ToInt32(bytes.Reverse().ToArray(), 0);
                    results.Add(String.Format("Parameter '{0} {1}'.", param_text, result.ToString()), true);
                    return result;
                }
                catch (Exception ex)
                {
                    State.AddErrMessage(String.Format(Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                    results.Add(String.Format("Parameter '{0}'.", param_text), false);
                    try
                    {
                        Common.Speedometer_TokenSource.Token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        Common.Speedometer_TokenSource = new CancellationTokenSource();
                        throw new OperationCanceledException(Manager.GetText("Action_canceled"));
                    }
                    throw new Exception(ex.Message);
                }
                finally
                {
                    param_nr++;
                    Notify.State.SetProgress((int)param_nr, (int)param_count);
                }
            }

            // Reads a BLE key as raw bytes. A null reply counts as a failed entry but is still
            // returned, and a non-null reply is recorded in hex form.
            async Task<byte[]> action4(byte sid, byte pid, string param_text, CancellationToken cancel)
            {
                byte[] result = new byte[0];

                try
                {
                    result = await Speedometer.Read_BLE_Key(sid, pid, cancel);
                    if (result != null)
                    {
                        // At most nine bytes are shown: exactly eight bytes show eight, and more
                        // than eight show the first nine. For example, a 12-byte key shows bytes 0
                        // to 8, while a 5-byte key shows all five.
                        if (result.Count() >= 8)
                        {
                            results.Add(String.Format("{0}: {1}", param_text, HexConverter.BytesToShortText(result.Take(result.Count() > 8 ? 9 : 8).ToArray())), true);
                        }
                        else
                        {
                            results.Add(String.Format("{0}: {1}", param_text, HexConverter.BytesToShortText(result)), true);
                        }
                    }
                    else
                    {
                        // A null reply adds a false entry without throwing, so the caller stores
                        // null in the key display and does not reach its catch.
                        results.Add(String.Format("'{0}'.", param_text), false);
                    }
                    return result;
                }
                catch (Exception ex)
                {
                    // The text key here lacks the "Parameter" wording used by the other helpers,
                    // and the label is the literal passed in by the caller.
                    State.AddErrMessage(String.Format(Manager.GetText("Error_occured_processing_0_1"), param_text, ex.Message));
                    results.Add(String.Format("'{0}'.", param_text), false);
                    try
                    {
                        Common.Speedometer_TokenSource.Token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        Common.Speedometer_TokenSource = new CancellationTokenSource();
                        throw new OperationCanceledException(Manager.GetText("Action_canceled"));
                    }
                    throw new Exception(ex.Message);
                }
                finally
                {
                    param_nr++;
                    Notify.State.SetProgress((int)param_nr, (int)param_count);
                }
            }


            // Empties the CAN receive queue so old frames are not taken as replies to the first
            // read.
            Devices.Common.CAN_Channel.Clear_FIFO();

            // Blocks the device buttons through Layout_Changed. It is released in cleanup.
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Speedometer_Updates);
            // New shared source for this run, so a cancellation from an earlier operation does not
            // abort it immediately.
            Common.Speedometer_TokenSource = new CancellationTokenSource();
            try
            {
                results = new Dictionary<string, bool>();

                // Asks ECU_A to stop talking to the speedometer during the reads, with a 3-second
                // limit. It is resumed in the finally block.
                await Devices.Common.ECU_A.Suspend_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);

                /** LANGUAGE **/
                int parameter = 0;
                // Each setting follows the same pattern. After a short pause it makes one helper
                // call with its own 1-second token and stores the result in the control. On
                // failure it clears the control and either aborts on a confirmed cancel or
                // replaces the shared token and moves to the next setting.
                try
                {
                    // Blocks the current thread for 10 ms before each request.
                    Thread.Sleep(10);
                    parameter = await action(16, 1, Manager.GetText("Language_selection"), get_token());
                    // The device value is one higher than the list index. A reply of 3 selects
                    // index 2, and a reply of 0 or less leaves the previous selection in place.
                    if(parameter > 0) parameterList_speedometer_language._Item_Number = parameter - 1;
                }
                catch(Exception ex)
                {
                    parameterList_speedometer_language.Set_NoValue();
                    // Only an exception of exactly this type, which action throws when the shared
                    // source was cancelled, leads to the prompt. If the user declines, reading
                    // continues with the next setting.
                    if(ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        // Releases the layout state and resets progress before returning null. The
                        // finally block below still runs afterwards.
                        cleanup();
                        return null;
                    }
                    // Gives the next read a fresh shared source. This also runs after ordinary
                    // read failures.
                    new_token();
                }

                /** BLINKER **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(16, 2, Manager.GetText("Blinker"), get_token());
                    // From here on the lists store the device value directly as the item index,
                    // without the Language offset.
                    parameterList_speedometer_blinker._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_blinker.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** BRIGHTNESS LEVEL **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(16, 4, Manager.GetText("Brightness"), get_token());
                    parameterList_speedometer_brightness._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_brightness.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** TIME OF DAY **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(16, 6, Manager.GetText("Time_of_day"), get_token());
                    parameterList_speedometer_time._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_time.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** SELECTION LEFT CORNER **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(16, 7, Manager.GetText("Selection_left_corner"), get_token());
                    parameterList_speedometer_left_corner._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_left_corner.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** SELECTION RIGHT CORNER **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(16, 8, Manager.GetText("Selection_right_corner"), get_token());
                    parameterList_speedometer_right_corner._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_right_corner.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** SPEEDOMETER VERSION **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 1, Manager.GetText("Speedometer_Version"), get_token());
                    // The version reply is used directly as an index into a three-item list.
                    parameterList_speedometer_version._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_version.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** MENU **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 2, Manager.GetText("Menue"), get_token());
                    parameterList_speedometer_menue._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_menue.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** TOP CASE **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 3, Manager.GetText("Top_Case"), get_token());
                    parameterList_speedometer_topcase._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_topcase.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** ACCU SHELF SYMBOL **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 4, Manager.GetText("Accu_shelf_symbol"), get_token());
                    parameterList_speedometer_accu._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_accu.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** CONTROL_PAD BUTTON **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 5, Manager.GetText("Control_pad_button"), get_token());
                    parameterList_speedometer_control_pad._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_control_pad.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** UNIT DISPLAY **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 21, Manager.GetText("Unit_display"), get_token());
                    // Unit is read out of numeric order here, ahead of ABS_Built_In, so the order
                    // of reads is not sorted by the second byte.
                    parameterList_speedometer_unit._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_speedometer_unit.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** ABS BUILT IN **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 6, Manager.GetText("ABS_Built_In"), get_token());
                    parameterList_abs_built_in._Item_Number = parameter;
                }
                catch (Exception ex)
                {
                    parameterList_abs_built_in.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** VOLUME **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(16, 3, Manager.GetText("Volume"), get_token());
                    // The int reply is stored in a float-valued input. The download does not check
                    // it against the control's 0 to 100 range.
                    intParameterInput_speedometer_volume._Value = parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_speedometer_volume.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** BRIGHTNESS **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(16, 5, Manager.GetText("Brightness_percent"), get_token());
                    intParameterInput_speedometer_brightness._Value = parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_speedometer_brightness.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** REACH WARNING **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(16, 9, Manager.GetText("Reach_warning"), get_token());
                    // The distance warning input allows 0 to 255, matching a single-byte reply.
                    intParameterInput_speedometer_distance_warning._Value = (int)parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_speedometer_distance_warning.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** MINIMUM BRIGHTNESS **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 16, Manager.GetText("Minimum_Brightness"), get_token());
                    intParameterInput_speedometer_min_brightness._Value = (int)parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_speedometer_min_brightness.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** AMBIENT DARK **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 17, Manager.GetText("Ambient_Dark"), get_token());
                    intParameterInput_speedometer_ambient_dark._Value = (int)parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_speedometer_ambient_dark.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** AMBIENT BRIGHT **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 18, Manager.GetText("Ambient_Bright"), get_token());
                    intParameterInput_speedometer_ambient_bright._Value = (int)parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_speedometer_ambient_bright.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** HYSTERESE LOW **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 19, Manager.GetText("Hysterese_Favoriten_Low"), get_token());
                    intParameterInput_speedometer_hysteresis_favorite_low._Value = (int)parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_speedometer_hysteresis_favorite_low.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** HYSTERESE HIGH **/
                try
                {
                    Thread.Sleep(10);
                    parameter = await action(32, 20, Manager.GetText("Hysterese_Favoriten_High"), get_token());
                    intParameterInput_speedometer_hysteresis_favorite_high._Value = (int)parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_speedometer_hysteresis_favorite_high.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** STRING BLE_Scootername **/
                try
                {
                    Thread.Sleep(10);
                    // The ASCII reply becomes the scooter name as is. The 26-character limit of
                    // the field is applied by the control, not here.
                    byte[] result = await action2(48, 1, Manager.GetText("BLE_Scootername"), get_token());
                    strParameterInput_BLE_Scootername._Text = ASCIIEncoding.ASCII.GetString(result);
                }
                catch (Exception ex)
                {
                    strParameterInput_BLE_Scootername.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                try
                {
                    Thread.Sleep(10);
                    // Four bytes are taken for the response timeout. The largest result,
                    // 0x7FFFFFFF, still fits the int return value.
                    parameter = await action3(48, 2, Manager.GetText("BLE_Response_Timeout"), get_token(), 4);
                    intParameterInput_BLE_Response_Timeout._Value = parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_BLE_Response_Timeout.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                try
                {
                    Thread.Sleep(10);
                    // The four scan values use two bytes each, giving 0 to 65535, the same range
                    // as their inputs.
                    parameter = await action3(48, 64, Manager.GetText("Scan_Authenticate_Window"), get_token(), 2);
                    intParameterInput_Scan_Auth_Window._Value = parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_Scan_Auth_Window.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                try
                {
                    Thread.Sleep(10);
                    parameter = await action3(48, 65, Manager.GetText("Scan_Authenticate_Intervall"), get_token(), 2);
                    intParameterInput_Scan_Auth_Intervall._Value = parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_Scan_Auth_Intervall.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                try
                {
                    Thread.Sleep(10);
                    parameter = await action3(48, 66, Manager.GetText("Scan_Authenticate_Timeout"), get_token(), 2);
                    intParameterInput_Scan_Auth_Timeout._Value = parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_Scan_Auth_Timeout.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                try
                {
                    Thread.Sleep(10);
                    parameter = await action3(48, 67, Manager.GetText("Scan_Authenticate_Delay_between_Scans"), get_token(), 2);
                    intParameterInput_Scan_Auth_Delay._Value = parameter;
                }
                catch (Exception ex)
                {
                    intParameterInput_Scan_Auth_Delay.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }
                
                /** BLE_KEY Connected **/
                try
                {
                    Thread.Sleep(10);
                    // The BLE key labels are fixed strings rather than localized texts, and they
                    // become the keys in the result map.
                    byte[] result = await action4(1, 1, "Connected_BLE_Key", get_token());
                    // The key display receives whatever action4 returned, including null for an
                    // empty reply.
                    ble_Key_connected._Value = result;
                }
                catch (Exception ex)
                {
                    ble_Key_connected.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** BLE_KEY Last Learned **/
                try
                {
                    Thread.Sleep(10);
                    byte[] result = await action4(1, 18, "Last_Learned_BLE_Key", get_token());
                    ble_Key_last_learned._Value = result;
                }
                catch (Exception ex)
                {
                    ble_Key_last_learned.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /** BLE_KEY Last Deleted **/
                try
                {
                    Thread.Sleep(10);
                    byte[] result = await action4(1, 19, "Last_Deleted_BLE_Key", get_token());
                    ble_Key_last_deleted._Value = result;
                }
                catch (Exception ex)
                {
                    ble_Key_last_deleted.Set_NoValue();
                    if (ex.GetType() == typeof(OperationCanceledException) && MsgBox.Agree(Manager.GetText("Do_You_want_to_cancel")))
                    {
                        cleanup();
                        return null;
                    }
                    new_token();
                }

                /************************************/
                return results;
            }
            catch (Exception ex)
            {
                // Catches anything outside the per-setting handlers, for example a failing
                // Suspend_Communication_With_Speedometer. It shows the message and returns null,
                // so the caller shows no result dialog.
                MsgBox.Error(ex.Message);
                return null;
            }
            finally
            {
                // Runs on every exit, including the early cancel returns, so ECU_A's speedometer
                // traffic is always resumed and cleanup always runs.
                await Devices.Common.ECU_A.Resume_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);
                cleanup();
            }
        }

        /// <summary>
        /// Ends a speedometer operation: releases Speedometer_Updates, clears the status message
        /// and sets the progress to 0 of 100.
        /// </summary>
        internal static void cleanup()
        {
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Speedometer_Updates);
            Gui.Notify.State.AddMessage("");
            Gui.Notify.State.SetProgress(0, 100);
        }
        /// <summary>
        /// Each call creates a source that cancels itself after 1000 ms, so every single read has
        /// its own one-second limit.
        /// </summary>
        internal static CancellationToken get_token()
        {
            return new CancellationTokenSource(1000).Token;
        }
        /// <summary>
        /// Replaces the shared source used by the helpers' cancellation check and by other
        /// speedometer calls that read Common.Speedometer_TokenSource.
        /// </summary>
        internal static void new_token()
        {
            Common.Speedometer_TokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Puts the thirteen numeric inputs and the three key displays into the no-value state. The
        /// choice lists and the scooter name are not cleared here.
        /// </summary>
        public void ResetActualParameter()
        {
            intParameterInput_speedometer_volume.Set_NoValue();
            intParameterInput_speedometer_distance_warning.Set_NoValue();
            intParameterInput_speedometer_ambient_dark.Set_NoValue();
            intParameterInput_speedometer_hysteresis_favorite_low.Set_NoValue();
            intParameterInput_speedometer_brightness.Set_NoValue();
            intParameterInput_speedometer_min_brightness.Set_NoValue();
            intParameterInput_speedometer_ambient_bright.Set_NoValue();
            intParameterInput_speedometer_hysteresis_favorite_high.Set_NoValue();
            intParameterInput_BLE_Response_Timeout.Set_NoValue();
            intParameterInput_Scan_Auth_Window.Set_NoValue();
            intParameterInput_Scan_Auth_Intervall.Set_NoValue();
            intParameterInput_Scan_Auth_Timeout.Set_NoValue();
            intParameterInput_Scan_Auth_Delay.Set_NoValue();
            ble_Key_connected.Set_NoValue();
            ble_Key_last_learned.Set_NoValue();
            ble_Key_last_deleted.Set_NoValue();
        }

        /// <summary>
        /// Lets the user pick an old-format Excel text file. It then opens the TextsSpeedometer
        /// dialog, whose StartUpload event hands the parsed texts to Upload_Texts_Handler.
        /// </summary>
        private void button_texts_speedometer_Click(object sender, EventArgs e)
        {
            // Continues only after the user confirms that old Excel formats are supported.
            if(MsgBox.Agree(Manager.GetText("Only_old_Excel_file_formats_are_supported_now_Do_You_want_to_continue")))
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = string.Format("(.xls)|*.xls");
                fileDialog.ShowDialog();
                // A cancelled dialog leaves FileName empty, so nothing is changed.
                if (fileDialog.FileName != string.Empty)
                {
                    // Clears text box 5 on the commissioning page and resets its colour before a
                    // new file is used.
                    Gui.Pages.Page_Commissioning.Set_TextBox_Text(5, string.Empty);
                    Gui.Pages.Page_Commissioning.Set_TextBox_Color(5, System.Drawing.Color.White);
                    // Drops previously loaded texts so the dialog starts from an empty list.
                    Texts.ClearTextList();
                    // The file name is kept in the access-history cache. Every log entry of the
                    // upload later reads it from there.
                    AccessHistory.Catche.TextsFileForSpeedometer_And_ECU_A = fileDialog.FileName;
                    TextsSpeedometer text_box = new TextsSpeedometer();
                    text_box.Filepath = fileDialog.FileName;
                    // The upload starts only when the dialog raises StartUpload.
                    text_box.StartUpload += Upload_Texts_Handler;
                    text_box.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Uploads the texts first to the speedometer and then to ECU_A. Each device upload is
        /// logged as started and finished, and the speedometer is restarted at the end.
        /// </summary>
        private void Upload_Texts_Handler(List<Dictionary<Int32, string>> texts, Form frm)
        {
            // The dialog is closed before the device work starts.
            frm.Close();

            // The work runs as an async delegate handed to Utility.DelayedAction, so this handler
            // returns immediately.
            new Utility.DelayedAction(250, async () =>
            {
                try
                {
                    // Device_Busy is held for the whole sequence and released in the finally
                    // block.
                    Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                    Devices.Common.CAN_Channel.Clear_FIFO();

                    // ECU_A stops talking to the speedometer, with a 3-second limit, and is
                    // resumed in the finally block.
                    await Devices.Common.ECU_A.Suspend_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);

                    // If the VIN cannot be refreshed, nothing is sent.
                    if (!await AccessHistory.Log.RefreshVIN())
                    {
                        Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                        return;
                    }

                    // A Started entry must be written before the upload. If logging fails, the
                    // action is cancelled before any text is sent.
                    if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Speedometer,
                        new AccessHistory.TaskInfo.Parameters()
                        {
                            Items = new Dictionary<string, object> { { "Textfile", AccessHistory.Catche.TextsFileForSpeedometer_And_ECU_A } }
                        },
                        new AccessHistory.State.Started()))
                    {
                        MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                        Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                        return;
                    }

                    // Converts the parsed text tables into the speedometer's byte-keyed format.
                    List<Dictionary<Byte, string>> speedometer_texts_format = UserAction.Config.Texts.Extract_Speedometer_Texts(texts);
                    Layout_Mgr.Current.Set(LayoutState.Speedometer_Updates);
                    // The false argument is passed through to UserAction.Config.Texts.Speedometer;
                    // the result decides which Finished entry is logged.
                    if (await UserAction.Config.Texts.Speedometer(speedometer_texts_format, false))
                    {
                        // Logs a Finished entry whose single result flag matches the upload
                        // outcome.
                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Speedometer,
                            new AccessHistory.TaskInfo.Parameters()
                            {
                                Items = new Dictionary<string, object> { { "Textfile", AccessHistory.Catche.TextsFileForSpeedometer_And_ECU_A } }
                            },
                            new AccessHistory.State.Finished() { Results = new Dictionary<string, bool> { { "Textfile", true } } });

                        State.AddMessage(Manager.GetText("Finished_upload_Speedometer_texts"));
                    }
                    else
                    {
                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Speedometer,
                            new AccessHistory.TaskInfo.Parameters()
                            {
                                Items = new Dictionary<string, object> { { "Textfile", AccessHistory.Catche.TextsFileForSpeedometer_And_ECU_A } }
                            },
                            new AccessHistory.State.Finished() { Results = new Dictionary<string, bool> { { "Textfile", false } } });
                        // After a failed speedometer upload the user chooses between going on to
                        // ECU_A and stopping. Stopping restarts the speedometer and releases both
                        // layout states.
                        if (!MsgBox.Agree(Manager.GetText("Error_uploading_Speedometer_texts_Continue_with_ECU_A")))
                        {
                            Speedometer.Restart();
                            Layout_Mgr.Current.Release(LayoutState.Speedometer_Updates);
                            Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                            return;
                        }
                    }
                    // The speedometer phase is over before ECU_A is addressed.
                    Layout_Mgr.Current.Release(LayoutState.Speedometer_Updates);

                    // Brings ECU_A back with Go, a 100 ms pause, a wake-up and Speedometer.Entry,
                    // then clears the CAN queue before the ECU_A phase.
                    ECU_A.Go();
                    await Task.Delay(100);
                    Common.Wake_ECU_A_Up();
                    await Speedometer.Entry();
                    Devices.Common.CAN_Channel.Clear_FIFO();

                    // The ECU_A phase has its own Started entry under the ECU_A device type. If
                    // logging fails here, the sequence ends without restarting the speedometer.
                    if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.ECU_A,
                        new AccessHistory.TaskInfo.Parameters()
                        {
                            Items = new Dictionary<string, object> { { "Textfile", AccessHistory.Catche.TextsFileForSpeedometer_And_ECU_A } }
                        },
                        new AccessHistory.State.Started()))
                    {
                        MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                        Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                        return;
                    }

                    // Extracts the ECU_A part of the same text tables.
                    List<Dictionary<Byte, string>> ecu_a_texts_format = UserAction.Config.Texts.Extract_ECU_A_Texts(texts);
                    Layout_Mgr.Current.Set(LayoutState.ECU_A_Updates);
                    if (await UserAction.Config.Texts.ECU_A(ecu_a_texts_format, false))
                    {
                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.ECU_A,
                            new AccessHistory.TaskInfo.Parameters()
                            {
                                Items = new Dictionary<string, object> { { "Textfile", AccessHistory.Catche.TextsFileForSpeedometer_And_ECU_A } }
                            },
                            new AccessHistory.State.Finished() { Results = new Dictionary<string, bool> { { "Textfile", true } } });

                        State.AddMessage(Manager.GetText("Finished_upload_ECU_A_texts"));
                    }
                    else
                    {
                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.ECU_A,
                            new AccessHistory.TaskInfo.Parameters()
                            {
                                Items = new Dictionary<string, object> { { "Textfile", AccessHistory.Catche.TextsFileForSpeedometer_And_ECU_A } }
                            },
                            new AccessHistory.State.Finished() { Results = new Dictionary<string, bool> { { "Textfile", false } } });

                        // A failed ECU_A upload is reported, but the sequence still goes on to
                        // restart the speedometer.
                        MsgBox.Error(Manager.GetText("Error_uploading_ECU_A_texts"));
                    }
                    Layout_Mgr.Current.Release(LayoutState.ECU_A_Updates);

                    // Go, a 100 ms pause and Restart end the sequence on the speedometer.
                    Speedometer.Go();
                    await Task.Delay(100);
                    Speedometer.Restart();
                }
                finally
                {
                    // Always resumes ECU_A's speedometer traffic and releases Device_Busy,
                    // including after the early returns above.
                    await Devices.Common.ECU_A.Resume_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);
                    Layout_Mgr.Current.Release(LayoutState.Device_Busy);
                }
            });
        }

        /// <summary>
        /// Sends the parameters to the speedometer through Parameter.Upload_Speedometer_Parameter
        /// and logs the attempt with the current page values from GetActualParameter.
        /// </summary>
        private async void button_upload_speedometer_parameter_Click(object sender, EventArgs e)
        {
            try
            {
                // Device_Busy is released in the finally block on every exit.
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);

                await Devices.Common.ECU_A.Suspend_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);

                // The early returns below still pass through the finally block, which resumes
                // ECU_A and releases Device_Busy.
                if (!await AccessHistory.Log.RefreshVIN())
                {
                    return;
                }                

                // The Started entry records the values shown on the page at this moment, limited
                // by the same validity and execute-right checks as GetActualParameter.
                if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Speedometer,
                    new AccessHistory.TaskInfo.Parameters()
                    {
                        Items = GetActualParameter()
                    },
                    new AccessHistory.State.Started()))
                {
                    MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                    return;
                }

                // Stale CAN frames are dropped right before the transfer.
                CAN_Channel.Clear_FIFO();
                Layout_Mgr.Current.Set(LayoutState.Speedometer_Updates);
                // The false argument is passed through unchanged to
                // Parameter.Upload_Speedometer_Parameter.
                Dictionary<string, bool> results = await Parameter.Upload_Speedometer_Parameter(false);
                Layout_Mgr.Current.Release(LayoutState.Speedometer_Updates);

                // The Finished entry takes its results from AccessHistory.Catche.Parameter_Results
                // rather than from the local results map.
                await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Speedometer,
                    new AccessHistory.TaskInfo.Parameters()
                    {
                        Items = GetActualParameter()
                    },
                    new AccessHistory.State.Finished() { Results = AccessHistory.Catche.Parameter_Results });

                // An empty result map is reported as "no parameter transferred" instead of showing
                // an empty dialog.
                if (results.Count > 0)
                {
                    UploadResults parameter_results = new UploadResults();
                    parameter_results.Results = results;
                    parameter_results.ShowDialog();
                }
                else
                    MsgBox.Error(Manager.GetText("No_parameter_transferred"));
            }            
            finally
            {
                await Devices.Common.ECU_A.Resume_Communication_With_Speedometer(new CancellationTokenSource(3000).Token);
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);                
            }
        }

        /// <summary>
        /// Runs the download and shows its result map. A null result, after a cancel or an escaped
        /// error, shows nothing more, since those paths already informed the user.
        /// </summary>
        private async void button_download_speedometer_parameter_Click(object sender, EventArgs e)
        {
            Dictionary<string, bool> results = await Download_Speedometer_Parameter();
            if(results != null)
            {
                UploadResults rslt = new UploadResults();
                rslt.Results = results;
                rslt.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the parameters to a JSON file using the same rules as GetActualParameter. In
        /// addition, every parameter that has a value but lacks the execute right is reported as an
        /// error and left out.
        /// </summary>
        private void button_save_speedometer_parameter_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = string.Format("(.json)|*.json");
            fileDialog.ShowDialog();
            // A cancelled dialog leaves FileName empty, so nothing is written.
            if (fileDialog.FileName != string.Empty)
            {
                Dictionary<string, object> Parameter = new Dictionary<string, object>();

                // Parameters without a value are skipped silently. Only a missing execute right
                // produces a message.
                if (Parameter_Language_Valid)
                {
                    if(Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_language"))
                    {
                        // As in GetActualParameter, Language is saved one above its list index, so
                        // index 0 is written as 1.
                        Parameter.Add("Language", parameterList_speedometer_language._Item_Number + 1);
                    }
                    else
                    {
                        // The message names the JSON key, not the control.
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Language"));
                    }                    
                }
                if (Parameter_Blinker_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_blinker"))
                    {
                        Parameter.Add("Blinker", parameterList_speedometer_blinker._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Blinker"));
                    }
                }
                if (Parameter_Brightness_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_brightness"))
                    {
                        Parameter.Add("Brightness", parameterList_speedometer_brightness._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Brightness"));
                    }
                }
                if (Parameter_Time_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_time"))
                    {
                        Parameter.Add("Time", parameterList_speedometer_time._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Time"));
                    }
                }
                if (Parameter_Left_Corner_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_left_corner"))
                    {
                        Parameter.Add("Left_Corner", parameterList_speedometer_left_corner._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Left_Corner"));
                    }
                }
                if (Parameter_Right_Corner_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_right_corner"))
                    {
                        Parameter.Add("Right_Corner", parameterList_speedometer_right_corner._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Right_Corner"));
                    }
                }
                if (Parameter_Version_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_version"))
                    {
                        Parameter.Add("Version", parameterList_speedometer_version._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Version"));
                    }
                }
                if (Parameter_Menue_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_menue"))
                    {
                        Parameter.Add("Menue", parameterList_speedometer_menue._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Menue"));
                    }
                }
                if (Parameter_TopCase_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_topcase"))
                    {
                        Parameter.Add("TopCase", parameterList_speedometer_topcase._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "TopCase"));
                    }
                }
                if (Parameter_Accu_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_accu"))
                    {
                        Parameter.Add("Accu", parameterList_speedometer_accu._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Accu"));
                    }
                }
                if (Parameter_Control_Pad_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_control_pad"))
                    {
                        Parameter.Add("Control_Pad", parameterList_speedometer_control_pad._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Control_Pad"));
                    }
                }
                if (Parameter_Unit_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_speedometer_unit"))
                    {
                        Parameter.Add("Unit", parameterList_speedometer_unit._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Unit"));
                    }
                }
                if (Parameter_ABS_Built_In_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "parameterList_abs_built_in"))
                    {
                        Parameter.Add("ABS_Built_In", parameterList_abs_built_in._Item_Number);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "ABS_Built_In"));
                    }
                }
                // Numeric values are written as ints, the same keys and casts GetActualParameter
                // uses.
                if (Parameter_Volume_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_volume"))
                    {
                        Parameter.Add("Volume", (int)intParameterInput_speedometer_volume._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Volume"));
                    }
                }
                if (Parameter_Brightness_Value_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_brightness"))
                    {
                        Parameter.Add("Brightness_Value", (int)intParameterInput_speedometer_brightness._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Brightness_Value"));
                    }
                }
                if (Parameter_Distance_Warning_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_distance_warning"))
                    {
                        Parameter.Add("Distance_Warning", (int)intParameterInput_speedometer_distance_warning._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Distance_Warning"));
                    }
                }
                if (Parameter_Minimum_Brightness_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_min_brightness"))
                    {
                        Parameter.Add("Minimum_Brightness", (int)intParameterInput_speedometer_min_brightness._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Minimum_Brightness"));
                    }
                }
                if (Parameter_Ambient_Dark_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_ambient_dark"))
                    {
                        Parameter.Add("Ambient_Dark", (int)intParameterInput_speedometer_ambient_dark._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Ambient_Dark"));
                    }
                }
                if (Parameter_Ambient_Bright_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_ambient_bright"))
                    {
                        Parameter.Add("Ambient_Bright", (int)intParameterInput_speedometer_ambient_bright._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Ambient_Bright"));
                    }
                }
                if (Parameter_Hysteresis_Favorite_Low_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_hysteresis_favorite_low"))
                    {
                        Parameter.Add("Hysterese_Favoriten_Low", (int)intParameterInput_speedometer_hysteresis_favorite_low._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Hysterese_Favoriten_Low"));
                    }
                }
                if (Parameter_Hysteresis_Favorite_High_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_speedometer_hysteresis_favorite_high"))
                    {
                        Parameter.Add("Hysterese_Favoriten_High", (int)intParameterInput_speedometer_hysteresis_favorite_high._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Hysterese_Favoriten_High"));
                    }
                }
                if (Parameter_BLE_Scootername_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "strParameterInput_BLE_Scootername"))
                    {
                        Parameter.Add("BLE_Scootername", strParameterInput_BLE_Scootername._Text);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "BLE_Scootername"));
                    }
                }
                if (Parameter_BLE_Response_Timeout_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_BLE_Response_Timeout"))
                    {
                        Parameter.Add("BLE_Response_Timeout", (int)intParameterInput_BLE_Response_Timeout._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "BLE_Response_Timeout"));
                    }
                }
                if (Parameter_Scan_Authenticate_Window_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_Scan_Auth_Window"))
                    {
                        Parameter.Add("Scan_Authenticate_Window", (int)intParameterInput_Scan_Auth_Window._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Scan_Authenticate_Window"));
                    }
                }
                if (Parameter_Scan_Authenticate_Intervall_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_Scan_Auth_Intervall"))
                    {
                        Parameter.Add("Scan_Authenticate_Intervall", (int)intParameterInput_Scan_Auth_Intervall._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Scan_Authenticate_Intervall"));
                    }
                }
                if (Parameter_Scan_Authenticate_Timeout_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_Scan_Auth_Timeout"))
                    {
                        Parameter.Add("Scan_Authenticate_Timeout", (int)intParameterInput_Scan_Auth_Timeout._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Scan_Authenticate_Timeout"));
                    }
                }
                if (Parameter_Scan_Authenticate_Delay_Between_Scans_Valid)
                {
                    if (Security.GuiPolicy.Manager.Have_Execute_Right("Page_Speedometer", "intParameterInput_Scan_Auth_Delay"))
                    {
                        Parameter.Add("Scan_Authenticate_Delay_Between_Scans", (int)intParameterInput_Scan_Auth_Delay._Value);
                    }
                    else
                    {
                        State.AddErrMessage(String.Format(Manager.GetText("No_execute_right_for_parameter_0"), "Scan_Authenticate_Delay_Between_Scans"));
                    }
                }

                
                // Newtonsoft serializes the map as indented JSON with one property per key, for
                // example "Language": 3. A write failure, such as a locked file, is shown as an
                // error box.
                try
                {
                    String config_content = JsonConvert.SerializeObject(Parameter, Formatting.Indented);
                    File.WriteAllText(fileDialog.FileName, config_content);
                    MsgBox.Info(Manager.GetText("File_written"));
                }
                catch (Exception ex)
                {
                    MsgBox.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Lets the user pick a JSON file and passes it to Parameter.Load_Speedometer_Config_File.
        /// The confirmation appears only when that call returns true.
        /// </summary>
        private void button_load_speedometer_parameter_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = string.Format("(.json)|*.json");
            // Proceeds unless the dialog result is Abort and a file name was chosen.
            if (fileDialog.ShowDialog() != DialogResult.Abort && fileDialog.FileName != string.Empty)
            {
                if(Parameter.Load_Speedometer_Config_File(fileDialog.FileName))
                {
                    MsgBox.Info(Manager.GetText("File_loaded"));
                }
            }
        }

        /// <summary>
        /// Sends a Bluetooth firmware update command to the speedometer and logs the attempt as
        /// started and finished. Unlike the other device actions on this page, it does not suspend
        /// ECU_A's speedometer traffic.
        /// </summary>
        private async void button_bluetooth_firmvare_update_Click(object sender, EventArgs e)
        {
            // If the VIN cannot be refreshed, nothing is sent.
            if (!await AccessHistory.Log.RefreshVIN())
            {
                return;
            }

            // Without a successful Started log entry, the command is not sent.
            if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Speedometer,
                new AccessHistory.TaskInfo.Parameters()
                {
                    Items = new Dictionary<string, object> { { "Firmware_Update", 1 } }
                },
                new AccessHistory.State.Started()))
            {
                MsgBox.Error(Manager.GetText("Logging_fails_Action_will_be_canceled"));
                return;
            }

            // Old CAN frames are dropped before the command.
            CAN_Channel.Clear_FIFO();

            Layout_Mgr.Current.Set(LayoutState.Speedometer_Updates);
            // New shared source, so an earlier cancellation does not abort this command.
            Common.Speedometer_TokenSource = new CancellationTokenSource();
            // Writes with the values 1 and 49 and an empty payload. The boolean result alone
            // decides success.
            if (await Speedometer.Write_ByteParameter(1, 49, new byte[] { }, Common.Speedometer_TokenSource.Token))
            {
                // Speedometer_Updates is released on both branches.
                MsgBox.Info(Manager.GetText("Action_successful"));
                Layout_Mgr.Current.Release(LayoutState.Speedometer_Updates);

                await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Speedometer,
                    new AccessHistory.TaskInfo.Parameters()
                    {
                        Items = new Dictionary<string, object> { { "Firmware_Update", 1 } }
                    },
                    new AccessHistory.State.Finished() { Results = new Dictionary<string, bool> { { "Firmware_Update", true } } });
            }
            else
            {
                // A false result is logged as a failed firmware update before the error box is
                // shown.
                await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Speedometer,
                    new AccessHistory.TaskInfo.Parameters()
                    {
                        Items = new Dictionary<string, object> { { "Firmware_Update", 1 } }
                    },
                    new AccessHistory.State.Finished() { Results = new Dictionary<string, bool> { { "Firmware_Update", false } } });

                MsgBox.Error(Manager.GetText("Action_not_successful"));
                Layout_Mgr.Current.Release(LayoutState.Speedometer_Updates);
            }
        }

        /// <summary>
        /// Disposes the components container when there is one, then lets the base class dispose
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows Forms designer layout: creates all controls, nests them in panels and tabs,
        /// loads texts from resources and wires the button and load events. It sets the input
        /// ranges (0 to 100, 0 to 255 for distance, 0 to 65535 for scan values, up to 2E+09 for the
        /// response timeout) and the 26-character name limit. The numeric defaults set here are
        /// overwritten by ResetActualParameter right after construction.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Page_Speedometer));
            this.panel_konfig_speedometer = new Panel();
            this.tabControl_speedometer_parameter = new TabControl();
            this.tabPage_speedometer_parameter_selection = new TabPage();
            this.flowLayoutPanel_select_parameters = new FlowLayoutPanel();
            this.parameterList_speedometer_right_corner = new ParameterList();
            this.parameterList_speedometer_left_corner = new ParameterList();
            this.parameterList_speedometer_unit = new ParameterList();
            this.parameterList_speedometer_control_pad = new ParameterList();
            this.parameterList_speedometer_accu = new ParameterList();
            this.parameterList_speedometer_topcase = new ParameterList();
            this.parameterList_speedometer_menue = new ParameterList();
            this.parameterList_speedometer_version = new ParameterList();
            this.parameterList_speedometer_brightness = new ParameterList();
            this.parameterList_speedometer_time = new ParameterList();
            this.parameterList_speedometer_blinker = new ParameterList();
            this.parameterList_speedometer_language = new ParameterList();
            this.tabPage_spedometer_parameter_entry = new TabPage();
            this.flowLayoutPanel_enter_parameters = new FlowLayoutPanel();
            this.intParameterInput_speedometer_hysteresis_favorite_high = new IntParameterInput();
            this.intParameterInput_speedometer_hysteresis_favorite_low = new IntParameterInput();
            this.intParameterInput_speedometer_ambient_bright = new IntParameterInput();
            this.intParameterInput_speedometer_ambient_dark = new IntParameterInput();
            this.intParameterInput_speedometer_min_brightness = new IntParameterInput();
            this.intParameterInput_speedometer_distance_warning = new IntParameterInput();
            this.intParameterInput_speedometer_brightness = new IntParameterInput();
            this.intParameterInput_speedometer_volume = new IntParameterInput();
            this.tabPage_speedometer_ble = new TabPage();
            this.flowLayoutPanel_ble_parameters = new FlowLayoutPanel();
            this.intParameterInput_Scan_Auth_Delay = new IntParameterInput();
            this.intParameterInput_Scan_Auth_Timeout = new IntParameterInput();
            this.intParameterInput_Scan_Auth_Intervall = new IntParameterInput();
            this.intParameterInput_Scan_Auth_Window = new IntParameterInput();
            this.intParameterInput_BLE_Response_Timeout = new IntParameterInput();
            this.strParameterInput_BLE_Scootername = new StrParameterInput();
            this.ble_Key_connected = new BLE_Key();
            this.ble_Key_last_learned = new BLE_Key();
            this.ble_Key_last_deleted = new BLE_Key();
            this.tabPage_speedometer_parameter_others = new TabPage();
            this.label_bluetooth = new Label();
            this.button_bluetooth_firmvare_update = new Button();
            this.button_texts_speedometer = new Button();
            this.label_texts = new Label();
            this.panel_splitter = new Panel();
            this.panel_speedometer_parameter_header = new Panel();
            this.button_upload_speedometer_parameter = new Button();
            this.button_download_speedometer_parameter = new Button();
            this.button_save_speedometer_parameter = new Button();
            this.button_load_speedometer_parameter = new Button();
            this.parameterList_abs_built_in = new ParameterList();
            this.panel_konfig_speedometer.SuspendLayout();
            this.tabControl_speedometer_parameter.SuspendLayout();
            this.tabPage_speedometer_parameter_selection.SuspendLayout();
            this.flowLayoutPanel_select_parameters.SuspendLayout();
            this.tabPage_spedometer_parameter_entry.SuspendLayout();
            this.flowLayoutPanel_enter_parameters.SuspendLayout();
            this.tabPage_speedometer_ble.SuspendLayout();
            this.flowLayoutPanel_ble_parameters.SuspendLayout();
            this.tabPage_speedometer_parameter_others.SuspendLayout();
            this.panel_speedometer_parameter_header.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_konfig_speedometer
            // 
            this.panel_konfig_speedometer.BackColor = System.Drawing.Color.White;
            this.panel_konfig_speedometer.Controls.Add(this.tabControl_speedometer_parameter);
            this.panel_konfig_speedometer.Controls.Add(this.panel_splitter);
            this.panel_konfig_speedometer.Controls.Add(this.panel_speedometer_parameter_header);
            resources.ApplyResources(this.panel_konfig_speedometer, "panel_konfig_speedometer");
            this.panel_konfig_speedometer.Name = "panel_konfig_speedometer";
            // 
            // tabControl_speedometer_parameter
            // 
            this.tabControl_speedometer_parameter.Controls.Add(this.tabPage_speedometer_parameter_selection);
            this.tabControl_speedometer_parameter.Controls.Add(this.tabPage_spedometer_parameter_entry);
            this.tabControl_speedometer_parameter.Controls.Add(this.tabPage_speedometer_ble);
            this.tabControl_speedometer_parameter.Controls.Add(this.tabPage_speedometer_parameter_others);
            resources.ApplyResources(this.tabControl_speedometer_parameter, "tabControl_speedometer_parameter");
            this.tabControl_speedometer_parameter.Name = "tabControl_speedometer_parameter";
            this.tabControl_speedometer_parameter.SelectedIndex = 0;
            this.tabControl_speedometer_parameter.SizeMode = TabSizeMode.Fixed;
            // 
            // tabPage_speedometer_parameter_selection
            // 
            this.tabPage_speedometer_parameter_selection.Controls.Add(this.flowLayoutPanel_select_parameters);
            resources.ApplyResources(this.tabPage_speedometer_parameter_selection, "tabPage_speedometer_parameter_selection");
            this.tabPage_speedometer_parameter_selection.Name = "tabPage_speedometer_parameter_selection";
            this.tabPage_speedometer_parameter_selection.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel_select_parameters
            // 
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_right_corner);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_left_corner);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_unit);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_control_pad);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_accu);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_topcase);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_menue);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_version);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_brightness);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_time);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_blinker);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_speedometer_language);
            this.flowLayoutPanel_select_parameters.Controls.Add(this.parameterList_abs_built_in);
            resources.ApplyResources(this.flowLayoutPanel_select_parameters, "flowLayoutPanel_select_parameters");
            this.flowLayoutPanel_select_parameters.Name = "flowLayoutPanel_select_parameters";
            // 
            // parameterList_speedometer_right_corner
            // 
            this.parameterList_speedometer_right_corner._Default = -1;
            this.parameterList_speedometer_right_corner._Item_Number = -1;
            this.parameterList_speedometer_right_corner._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_right_corner._MyItems"),
                resources.GetString("parameterList_speedometer_right_corner._MyItems1"),
                resources.GetString("parameterList_speedometer_right_corner._MyItems2"),
                resources.GetString("parameterList_speedometer_right_corner._MyItems3"),
                resources.GetString("parameterList_speedometer_right_corner._MyItems4"),
                resources.GetString("parameterList_speedometer_right_corner._MyItems5")});
            resources.ApplyResources(this.parameterList_speedometer_right_corner, "parameterList_speedometer_right_corner");
            this.parameterList_speedometer_right_corner.IgnoreChildren = false;
            this.parameterList_speedometer_right_corner.Name = "parameterList_speedometer_right_corner";
            // 
            // parameterList_speedometer_left_corner
            // 
            this.parameterList_speedometer_left_corner._Default = -1;
            this.parameterList_speedometer_left_corner._Item_Number = -1;
            this.parameterList_speedometer_left_corner._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_left_corner._MyItems"),
                resources.GetString("parameterList_speedometer_left_corner._MyItems1"),
                resources.GetString("parameterList_speedometer_left_corner._MyItems2"),
                resources.GetString("parameterList_speedometer_left_corner._MyItems3"),
                resources.GetString("parameterList_speedometer_left_corner._MyItems4"),
                resources.GetString("parameterList_speedometer_left_corner._MyItems5")});
            resources.ApplyResources(this.parameterList_speedometer_left_corner, "parameterList_speedometer_left_corner");
            this.parameterList_speedometer_left_corner.IgnoreChildren = false;
            this.parameterList_speedometer_left_corner.Name = "parameterList_speedometer_left_corner";
            // 
            // parameterList_speedometer_unit
            // 
            this.parameterList_speedometer_unit._Default = -1;
            this.parameterList_speedometer_unit._Item_Number = -1;
            this.parameterList_speedometer_unit._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_unit._MyItems"),
                resources.GetString("parameterList_speedometer_unit._MyItems1")});
            resources.ApplyResources(this.parameterList_speedometer_unit, "parameterList_speedometer_unit");
            this.parameterList_speedometer_unit.IgnoreChildren = false;
            this.parameterList_speedometer_unit.Name = "parameterList_speedometer_unit";
            // 
            // parameterList_speedometer_control_pad
            // 
            this.parameterList_speedometer_control_pad._Default = -1;
            this.parameterList_speedometer_control_pad._Item_Number = -1;
            this.parameterList_speedometer_control_pad._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_control_pad._MyItems"),
                resources.GetString("parameterList_speedometer_control_pad._MyItems1")});
            resources.ApplyResources(this.parameterList_speedometer_control_pad, "parameterList_speedometer_control_pad");
            this.parameterList_speedometer_control_pad.IgnoreChildren = false;
            this.parameterList_speedometer_control_pad.Name = "parameterList_speedometer_control_pad";
            // 
            // parameterList_speedometer_accu
            // 
            this.parameterList_speedometer_accu._Default = -1;
            this.parameterList_speedometer_accu._Item_Number = -1;
            this.parameterList_speedometer_accu._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_accu._MyItems"),
                resources.GetString("parameterList_speedometer_accu._MyItems1")});
            resources.ApplyResources(this.parameterList_speedometer_accu, "parameterList_speedometer_accu");
            this.parameterList_speedometer_accu.IgnoreChildren = false;
            this.parameterList_speedometer_accu.Name = "parameterList_speedometer_accu";
            // 
            // parameterList_speedometer_topcase
            // 
            this.parameterList_speedometer_topcase._Default = -1;
            this.parameterList_speedometer_topcase._Item_Number = -1;
            this.parameterList_speedometer_topcase._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_topcase._MyItems"),
                resources.GetString("parameterList_speedometer_topcase._MyItems1")});
            resources.ApplyResources(this.parameterList_speedometer_topcase, "parameterList_speedometer_topcase");
            this.parameterList_speedometer_topcase.IgnoreChildren = false;
            this.parameterList_speedometer_topcase.Name = "parameterList_speedometer_topcase";
            // 
            // parameterList_speedometer_menue
            // 
            this.parameterList_speedometer_menue._Default = -1;
            this.parameterList_speedometer_menue._Item_Number = -1;
            this.parameterList_speedometer_menue._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_menue._MyItems"),
                resources.GetString("parameterList_speedometer_menue._MyItems1")});
            resources.ApplyResources(this.parameterList_speedometer_menue, "parameterList_speedometer_menue");
            this.parameterList_speedometer_menue.IgnoreChildren = false;
            this.parameterList_speedometer_menue.Name = "parameterList_speedometer_menue";
            // 
            // parameterList_speedometer_version
            // 
            this.parameterList_speedometer_version._Default = -1;
            this.parameterList_speedometer_version._Item_Number = -1;
            this.parameterList_speedometer_version._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_version._MyItems"),
                resources.GetString("parameterList_speedometer_version._MyItems1"),
                resources.GetString("parameterList_speedometer_version._MyItems2")});
            resources.ApplyResources(this.parameterList_speedometer_version, "parameterList_speedometer_version");
            this.parameterList_speedometer_version.IgnoreChildren = false;
            this.parameterList_speedometer_version.Name = "parameterList_speedometer_version";
            // 
            // parameterList_speedometer_brightness
            // 
            this.parameterList_speedometer_brightness._Default = -1;
            this.parameterList_speedometer_brightness._Item_Number = -1;
            this.parameterList_speedometer_brightness._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_brightness._MyItems"),
                resources.GetString("parameterList_speedometer_brightness._MyItems1")});
            resources.ApplyResources(this.parameterList_speedometer_brightness, "parameterList_speedometer_brightness");
            this.parameterList_speedometer_brightness.IgnoreChildren = false;
            this.parameterList_speedometer_brightness.Name = "parameterList_speedometer_brightness";
            // 
            // parameterList_speedometer_time
            // 
            this.parameterList_speedometer_time._Default = -1;
            this.parameterList_speedometer_time._Item_Number = -1;
            this.parameterList_speedometer_time._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_time._MyItems"),
                resources.GetString("parameterList_speedometer_time._MyItems1")});
            resources.ApplyResources(this.parameterList_speedometer_time, "parameterList_speedometer_time");
            this.parameterList_speedometer_time.IgnoreChildren = false;
            this.parameterList_speedometer_time.Name = "parameterList_speedometer_time";
            // 
            // parameterList_speedometer_blinker
            // 
            this.parameterList_speedometer_blinker._Default = -1;
            this.parameterList_speedometer_blinker._Item_Number = -1;
            this.parameterList_speedometer_blinker._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_blinker._MyItems"),
                resources.GetString("parameterList_speedometer_blinker._MyItems1")});
            resources.ApplyResources(this.parameterList_speedometer_blinker, "parameterList_speedometer_blinker");
            this.parameterList_speedometer_blinker.IgnoreChildren = false;
            this.parameterList_speedometer_blinker.Name = "parameterList_speedometer_blinker";
            // 
            // parameterList_speedometer_language
            // 
            this.parameterList_speedometer_language._Default = -1;
            this.parameterList_speedometer_language._Item_Number = -1;
            this.parameterList_speedometer_language._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_speedometer_language._MyItems"),
                resources.GetString("parameterList_speedometer_language._MyItems1"),
                resources.GetString("parameterList_speedometer_language._MyItems2"),
                resources.GetString("parameterList_speedometer_language._MyItems3"),
                resources.GetString("parameterList_speedometer_language._MyItems4"),
                resources.GetString("parameterList_speedometer_language._MyItems5"),
                resources.GetString("parameterList_speedometer_language._MyItems6")});
            resources.ApplyResources(this.parameterList_speedometer_language, "parameterList_speedometer_language");
            this.parameterList_speedometer_language.IgnoreChildren = false;
            this.parameterList_speedometer_language.Name = "parameterList_speedometer_language";
            // 
            // tabPage_spedometer_parameter_entry
            // 
            this.tabPage_spedometer_parameter_entry.Controls.Add(this.flowLayoutPanel_enter_parameters);
            resources.ApplyResources(this.tabPage_spedometer_parameter_entry, "tabPage_spedometer_parameter_entry");
            this.tabPage_spedometer_parameter_entry.Name = "tabPage_spedometer_parameter_entry";
            this.tabPage_spedometer_parameter_entry.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel_enter_parameters
            // 
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_speedometer_hysteresis_favorite_high);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_speedometer_hysteresis_favorite_low);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_speedometer_ambient_bright);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_speedometer_ambient_dark);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_speedometer_min_brightness);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_speedometer_distance_warning);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_speedometer_brightness);
            this.flowLayoutPanel_enter_parameters.Controls.Add(this.intParameterInput_speedometer_volume);
            resources.ApplyResources(this.flowLayoutPanel_enter_parameters, "flowLayoutPanel_enter_parameters");
            this.flowLayoutPanel_enter_parameters.Name = "flowLayoutPanel_enter_parameters";
            // 
            // intParameterInput_speedometer_hysteresis_favorite_high
            // 
            this.intParameterInput_speedometer_hysteresis_favorite_high._DecimalPlaces = 0;
            this.intParameterInput_speedometer_hysteresis_favorite_high._Increment = 1F;
            this.intParameterInput_speedometer_hysteresis_favorite_high._Maximum = 100F;
            this.intParameterInput_speedometer_hysteresis_favorite_high._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_speedometer_hysteresis_favorite_high, "intParameterInput_speedometer_hysteresis_favorite_high");
            this.intParameterInput_speedometer_hysteresis_favorite_high._Value = 6F;
            this.intParameterInput_speedometer_hysteresis_favorite_high.IgnoreChildren = false;
            this.intParameterInput_speedometer_hysteresis_favorite_high.Name = "intParameterInput_speedometer_hysteresis_favorite_high";
            // 
            // intParameterInput_speedometer_hysteresis_favorite_low
            // 
            this.intParameterInput_speedometer_hysteresis_favorite_low._DecimalPlaces = 0;
            this.intParameterInput_speedometer_hysteresis_favorite_low._Increment = 1F;
            this.intParameterInput_speedometer_hysteresis_favorite_low._Maximum = 100F;
            this.intParameterInput_speedometer_hysteresis_favorite_low._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_speedometer_hysteresis_favorite_low, "intParameterInput_speedometer_hysteresis_favorite_low");
            this.intParameterInput_speedometer_hysteresis_favorite_low._Value = 4F;
            this.intParameterInput_speedometer_hysteresis_favorite_low.IgnoreChildren = false;
            this.intParameterInput_speedometer_hysteresis_favorite_low.Name = "intParameterInput_speedometer_hysteresis_favorite_low";
            // 
            // intParameterInput_speedometer_ambient_bright
            // 
            this.intParameterInput_speedometer_ambient_bright._DecimalPlaces = 0;
            this.intParameterInput_speedometer_ambient_bright._Increment = 1F;
            this.intParameterInput_speedometer_ambient_bright._Maximum = 100F;
            this.intParameterInput_speedometer_ambient_bright._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_speedometer_ambient_bright, "intParameterInput_speedometer_ambient_bright");
            this.intParameterInput_speedometer_ambient_bright._Value = 100F;
            this.intParameterInput_speedometer_ambient_bright.IgnoreChildren = false;
            this.intParameterInput_speedometer_ambient_bright.Name = "intParameterInput_speedometer_ambient_bright";
            // 
            // intParameterInput_speedometer_ambient_dark
            // 
            this.intParameterInput_speedometer_ambient_dark._DecimalPlaces = 0;
            this.intParameterInput_speedometer_ambient_dark._Increment = 1F;
            this.intParameterInput_speedometer_ambient_dark._Maximum = 100F;
            this.intParameterInput_speedometer_ambient_dark._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_speedometer_ambient_dark, "intParameterInput_speedometer_ambient_dark");
            this.intParameterInput_speedometer_ambient_dark._Value = 10F;
            this.intParameterInput_speedometer_ambient_dark.IgnoreChildren = false;
            this.intParameterInput_speedometer_ambient_dark.Name = "intParameterInput_speedometer_ambient_dark";
            // 
            // intParameterInput_speedometer_min_brightness
            // 
            this.intParameterInput_speedometer_min_brightness._DecimalPlaces = 0;
            this.intParameterInput_speedometer_min_brightness._Increment = 1F;
            this.intParameterInput_speedometer_min_brightness._Maximum = 100F;
            this.intParameterInput_speedometer_min_brightness._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_speedometer_min_brightness, "intParameterInput_speedometer_min_brightness");
            this.intParameterInput_speedometer_min_brightness._Value = 10F;
            this.intParameterInput_speedometer_min_brightness.IgnoreChildren = false;
            this.intParameterInput_speedometer_min_brightness.Name = "intParameterInput_speedometer_min_brightness";
            // 
            // intParameterInput_speedometer_distance_warning
            // 
            this.intParameterInput_speedometer_distance_warning._DecimalPlaces = 0;
            this.intParameterInput_speedometer_distance_warning._Increment = 1F;
            this.intParameterInput_speedometer_distance_warning._Maximum = 255F;
            this.intParameterInput_speedometer_distance_warning._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_speedometer_distance_warning, "intParameterInput_speedometer_distance_warning");
            this.intParameterInput_speedometer_distance_warning._Value = 0F;
            this.intParameterInput_speedometer_distance_warning.IgnoreChildren = false;
            this.intParameterInput_speedometer_distance_warning.Name = "intParameterInput_speedometer_distance_warning";
            // 
            // intParameterInput_speedometer_brightness
            // 
            this.intParameterInput_speedometer_brightness._DecimalPlaces = 0;
            this.intParameterInput_speedometer_brightness._Increment = 1F;
            this.intParameterInput_speedometer_brightness._Maximum = 100F;
            this.intParameterInput_speedometer_brightness._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_speedometer_brightness, "intParameterInput_speedometer_brightness");
            this.intParameterInput_speedometer_brightness._Value = 50F;
            this.intParameterInput_speedometer_brightness.IgnoreChildren = false;
            this.intParameterInput_speedometer_brightness.Name = "intParameterInput_speedometer_brightness";
            // 
            // intParameterInput_speedometer_volume
            // 
            this.intParameterInput_speedometer_volume._DecimalPlaces = 0;
            this.intParameterInput_speedometer_volume._Increment = 1F;
            this.intParameterInput_speedometer_volume._Maximum = 100F;
            this.intParameterInput_speedometer_volume._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_speedometer_volume, "intParameterInput_speedometer_volume");
            this.intParameterInput_speedometer_volume._Value = 50F;
            this.intParameterInput_speedometer_volume.IgnoreChildren = false;
            this.intParameterInput_speedometer_volume.Name = "intParameterInput_speedometer_volume";
            // 
            // tabPage_speedometer_ble
            // 
            this.tabPage_speedometer_ble.Controls.Add(this.flowLayoutPanel_ble_parameters);
            resources.ApplyResources(this.tabPage_speedometer_ble, "tabPage_speedometer_ble");
            this.tabPage_speedometer_ble.Name = "tabPage_speedometer_ble";
            this.tabPage_speedometer_ble.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel_ble_parameters
            // 
            this.flowLayoutPanel_ble_parameters.Controls.Add(this.intParameterInput_Scan_Auth_Delay);
            this.flowLayoutPanel_ble_parameters.Controls.Add(this.intParameterInput_Scan_Auth_Timeout);
            this.flowLayoutPanel_ble_parameters.Controls.Add(this.intParameterInput_Scan_Auth_Intervall);
            this.flowLayoutPanel_ble_parameters.Controls.Add(this.intParameterInput_Scan_Auth_Window);
            this.flowLayoutPanel_ble_parameters.Controls.Add(this.intParameterInput_BLE_Response_Timeout);
            this.flowLayoutPanel_ble_parameters.Controls.Add(this.strParameterInput_BLE_Scootername);
            this.flowLayoutPanel_ble_parameters.Controls.Add(this.ble_Key_connected);
            this.flowLayoutPanel_ble_parameters.Controls.Add(this.ble_Key_last_learned);
            this.flowLayoutPanel_ble_parameters.Controls.Add(this.ble_Key_last_deleted);
            resources.ApplyResources(this.flowLayoutPanel_ble_parameters, "flowLayoutPanel_ble_parameters");
            this.flowLayoutPanel_ble_parameters.Name = "flowLayoutPanel_ble_parameters";
            // 
            // intParameterInput_Scan_Auth_Delay
            // 
            this.intParameterInput_Scan_Auth_Delay._DecimalPlaces = 0;
            this.intParameterInput_Scan_Auth_Delay._Increment = 1F;
            this.intParameterInput_Scan_Auth_Delay._Maximum = 65535F;
            this.intParameterInput_Scan_Auth_Delay._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Scan_Auth_Delay, "intParameterInput_Scan_Auth_Delay");
            this.intParameterInput_Scan_Auth_Delay._Value = 0F;
            this.intParameterInput_Scan_Auth_Delay.IgnoreChildren = false;
            this.intParameterInput_Scan_Auth_Delay.Name = "intParameterInput_Scan_Auth_Delay";
            // 
            // intParameterInput_Scan_Auth_Timeout
            // 
            this.intParameterInput_Scan_Auth_Timeout._DecimalPlaces = 0;
            this.intParameterInput_Scan_Auth_Timeout._Increment = 1F;
            this.intParameterInput_Scan_Auth_Timeout._Maximum = 65535F;
            this.intParameterInput_Scan_Auth_Timeout._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Scan_Auth_Timeout, "intParameterInput_Scan_Auth_Timeout");
            this.intParameterInput_Scan_Auth_Timeout._Value = 0F;
            this.intParameterInput_Scan_Auth_Timeout.IgnoreChildren = false;
            this.intParameterInput_Scan_Auth_Timeout.Name = "intParameterInput_Scan_Auth_Timeout";
            // 
            // intParameterInput_Scan_Auth_Intervall
            // 
            this.intParameterInput_Scan_Auth_Intervall._DecimalPlaces = 0;
            this.intParameterInput_Scan_Auth_Intervall._Increment = 1F;
            this.intParameterInput_Scan_Auth_Intervall._Maximum = 65535F;
            this.intParameterInput_Scan_Auth_Intervall._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Scan_Auth_Intervall, "intParameterInput_Scan_Auth_Intervall");
            this.intParameterInput_Scan_Auth_Intervall._Value = 0F;
            this.intParameterInput_Scan_Auth_Intervall.IgnoreChildren = false;
            this.intParameterInput_Scan_Auth_Intervall.Name = "intParameterInput_Scan_Auth_Intervall";
            // 
            // intParameterInput_Scan_Auth_Window
            // 
            this.intParameterInput_Scan_Auth_Window._DecimalPlaces = 0;
            this.intParameterInput_Scan_Auth_Window._Increment = 1F;
            this.intParameterInput_Scan_Auth_Window._Maximum = 65535F;
            this.intParameterInput_Scan_Auth_Window._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_Scan_Auth_Window, "intParameterInput_Scan_Auth_Window");
            this.intParameterInput_Scan_Auth_Window._Value = 0F;
            this.intParameterInput_Scan_Auth_Window.IgnoreChildren = false;
            this.intParameterInput_Scan_Auth_Window.Name = "intParameterInput_Scan_Auth_Window";
            // 
            // intParameterInput_BLE_Response_Timeout
            // 
            this.intParameterInput_BLE_Response_Timeout._DecimalPlaces = 0;
            this.intParameterInput_BLE_Response_Timeout._Increment = 1F;
            this.intParameterInput_BLE_Response_Timeout._Maximum = 2E+09F;
            this.intParameterInput_BLE_Response_Timeout._Minimum = 0F;
            resources.ApplyResources(this.intParameterInput_BLE_Response_Timeout, "intParameterInput_BLE_Response_Timeout");
            this.intParameterInput_BLE_Response_Timeout._Value = 0F;
            this.intParameterInput_BLE_Response_Timeout.IgnoreChildren = false;
            this.intParameterInput_BLE_Response_Timeout.Name = "intParameterInput_BLE_Response_Timeout";
            // 
            // strParameterInput_BLE_Scootername
            // 
            this.strParameterInput_BLE_Scootername._Max_Length = 26;
            resources.ApplyResources(this.strParameterInput_BLE_Scootername, "strParameterInput_BLE_Scootername");
            this.strParameterInput_BLE_Scootername._Text = "";
            this.strParameterInput_BLE_Scootername.IgnoreChildren = false;
            this.strParameterInput_BLE_Scootername.Name = "strParameterInput_BLE_Scootername";
            // 
            // ble_Key_connected
            // 
            this.ble_Key_connected._DisplayType = BLE_KeyDisplayType.Connected;
            resources.ApplyResources(this.ble_Key_connected, "ble_Key_connected");
            this.ble_Key_connected._Value = new byte[0];
            this.ble_Key_connected.IgnoreChildren = false;
            this.ble_Key_connected.Name = "ble_Key_connected";
            // 
            // ble_Key_last_learned
            // 
            this.ble_Key_last_learned._DisplayType = BLE_KeyDisplayType.LastLearned;
            resources.ApplyResources(this.ble_Key_last_learned, "ble_Key_last_learned");
            this.ble_Key_last_learned._Value = new byte[0];
            this.ble_Key_last_learned.IgnoreChildren = false;
            this.ble_Key_last_learned.Name = "ble_Key_last_learned";
            // 
            // ble_Key_last_deleted
            // 
            this.ble_Key_last_deleted._DisplayType = BLE_KeyDisplayType.LastDeleted;
            resources.ApplyResources(this.ble_Key_last_deleted, "ble_Key_last_deleted");
            this.ble_Key_last_deleted._Value = new byte[0];
            this.ble_Key_last_deleted.IgnoreChildren = false;
            this.ble_Key_last_deleted.Name = "ble_Key_last_deleted";
            // 
            // tabPage_speedometer_parameter_others
            // 
            this.tabPage_speedometer_parameter_others.Controls.Add(this.label_bluetooth);
            this.tabPage_speedometer_parameter_others.Controls.Add(this.button_bluetooth_firmvare_update);
            this.tabPage_speedometer_parameter_others.Controls.Add(this.button_texts_speedometer);
            this.tabPage_speedometer_parameter_others.Controls.Add(this.label_texts);
            resources.ApplyResources(this.tabPage_speedometer_parameter_others, "tabPage_speedometer_parameter_others");
            this.tabPage_speedometer_parameter_others.Name = "tabPage_speedometer_parameter_others";
            this.tabPage_speedometer_parameter_others.UseVisualStyleBackColor = true;
            // 
            // label_bluetooth
            // 
            resources.ApplyResources(this.label_bluetooth, "label_bluetooth");
            this.label_bluetooth.Name = "label_bluetooth";
            // 
            // button_bluetooth_firmvare_update
            // 
            resources.ApplyResources(this.button_bluetooth_firmvare_update, "button_bluetooth_firmvare_update");
            this.button_bluetooth_firmvare_update.Name = "button_bluetooth_firmvare_update";
            this.button_bluetooth_firmvare_update.UseVisualStyleBackColor = true;
            this.button_bluetooth_firmvare_update.Click += new EventHandler(this.button_bluetooth_firmvare_update_Click);
            // 
            // button_texts_speedometer
            // 
            resources.ApplyResources(this.button_texts_speedometer, "button_texts_speedometer");
            this.button_texts_speedometer.Name = "button_texts_speedometer";
            this.button_texts_speedometer.UseVisualStyleBackColor = true;
            this.button_texts_speedometer.Click += new EventHandler(this.button_texts_speedometer_Click);
            // 
            // label_texts
            // 
            resources.ApplyResources(this.label_texts, "label_texts");
            this.label_texts.Name = "label_texts";
            // 
            // panel_splitter
            // 
            resources.ApplyResources(this.panel_splitter, "panel_splitter");
            this.panel_splitter.Name = "panel_splitter";
            // 
            // panel_speedometer_parameter_header
            // 
            this.panel_speedometer_parameter_header.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel_speedometer_parameter_header.Controls.Add(this.button_upload_speedometer_parameter);
            this.panel_speedometer_parameter_header.Controls.Add(this.button_download_speedometer_parameter);
            this.panel_speedometer_parameter_header.Controls.Add(this.button_save_speedometer_parameter);
            this.panel_speedometer_parameter_header.Controls.Add(this.button_load_speedometer_parameter);
            resources.ApplyResources(this.panel_speedometer_parameter_header, "panel_speedometer_parameter_header");
            this.panel_speedometer_parameter_header.Name = "panel_speedometer_parameter_header";
            // 
            // button_upload_speedometer_parameter
            // 
            resources.ApplyResources(this.button_upload_speedometer_parameter, "button_upload_speedometer_parameter");
            this.button_upload_speedometer_parameter.Name = "button_upload_speedometer_parameter";
            this.button_upload_speedometer_parameter.UseVisualStyleBackColor = true;
            this.button_upload_speedometer_parameter.Click += new EventHandler(this.button_upload_speedometer_parameter_Click);
            // 
            // button_download_speedometer_parameter
            // 
            resources.ApplyResources(this.button_download_speedometer_parameter, "button_download_speedometer_parameter");
            this.button_download_speedometer_parameter.Name = "button_download_speedometer_parameter";
            this.button_download_speedometer_parameter.UseVisualStyleBackColor = true;
            this.button_download_speedometer_parameter.Click += new EventHandler(this.button_download_speedometer_parameter_Click);
            // 
            // button_save_speedometer_parameter
            // 
            resources.ApplyResources(this.button_save_speedometer_parameter, "button_save_speedometer_parameter");
            this.button_save_speedometer_parameter.Name = "button_save_speedometer_parameter";
            this.button_save_speedometer_parameter.UseVisualStyleBackColor = true;
            this.button_save_speedometer_parameter.Click += new EventHandler(this.button_save_speedometer_parameter_Click);
            // 
            // button_load_speedometer_parameter
            // 
            resources.ApplyResources(this.button_load_speedometer_parameter, "button_load_speedometer_parameter");
            this.button_load_speedometer_parameter.Name = "button_load_speedometer_parameter";
            this.button_load_speedometer_parameter.UseVisualStyleBackColor = true;
            this.button_load_speedometer_parameter.Click += new EventHandler(this.button_load_speedometer_parameter_Click);
            // 
            // parameterList_abs_built_in
            // 
            this.parameterList_abs_built_in._Default = -1;
            this.parameterList_abs_built_in._Item_Number = -1;
            this.parameterList_abs_built_in._MyItems.AddRange(new object[] {
                resources.GetString("parameterList_abs_built_in._MyItems"),
                resources.GetString("parameterList_abs_built_in._MyItems1")});
            resources.ApplyResources(this.parameterList_abs_built_in, "parameterList_abs_built_in");
            this.parameterList_abs_built_in.IgnoreChildren = false;
            this.parameterList_abs_built_in.Name = "parameterList_abs_built_in";
            // 
            // Page_Speedometer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel_konfig_speedometer);
            this.Name = "Page_Speedometer";
            this.Load += new EventHandler(this.Page_Speedometer_Load);
            this.panel_konfig_speedometer.ResumeLayout(false);
            this.tabControl_speedometer_parameter.ResumeLayout(false);
            this.tabPage_speedometer_parameter_selection.ResumeLayout(false);
            this.flowLayoutPanel_select_parameters.ResumeLayout(false);
            this.tabPage_spedometer_parameter_entry.ResumeLayout(false);
            this.flowLayoutPanel_enter_parameters.ResumeLayout(false);
            this.tabPage_speedometer_ble.ResumeLayout(false);
            this.flowLayoutPanel_ble_parameters.ResumeLayout(false);
            this.tabPage_speedometer_parameter_others.ResumeLayout(false);
            this.panel_speedometer_parameter_header.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
