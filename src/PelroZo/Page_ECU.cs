/*
 * Shows ECU A's settings on one page and moves them between the input controls, JSON files and the
 * device: general settings, five limits for each of the four drive modes, and six BLE key slots.
 * Set_Parameter fills one control from a name/value pair, and GetActualParameter builds the
 * reverse map, keeping only controls that hold a value and that the user has the execute right
 * for. The download path reads each parameter from ECU A in a fixed order, writes it into its
 * control and collects a label-to-success map that UploadResults displays. The upload path writes
 * a Started and a Finished AccessHistory entry around
 * UserAction.Config.Parameter.Upload_ECU_A_Parameter. Layout_Changed switches the transfer buttons
 * on and off as the global layout state moves. The grid edit handlers keep the BLEKeyView rows and
 * the BLE_Key_ID properties in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Newtonsoft.Json;

using Utility;
using static Devices.Common;
using Security.GuiPolicy;
using UserAction;

namespace PelroZo
{
    public partial class Page_ECU : Gui.Controls.PageControl
    {
        #region Properties
        /// <summary>
        /// Each Parameter_ getter reads the control's current state directly: list controls give
        /// their item number, numeric inputs their float _Value. None of them checks validity, so a
        /// control in the no-value state still returns whatever number it holds. Read the matching
        /// _Valid property first.
        /// </summary>
        public int Parameter_Key { get { return parameterList_ecu_a_Key._Item_Number; } }
        public int Parameter_Def_Drive_Mode { get { return parameterList_def_drive_mode._Item_Number; } }
        public int Parameter_Lenkerschloss { get { return parameterList_lenkerschloss._Item_Number; } }

        /// <summary>
        /// These three wrap the list's item number in an explicit int cast. Otherwise they behave
        /// like the getters above and return the selected index whether or not the list holds a
        /// value.
        /// </summary>
        public int Parameter_Key_Buttons { get { return (int)parameterList_ecu_a_key_buttons._Item_Number; } }
        public int Parameter_Autopower_Off { get { return (int)parameterList_ecu_a_autopower_off._Item_Number; } }
        public int Parameter_CUOBD_ABS_Built_In { get { return (int)parameterList_cuobd_abs_built_in._Item_Number; } }

        /// <summary>
        /// The designer sets these ranges: wheel size from 0 to 4095 in steps of 1, max speed from
        /// 0 to 409.5 in steps of 0.1 with one decimal place, max power from 0 to 65535, and
        /// mileage from 0 up to about 4.29e9. The downloader divides the raw max speed by ten
        /// before storing it, so a raw 255 appears here as 25.5.
        /// </summary>
        public float Parameter_Wheel_Size { get { return intParameterInput_ecu_a_wheel_size._Value; } }
        public float Parameter_Max_Speed { get { return intParameterInput_ecu_a_max_speed._Value; } }
        public float Parameter_Max_Power { get { return intParameterInput_ecu_a_max_power._Value; } }
        public float Parameter_Mileage { get { return intParameterInput_ecu_a_mileage._Value; } }
        /// <summary>
        /// On/off feedback is held as one byte by the Digital4Input control. Set_Parameter rejects
        /// values outside 0 to 255, and the downloader casts the device value to byte.
        /// </summary>
        public byte Parameter_On_Off_Feedback { get { return digital4Input_on_off_feedback._Value; } }

        /// <summary>
        /// Each drive mode exposes the same five values: max torque, max current, max speed, drag
        /// torque and braking torque. The designer limits both torques and the braking torque to 0
        /// to 100, current to 10 to 200 and speed to 50 to 4000, all as whole numbers. The
        /// downloader reads the ECO values at group 0x43 with sub-ids 0x01 to 0x05.
        /// </summary>
        public float Parameter_Max_Torque_ECO_Mode { get { return intParameterInput_Max_Torque_ECO_Mode._Value; } }
        public float Parameter_Max_Current_ECO_Mode { get { return intParameterInput_Max_Current_ECO_Mode._Value; } }
        public float Parameter_Max_Speed_ECO_Mode { get { return intParameterInput_Max_Speed_ECO_Mode._Value; } }
        public float Parameter_Drag_Torque_ECO_Mode { get { return intParameterInput_Drag_Torque_ECO_Mode._Value; } }
        public float Parameter_Braking_Tourque_ECO_Mode { get { return intParameterInput_Braking_Tourque_ECO_Mode._Value; } }

        /// <summary>
        /// Sport mode values are read at group 0x43 with sub-ids 0x11 to 0x15, in the same order as
        /// ECO: torque, current, speed, drag, braking.
        /// </summary>
        public float Parameter_Max_Torque_Sport_Mode { get { return intParameterInput_Max_Torque_Sport_Mode._Value; } }
        public float Parameter_Max_Current_Sport_Mode { get { return intParameterInput_Max_Current_Sport_Mode._Value; } }
        public float Parameter_Max_Speed_Sport_Mode { get { return intParameterInput_Max_Speed_Sport_Mode._Value; } }
        public float Parameter_Drag_Torque_Sport_Mode { get { return intParameterInput_Drag_Torque_Sport_Mode._Value; } }
        public float Parameter_Braking_Tourque_Sport_Mode { get { return intParameterInput_Braking_Tourque_Sport_Mode._Value; } }


        /// <summary>
        /// Comfort mode values use group 0x43 with sub-ids 0x21 to 0x25.
        /// </summary>
        public float Parameter_Max_Torque_Comfort_Mode { get { return intParameterInput_Max_Torque_Comfort_Mode._Value; } }
        public float Parameter_Max_Current_Comfort_Mode { get { return intParameterInput_Max_Current_Comfort_Mode._Value; } }
        public float Parameter_Max_Speed_Comfort_Mode { get { return intParameterInput_Max_Speed_Comfort_Mode._Value; } }
        public float Parameter_Drag_Torque_Comfort_Mode { get { return intParameterInput_Drag_Torque_Comfort_Mode._Value; } }
        public float Parameter_Braking_Tourque_Comfort_Mode { get { return intParameterInput_Braking_Tourque_Comfort_Mode._Value; } }

        /// <summary>
        /// Rain mode values use group 0x43 with sub-ids 0x31 to 0x35. In the designer, Rain drag
        /// torque starts at 50 while the other modes start at 0, but the constructor marks every
        /// one of them as having no value.
        /// </summary>
        public float Parameter_Max_Torque_Rain_Mode { get { return intParameterInput_Max_Torque_Rain_Mode._Value; } }
        public float Parameter_Max_Current_Rain_Mode { get { return intParameterInput_Max_Current_Rain_Mode._Value; } }
        public float Parameter_Max_Speed_Rain_Mode { get { return intParameterInput_Max_Speed_Rain_Mode._Value; } }
        public float Parameter_Drag_Torque_Rain_Mode { get { return intParameterInput_Drag_Torque_Rain_Mode._Value; } }
        public float Parameter_Braking_Tourque_Rain_Mode { get { return intParameterInput_Braking_Tourque_Rain_Mode._Value; } }



        /// <summary>
        /// A _Valid property is true when its control's Have_NoValue is false. The constructor and
        /// the UserLoggedIn layout state put every control into the no-value state. A control
        /// becomes valid again once a value is written, for example by Set_Parameter or a
        /// successful download step. GetActualParameter and the save button add an entry only when
        /// it is valid.
        /// </summary>
        public bool Parameter_Key_Valid { get { return !parameterList_ecu_a_Key.Have_NoValue (); } }
        public bool Parameter_Def_Drive_Mode_Valid { get { return !parameterList_def_drive_mode.Have_NoValue (); } }
        public bool Parameter_Lenkerschloss_Valid { get { return !parameterList_lenkerschloss.Have_NoValue (); } }
         /// <summary>
         /// The list-control flags cover Key_Buttons, Autopower_Off and the CUOBD ABS list. The ABS
         /// flag is the only one filled from CUOBD rather than from ECU A during a download.
         /// </summary>
         public bool Parameter_Key_Buttons_Valid { get { return !parameterList_ecu_a_key_buttons.Have_NoValue (); } }
        public bool Parameter_Autopower_Off_Valid { get { return !parameterList_ecu_a_autopower_off.Have_NoValue(); } }
        public bool Parameter_CUOBD_ABS_Built_In_Valid { get { return !parameterList_cuobd_abs_built_in.Have_NoValue(); } }

        /// <summary>
        /// Validity of the four general numeric inputs and of the on/off feedback byte. A failed
        /// download step calls Set_NoValue, which turns the matching flag false.
        /// </summary>
        public bool Parameter_Wheel_Size_Valid { get { return !intParameterInput_ecu_a_wheel_size.Have_NoValue(); } }
        public bool Parameter_Max_Speed_Valid { get { return !intParameterInput_ecu_a_max_speed.Have_NoValue(); } }
        public bool Parameter_Max_Power_Valid { get { return !intParameterInput_ecu_a_max_power.Have_NoValue(); } }
        public bool Parameter_Mileage_Valid { get { return !intParameterInput_ecu_a_mileage.Have_NoValue(); } }
        public bool Parameter_On_Off_Feedback_Valid { get { return !digital4Input_on_off_feedback.Have_NoValue(); } }

        /// <summary>
        /// One validity flag per drive-mode control. The save button checks each one before adding
        /// that value, so a mode whose read failed is left out of the file.
        /// </summary>
        public bool Parameter_Max_Torque_ECO_Mode_Valid { get { return !intParameterInput_Max_Torque_ECO_Mode.Have_NoValue(); } }
        public bool Parameter_Max_Current_ECO_Mode_Valid { get { return !intParameterInput_Max_Current_ECO_Mode.Have_NoValue(); } }
        public bool Parameter_Max_Speed_ECO_Mode_Valid { get { return !intParameterInput_Max_Speed_ECO_Mode.Have_NoValue(); } }
        public bool Parameter_Drag_Torque_ECO_Mode_Valid { get { return !intParameterInput_Drag_Torque_ECO_Mode.Have_NoValue(); } }
        public bool Parameter_Braking_Tourque_ECO_Mode_Valid { get { return !intParameterInput_Braking_Tourque_ECO_Mode.Have_NoValue(); } }

        /// <summary>
        /// Sport mode validity flags follow the same pattern as ECO.
        /// </summary>
        public bool Parameter_Max_Torque_Sport_Mode_Valid { get { return !intParameterInput_Max_Torque_Sport_Mode.Have_NoValue(); } }
        public bool Parameter_Max_Current_Sport_Mode_Valid { get { return !intParameterInput_Max_Current_Sport_Mode.Have_NoValue(); } }
        public bool Parameter_Max_Speed_Sport_Mode_Valid { get { return !intParameterInput_Max_Speed_Sport_Mode.Have_NoValue(); } }
        public bool Parameter_Drag_Torque_Sport_Mode_Valid { get { return !intParameterInput_Drag_Torque_Sport_Mode.Have_NoValue(); } }
        public bool Parameter_Braking_Tourque_Sport_Mode_Valid { get { return !intParameterInput_Braking_Tourque_Sport_Mode.Have_NoValue(); } }


        /// <summary>
        /// Comfort mode validity flags.
        /// </summary>
        public bool Parameter_Max_Torque_Comfort_Mode_Valid { get { return !intParameterInput_Max_Torque_Comfort_Mode.Have_NoValue(); } }
        public bool Parameter_Max_Current_Comfort_Mode_Valid { get { return !intParameterInput_Max_Current_Comfort_Mode.Have_NoValue(); } }
        public bool Parameter_Max_Speed_Comfort_Mode_Valid { get { return !intParameterInput_Max_Speed_Comfort_Mode.Have_NoValue(); } }
        public bool Parameter_Drag_Torque_Comfort_Mode_Valid { get { return !intParameterInput_Drag_Torque_Comfort_Mode.Have_NoValue(); } }
        public bool Parameter_Braking_Tourque_Comfort_Mode_Valid { get { return !intParameterInput_Braking_Tourque_Comfort_Mode.Have_NoValue(); } }

        /// <summary>
        /// Rain mode validity flags complete the set of twenty drive-mode checks.
        /// </summary>
        public bool Parameter_Max_Torque_Rain_Mode_Valid { get { return !intParameterInput_Max_Torque_Rain_Mode.Have_NoValue(); } }
        public bool Parameter_Max_Current_Rain_Mode_Valid { get { return !intParameterInput_Max_Current_Rain_Mode.Have_NoValue(); } }
        public bool Parameter_Max_Speed_Rain_Mode_Valid { get { return !intParameterInput_Max_Speed_Rain_Mode.Have_NoValue(); } }
        public bool Parameter_Drag_Torque_Rain_Mode_Valid { get { return !intParameterInput_Drag_Torque_Rain_Mode.Have_NoValue(); } }
        public bool Parameter_Braking_Tourque_Rain_Mode_Valid { get { return !intParameterInput_Braking_Tourque_Rain_Mode.Have_NoValue(); } }

        /// <summary>
        /// Six BLE key slots, one for each grid row labelled ID0 to ID5. Null means the slot holds
        /// no key: GetActualParameter skips a null slot. Page_ECU_Load, Clear_BLE_Key_Parameter and
        /// a cleared cell set slots to null. A download or a validated cell edit fills them with
        /// bytes.
        /// </summary>
        public byte[] BLE_Key_ID0 { get; set; }
        public byte[] BLE_Key_ID1 { get; set; }
        public byte[] BLE_Key_ID2 { get; set; }
        public byte[] BLE_Key_ID3 { get; set; }
        public byte[] BLE_Key_ID4 { get; set; }
        public byte[] BLE_Key_ID5 { get; set; }

        /// <summary>
        /// Firmware bytes per key slot, created as two-byte arrays. A download replaces each with
        /// the bytes read at sub-id 0x10 plus the slot number, and sets it to null if that slot's
        /// read throws. The state download writes all six to its snapshot file.
        /// </summary>
        public byte[] BLE_Key_ID0_FW { get; set; } = new byte[2];
        public byte[] BLE_Key_ID1_FW { get; set; } = new byte[2];
        public byte[] BLE_Key_ID2_FW { get; set; } = new byte[2];
        public byte[] BLE_Key_ID3_FW { get; set; } = new byte[2];
        public byte[] BLE_Key_ID4_FW { get; set; } = new byte[2];
        public byte[] BLE_Key_ID5_FW { get; set; } = new byte[2];
        /// <summary>
        /// Bytes read at 0x41/0x20 and 0x41/0x21, created as six-byte and one-byte arrays. The
        /// download compares the first, as colon text, with column 1 of the listed keys to pick a
        /// row. The second is shown in column 3 of that row.
        /// </summary>
        public byte[] BLE_Key_CCK { get; set; } = new byte[6];
        public byte[] BLE_Key_SOC { get; set; } = new byte[1];

        /// <summary>
        /// Grid row whose column 1 matched the CCK text on the last download, or -1 when none
        /// matched. The SOC step writes into this row and changes its style.
        /// </summary>
        private int rowIndex;
        /// <summary>
        /// The row whose column 1 was last made read-only because it matched. The next different
        /// match unlocks it. It is set to -1 whenever the grid is rebuilt, because the rows it
        /// pointed at are gone.
        /// </summary>
        private int oldrowIndex;
        /// <summary>
        /// Cell text captured in CellBeginEdit. BLEKeyView_CellValueChanged writes it back when an
        /// edited key fails the length or CompareInput check.
        /// </summary>
        private string oldstr = string.Empty;
        #endregion

        #region Page

        #region Konstruktor
        /// <summary>
        /// Creates the controls and marks every parameter as having no value. No entry is valid,
        /// saved or logged until Set_Parameter, a download or another writer fills it.
        /// </summary>
        public Page_ECU()
        {
            // InitializeComponent must run first, because the Set_NoValue calls below use the
            // controls it creates.
            InitializeComponent ();

            // The six lists, four numeric inputs and the feedback byte on the general tab are
            // cleared here, so their designer defaults such as item number -1 or value 0 never
            // count as read values.
            parameterList_ecu_a_Key.Set_NoValue ();
            parameterList_def_drive_mode.Set_NoValue ();
            parameterList_lenkerschloss.Set_NoValue ();
            parameterList_ecu_a_key_buttons.Set_NoValue ();
            parameterList_ecu_a_autopower_off.Set_NoValue ();
            parameterList_cuobd_abs_built_in.Set_NoValue ();
            intParameterInput_ecu_a_max_speed.Set_NoValue ();
            intParameterInput_ecu_a_max_power.Set_NoValue ();
            intParameterInput_ecu_a_wheel_size.Set_NoValue ();
            intParameterInput_ecu_a_mileage.Set_NoValue ();
            digital4Input_on_off_feedback.Set_NoValue ();

            // The ECO mode inputs are cleared whatever starting _Value the designer gave them,
            // such as 50 for speed or 10 for current.
            intParameterInput_Max_Torque_ECO_Mode.Set_NoValue ();
            intParameterInput_Max_Current_ECO_Mode.Set_NoValue ();
            intParameterInput_Max_Speed_ECO_Mode.Set_NoValue ();
            intParameterInput_Drag_Torque_ECO_Mode.Set_NoValue ();
            intParameterInput_Braking_Tourque_ECO_Mode.Set_NoValue ();

            intParameterInput_Max_Torque_Sport_Mode.Set_NoValue ();
            intParameterInput_Max_Current_Sport_Mode.Set_NoValue ();
            intParameterInput_Max_Speed_Sport_Mode.Set_NoValue ();
            intParameterInput_Drag_Torque_Sport_Mode.Set_NoValue ();
            intParameterInput_Braking_Tourque_Sport_Mode.Set_NoValue ();


            // Comfort mode inputs get the same treatment.
            intParameterInput_Max_Torque_Comfort_Mode.Set_NoValue();
            intParameterInput_Max_Current_Comfort_Mode.Set_NoValue();
            intParameterInput_Max_Speed_Comfort_Mode.Set_NoValue();
            intParameterInput_Drag_Torque_Comfort_Mode.Set_NoValue();
            intParameterInput_Braking_Tourque_Comfort_Mode.Set_NoValue();

            // Rain mode inputs are cleared too, including the drag torque the designer started at
            // 50.
            intParameterInput_Max_Torque_Rain_Mode.Set_NoValue();
            intParameterInput_Max_Current_Rain_Mode.Set_NoValue();
            intParameterInput_Max_Speed_Rain_Mode.Set_NoValue();
            intParameterInput_Drag_Torque_Rain_Mode.Set_NoValue();
            intParameterInput_Braking_Tourque_Rain_Mode.Set_NoValue();

        }
        #endregion

        /// <summary>
        /// On load, the grid gets its six labelled rows and every key slot is set to null. The BLE
        /// entries of GetActualParameter stay empty until a download or a cell edit sets a slot.
        /// </summary>
        private void Page_ECU_Load(object sender, EventArgs e)
        {
            // This must run before anything uses row indexes 0 to 5. It creates six rows when
            // fewer exist.
            Init_DataGrid_Layout();
            // Only the six ID slots are reset here. The FW, CCK and SOC arrays keep the
            // preallocated values from their initialisers.
            BLE_Key_ID0 = null;
            BLE_Key_ID1 = null;
            BLE_Key_ID2 = null;
            BLE_Key_ID3 = null;
            BLE_Key_ID4 = null;
            BLE_Key_ID5 = null;
        }
        #endregion



        #region OverrideFunctions
        /// <summary>
        /// Applies a global layout state to this page. The upload, download and state-download
        /// buttons are switched on only by Interface_Initialised. The unknown, busy, login,
        /// initialised, update, trace and state-watching states switch them off. The erase, upload,
        /// load, enter, culture and engine states fall into a case that changes nothing, and any
        /// state without a case is ignored.
        /// </summary>
        public void Layout_Changed(Gui.LayoutState state)
        {
            // The state may arrive from a worker thread. Invoke runs the same method synchronously
            // on the UI thread before any control is touched.
            if (InvokeRequired)
            {
                Invoke(new Action<Gui.LayoutState>(Layout_Changed), new object[] { state });
            }
            else
            {
                // Several cases set the same three buttons the same way but are kept separate, so
                // each state can be changed on its own.
                switch (state)
                {
                    case Gui.LayoutState.Unknown:
                    case Gui.LayoutState.Device_Busy:
                    case Gui.LayoutState.UserLoggedIn:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        // Only UserLoggedIn also clears the data. Every control returns to the
                        // no-value state and the BLE keys are cleared, so values shown before the
                        // login are no longer valid and drop out of GetActualParameter and the
                        // save file.
                        if (state==Gui.LayoutState.UserLoggedIn)
                        {
                            parameterList_ecu_a_Key.Set_NoValue();
                            parameterList_def_drive_mode.Set_NoValue();
                            parameterList_lenkerschloss.Set_NoValue();
                            parameterList_ecu_a_key_buttons.Set_NoValue();
                            parameterList_ecu_a_autopower_off.Set_NoValue();
                            parameterList_cuobd_abs_built_in.Set_NoValue();
                            intParameterInput_ecu_a_max_speed.Set_NoValue();
                            intParameterInput_ecu_a_max_power.Set_NoValue();
                            intParameterInput_ecu_a_wheel_size.Set_NoValue();
                            intParameterInput_ecu_a_mileage.Set_NoValue();
                            digital4Input_on_off_feedback.Set_NoValue();

                            intParameterInput_Max_Torque_ECO_Mode.Set_NoValue();
                            intParameterInput_Max_Current_ECO_Mode.Set_NoValue();
                            intParameterInput_Max_Speed_ECO_Mode.Set_NoValue();
                            intParameterInput_Drag_Torque_ECO_Mode.Set_NoValue();
                            intParameterInput_Braking_Tourque_ECO_Mode.Set_NoValue();

                            intParameterInput_Max_Torque_Sport_Mode.Set_NoValue();
                            intParameterInput_Max_Current_Sport_Mode.Set_NoValue();
                            intParameterInput_Max_Speed_Sport_Mode.Set_NoValue();
                            intParameterInput_Drag_Torque_Sport_Mode.Set_NoValue();
                            intParameterInput_Braking_Tourque_Sport_Mode.Set_NoValue();

                            intParameterInput_Max_Torque_Comfort_Mode.Set_NoValue();
                            intParameterInput_Max_Current_Comfort_Mode.Set_NoValue();
                            intParameterInput_Max_Speed_Comfort_Mode.Set_NoValue();
                            intParameterInput_Drag_Torque_Comfort_Mode.Set_NoValue();
                            intParameterInput_Braking_Tourque_Comfort_Mode.Set_NoValue();

                            intParameterInput_Max_Torque_Rain_Mode.Set_NoValue();
                            intParameterInput_Max_Current_Rain_Mode.Set_NoValue();
                            intParameterInput_Max_Speed_Rain_Mode.Set_NoValue();
                            intParameterInput_Drag_Torque_Rain_Mode.Set_NoValue();
                            intParameterInput_Braking_Tourque_Rain_Mode.Set_NoValue();

                            // Empties columns 1 to 3 of the six rows, restores the regular font
                            // and sets all six ID slots to null.
                            Clear_BLE_Key_Parameter();

                            // Whether the grid can be edited follows the new user's execute right
                            // for BLEKeyView. The same right decides whether GetActualParameter
                            // includes any BLE key entry.
                            BLEKeyView.Enabled = Manager.Have_Execute_Right(nameof(Page_ECU), nameof(BLEKeyView));
                        }
                       // Unknown and Device_Busy only reach the button lines above. They leave the
                       // parameter values as they are.
                       break;
                    // Initialised disables the buttons. Only Interface_Initialised enables them
                    // again.
                    case Gui.LayoutState.Initialised:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        break;

                    // The single state that enables the three transfer buttons.
                    case Gui.LayoutState.Interface_Initialised:
                        button_upload_ecu_parameter.Enabled = true;
                        button_download_ecu_parameter.Enabled = true;
                        button_ecu_state_download_ecu_a.Enabled = true;
                        break;

                    // Speedometer updates disable the buttons, so no ECU transfer can start from
                    // this page in that state.
                    case Gui.LayoutState.Speedometer_Updates:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        break;

                    // Speedometer version requests disable the buttons as well.
                    case Gui.LayoutState.Speedometer_Version_Request:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        break;

                    // ECU_A_Updates is the state this page itself sets around its downloads and
                    // uploads. The buttons stay off until it changes again.
                    case Gui.LayoutState.ECU_A_Updates:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        break;

                    // ECU B updates disable the buttons like the other device updates.
                    case Gui.LayoutState.ECU_B_Updates:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        break;

                    // Updates of the Tel_Mod device disable the buttons.
                    case Gui.LayoutState.Tel_Mod_Updates:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        break;

                    // Battery pack updates disable the buttons.
                    case Gui.LayoutState.Accu_Updates:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        break;

                    // Learn_Engine disables the buttons.
                    case Gui.LayoutState.Learn_Engine:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        break;

                    // These states leave the buttons as they were set by the previous state.
                    case Gui.LayoutState.Device_Erases:
                    case Gui.LayoutState.Device_Uploades:
                    case Gui.LayoutState.Device_Enter:
                    case Gui.LayoutState.Device_Write_SW_Vers_To_Speedometer:
                    case Gui.LayoutState.Speedometer_Loads_File:
                    case Gui.LayoutState.ECU_A_Loads_File:
                    case Gui.LayoutState.ECU_B_Loads_File:
                    case Gui.LayoutState.Tel_Mod_Loads_File:
                    // A culture change falls into the same case and does not touch the buttons or
                    // the values.
                    case Gui.LayoutState.UICultureChanged:
                    case Gui.LayoutState.Engine_Updates:
                    case Gui.LayoutState.Engine_Loads_File:
                    case Gui.LayoutState.Engine_Parameter_Change:
                        break;

                    // CAN tracing, paused or running, and scooter state watching disable the
                    // buttons.
                    case Gui.LayoutState.CAN_Trace_Run:
                    case Gui.LayoutState.CAN_Trace_Pause:
                    case Gui.LayoutState.Scooter_State_Watching:
                        button_upload_ecu_parameter.Enabled = false;
                        button_download_ecu_parameter.Enabled = false;
                        button_ecu_state_download_ecu_a.Enabled = false;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Makes sure the grid has six rows labelled ID0 to ID5 in column 0. The edit handlers use
        /// these labels to pick the key slot. With fewer than six rows, for example after a
        /// download listed only the keys it found, all rows are removed and six empty ones created,
        /// so any key text is lost. With six rows, the contents stay and only the colours and
        /// labels are applied again.
        /// </summary>
        public void Init_DataGrid_Layout()
        {
            // Marshalled to the UI thread like Layout_Changed, because the grid can only be
            // changed there.
            if (InvokeRequired)
            {
                Invoke(new Action(Init_DataGrid_Layout));
            }
            else
            {
                // D is a short alias for BLEKeyView. The label lines below use the field directly;
                // both refer to the same grid.
                DataGridView D = BLEKeyView;

                // Rows.Clear before setting RowCount makes sure the six rows are new empty rows,
                // not a mix with old ones.
                if (D.RowCount < 6)
                {
                    D.Rows.Clear();
                    D.RowCount = 6;
                }

                // Column 1 is white and the others grey, which matches the designer, where column
                // 1 is the only column not marked read-only.
                D.Columns[0].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                D.Columns[1].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                D.Columns[2].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                D.Columns[3].DefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                // Labels are written to fixed indexes 0 to 5, so after a rebuild row n is labelled
                // IDn and maps to BLE_Key_IDn.
                BLEKeyView.Rows[0].Cells[0].Value = "ID0";
                BLEKeyView.Rows[1].Cells[0].Value = "ID1";
                BLEKeyView.Rows[2].Cells[0].Value = "ID2";
                BLEKeyView.Rows[3].Cells[0].Value = "ID3";
                BLEKeyView.Rows[4].Cells[0].Value = "ID4";
                BLEKeyView.Rows[5].Cells[0].Value = "ID5";
            }
        }

        #region Load&Save

        /// <summary>
        /// Settings including values aren't transmitted
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void Set_Parameter(string name, object value)
        {
            // Applies one named value to its control. The names are the ones GetActualParameter
            // and the save buttons write. An EmptyParam value puts the control into the no-value
            // state, and a name that matches no case is ignored. Any conversion error is caught
            // below, reported, and turned into an EmptyParam call for the same name.
            try
            {
                // Marshalled to the UI thread. The marshalled call has its own try, so a failure
                // there is reported on the UI thread.
                if (InvokeRequired)
                {
                    Invoke(new Action<string, object>(Set_Parameter), new object[] { name, value });
                }
                else
                {
                    // Names are compared exactly and with case, so "key" or "Max_speed" match
                    // nothing and change nothing.
                    switch (name)
                    {
                        // Convert.ToInt16 accepts boxed numbers and numeric strings alike.
                        // Non-numeric text throws FormatException, and values outside -32768 to
                        // 32767 throw OverflowException. Both end in the catch.
                        case "Key":
                            if (value is UserAction.Config.EmptyParam) parameterList_ecu_a_Key.Set_NoValue();
                            else parameterList_ecu_a_Key._Item_Number = Convert.ToInt16(value);
                            break;
                        // The default drive mode list holds five items. Index 0 stands for the
                        // stored value 255, and indexes 1 to 4 for the values 0 to 3.
                        case "Default_Drive_Mode":
                            if (value is UserAction.Config.EmptyParam) parameterList_def_drive_mode.Set_NoValue();
                            else
                            {
                                // The value 255 selects item 0, and any other value v selects item
                                // v+1: 0 selects item 1, 3 selects item 4. GetActualParameter and
                                // both save paths apply the reverse mapping.
                                if (Convert.ToInt16(value) == 255) parameterList_def_drive_mode._Item_Number = 0;
                                else parameterList_def_drive_mode._Item_Number = Convert.ToInt16(value) + 1;
                            }
                            break;
                        // The name contains the German ß and must match exactly the key that
                        // GetActualParameter and the save button write.
                        case "Lenkerschloß":
                            if (value is UserAction.Config.EmptyParam) parameterList_lenkerschloss.Set_NoValue();
                            else parameterList_lenkerschloss._Item_Number = Convert.ToInt32(value);
                            break;
                        // Key_Buttons, Autopower_Off and the ABS flag store the value as the list
                        // item number without any shift, converted with Convert.ToInt32.
                        case "Key_Buttons":
                            if (value is UserAction.Config.EmptyParam) parameterList_ecu_a_key_buttons.Set_NoValue();
                            else parameterList_ecu_a_key_buttons._Item_Number = Convert.ToInt32(value);
                            break;
                        case "Autopower_Off":
                            if (value is UserAction.Config.EmptyParam) parameterList_ecu_a_autopower_off.Set_NoValue();
                            else parameterList_ecu_a_autopower_off._Item_Number = Convert.ToInt32(value);
                            break;
                        case "CUOBD_ABS_Built_In":
                            if (value is UserAction.Config.EmptyParam) parameterList_cuobd_abs_built_in.Set_NoValue();
                            else parameterList_cuobd_abs_built_in._Item_Number = Convert.ToInt32(value);
                            break;
                        // Max speed is the one entry parsed with float.TryParse on the value's
                        // text, so a fractional value such as 25.5 is kept. Parsing uses the
                        // current culture's decimal separator. Text that does not parse clears the
                        // control instead of throwing.
                        case "Max_Speed":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_ecu_a_max_speed.Set_NoValue();
                            else 
                            {
                                // TryParse returns false for null text but value itself is not
                                // checked here. A null value fails earlier at value.ToString and
                                // goes to the catch.
                                if (float.TryParse(value.ToString(), out float res) == true)
                                {
                                    intParameterInput_ecu_a_max_speed._Value = res;
                                }
                                else intParameterInput_ecu_a_max_speed.Set_NoValue();
                            }
                            break;
                        // Wheel size and max power go through Convert.ToInt16. A fractional value
                        // is rounded to the nearest integer, with halves going to the even number
                        // (2.5 becomes 2, 3.5 becomes 4), and a value above 32767 throws.
                        case "Wheel_Size":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_ecu_a_wheel_size.Set_NoValue();
                            else intParameterInput_ecu_a_wheel_size._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Power":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_ecu_a_max_power.Set_NoValue();
                            else intParameterInput_ecu_a_max_power._Value = Convert.ToInt16(value);
                            break;
                        // Mileage uses Convert.ToUInt32. Negative values throw, and values up to
                        // 4294967295 are accepted before being stored as a float.
                        case "Mileage":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_ecu_a_mileage.Set_NoValue();
                            else intParameterInput_ecu_a_mileage._Value = Convert.ToUInt32(value);
                            break;
                        // On/off feedback must fit a byte, 0 to 255, or Convert.ToByte throws and
                        // the control is cleared through the catch.
                        case "On_Off_Feedback":
                            if (value is UserAction.Config.EmptyParam) digital4Input_on_off_feedback.Set_NoValue();
                            else digital4Input_on_off_feedback._Value = Convert.ToByte(value);
                            break;
                        // Every drive-mode value is converted with Convert.ToInt16 and stored as a
                        // float. A value written by GetActualParameter as a float therefore comes
                        // back rounded to a whole number.
                        case "Max_Torque_ECO_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Torque_ECO_Mode.Set_NoValue();
                            else intParameterInput_Max_Torque_ECO_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Current_ECO_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Current_ECO_Mode.Set_NoValue();
                            else intParameterInput_Max_Current_ECO_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Speed_ECO_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Speed_ECO_Mode.Set_NoValue();
                            else intParameterInput_Max_Speed_ECO_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Drag_Torque_ECO_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Drag_Torque_ECO_Mode.Set_NoValue();
                            else intParameterInput_Drag_Torque_ECO_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Braking_Tourque_ECO_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Braking_Tourque_ECO_Mode.Set_NoValue();
                            else intParameterInput_Braking_Tourque_ECO_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Torque_Sport_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Torque_Sport_Mode.Set_NoValue();
                            else intParameterInput_Max_Torque_Sport_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Current_Sport_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Current_Sport_Mode.Set_NoValue();
                            else intParameterInput_Max_Current_Sport_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Speed_Sport_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Speed_Sport_Mode.Set_NoValue();
                            else intParameterInput_Max_Speed_Sport_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Drag_Torque_Sport_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Drag_Torque_Sport_Mode.Set_NoValue();
                            else intParameterInput_Drag_Torque_Sport_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Braking_Tourque_Sport_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Braking_Tourque_Sport_Mode.Set_NoValue();
                            else intParameterInput_Braking_Tourque_Sport_Mode._Value = Convert.ToInt16(value);
                            break;

                        // Comfort mode cases repeat the ECO pattern with their own controls.
                        case "Max_Torque_Comfort_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Torque_Comfort_Mode.Set_NoValue();
                            else intParameterInput_Max_Torque_Comfort_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Current_Comfort_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Current_Comfort_Mode.Set_NoValue();
                            else intParameterInput_Max_Current_Comfort_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Speed_Comfort_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Speed_Comfort_Mode.Set_NoValue();
                            else intParameterInput_Max_Speed_Comfort_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Drag_Torque_Comfort_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Drag_Torque_Comfort_Mode.Set_NoValue();
                            else intParameterInput_Drag_Torque_Comfort_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Braking_Tourque_Comfort_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Braking_Tourque_Comfort_Mode.Set_NoValue();
                            else intParameterInput_Braking_Tourque_Comfort_Mode._Value = Convert.ToInt16(value);
                            break;

                        // Rain mode cases complete the twenty drive-mode names.
                        case "Max_Torque_Rain_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Torque_Rain_Mode.Set_NoValue();
                            else intParameterInput_Max_Torque_Rain_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Current_Rain_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Current_Rain_Mode.Set_NoValue();
                            else intParameterInput_Max_Current_Rain_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Max_Speed_Rain_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Max_Speed_Rain_Mode.Set_NoValue();
                            else intParameterInput_Max_Speed_Rain_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Drag_Torque_Rain_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Drag_Torque_Rain_Mode.Set_NoValue();
                            else intParameterInput_Drag_Torque_Rain_Mode._Value = Convert.ToInt16(value);
                            break;
                        case "Braking_Tourque_Rain_Mode":
                            if (value is UserAction.Config.EmptyParam) intParameterInput_Braking_Tourque_Rain_Mode.Set_NoValue();
                            else intParameterInput_Braking_Tourque_Rain_Mode._Value = Convert.ToInt16(value);
                            break;

                    }
                }
            }
            catch (Exception e)
            {
                // The error message names the parameter and the exception text.
                Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Error_reading_parameter_0_1"), name, e.Message));
                // Calling again with EmptyParam takes the Set_NoValue branch of the same case, so
                // the recursion stops after one step. A name with no case does nothing on the
                // second call either.
                Set_Parameter(name, new UserAction.Config.EmptyParam());
            }
        }


        /// <summary>
        /// Builds the name/value map of everything currently set on the page. The upload handler
        /// uses it for its access log entries. An entry is added only when its control holds a
        /// value and Manager grants the execute right for that control; a missing right drops the
        /// entry without a message. List numbers, wheel size, max power and mileage are boxed as
        /// ints, max speed and the drive-mode values as floats, and feedback as a byte.
        /// </summary>
        public Dictionary<string, object> GetActualParameter()
        {
            // The dictionary is new on each call, so the caller owns it and later edits on the
            // page do not change it.
            Dictionary<string, object> act_konfig = new Dictionary<string, object>();

            // Validity is tested before the right, and the && stops at the first false, so Manager
            // is asked only about controls that hold a value.
            if (Parameter_Key_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_ecu_a_Key))) act_konfig.Add("Key", parameterList_ecu_a_Key._Item_Number);
            if (Parameter_Def_Drive_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_def_drive_mode)))
            {
                // Reverses Set_Parameter's mapping. Item 0 becomes 255 and item n becomes n-1, so
                // item 3 is stored as 2. The item number is cast to byte before the test, so the
                // value added is always a byte.
                byte value = (byte)parameterList_def_drive_mode._Item_Number;
                if (value == 0) value = 255;
                else value--;

                act_konfig.Add("Default_Drive_Mode", value);
            }
            // The steering-lock list is stored under the ß name without any shift.
            if (Parameter_Lenkerschloss_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_lenkerschloss))) act_konfig.Add("Lenkerschloß", parameterList_lenkerschloss._Item_Number);

            // These three item numbers are cast to int so the map holds plain ints for them.
            if (Parameter_Key_Buttons_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_ecu_a_key_buttons))) act_konfig.Add("Key_Buttons", (int)parameterList_ecu_a_key_buttons._Item_Number);
            if (Parameter_Autopower_Off_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_ecu_a_autopower_off))) act_konfig.Add("Autopower_Off", (int)parameterList_ecu_a_autopower_off._Item_Number);
            if (Parameter_CUOBD_ABS_Built_In_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_cuobd_abs_built_in))) act_konfig.Add ("CUOBD_ABS_Built_In", (int)parameterList_cuobd_abs_built_in._Item_Number); 

            // Max speed is the only general numeric value kept as a float, which keeps its tenths,
            // for example 25.5.
            if (Parameter_Max_Speed_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_ecu_a_max_speed))) act_konfig.Add("Max_Speed", intParameterInput_ecu_a_max_speed._Value);
            // Wheel size, max power and mileage are cast to int, dropping any fraction: 24.9
            // becomes 24.
            if (Parameter_Wheel_Size_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_ecu_a_wheel_size))) act_konfig.Add("Wheel_Size", (int)intParameterInput_ecu_a_wheel_size._Value);
            if (Parameter_Max_Power_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_ecu_a_max_power))) act_konfig.Add("Max_Power", (int)intParameterInput_ecu_a_max_power._Value);
            if (Parameter_Mileage_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_ecu_a_mileage))) act_konfig.Add("Mileage", (int)intParameterInput_ecu_a_mileage._Value);
            // Feedback is added as the byte the control holds.
            if (Parameter_On_Off_Feedback_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(digital4Input_on_off_feedback))) act_konfig.Add("On_Off_Feedback", digital4Input_on_off_feedback._Value);

            // Drive-mode values are added as floats here, while the save button casts the same
            // values to int.
            if (Parameter_Max_Torque_ECO_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Torque_ECO_Mode))) act_konfig.Add("Max_Torque_ECO_Mode", intParameterInput_Max_Torque_ECO_Mode._Value);
            if (Parameter_Max_Current_ECO_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Current_ECO_Mode))) act_konfig.Add("Max_Current_ECO_Mode", intParameterInput_Max_Current_ECO_Mode._Value);
            if (Parameter_Max_Speed_ECO_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Speed_ECO_Mode))) act_konfig.Add("Max_Speed_ECO_Mode", intParameterInput_Max_Speed_ECO_Mode._Value);
            if (Parameter_Drag_Torque_ECO_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Drag_Torque_ECO_Mode))) act_konfig.Add("Drag_Torque_ECO_Mode", intParameterInput_Drag_Torque_ECO_Mode._Value);
            if (Parameter_Braking_Tourque_ECO_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Braking_Tourque_ECO_Mode))) act_konfig.Add("Braking_Tourque_ECO_Mode", intParameterInput_Braking_Tourque_ECO_Mode._Value);

            if (Parameter_Max_Torque_Sport_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Torque_Sport_Mode))) act_konfig.Add("Max_Torque_Sport_Mode", intParameterInput_Max_Torque_Sport_Mode._Value);
            if (Parameter_Max_Current_Sport_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Current_Sport_Mode))) act_konfig.Add("Max_Current_Sport_Mode", intParameterInput_Max_Current_Sport_Mode._Value);
            if (Parameter_Max_Speed_Sport_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Speed_Sport_Mode))) act_konfig.Add("Max_Speed_Sport_Mode", intParameterInput_Max_Speed_Sport_Mode._Value);
            if (Parameter_Drag_Torque_Sport_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Drag_Torque_Sport_Mode))) act_konfig.Add("Drag_Torque_Sport_Mode", intParameterInput_Drag_Torque_Sport_Mode._Value);
            if (Parameter_Braking_Tourque_Sport_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Braking_Tourque_Sport_Mode))) act_konfig.Add("Braking_Tourque_Sport_Mode", intParameterInput_Braking_Tourque_Sport_Mode._Value);

            if (Parameter_Max_Torque_Comfort_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Torque_Comfort_Mode))) act_konfig.Add("Max_Torque_Comfort_Mode", intParameterInput_Max_Torque_Comfort_Mode._Value);
            if (Parameter_Max_Current_Comfort_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Current_Comfort_Mode))) act_konfig.Add("Max_Current_Comfort_Mode", intParameterInput_Max_Current_Comfort_Mode._Value);
            if (Parameter_Max_Speed_Comfort_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Speed_Comfort_Mode))) act_konfig.Add("Max_Speed_Comfort_Mode", intParameterInput_Max_Speed_Comfort_Mode._Value);
            if (Parameter_Drag_Torque_Comfort_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Drag_Torque_Comfort_Mode))) act_konfig.Add("Drag_Torque_Comfort_Mode", intParameterInput_Drag_Torque_Comfort_Mode._Value);
            if (Parameter_Braking_Tourque_Comfort_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Braking_Tourque_Comfort_Mode))) act_konfig.Add("Braking_Tourque_Comfort_Mode", intParameterInput_Braking_Tourque_Comfort_Mode._Value);

            if (Parameter_Max_Torque_Rain_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Torque_Rain_Mode))) act_konfig.Add("Max_Torque_Rain_Mode", intParameterInput_Max_Torque_Rain_Mode._Value);
            if (Parameter_Max_Current_Rain_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Current_Rain_Mode))) act_konfig.Add("Max_Current_Rain_Mode", intParameterInput_Max_Current_Rain_Mode._Value);
            if (Parameter_Max_Speed_Rain_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Speed_Rain_Mode))) act_konfig.Add("Max_Speed_Rain_Mode", intParameterInput_Max_Speed_Rain_Mode._Value);
            if (Parameter_Drag_Torque_Rain_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Drag_Torque_Rain_Mode))) act_konfig.Add("Drag_Torque_Rain_Mode", intParameterInput_Drag_Torque_Rain_Mode._Value);
            if (Parameter_Braking_Tourque_Rain_Mode_Valid == true
                && Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Braking_Tourque_Rain_Mode))) act_konfig.Add("Braking_Tourque_Rain_Mode", intParameterInput_Braking_Tourque_Rain_Mode._Value);

            // The BLE slots need one right, the one for BLEKeyView, for all six. Each non-null
            // slot becomes colon-separated hex text, and null slots are left out.
            if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(BLEKeyView)))
            {
                // A slot that a download or edit set to bytes is included; a slot that is null,
                // after load, clear or a failed read, is left out.
                if (BLE_Key_ID0 != null)
                {
                    string v = HexConverter.BytesToText(BLE_Key_ID0, ":");
                    // Drops the separator after the final byte of the BytesToText output. Six bytes
                    // give 18 characters, and 17 are kept; a slot read as empty gives empty text.
                    act_konfig.Add("BLE_Key_ID0", string.Format("{0}", v.TrimEnd(':')));
                }
                // Slots 1 to 5 repeat the ID0 pattern under their own keys.
                if (BLE_Key_ID1 != null)
                {
                    string v = HexConverter.BytesToText(BLE_Key_ID1, ":");
                    act_konfig.Add("BLE_Key_ID1", string.Format("{0}", v.TrimEnd(':')));
                }
                if (BLE_Key_ID2 != null)
                {
                    string v = HexConverter.BytesToText(BLE_Key_ID2, ":");
                    act_konfig.Add("BLE_Key_ID2", string.Format("{0}", v.TrimEnd(':')));
                }
                if (BLE_Key_ID3 != null)
                {
                    string v = HexConverter.BytesToText(BLE_Key_ID3, ":");
                    act_konfig.Add("BLE_Key_ID3", string.Format("{0}", v.TrimEnd(':')));
                }
                if (BLE_Key_ID4 != null)
                {
                    string v = HexConverter.BytesToText(BLE_Key_ID4, ":");
                    act_konfig.Add("BLE_Key_ID4", string.Format("{0}", v.TrimEnd(':')));
                }
                if (BLE_Key_ID5 != null)
                {
                    string v = HexConverter.BytesToText(BLE_Key_ID5, ":");
                    act_konfig.Add("BLE_Key_ID5", string.Format("{0}", v.TrimEnd(':')));
                }
            }
            return act_konfig;
        }

        /// <summary>
        /// Empties columns 1 to 3 of rows 0 to 5, restores the regular font on each row and sets
        /// all six ID slots to null. Column 0 labels stay, so the edit handlers can still map rows
        /// to slots.
        /// </summary>
        public void Clear_BLE_Key_Parameter()
        {
            // Rows past the grid's current count are skipped. This happens after a download that
            // listed fewer than six keys.
            void Clear_Row(int rowIndex)
            {
                if (BLEKeyView != null && BLEKeyView.Rows.Count > rowIndex)
                {
                    BLEKeyView.Rows[rowIndex].Cells[1].Value = "";
                    BLEKeyView.Rows[rowIndex].Cells[2].Value = "";
                    BLEKeyView.Rows[rowIndex].Cells[3].Value = "";
                    // A new style replaces the row's DefaultCellStyle, which removes the italic
                    // font the SOC step puts on the matched row.
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Font = new System.Drawing.Font(BLEKeyView.Font, System.Drawing.FontStyle.Regular);
                    BLEKeyView.Rows[rowIndex].DefaultCellStyle = style;
                }
            }

            // The six calls cover the fixed row indexes used by Init_DataGrid_Layout.
            Clear_Row(0);
            Clear_Row(1);
            Clear_Row(2);
            Clear_Row(3);
            Clear_Row(4);
            Clear_Row(5);

            // Only the ID slots are cleared. The FW, CCK and SOC arrays keep their last values.
            BLE_Key_ID0 = null;
            BLE_Key_ID1 = null;
            BLE_Key_ID2 = null;
            BLE_Key_ID3 = null;
            BLE_Key_ID4 = null;
            BLE_Key_ID5 = null;
        }
        /// <summary>
        /// Lets the user pick a .json file and passes its path to
        /// UserAction.Config.Parameter.Load_ECU_A_Config_File. An info box appears only when that
        /// call returns true. Cancelling the dialog leaves FileName empty, so nothing is loaded.
        /// </summary>
        private void button_load_ecu_parameter_Click(object sender, EventArgs e)
        {
            // The dialog's result is not checked. The empty-name test below is what tells a cancel
            // from a chosen file.
            OpenFileDialog load_kunf = new OpenFileDialog();
            load_kunf.Filter = string.Format("(.json)|*.json");
            load_kunf.ShowDialog();
            // The FileName test is the only guard before loading.
            if (load_kunf.FileName != string.Empty)
            {
                // The page's controls are not touched here directly. Any values in the file reach
                // them through code outside this method.
                if (UserAction.Config.Parameter.Load_ECU_A_Config_File(load_kunf.FileName) == true)
                {
                    Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_loaded"));
                }
            }
        }

        /// <summary>
        /// Writes the page's set parameters to a chosen JSON file. Like GetActualParameter, it
        /// skips controls without a value. Unlike it, a missing execute right is reported through
        /// the notification state for each affected name, drive-mode values are cast to int,
        /// mileage is not written, and no BLE key data is saved.
        /// </summary>
        private void button_save_ecu_parameter_Click(object sender, EventArgs e)
        {
            SaveFileDialog save_kunf = new SaveFileDialog();
            save_kunf.Filter = string.Format("(.json)|*.json");
            save_kunf.ShowDialog();
            // A cancelled dialog leaves FileName empty and nothing is written or reported.
            if (save_kunf.FileName != string.Empty)
            {
                // Keys use the Set_Parameter names, so the file uses the same names as the rest of
                // the page.
                Dictionary<string, object> konfig = new Dictionary<string, object>();
                // Each entry follows the same two-step test: skip when the control has no value,
                // otherwise add it or report the missing right by name.
                if (Parameter_Key_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_ecu_a_Key)))
                        konfig.Add("Key", parameterList_ecu_a_Key._Item_Number);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Key")); 
                }
                if (Parameter_Lenkerschloss_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_lenkerschloss)))
                        konfig.Add("Lenkerschloß", parameterList_lenkerschloss._Item_Number);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Lenkerschloß"));
                }
                if (Parameter_Def_Drive_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_def_drive_mode)))
                    {
                        // Same shift as GetActualParameter: item 0 is saved as 255, item 1 as 0
                        // and item 4 as 3.
                        byte value = (byte)parameterList_def_drive_mode._Item_Number;
                        if (value == 0) value = 255;
                        else value--;
                        konfig.Add("Default_Drive_Mode", value);
                    }
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Default_Drive_Mode"));
                }
                if (Parameter_Key_Buttons_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_ecu_a_key_buttons)))
                        konfig.Add("Key_Buttons", (int)parameterList_ecu_a_key_buttons._Item_Number);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Key_Buttons"));

                }
                if (Parameter_Autopower_Off_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(parameterList_ecu_a_autopower_off))) 
                        konfig.Add("Autopower_Off", (int)parameterList_ecu_a_autopower_off._Item_Number);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Autopower_Off"));
                }

                // The ABS list is saved as an int item number, like the other lists.
                if (Parameter_CUOBD_ABS_Built_In_Valid == true)
                {
                    if (Manager.Have_Execute_Right (nameof(Page_ECU), nameof(parameterList_cuobd_abs_built_in)))
                        konfig.Add ("CUOBD_ABS_Built_In", (int)parameterList_cuobd_abs_built_in._Item_Number);
                    else Gui.Notify.State.AddErrMessage (string.Format (Localization.Manager.GetText ("No_execute_right_for_parameter_0"), "CUOBD_ABS_Built_In"));
                }
                // Max speed stays a float, so its one decimal place is kept.
                if (Parameter_Max_Speed_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_ecu_a_max_speed)))
                        konfig.Add("Max_Speed", intParameterInput_ecu_a_max_speed._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Speed"));
                }
                // Wheel size and max power are cast to int, so 26.0 is written as 26.
                if (Parameter_Wheel_Size_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_ecu_a_wheel_size)))
                        konfig.Add("Wheel_Size", (int)intParameterInput_ecu_a_wheel_size._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Wheel_Size"));
                }
                if (Parameter_Max_Power_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_ecu_a_max_power)))
                        konfig.Add("Max_Power", (int)intParameterInput_ecu_a_max_power._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Power"));
                }
                // Feedback is written as its byte value.
                if (Parameter_On_Off_Feedback_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(digital4Input_on_off_feedback)))
                        konfig.Add("On_Off_Feedback", digital4Input_on_off_feedback._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "On_Off_Feedback"));
                }

                // Each drive-mode value is cast to int before saving, truncating toward zero, so
                // 99.7 would be written as 99.
                if (Parameter_Max_Torque_ECO_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Torque_ECO_Mode)))
                        konfig.Add("Max_Torque_ECO_Mode", (int)intParameterInput_Max_Torque_ECO_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Torque_ECO_Mode"));
                }
                if (Parameter_Max_Current_ECO_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Current_ECO_Mode)))
                        konfig.Add("Max_Current_ECO_Mode", (int)intParameterInput_Max_Current_ECO_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Current_ECO_Mode"));
                }
                if (Parameter_Max_Speed_ECO_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Speed_ECO_Mode)))
                        konfig.Add("Max_Speed_ECO_Mode", (int)intParameterInput_Max_Speed_ECO_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Speed_ECO_Mode"));
                }
                if (Parameter_Drag_Torque_ECO_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Drag_Torque_ECO_Mode)))
                        konfig.Add("Drag_Torque_ECO_Mode", (int)intParameterInput_Drag_Torque_ECO_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Drag_Torque_ECO_Mode"));
                }
                if (Parameter_Braking_Tourque_ECO_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Braking_Tourque_ECO_Mode)))
                        konfig.Add("Braking_Tourque_ECO_Mode", (int)intParameterInput_Braking_Tourque_ECO_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Braking_Tourque_ECO_Mode"));
                }

                // Sport mode entries follow the same rule.
                if (Parameter_Max_Torque_Sport_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Torque_Sport_Mode)))
                        konfig.Add("Max_Torque_Sport_Mode", (int)intParameterInput_Max_Torque_Sport_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Torque_Sport_Mode"));
                }
                if (Parameter_Max_Current_Sport_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Current_Sport_Mode)))
                        konfig.Add("Max_Current_Sport_Mode", (int)intParameterInput_Max_Current_Sport_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Current_Sport_Mode"));
                }
                if (Parameter_Max_Speed_Sport_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Speed_Sport_Mode)))
                        konfig.Add("Max_Speed_Sport_Mode", (int)intParameterInput_Max_Speed_Sport_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Speed_Sport_Mode"));
                }
                if (Parameter_Drag_Torque_Sport_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Drag_Torque_Sport_Mode)))
                        konfig.Add("Drag_Torque_Sport_Mode", (int)intParameterInput_Drag_Torque_Sport_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Drag_Torque_Sport_Mode"));
                }
                if (Parameter_Braking_Tourque_Sport_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Braking_Tourque_Sport_Mode)))
                        konfig.Add("Braking_Tourque_Sport_Mode", (int)intParameterInput_Braking_Tourque_Sport_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Braking_Tourque_Sport_Mode"));
                }

                // Comfort mode entries follow the same rule.
                if (Parameter_Max_Torque_Comfort_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Torque_Comfort_Mode)))
                        konfig.Add("Max_Torque_Comfort_Mode", (int)intParameterInput_Max_Torque_Comfort_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Torque_Comfort_Mode"));
                }
                if (Parameter_Max_Current_Comfort_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Current_Comfort_Mode)))
                        konfig.Add("Max_Current_Comfort_Mode", (int)intParameterInput_Max_Current_Comfort_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Current_Comfort_Mode"));
                }
                if (Parameter_Max_Speed_Comfort_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Speed_Comfort_Mode)))
                        konfig.Add("Max_Speed_Comfort_Mode", (int)intParameterInput_Max_Speed_Comfort_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Speed_Comfort_Mode"));
                }
                if (Parameter_Drag_Torque_Comfort_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Drag_Torque_Comfort_Mode)))
                        konfig.Add("Drag_Torque_Comfort_Mode", (int)intParameterInput_Drag_Torque_Comfort_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Drag_Torque_Comfort_Mode"));
                }
                if (Parameter_Braking_Tourque_Comfort_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Braking_Tourque_Comfort_Mode)))
                        konfig.Add("Braking_Tourque_Comfort_Mode", (int)intParameterInput_Braking_Tourque_Comfort_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Braking_Tourque_Comfort_Mode"));
                }

                // Rain mode entries complete the file.
                if (Parameter_Max_Torque_Rain_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Torque_Rain_Mode)))
                        konfig.Add("Max_Torque_Rain_Mode", (int)intParameterInput_Max_Torque_Rain_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Torque_Rain_Mode"));
                }
                if (Parameter_Max_Current_Rain_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Current_Rain_Mode)))
                        konfig.Add("Max_Current_Rain_Mode", (int)intParameterInput_Max_Current_Rain_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Current_Rain_Mode"));
                }
                if (Parameter_Max_Speed_Rain_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Max_Speed_Rain_Mode)))
                        konfig.Add("Max_Speed_Rain_Mode", (int)intParameterInput_Max_Speed_Rain_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Max_Speed_Rain_Mode"));
                }
                if (Parameter_Drag_Torque_Rain_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Drag_Torque_Rain_Mode)))
                        konfig.Add("Drag_Torque_Rain_Mode", (int)intParameterInput_Drag_Torque_Rain_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Drag_Torque_Rain_Mode"));
                }
                if (Parameter_Braking_Tourque_Rain_Mode_Valid == true)
                {
                    if (Manager.Have_Execute_Right(nameof(Page_ECU), nameof(intParameterInput_Braking_Tourque_Rain_Mode)))
                        konfig.Add("Braking_Tourque_Rain_Mode", (int)intParameterInput_Braking_Tourque_Rain_Mode._Value);
                    else Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("No_execute_right_for_parameter_0"), "Braking_Tourque_Rain_Mode"));
                }

                // Json.NET serialises the dictionary as one indented JSON object whose property
                // names are the dictionary keys.
                try
                {
                    File.WriteAllText(save_kunf.FileName, JsonConvert.SerializeObject(konfig, Formatting.Indented));
                    Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_written"));
                }
                catch (Exception ex)
                {
                    // A write failure, such as a path that cannot be opened, is shown in an error
                    // box and the method ends without the info message.
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }
        }
        #endregion

        #region Download and Upload

        /// <summary>
        /// Reads all parameters and BLE keys from ECU A into the page and shows the result of each
        /// read. ECU_A_Updates is set for the whole read, and Layout_Changed treats that state as
        /// one that disables this page's transfer buttons; it is released afterwards. A null result
        /// means the user chose to stop or an exception escaped the steps, and then no dialog
        /// appears.
        /// </summary>
        async private void button_download_ecu_parameter_Click(object sender, EventArgs e)
        {
            // The CAN channel's FIFO is cleared before the first request goes out.
            CAN_Channel.Clear_FIFO();
            // The state is set before the first await, so no second transfer can be started from
            // this page while the first one is waiting.
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Updates);
            Dictionary<string, bool> results = await Download_Parameter_And_BleKeyIds_ECU_A();
            // UploadResults is shown as a modal dialog, so the release below waits until the user
            // closes it.
            if (results != null) new UploadResults { Results = results }.ShowDialog();
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
            // The status line and progress bar are reset once the dialog is closed, because the
            // read left them on its last step.
            Gui.Notify.State.AddMessage(string.Empty);
            Gui.Notify.State.SetProgress(0, 100);
        }

        /// <summary>
        /// Sends the page's parameters to ECU A, with access logging around the transfer. The VIN
        /// is refreshed first, and the action stops if that fails. A Started log entry with the
        /// current parameter map must be written before anything is sent, and a Finished entry with
        /// the cached per-parameter results follows the transfer. Device_Busy is set at the start
        /// and each return path releases it; ECU_A_Updates is set only around the upload call.
        /// </summary>
        async private void button_upload_ecu_parameter_Click(object sender, EventArgs e)
        {
            // Device_Busy disables this page's transfer buttons through Layout_Changed while the
            // VIN and log calls run.
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);
            // A false result from RefreshVIN ends the action with only Device_Busy released. No
            // message is shown here.
            if (await AccessHistory.Log.RefreshVIN() == false)
            {
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                return;
            }
            // A failed Started entry cancels the action before the FIFO is cleared or anything is
            // sent, and an error box explains why.
            if (await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.ECU_A,
                new AccessHistory.TaskInfo.Parameters { Items = GetActualParameter() },
                new AccessHistory.State.Started()) == false)
            {
                Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                return;
            }
            // The FIFO is cleared only after logging succeeds, right before the transfer.
            CAN_Channel.Clear_FIFO();
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Updates);
            // Which values are sent is decided inside Upload_ECU_A_Parameter. The returned map,
            // keyed by label, is what the results dialog shows.
            Dictionary<string, bool> results = await UserAction.Config.Parameter.Upload_ECU_A_Parameter();
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
            // The Finished entry records GetActualParameter again along with
            // AccessHistory.Catche.Parameter_Results. Its return value is not checked.
            await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.ECU_A,
                new AccessHistory.TaskInfo.Parameters { Items = GetActualParameter() },
                new AccessHistory.State.Finished { Results = AccessHistory.Catche.Parameter_Results });
            // An empty map is reported as "nothing transferred" instead of opening the results
            // dialog.
            if (results.Count > 0)
            {
                new UploadResults { Results = results }.ShowDialog();
            }
            else Gui.Notify.MsgBox.Error(Localization.Manager.GetText("No_parameter_transferred"));
            // Device_Busy is released only after the results dialog or error box has closed.
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
        }

        /// <summary>
        /// Reads the full parameter set like the download button, adds VIN and mileage reads to the
        /// results and shows them, then offers to save a full snapshot as JSON. If any entry
        /// failed, the user must agree before the save dialog opens. Any exception inside is shown
        /// in an error box. On the normal paths the layout state, status text and progress bar are
        /// reset at the end.
        /// </summary>
        async private void button_ecu_state_download_ecu_a_Click(object sender, EventArgs e)
        {
            try
            {
                // Same start as the download button: clear the FIFO, then set ECU_A_Updates.
                CAN_Channel.Clear_FIFO();
                Gui.Layout_Mgr.Current.Set(Gui.LayoutState.ECU_A_Updates);
                Dictionary<string, bool> results = await Download_Parameter_And_BleKeyIds_ECU_A();
                // Null means the user chose to stop or the read failed. The handler resets its
                // state and returns without a dialog or file.
                if (results == null)
                {
                    Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
                    Gui.Notify.State.AddMessage(string.Empty);
                    Gui.Notify.State.SetProgress(0, 100);
                    return;
                }
                // Progress is reset before the two extra reads, which the read's progress total
                // does not count.
                Gui.Notify.State.SetProgress(0, 100);
                // A non-empty VIN adds a successful entry with the VIN in its label. An empty VIN
                // adds a failed entry under the plain label.
                string vin = await Common.Read_VIN_ECU_A();
                if (vin != string.Empty) results.Add(string.Format(Localization.Manager.GetText("VIN_Number_0"), vin), true);
                else results.Add(Localization.Manager.GetText("VIN_Number"), false);
                // The mileage read counts as failed when it returns a negative number. Zero or
                // more adds a successful entry with the value.
                int milage = await ECU_A.Milage();
                if (milage >= 0) results.Add(string.Format(Localization.Manager.GetText("Milage_0"), milage), true);
                else results.Add(Localization.Manager.GetText("Milage"), false);
                if (results != null) new UploadResults { Results = results }.ShowDialog();

                //Check if parameter are not loaded
                //if one isn't loaded, ask if the upload is anyway to upload
                foreach (string key in results.Keys)
                {
                    // The scan stops at the first failed entry. Agreeing breaks out and continues
                    // to the save dialog; declining releases the state and returns.
                    if (results[key] == false)
                    {
                        if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Some_paramaters_are_not_loaded_Do_You_want_to_continue")))
                        {
                            break;
                        }
                        else
                        {
                            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
                            Gui.Notify.State.AddMessage(string.Empty);
                            Gui.Notify.State.SetProgress(0, 100);
                            return;
                        }
                    }
                }

                // Cancelling this dialog leaves FileName empty. The write is skipped and control
                // falls through to the shared reset at the end.
                SaveFileDialog save_kunf = new SaveFileDialog();
                save_kunf.Filter = string.Format("(.json)|*.json");
                save_kunf.ShowDialog();
                if (save_kunf.FileName != string.Empty)
                {
                    // Every value is taken from the page's getters and controls, so a control left
                    // in the no-value state by a failed read still contributes its current number.
                    Dictionary<string, object> konfig = new Dictionary<string, object>();

                    // Unlike the save button, every value is written without validity or rights
                    // checks, under the keys Set_Parameter reads.
                    konfig.Add("Key", Parameter_Key);
                    konfig.Add("Lenkerschloß", Parameter_Lenkerschloss);
                    // The same 255/n-1 mapping as the save button: a list at item 2 is written as
                    // 1, and item 0 as 255.
                    byte value = (byte)Parameter_Def_Drive_Mode;
                    if (value == 0) value = 255;
                    else value--;
                    konfig.Add("Default_Drive_Mode", value);
                    konfig.Add("Key_Buttons", Parameter_Key_Buttons);
                    konfig.Add("Autopower_Off", Parameter_Autopower_Off);
                    konfig.Add ("CUOBD_ABS_Built_In", Parameter_CUOBD_ABS_Built_In);
                    // Max speed keeps its float. Wheel size and max power are truncated to int.
                    konfig.Add ("Max_Speed", Parameter_Max_Speed);
                    konfig.Add ("Wheel_Size", (int)Parameter_Wheel_Size);
                    konfig.Add ("Max_Power", (int)Parameter_Max_Power);

                    // All twenty drive-mode values are cast to int, as in the save button, so the
                    // file holds whole numbers.
                    konfig.Add("Max_Torque_ECO_Mode", (int)intParameterInput_Max_Torque_ECO_Mode._Value);
                    konfig.Add("Max_Current_ECO_Mode", (int)intParameterInput_Max_Current_ECO_Mode._Value);
                    konfig.Add("Max_Speed_ECO_Mode", (int)intParameterInput_Max_Speed_ECO_Mode._Value);
                    konfig.Add("Drag_Torque_ECO_Mode", (int)intParameterInput_Drag_Torque_ECO_Mode._Value);
                    konfig.Add("Braking_Tourque_ECO_Mode", (int)intParameterInput_Braking_Tourque_ECO_Mode._Value);

                    konfig.Add("Max_Torque_Sport_Mode", (int)intParameterInput_Max_Torque_Sport_Mode._Value);
                    konfig.Add("Max_Current_Sport_Mode", (int)intParameterInput_Max_Current_Sport_Mode._Value);
                    konfig.Add("Max_Speed_Sport_Mode", (int)intParameterInput_Max_Speed_Sport_Mode._Value);
                    konfig.Add("Drag_Torque_Sport_Mode", (int)intParameterInput_Drag_Torque_Sport_Mode._Value);
                    konfig.Add("Braking_Tourque_Sport_Mode", (int)intParameterInput_Braking_Tourque_Sport_Mode._Value);

                    konfig.Add("Max_Torque_Comfort_Mode", (int)intParameterInput_Max_Torque_Comfort_Mode._Value);
                    konfig.Add("Max_Current_Comfort_Mode", (int)intParameterInput_Max_Current_Comfort_Mode._Value);
                    konfig.Add("Max_Speed_Comfort_Mode", (int)intParameterInput_Max_Speed_Comfort_Mode._Value);
                    konfig.Add("Drag_Torque_Comfort_Mode", (int)intParameterInput_Drag_Torque_Comfort_Mode._Value);
                    konfig.Add("Braking_Tourque_Comfort_Mode", (int)intParameterInput_Braking_Tourque_Comfort_Mode._Value);

                    konfig.Add("Max_Torque_Rain_Mode", (int)intParameterInput_Max_Torque_Rain_Mode._Value);
                    konfig.Add("Max_Current_Rain_Mode", (int)intParameterInput_Max_Current_Rain_Mode._Value);
                    konfig.Add("Max_Speed_Rain_Mode", (int)intParameterInput_Max_Speed_Rain_Mode._Value);
                    konfig.Add("Drag_Torque_Rain_Mode", (int)intParameterInput_Drag_Torque_Rain_Mode._Value);
                    konfig.Add("Braking_Tourque_Rain_Mode", (int)intParameterInput_Braking_Tourque_Rain_Mode._Value);
                    {
                        // Each key slot is written as colon-separated hex text with the trailing
                        // colon removed, under the BLE_Key_IDn names GetActualParameter uses.
                        string v = HexConverter.BytesToText(BLE_Key_ID0, ":");
                        konfig.Add("BLE_Key_ID0", string.Format("{0}", v.TrimEnd(':')));
                        string v1 = HexConverter.BytesToText(BLE_Key_ID1, ":");
                        konfig.Add("BLE_Key_ID1", string.Format("{0}", v1.TrimEnd(':')));
                        string v2 = HexConverter.BytesToText(BLE_Key_ID2, ":");
                        konfig.Add("BLE_Key_ID2", string.Format("{0}", v2.TrimEnd(':')));
                        string v3 = HexConverter.BytesToText(BLE_Key_ID3, ":");
                        konfig.Add("BLE_Key_ID3", string.Format("{0}", v3.TrimEnd(':')));
                        string v4 = HexConverter.BytesToText(BLE_Key_ID4, ":");
                        konfig.Add("BLE_Key_ID4", string.Format("{0}", v4.TrimEnd(':')));
                        string v5 = HexConverter.BytesToText(BLE_Key_ID5, ":");
                        konfig.Add("BLE_Key_ID5", string.Format("{0}", v5.TrimEnd(':')));

                        // Firmware bytes for each slot follow under names ending in _FW, in the
                        // same text format.
                        string v6 = HexConverter.BytesToText(BLE_Key_ID0_FW, ":");
                        konfig.Add("BLE_Key_ID0_FW", string.Format("{0}", v6.TrimEnd(':')));
                        string v7 = HexConverter.BytesToText(BLE_Key_ID1_FW, ":");
                        konfig.Add("BLE_Key_ID1_FW", string.Format("{0}", v7.TrimEnd(':')));
                        string v8 = HexConverter.BytesToText(BLE_Key_ID2_FW, ":");
                        konfig.Add("BLE_Key_ID2_FW", string.Format("{0}", v8.TrimEnd(':')));
                        string v9 = HexConverter.BytesToText(BLE_Key_ID3_FW, ":");
                        konfig.Add("BLE_Key_ID3_FW", string.Format("{0}", v9.TrimEnd(':')));
                        string v10 = HexConverter.BytesToText(BLE_Key_ID4_FW, ":");
                        konfig.Add("BLE_Key_ID4_FW", string.Format("{0}", v10.TrimEnd(':')));
                        string v11 = HexConverter.BytesToText(BLE_Key_ID5_FW, ":");
                        konfig.Add("BLE_Key_ID5_FW", string.Format("{0}", v11.TrimEnd(':')));

                        // The CCK and SOC arrays close the BLE part. These two keys appear only in
                        // this snapshot, not in GetActualParameter.
                        string v12 = HexConverter.BytesToText(BLE_Key_CCK, ":");
                        konfig.Add("BLE_Key_CCK", string.Format("{0}", v12.TrimEnd(':')));
                        string v13 = HexConverter.BytesToText(BLE_Key_SOC, ":");
                        konfig.Add("BLE_Key_SOC", string.Format("{0}", v13.TrimEnd(':')));
                    }

                    // VIN and mileage come from the two extra reads above. Mileage is the int from
                    // ECU_A.Milage, negative when that read counted as failed.
                    konfig.Add("VIN", vin);
                    konfig.Add("Mileage", milage);

                    try
                    {
                        File.WriteAllText(save_kunf.FileName, JsonConvert.SerializeObject(konfig, Formatting.Indented));
                        Gui.Notify.MsgBox.Info(Localization.Manager.GetText("File_written"));
                    }
                    catch (Exception ex)
                    {
                        Gui.Notify.MsgBox.Error(ex.Message);
                    }
                }
            }
            catch (Exception len)
            {
                // Exceptions from the reads, the dialogs or the dictionary building end up here as
                // an error box. The reset lines below still run afterwards.
                Gui.Notify.MsgBox.Error(len.Message);
            }
            // The shared reset runs after both the save path and the catch. The early returns
            // above do the same three steps themselves.
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.ECU_A_Updates);
            Gui.Notify.State.AddMessage(string.Empty);
            Gui.Notify.State.SetProgress(0, 100);
        }

        /// <summary>
        /// Reads ECU A's parameters one at a time and writes each into its control. It then reads
        /// the six BLE key slots with their firmware, finds the matching key row by the CCK and
        /// marks it with the SOC, and finally reads the ABS flag from CUOBD. The local helpers add
        /// one entry per read to results, the label-to-success map the caller shows, and move the
        /// progress bar. A failed read clears its control; a cancellation asks whether to stop, and
        /// stopping returns null.
        /// </summary>
        async private Task<Dictionary<string, bool>> Download_Parameter_And_BleKeyIds_ECU_A()
        {
            Dictionary<string, bool> results = new Dictionary<string, bool>();

            // param_count is the fixed total the progress bar is scaled to. Each helper call adds
            // one to param_nr in its finally block, whether or not the read succeeded.
            double param_nr = 0, param_count = 45;//Indicates, how many parameters have to be read 

            // A new token source is stored in Common.ECU_A_TokenSource. After a failed read, the
            // helpers check it: if it has been cancelled, they replace it and throw
            // OperationCanceledException; otherwise they throw a plain Exception with the same
            // message.
            Common.ECU_A_TokenSource = new System.Threading.CancellationTokenSource();


            // single_value carries each reading into its control. Every read is awaited before the
            // next starts, so the steps run strictly in order.
            float single_value = 0;
            try
            {

                #region Check ECU A response
                bool with_id = false;
                // The first exchange with ECU A, at group 0x40 sub-id 0x11 with a one-second
                // timeout, tells whether replies carry an id. That flag is passed to every later
                // ECU A read. It runs through Task.Run and returns false if it throws.
                bool ecu_a_responds = await Task.Run(async () =>
                {
                    try
                    {
                        // with_id is captured by the lambda and written there. The outer code
                        // reads it only after the awaited task has finished.
                        with_id = await ECU_A.UDS_Response_With_Id(Cancel(1000), 0x40, 0x11);
                        return true;
                    }
                    catch
                    {
                        // A failed probe adds one failed entry for all ECU A parameters. The ECU A
                        // reads are then skipped, but the CUOBD read below still runs.
                        Gui.Notify.State.AddErrMessage("ECU A doesn't respond!");
                        results.Add("ECU A parameters", false);
                        return false;
                    }
                });
                #endregion

                // When ECU A does not answer, control goes straight to the CUOBD step with the
                // remaining controls unchanged.
                if (ecu_a_responds)
                {
                    #region Key
                    try
                    {
                        // Each request is preceded by a 10 ms pause. Thread.Sleep blocks the
                        // thread it runs on, which is the UI thread when the caller is a button
                        // handler, since the awaits resume there.
                        Thread.Sleep(10);
                        // Key is read at 0x40/0x11, the same address as the probe, and the number
                        // becomes the list's item number without any shift.
                        single_value = await Download_Parameter(0x40, 0x11, "Key", Cancel(1000), with_id);
                        parameterList_ecu_a_Key._Item_Number = (int)(single_value);
                    }
                    catch (Exception e)
                    {
                        // A failed read clears the control. On cancellation the user is asked
                        // whether to stop: yes returns null and leaves the later controls as they
                        // were; no installs a new token and goes on with the next step, as any
                        // other failure does.
                        parameterList_ecu_a_Key.Set_NoValue();
                        // The type is compared exactly, so only an OperationCanceledException
                        // itself leads to the question, not a subclass.
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }
                    #endregion
                    #region Default Drive Mode
                    try
                    {
                        Thread.Sleep(10);
                        // Default drive mode is read at 0x42/0x04. The label is the localised
                        // name, so the results dialog shows it in the user's language.
                        single_value = await Download_Parameter(0x42, 0x04, Localization.Manager.GetText("Default_Drive_Mode"), Cancel(1000), with_id);
                        // A raw value of 15 or more selects item 0, and a raw value v below 15
                        // selects item v+1, so raw 2 selects item 3.
                        if (single_value >= 15) parameterList_def_drive_mode._Item_Number = 0;
                        else parameterList_def_drive_mode._Item_Number = (int)single_value + 1;
                    }
                    catch (Exception e)
                    {
                        parameterList_def_drive_mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region Lenkerschloss
                    try
                    {
                        Thread.Sleep(10);
                        // The steering-lock setting is read at 0x42/0x05.
                        single_value = await Download_Parameter(0x42, 0x05, Localization.Manager.GetText("Steering_lock_activation"), Cancel(1000), with_id);
                        // A raw value of 15 or more sets item number -1, and a raw value v below
                        // 15 sets v-1, so raw 1 selects item 0 and raw 2 selects item 1.
                        if (single_value >= 15) parameterList_lenkerschloss._Item_Number = -1;
                        else parameterList_lenkerschloss._Item_Number = (int)single_value - 1;
                    }
                    catch (Exception e)
                    {
                        parameterList_lenkerschloss.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region Key_Buttons
                    try
                    {
                        Thread.Sleep(10);
                        // Key_Buttons at 0x42/0x0A and Autopower_Off at 0x42/0x0C both use the raw
                        // value as the item number.
                        single_value = await Download_Parameter(0x42, 0x0A, "Key_Buttons", Cancel(1000), with_id);
                        parameterList_ecu_a_key_buttons._Item_Number = (int)(single_value);
                    }
                    catch (Exception e)
                    {
                        parameterList_ecu_a_key_buttons.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region Autopower_Off
                    try
                    {
                        Thread.Sleep(10);
                        // The label here is plain text, not a localisation key.
                        single_value = await Download_Parameter(0x42, 0x0C, "Autopower Off", Cancel(1000), with_id);
                        parameterList_ecu_a_autopower_off._Item_Number = (int)(single_value);
                    }
                    catch (Exception e)
                    {
                        parameterList_ecu_a_autopower_off.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion

                    #region WheelSize
                    try
                    {
                        Thread.Sleep(10);
                        // Wheel size is read at 0x42/0x02 and stored unscaled.
                        single_value = await Download_Parameter(0x42, 0x02, Localization.Manager.GetText("Wheelsize"), Cancel(1000), with_id);
                        intParameterInput_ecu_a_wheel_size._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_ecu_a_wheel_size.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region MaxSpeed
                    try
                    {
                        Thread.Sleep(10);
                        // Max speed is read at 0x42/0x01.
                        single_value = await Download_Parameter(0x42, 0x01, Localization.Manager.GetText("Maximum_Speed"), Cancel(1000), with_id);
                        // The raw value is divided by ten to match the input's one decimal place,
                        // so raw 255 becomes 25.5 and raw 4095 becomes 409.5, the input's maximum.
                        intParameterInput_ecu_a_max_speed._Value = single_value / 10;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_ecu_a_max_speed.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region MaxPower
                    try
                    {
                        Thread.Sleep(10);
                        // Max power is read at 0x42/0x03 and stored unscaled.
                        single_value = await Download_Parameter(0x42, 0x03, Localization.Manager.GetText("Maximum_Power"), Cancel(1000), with_id);
                        intParameterInput_ecu_a_max_power._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_ecu_a_max_power.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region on_off_feedback
                    try
                    {
                        Thread.Sleep(10);
                        // On/off feedback is read at 0x42/0x0b. The int is cast to byte, which
                        // keeps its low eight bits, so 0x0105 would become 5.
                        digital4Input_on_off_feedback._Value = (byte)await Download_Parameter(0x42, 0x0b, "On_Off_Feedback", Cancel(1000), with_id);
                    }
                    catch (Exception e)
                    {
                        digital4Input_on_off_feedback.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion

                    #region ECO Mode Parameters

                    #region 1.Max Torque in ECO Mode

                    try
                    {
                        Thread.Sleep(10);
                        // ECO max torque is read at 0x43/0x01 and stored without scaling, like all
                        // drive-mode values.
                        single_value = await Download_Parameter(0x43, 0x01, Localization.Manager.GetText("Max_Torque_ECO_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Torque_ECO_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Torque_ECO_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 2.Max Current in ECO Mode

                    try
                    {
                        Thread.Sleep(10);
                        // ECO max current is read at 0x43/0x02.
                        single_value = await Download_Parameter(0x43, 0x02, Localization.Manager.GetText("Max_Current_ECO_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Current_ECO_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Current_ECO_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion 
                    #region 3.Max Speed in ECO Mode

                    try
                    {
                        Thread.Sleep(10);
                        // Drive-mode speeds are read with the four-byte unsigned helper rather
                        // than the two-byte one, and the uint is stored as a float.
                        single_value = await Download_Parameter_uint(0x43, 0x03, Localization.Manager.GetText("Max_Speed_ECO_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Speed_ECO_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Speed_ECO_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region Drag Torque in ECO Mode

                    try
                    {
                        Thread.Sleep(10);
                        // ECO drag torque is read at 0x43/0x04, then ECO braking torque at
                        // 0x43/0x05.
                        single_value = await Download_Parameter(0x43, 0x04, Localization.Manager.GetText("Drag_Torque_ECO_Mode"), Cancel(1000), with_id);
                        intParameterInput_Drag_Torque_ECO_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Drag_Torque_ECO_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 5.Braking Tourque in ECO Mode

                    try
                    {
                        Thread.Sleep(10);
                        // This is the last ECO value. A failure here clears only this control and
                        // moves on to Sport mode.
                        single_value = await Download_Parameter(0x43, 0x05, Localization.Manager.GetText("Braking_Tourque_ECO_Mode"), Cancel(1000), with_id);
                        intParameterInput_Braking_Tourque_ECO_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Braking_Tourque_ECO_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #endregion

                    #region Sport mode Parameters

                    #region 6.Max Torque in Sport Mode

                    try
                    {
                        Thread.Sleep(10);
                        // Sport mode repeats the ECO order at 0x43/0x11 to 0x15, with its speed at
                        // 0x13 read as four bytes.
                        single_value = await Download_Parameter(0x43, 0x11, Localization.Manager.GetText("Max_Torque_Sport_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Torque_Sport_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Torque_Sport_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 7.Max Current in Sport Mode

                    try
                    {
                        Thread.Sleep(10);
                        single_value = await Download_Parameter(0x43, 0x12, Localization.Manager.GetText("Max_Current_Sport_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Current_Sport_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Current_Sport_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 8.Max Speed in Sport Mode

                    try
                    {
                        Thread.Sleep(10);
                        // Four-byte Sport speed read.
                        single_value = await Download_Parameter_uint(0x43, 0x13, Localization.Manager.GetText("Max_Speed_Sport_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Speed_Sport_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Speed_Sport_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 9.	Drag Torque in Sport Mode

                    try
                    {
                        Thread.Sleep(10);
                        single_value = await Download_Parameter(0x43, 0x14, Localization.Manager.GetText("Drag_Torque_Sport_Mode"), Cancel(1000), with_id);
                        intParameterInput_Drag_Torque_Sport_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Drag_Torque_Sport_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 10.	Braking Tourque in Sport Mode

                    try
                    {
                        Thread.Sleep(10);
                        single_value = await Download_Parameter(0x43, 0x15, Localization.Manager.GetText("Braking_Tourque_Sport_Mode"), Cancel(1000), with_id);
                        intParameterInput_Braking_Tourque_Sport_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Braking_Tourque_Sport_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #endregion

                    #region Comford mode Parameters

                    #region 11.	Max Torque in Comford Mode

                    try
                    {
                        Thread.Sleep(10);
                        // Comfort mode uses 0x43/0x21 to 0x25, with its speed at 0x23 read as four
                        // bytes.
                        single_value = await Download_Parameter(0x43, 0x21, Localization.Manager.GetText("Max_Torque_Comfort_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Torque_Comfort_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Torque_Comfort_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 12.	Max Current in Comford Mode

                    try
                    {
                        Thread.Sleep(10);
                        single_value = await Download_Parameter(0x43, 0x22, Localization.Manager.GetText("Max_Current_Comfort_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Current_Comfort_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Current_Comfort_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 13.	Max Speed in Comford Mode

                    try
                    {
                        Thread.Sleep(10);
                        // Four-byte Comfort speed read.
                        single_value = await Download_Parameter_uint(0x43, 0x23, Localization.Manager.GetText("Max_Speed_Comfort_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Speed_Comfort_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Speed_Comfort_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 14.	Drag Torque in Comford Mode

                    try
                    {
                        Thread.Sleep(10);
                        single_value = await Download_Parameter(0x43, 0x24, Localization.Manager.GetText("Drag_Torque_Comfort_Mode"), Cancel(1000), with_id);
                        intParameterInput_Drag_Torque_Comfort_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Drag_Torque_Comfort_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 15.	Braking Tourque in Comford Mode

                    try
                    {
                        Thread.Sleep(10);
                        single_value = await Download_Parameter(0x43, 0x25, Localization.Manager.GetText("Braking_Tourque_Comfort_Mode"), Cancel(1000), with_id);
                        intParameterInput_Braking_Tourque_Comfort_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Braking_Tourque_Comfort_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #endregion

                    #region Rain mode Parameters

                    #region 16.	Max Torque in Rain Mode

                    try
                    {
                        Thread.Sleep(10);
                        // Rain mode uses 0x43/0x31 to 0x35, with its speed at 0x33 read as four
                        // bytes.
                        single_value = await Download_Parameter(0x43, 0x31, Localization.Manager.GetText("Max_Torque_Rain_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Torque_Rain_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Torque_Rain_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 17.	Max Current in Rain Mode

                    try
                    {
                        Thread.Sleep(10);
                        single_value = await Download_Parameter(0x43, 0x32, Localization.Manager.GetText("Max_Current_Rain_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Current_Rain_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Current_Rain_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 18.	Max Speed in Rain Mode

                    try
                    {
                        Thread.Sleep(10);
                        // Four-byte Rain speed read.
                        single_value = await Download_Parameter_uint(0x43, 0x33, Localization.Manager.GetText("Max_Speed_Rain_Mode"), Cancel(1000), with_id);
                        intParameterInput_Max_Speed_Rain_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Max_Speed_Rain_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 19.	Drag Torque in Rain Mode

                    try
                    {
                        Thread.Sleep(10);
                        single_value = await Download_Parameter(0x43, 0x34, Localization.Manager.GetText("Drag_Torque_Rain_Mode"), Cancel(1000), with_id);
                        intParameterInput_Drag_Torque_Rain_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Drag_Torque_Rain_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #region 20.	Braking Tourque in Rain Mode

                    try
                    {
                        Thread.Sleep(10);
                        single_value = await Download_Parameter(0x43, 0x35, Localization.Manager.GetText("Braking_Tourque_Rain_Mode"), Cancel(1000), with_id);
                        intParameterInput_Braking_Tourque_Rain_Mode._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_Braking_Tourque_Rain_Mode.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion
                    #endregion


                    #region Mileage

                    try
                    {
                        Thread.Sleep(10);
                        // Mileage is read after the drive modes, at 0x42/0x08, as a four-byte
                        // unsigned value.
                        single_value = await Download_Parameter_uint(0x42, 0x08, "Mileage", Cancel(1000), with_id);
                        intParameterInput_ecu_a_mileage._Value = single_value;
                    }
                    catch (Exception e)
                    {
                        intParameterInput_ecu_a_mileage.Set_NoValue();
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }

                    #endregion

                    #region Ble_Keys
                    // The grid is emptied before the key reads. Rows are added only for slots
                    // whose key text is non-empty, so afterwards the grid holds just the found
                    // keys, in slot order, each labelled with its slot name.
                    BLEKeyView.Rows.Clear();
                    // oldrowIndex is reset because the row it pointed at was just removed.
                    oldrowIndex = -1;

                    #region ID0
                    {
                        try
                        {
                            Thread.Sleep(10);
                            // Each slot makes two segmented reads in group 0x41: the key at sub-id
                            // n and its firmware at 0x10+n. Slot 0 uses 0x00 and 0x10.
                            BLE_Key_ID0 = await Download_Text(0x41, 0x0, Localization.Manager.GetText("BLE_Key_ID_0"), Cancel(1000), with_id);
                            // If the key read throws, the firmware read is skipped and both arrays
                            // are set to null in the catch.
                            BLE_Key_ID0_FW = await Download_Text(0x41, 0x10, Localization.Manager.GetText("BLE_Key_ID_0_FW"), Cancel(1000), with_id);

                            // BytesToText leaves a colon after the last byte. Remove(Length - 1)
                            // strips it for display, so six bytes give 17 characters.
                            string mac = HexConverter.BytesToText(BLE_Key_ID0, ":");
                            string ver = HexConverter.BytesToText(BLE_Key_ID0_FW, ":");
                            // An empty key text adds no row. The slot keeps whatever bytes were
                            // returned, and GetActualParameter includes any non-null slot.
                            if (mac != "")
                            {
                                // The row has three values: label, key text and firmware text.
                                // Column 3 stays empty until the SOC step fills it.
                                object[] row = new object[] { "ID0", string.Format("{0}", mac.Remove(mac.Length - 1)), string.Format("{0}", ver.Remove(ver.Length - 1)) };
                                BLEKeyView.Rows.Add(row);
                            }
                        }
                        catch (Exception e)
                        {
                            // A failed slot sets both arrays to null, so GetActualParameter leaves
                            // that slot out.
                            BLE_Key_ID0 = null;
                            BLE_Key_ID0_FW = null;
                            // Cancel handling matches the parameter steps.
                            if (e.GetType() == typeof(OperationCanceledException))
                            {
                                if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                                {
                                    return null;
                                }
                                else Reset_Token();
                            }
                            else Reset_Token();
                        }
                    }
                    #endregion
                    #region ID1
                    {
                        try
                        {
                            Thread.Sleep(10);
                            // Slot 1 uses 0x01 and 0x11.
                            BLE_Key_ID1 = await Download_Text(0x41, 0x1, Localization.Manager.GetText("BLE_Key_ID_1"), Cancel(1000), with_id);
                            BLE_Key_ID1_FW = await Download_Text(0x41, 0x11, Localization.Manager.GetText("BLE_Key_ID_1_FW"), Cancel(1000), with_id);
                            string mac = HexConverter.BytesToText(BLE_Key_ID1, ":");
                            string ver = HexConverter.BytesToText(BLE_Key_ID1_FW, ":");
                            if (mac != "")
                            {
                                object[] row = new object[] { "ID1", string.Format("{0}", mac.Remove(mac.Length - 1)), string.Format("{0}", ver.Remove(ver.Length - 1)) };
                                BLEKeyView.Rows.Add(row);
                            }
                        }
                        catch (Exception e)
                        {
                            BLE_Key_ID1 = null;
                            BLE_Key_ID1_FW = null;
                            if (e.GetType() == typeof(OperationCanceledException))
                            {
                                if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                                {
                                    return null;
                                }
                                else Reset_Token();
                            }
                            else Reset_Token();
                        }
                    }
                    #endregion
                    #region ID2
                    {
                        try
                        {
                            Thread.Sleep(10);
                            // Slot 2 uses 0x02 and 0x12.
                            BLE_Key_ID2 = await Download_Text(0x41, 0x2, Localization.Manager.GetText("BLE_Key_ID_2"), Cancel(1000), with_id);
                            BLE_Key_ID2_FW = await Download_Text(0x41, 0x12, Localization.Manager.GetText("BLE_Key_ID_2_FW"), Cancel(1000), with_id);
                            string mac = HexConverter.BytesToText(BLE_Key_ID2, ":");
                            string ver = HexConverter.BytesToText(BLE_Key_ID2_FW, ":");
                            if (mac != "")
                            {
                                object[] row = new object[] { "ID2", string.Format("{0}", mac.Remove(mac.Length - 1)), string.Format("{0}", ver.Remove(ver.Length - 1)) };
                                BLEKeyView.Rows.Add(row);
                            }
                        }
                        catch (Exception e)
                        {
                            BLE_Key_ID2 = null;
                            BLE_Key_ID2_FW = null;
                            if (e.GetType() == typeof(OperationCanceledException))
                            {
                                if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                                {
                                    return null;
                                }
                                else Reset_Token();
                            }
                            else Reset_Token();
                        }
                    }
                    #endregion
                    #region ID3
                    {
                        try
                        {
                            Thread.Sleep(10);
                            // Slot 3 uses 0x03 and 0x13.
                            BLE_Key_ID3 = await Download_Text(0x41, 0x3, Localization.Manager.GetText("BLE_Key_ID_3"), Cancel(1000), with_id);
                            BLE_Key_ID3_FW = await Download_Text(0x41, 0x13, Localization.Manager.GetText("BLE_Key_ID_3_FW"), Cancel(1000), with_id);
                            string mac = HexConverter.BytesToText(BLE_Key_ID3, ":");
                            string ver = HexConverter.BytesToText(BLE_Key_ID3_FW, ":");
                            if (mac != "")
                            {
                                object[] row = new object[] { "ID3", string.Format("{0}", mac.Remove(mac.Length - 1)), string.Format("{0}", ver.Remove(ver.Length - 1)) };
                                BLEKeyView.Rows.Add(row);
                            }
                        }
                        catch (Exception e)
                        {
                            BLE_Key_ID3 = null;
                            BLE_Key_ID3_FW = null;
                            if (e.GetType() == typeof(OperationCanceledException))
                            {
                                if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                                {
                                    return null;
                                }
                                else Reset_Token();
                            }
                            else Reset_Token();
                        }
                    }
                    #endregion
                    #region ID4
                    {
                        try
                        {
                            Thread.Sleep(10);
                            // Slot 4 uses 0x04 and 0x14.
                            BLE_Key_ID4 = await Download_Text(0x41, 0x4, Localization.Manager.GetText("BLE_Key_ID_4"), Cancel(1000), with_id);
                            BLE_Key_ID4_FW = await Download_Text(0x41, 0x14, Localization.Manager.GetText("BLE_Key_ID_4_FW"), Cancel(1000), with_id);
                            string mac = HexConverter.BytesToText(BLE_Key_ID4, ":");
                            string ver = HexConverter.BytesToText(BLE_Key_ID4_FW, ":");
                            if (mac != "")
                            {
                                object[] row = new object[] { "ID4", string.Format("{0}", mac.Remove(mac.Length - 1)), string.Format("{0}", ver.Remove(ver.Length - 1)) };
                                BLEKeyView.Rows.Add(row);
                            }
                        }
                        catch (Exception e)
                        {
                            BLE_Key_ID4 = null;
                            BLE_Key_ID4_FW = null;
                            if (e.GetType() == typeof(OperationCanceledException))
                            {
                                if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                                {
                                    return null;
                                }
                                else Reset_Token();
                            }
                            else Reset_Token();
                        }
                    }
                    #endregion
                    #region ID5
                    {
                        try
                        {
                            Thread.Sleep(10);
                            // Slot 5 uses 0x05 and 0x15.
                            BLE_Key_ID5 = await Download_Text(0x41, 0x5, Localization.Manager.GetText("BLE_Key_ID_5"), Cancel(1000), with_id);
                            BLE_Key_ID5_FW = await Download_Text(0x41, 0x15, Localization.Manager.GetText("BLE_Key_ID_5_FW"), Cancel(1000), with_id);

                            string mac = HexConverter.BytesToText(BLE_Key_ID5, ":");
                            string ver = HexConverter.BytesToText(BLE_Key_ID5_FW, ":");
                            if (mac != "")
                            {
                                object[] row = new object[] { "ID5", string.Format("{0}", mac.Remove(mac.Length - 1)), string.Format("{0}", ver.Remove(ver.Length - 1)) };
                                BLEKeyView.Rows.Add(row);
                            }
                        }
                        catch (Exception e)
                        {
                            BLE_Key_ID5 = null;
                            BLE_Key_ID5_FW = null;
                            if (e.GetType() == typeof(OperationCanceledException))
                            {
                                if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                                {
                                    return null;
                                }
                                else Reset_Token();
                            }
                            else Reset_Token();
                        }
                    }
                    #endregion


                    #region BLE_KEY_CCK

                    try
                    {
                        Thread.Sleep(10);
                        // The CCK is read at 0x41/0x20 and converted to colon text like the keys.
                        BLE_Key_CCK = await Download_Text(0x41, 0x20, Localization.Manager.GetText("BLE_Key_CCK"), Cancel(1000), with_id);
                        string cck = HexConverter.BytesToText(BLE_Key_CCK, ":");
                        // The text "Null" takes the question branch below; any other text, even
                        // empty, is searched for in the grid.
                        if (cck != "Null")
                        {
                            // rowIndex is reset before the scan, so a match from an earlier
                            // download is not reused.
                            rowIndex = -1;
                            string mac = string.Format("{0}", cck.Remove(cck.Length - 1));

                            // The scan stops at the first matching row. When no row matches, the
                            // user is told the value is not among the listed keys and the download
                            // aborts with null.
                            foreach (DataGridViewRow row in BLEKeyView.Rows)
                            {
                                if (row.Cells[1].Value != null)
                                {
                                    if (row.Cells[1].Value.ToString().Equals(mac))
                                    {
                                        rowIndex = row.Index;
                                        break;
                                    }
                                }
                            }
                            // -1 means no row's column 1 equals the CCK text.
                            if (rowIndex == -1)
                            {
                                Gui.Notify.MsgBox.Info(string.Format(Localization.Manager.GetText("The_value_0_of_connected_ble_key_is_not_within_the_already_displayed_keys"), mac) + " " +
                                Localization.Manager.GetText("Action_canceled"));
                                return null;
                            }
                        }
                        else
                        {
                            // With "Null" text the user is asked whether to go on. Declining
                            // returns null; agreeing continues to the SOC step with rowIndex still
                            // -1.
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("ble_key_cck_sleep")) == false)
                            {
                                return null;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // This catch only looks at the exception type. BLE_Key_CCK keeps its
                        // previous value, because the failure came before the assignment.
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }
                    #endregion

                    #region SOC_BLE_KEY

                    try
                    {
                        Thread.Sleep(10);
                        // The SOC is read at 0x41/0x21 and turned into colon text.
                        BLE_Key_SOC = await Download_Text(0x41, 0x21, Localization.Manager.GetText("BLE_Key_SOC"), Cancel(1000), with_id);
                        string soc = HexConverter.BytesToText(BLE_Key_SOC, ":");
                        // The SOC is shown only when its text is neither empty nor "Null" and a
                        // row matched. Otherwise the row at rowIndex is set back to a regular
                        // font.
                        if (soc != string.Empty && soc != "Null")
                        {
                            // rowIndex above -1 means the CCK scan found its row.
                            if (rowIndex > -1)
                            {
                                // The read-only lock moves only when the match changes. Right
                                // after the grid is rebuilt, oldrowIndex is -1, so no earlier row
                                // is unlocked.
                                if (rowIndex != oldrowIndex)
                                {
                                    BLEKeyView.Rows[rowIndex].Cells[1].ReadOnly = true;
                                    if (oldrowIndex != -1)
                                        BLEKeyView.Rows[oldrowIndex].Cells[1].ReadOnly = false;
                                    oldrowIndex = rowIndex;
                                }
                                // Column 3 gets the SOC text without its trailing colon. The
                                // nested Format calls leave the text unchanged.
                                BLEKeyView.Rows[rowIndex].Cells[3].Value = string.Format("{0}", string.Format("{0}", soc.Remove(soc.Length - 1)));

                                // The whole matched row is set italic, which
                                // Clear_BLE_Key_Parameter later removes with a regular style.
                                DataGridViewCellStyle style = new DataGridViewCellStyle();
                                style.Font = new System.Drawing.Font(BLEKeyView.Font, System.Drawing.FontStyle.Italic);
                                BLEKeyView.Rows[rowIndex].DefaultCellStyle = style;
                            }
                            else
                            {
                                // This branch and the one below both reset the font to regular on
                                // rowIndex.
                                DataGridViewCellStyle style = new DataGridViewCellStyle();
                                style.Font = new System.Drawing.Font(BLEKeyView.Font, System.Drawing.FontStyle.Regular);
                                BLEKeyView.Rows[rowIndex].DefaultCellStyle = style;
                            }
                        }
                        else
                        {
                            // Here the SOC text was empty or "Null".
                            DataGridViewCellStyle style = new DataGridViewCellStyle();
                            style.Font = new System.Drawing.Font(BLEKeyView.Font, System.Drawing.FontStyle.Regular);
                            BLEKeyView.Rows[rowIndex].DefaultCellStyle = style;
                        }
                    }
                    catch (Exception e)
                    {
                        // SOC read failures are handled like the CCK step: no control is cleared.
                        if (e.GetType() == typeof(OperationCanceledException))
                        {
                            if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("Do_You_want_to_cancel")) == true)
                            {
                                return null;
                            }
                            else Reset_Token();
                        }
                        else Reset_Token();
                    }
                    #endregion


                    #endregion
                }

                #region CUANBUS_ABS_BUILT_IN
                try
                {
                    Thread.Sleep (10);
                    // The ABS flag is read from CUOBD at 0x44/0x01. It runs even when ECU A did
                    // not answer the probe, and its helper works out the id flag itself.
                    single_value = await Download_Parameter_CUOBD (0x44, 0x01, "CUOBD_ABS_Built_In", Cancel (1000));

                    // The raw value becomes the ABS list's item number without a shift.
                    parameterList_cuobd_abs_built_in._Item_Number = (int)(single_value);
                }
                catch (Exception e)
                {
                    parameterList_cuobd_abs_built_in.Set_NoValue ();
                    // Unlike the ECU A steps, the cancel question here includes the parameter name
                    // and the error text.
                    string v = string.Format (Localization.Manager.GetText ("Error_reading_parameter_0_1"), "CUOBD_ABS_Built_In", e.Message);
                    if (e.GetType () == typeof (OperationCanceledException))
                    {
                        if (Gui.Notify.MsgBox.Agree (v + " " + Localization.Manager.GetText ("Do_You_want_to_cancel")) == true)
                        {
                            return null;
                        }
                        else Reset_Token ();
                    }
                    else Reset_Token ();
                }
                #endregion
            }
            catch(Exception e)
            {
                // An exception that escapes the steps, for example from a dialog or grid call, is
                // reported and the whole result becomes null.
                Gui.Notify.State.AddErrMessage(e.Message);
                results = null;
            }
            // Reached after the CUOBD step or the outer catch. The early null returns for
            // cancellation leave before this point.
            return results;

            // Reads one ECU A parameter as an int. A reply of two or more bytes is decoded with
            // BitConverter.ToInt16 from its first two bytes in the machine's byte order
            // (little-endian on x86), so 0x10 0x27 gives 10000 and 0xFF 0xFF gives -1. A single
            // byte is used as is (0 to 255). A null or empty reply returns 0 with a failed entry.
            // A finally block advances the progress bar on every outcome.
            async Task<int> Download_Parameter(byte b0, byte b1, string param_text, CancellationToken cancel, bool with_id)
        {
            try
            {
                // res stays 0 when the reply is empty, which is the value the caller stores.
                int res = 0;
                // The caller passes in both the cancellation token and the id flag.
                byte[] recived = await ECU_A.Read_SingleParameter(b0, b1, cancel, with_id);

                // Count() here is LINQ on the array and gives its length.
                if (recived != null && recived.Count() > 0)
                {
                    // Any bytes beyond the second are ignored for two-byte values.
                    if (recived.Count() >= 2) res = BitConverter.ToInt16(recived.Take(2).ToArray(), 0);
                    else res = recived[0];

                    // results is a Dictionary, so the label, which includes the decoded value, is
                    // also its key.
                    results.Add(String.Format("Parameter '{0} {1}'.", param_text, res.ToString()), true);
                }
                else results.Add(String.Format("Parameter '{0}'.", param_text), false);

                return res;
            }
            catch (Exception ex)
            {
                // On failure the error is reported and a failed entry added. The shared token
                // source then decides what is thrown.
                Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                results.Add(String.Format("Parameter '{0}'.", param_text), false);
                try
                {
                    // If ECU_A_TokenSource has been cancelled, this throws. The catch then
                    // replaces the source and throws OperationCanceledException, which makes the
                    // caller ask whether to stop.
                    Common.ECU_A_TokenSource.Token.ThrowIfCancellationRequested();
                }
                catch
                {
                    Common.ECU_A_TokenSource = new System.Threading.CancellationTokenSource();
                    throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled"));
                }
                // When the shared source was not cancelled, the failure is thrown again as a plain
                // Exception with the same message, and the caller just moves on.
                throw new Exception(ex.Message);
            }
            finally { param_nr++; Gui.Notify.State.SetProgress((int)param_nr, (int)param_count); }
        }
            // Same flow as Download_Parameter, but for four-byte values. A reply of four or more
            // bytes is decoded with BitConverter.ToUInt32 from its first four bytes, so 0x10 0x27
            // 0x00 0x00 gives 10000. A shorter reply, even of one to three bytes, returns 0 with a
            // failed entry.
            async Task<uint> Download_Parameter_uint(byte b0, byte b1, string param_text, CancellationToken cancel, bool with_id)
            {

                try
                {
                    uint res = 0;
                    byte[] recived = await ECU_A.Read_SingleParameter(b0, b1, cancel, with_id);

                    // The length test is at least four, so longer replies are accepted and their
                    // extra bytes ignored.
                    if (recived != null && recived.Count() >= 4)
                    {
                        // The decoded uint goes into the label and is returned as is. The caller
                        // turns it into a float.
                        res = BitConverter.ToUInt32(recived.Take(4).ToArray(), 0);
                        results.Add(String.Format("Parameter '{0} {1}'.", param_text, res.ToString()), true);
                    }
                    else results.Add(String.Format("Parameter '{0}'.", param_text), false);

                    return res;
                }
                catch (Exception ex)
                {
                    Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                    results.Add(String.Format("Parameter '{0}'.", param_text), false);
                    try
                    {
                        Common.ECU_A_TokenSource.Token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        Common.ECU_A_TokenSource = new System.Threading.CancellationTokenSource();
                        throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled"));
                    }
                    throw new Exception(ex.Message);
                }
                finally { param_nr++; Gui.Notify.State.SetProgress((int)param_nr, (int)param_count); }
            }
            // Reads a segmented parameter and returns its bytes unchanged, or null when nothing
            // came back. Success labels show the parameter text followed by BytesToShortText of
            // the bytes. Failure labels only quote the text. Errors become the same two exception
            // types as in the numeric helpers.
            async Task<byte[]> Download_Text(byte b0, byte b1, string param_text, CancellationToken cancel, bool with_id)
            {
                try
                {
                    // The segmented read gets the same token and id flag as the single-value
                    // reads.
                    byte[] recived = await ECU_A.Read_SegmentedParameter(b0, b1, cancel, with_id);

                    if (recived != null)
                    {
                        // The label carries the short hex form of the bytes, so two slots holding
                        // the same bytes produce labels that differ only by their parameter text.
                        results.Add($"{param_text}: {HexConverter.BytesToShortText(recived)}", true);
                    }
                    else results.Add($"'{param_text}'.", false);

                    // A null reply is returned as null. The caller's BytesToText and Remove calls
                    // then run on it.
                    return recived;
                }
                catch (Exception ex)
                {
                    Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                    results.Add($"'{param_text}'.", false);
                    try
                    {
                        Common.ECU_A_TokenSource.Token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        Common.ECU_A_TokenSource = new System.Threading.CancellationTokenSource();
                        throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled"));
                    }
                    throw new Exception(ex.Message);
                }
                finally { param_nr++; Gui.Notify.State.SetProgress((int)param_nr, (int)param_count); }
            }

            // Like Download_Parameter, but it reads from CUOBD. It first asks CUOBD, with its own
            // one-second token, whether replies carry an id, then reads the value with the
            // caller's token. The decoding and result entries match the ECU A helper.
            async Task<int> Download_Parameter_CUOBD (byte b0, byte b1, string param_text, CancellationToken cancel)
            {
               
                try
                {
                    // This probe sits inside the try, so a CUOBD that does not answer produces a
                    // failed entry and the usual exception handling.
                    bool with_id = await CUOBD.UDS_Response_With_Id (Cancel (1000), b0, b1);
                    int res = 0;
                    byte[] recived = await CUOBD.Read_SingleParameter (b0, b1, cancel, with_id);

                    if (recived != null && recived.Count () > 0)
                    {
                        if (recived.Count () >= 2) res = BitConverter.ToInt16 (recived.Take (2).ToArray (), 0);
                        else res = recived[0];

                        results.Add (String.Format ("Parameter '{0} {1}'.", param_text, res.ToString ()), true);
                    }
                    else results.Add (String.Format ("Parameter '{0}'.", param_text), false);

                    return res;
                }
                catch (Exception ex)
                {
                    Gui.Notify.State.AddErrMessage (string.Format (Localization.Manager.GetText ("Error_occured_processing_parameter_0_1"), param_text, ex.Message));
                    results.Add (String.Format ("Parameter '{0}'.", param_text), false);
                    try
                    {
                        // Cancellation is still judged by Common.ECU_A_TokenSource, the same
                        // shared source the ECU A reads use.
                        Common.ECU_A_TokenSource.Token.ThrowIfCancellationRequested ();
                    }
                    catch
                    {
                        Common.ECU_A_TokenSource = new System.Threading.CancellationTokenSource ();
                        throw new OperationCanceledException (Localization.Manager.GetText ("Action_canceled"));
                    }
                    throw new Exception (ex.Message);
                }
                finally { param_nr++; Gui.Notify.State.SetProgress ((int)param_nr, (int)param_count); }
            }
        }

        /// <summary>
        /// Returns a token that cancels itself after the given time, so Cancel(1000) limits one
        /// request to one second. Only the token is returned; the source is not kept.
        /// </summary>
        internal static CancellationToken Cancel(int milliseconds)
        {
            return new CancellationTokenSource(milliseconds).Token;
        }

        /// <summary>
        /// Puts a new, uncancelled source in Common.ECU_A_TokenSource, so the next failed read is
        /// judged against a source that has not been cancelled.
        /// </summary>
        internal static void Reset_Token()
        {
            Common.ECU_A_TokenSource = new CancellationTokenSource();
        }

        #endregion

        /// <summary>
        /// Only column 1 is handled, and the row's label in column 0 selects the slot, as in
        /// CellEndEdit, so the row labelled "ID2" writes BLE_Key_ID2. Only the 17-character colon
        /// form is accepted: six bytes of two hex digits each, plus five colons. Any other length,
        /// or a failed CompareInput check, shows an error and puts back oldstr.
        /// </summary>
        private void BLEKeyView_CellValueChanged(DataGridViewCellEventArgs e)
        {
            // The label in column 0 is cast to string. A row whose label is not ID0 to ID5 matches
            // none of the six blocks and is left as edited.
            if ((string)BLEKeyView.Rows[e.RowIndex].Cells[0].Value == "ID0" && e.ColumnIndex == 1)
            {
                // Value is never null here, because CellEndEdit calls this method only for a
                // non-null cell.
                string mac = BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                // Seventeen characters is the colon form of six bytes, such as
                // "AA:BB:CC:DD:EE:FF".
                if (mac.Length == 17)
                {
                    // Colons are removed and letters upper-cased before CompareInput and
                    // TextToBytes, so "aa:bb:cc:dd:ee:ff" is checked and stored as the twelve
                    // digits AABBCCDDEEFF.
                    mac = mac.Replace(":", "");
                    mac = mac.ToUpper();
                    if (Utility.CheckInput.CompareInput(mac))
                    {
                        // The slot gets the converted bytes, and the cell is rewritten from those
                        // bytes through BytesToText with the trailing colon removed.
                        BLE_Key_ID0 = HexConverter.TextToBytes(mac);
                        string v = HexConverter.BytesToText(BLE_Key_ID0, ":");
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Format("{0}", v.Remove(v.Length - 1));
                    }
                    else
                    {
                        // A failed CompareInput check shows one message key and puts back the text
                        // captured in CellBeginEdit. The slot keeps its previous bytes.
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_0_1"));
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                    }
                }
                else
                {
                    // A wrong length uses a different message key from the format error above. The
                    // slot is not changed either.
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_1_1"));
                    BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                }
            }
            // Slots ID1 to ID5 repeat the same check against their own label. Only one label can
            // match a row, so at most one block acts.
            if ((string)BLEKeyView.Rows[e.RowIndex].Cells[0].Value == "ID1" && e.ColumnIndex == 1)
            {
                string mac = BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (mac.Length == 17)
                {
                    mac = mac.Replace(":", "");
                    mac = mac.ToUpper();
                    if (Utility.CheckInput.CompareInput(mac))
                    {
                        BLE_Key_ID1 = HexConverter.TextToBytes(mac);
                        string v = HexConverter.BytesToText(BLE_Key_ID1, ":");
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Format("{0}", v.Remove(v.Length - 1));
                    }
                    else
                    {
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_0_1"));
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                    }
                }
                else
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_1_1"));
                    BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                }
            }

            if ((string)BLEKeyView.Rows[e.RowIndex].Cells[0].Value == "ID2" && e.ColumnIndex == 1)
            {
                string mac = BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (mac.Length == 17)
                {
                    mac = mac.Replace(":", "");
                    mac = mac.ToUpper();
                    if (Utility.CheckInput.CompareInput(mac))
                    {
                        BLE_Key_ID2 = HexConverter.TextToBytes(mac);
                        string v = HexConverter.BytesToText(BLE_Key_ID2, ":");
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Format("{0}", v.Remove(v.Length - 1));
                    }
                    else
                    {
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_0_1"));
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                    }
                }
                else
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_1_1"));
                    BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                }
            }

            if ((string)BLEKeyView.Rows[e.RowIndex].Cells[0].Value == "ID3" && e.ColumnIndex == 1)
            {
                string mac = BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (mac.Length == 17)
                {
                    mac = mac.Replace(":", "");
                    mac = mac.ToUpper();
                    if (Utility.CheckInput.CompareInput(mac))
                    {
                        BLE_Key_ID3 = HexConverter.TextToBytes(mac);
                        string v = HexConverter.BytesToText(BLE_Key_ID3, ":");
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Format("{0}", v.Remove(v.Length - 1));
                    }
                    else
                    {
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_0_1"));
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                    }
                }
                else
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_1_1"));
                    BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                }
            }

            if ((string)BLEKeyView.Rows[e.RowIndex].Cells[0].Value == "ID4" && e.ColumnIndex == 1)
            {
                string mac = BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (mac.Length == 17)
                {
                    mac = mac.Replace(":", "");
                    mac = mac.ToUpper();
                    if (Utility.CheckInput.CompareInput(mac))
                    {
                        BLE_Key_ID4 = HexConverter.TextToBytes(mac);
                        string v = HexConverter.BytesToText(BLE_Key_ID4, ":");
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Format("{0}", v.Remove(v.Length - 1));
                    }
                    else
                    {
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_0_1"));
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                    }
                }
                else
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_1_1"));
                    BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                }
            }
            if ((string)BLEKeyView.Rows[e.RowIndex].Cells[0].Value == "ID5" && e.ColumnIndex == 1)
            {
                string mac = BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                if (mac.Length == 17)
                {
                    mac = mac.Replace(":", "");
                    mac = mac.ToUpper();
                    if (Utility.CheckInput.CompareInput(mac))
                    {
                        BLE_Key_ID5 = HexConverter.TextToBytes(mac);
                        string v = HexConverter.BytesToText(BLE_Key_ID5, ":");
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Format("{0}", v.Remove(v.Length - 1));
                    }
                    else
                    {
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_0_1"));
                        BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                    }
                }
                else
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Error_Input_Parameter_1_1"));
                    BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldstr;
                }
            }
        }
 
        /// <summary>
        /// Wired in the designer. It saves the cell's text before editing so a rejected value can
        /// be put back. A null cell gives null, which a rejection then writes back.
        /// </summary>
        private void BLEKeyView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            oldstr = string.Empty;
            // The null-conditional operator keeps an empty cell from throwing here.
            oldstr = BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString();
        }

        /// <summary>
        /// Wired in the designer. A non-null value goes through the checks in
        /// BLEKeyView_CellValueChanged. A null value sets the cell to empty text and sets the slot
        /// named in column 0 to null, which drops that key from GetActualParameter.
        /// </summary>
        private void BLEKeyView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The check is on the committed value, not on oldstr, so editing a cell back to its
            // old text still runs the checks.
            if( BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                BLEKeyView_CellValueChanged(e);
            }
            else
            {
                // The cell gets empty text instead of null, so a later edit of this cell starts
                // from an empty string.
                BLEKeyView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;

                // Column 0's label picks the slot. A row with any other label changes no slot.
                switch ((string)BLEKeyView.Rows[e.RowIndex].Cells[0].Value)
                {
                    case "ID0":
                        BLE_Key_ID0 = null;
                        break;
                    case "ID1":
                        BLE_Key_ID1 = null;
                        break;
                    case "ID2":
                        BLE_Key_ID2 = null;
                        break;
                    case "ID3":
                        BLE_Key_ID3 = null;
                        break;
                    case "ID4":
                        BLE_Key_ID4 = null;
                        break;
                    case "ID5":
                        BLE_Key_ID5 = null;
                        break;
                }
            }
            BLEKeyView.EndEdit();
        }
    }
}
