/*
 * Runs the engine page, where the engine learning run is started and stopped and engine parameters
 * are read, loaded from CSV, shown in six tabbed grids and changed on the device. Handlers share
 * two flags: _parameter_change_enabled marks the page busy and _parameter_read marks that
 * parameter values are present. Most handlers set a Gui.LayoutState through Gui.Layout_Mgr.Current
 * while they work, and Layout_Changed turns each state into button enablement. Every grid row
 * carries its UserAction.Config.EngineParam.Base in Tag, so painting, clicks and edits read the
 * parameter from the row. Each device change logs a Started entry to AccessHistory.Log first and
 * gives up if that logging fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PelroZo
{
    public partial class Page_Engine : Gui.Controls.PageControl
    {
        #region Private Fields

        /// <summary>
        /// Token source for the current press-and-hold step loop in CellMouseDown; a new one is
        /// created for each press, and CellMouseUp cancels it. It starts non-null, so a mouse-up
        /// before any press has something to cancel.
        /// </summary>
        CancellationTokenSource _value_change_cancellation_source = new CancellationTokenSource();

        /// <summary>
        /// Set once a read or CSV load has produced values, and set to false when a CSV load
        /// throws. It gates the +/- step buttons, the hand cursor on value cells and the write
        /// button.
        /// </summary>
        bool _parameter_read;
        /// <summary>
        /// Busy flag: false while a layout state that blocks engine work is active, or while
        /// CellMouseDown waits for the VIN refresh. Handlers that reach the device check it first
        /// and log "Engine is busy!" when it is false.
        /// </summary>
        bool _parameter_change_enabled = true;

        #endregion

        #region Constructor
        /// <summary>
        /// The designer builds the controls first, so engineLearnInfo1 exists before its events are
        /// subscribed.
        /// </summary>
        public Page_Engine()
        {
            InitializeComponent();
            
            // Stop_Learn_Engine runs when the learn display reports the end of the run, which
            // finishes and logs the run the same way a stop click does when the page is not busy.
            engineLearnInfo1.Finished += Stop_Learn_Engine;
            engineLearnInfo1.NotActive += NotActive_Handler;

            // Fills the shared parameter list with its definitions before anything is read, so
            // Show_Initial_Parameters can show rows (without device values) as soon as a user logs
            // in.
            UserAction.Config.EngineParam.List.Items = UserAction.Config.EngineParam.Definitions.Init();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Maps a layout state to button enablement and to the busy flag. States not named in the
        /// switch leave everything unchanged.
        /// </summary>
        public void Layout_Changed(Gui.LayoutState state)
        {
            // Calls may come from worker threads (button_save_permanent_Click sets states from
            // inside Task.Run), so the call is re-sent to the UI thread and the original call ends
            // there.
            if (InvokeRequired)
            {
                Invoke(new Action<Gui.LayoutState>(Layout_Changed), state);
                return;
            }

            switch (state)
            {
                // All of these states block engine work: only CSV loading stays available, and the
                // busy flag is cleared to false.
                case Gui.LayoutState.Unknown:
                case Gui.LayoutState.Initialised:
                case Gui.LayoutState.Device_Busy:
                case Gui.LayoutState.Speedometer_Updates:
                case Gui.LayoutState.Speedometer_Version_Request:
                case Gui.LayoutState.ECU_A_Updates:
                case Gui.LayoutState.ECU_B_Updates:
                case Gui.LayoutState.Tel_Mod_Updates:
                case Gui.LayoutState.Accu_Updates:
                case Gui.LayoutState.UserLoggedIn:
                case Gui.LayoutState.CAN_Trace_Run:
                case Gui.LayoutState.CAN_Trace_Pause:
                case Gui.LayoutState.Scooter_State_Watching:

                    button_start_learn_engine.Enabled = false;
                    button_stop_learn_engine.Enabled = false;
                    button_load_csv_file.Enabled = true;
                    button_read_parameter.Enabled = false;
                    button_write_parameter.Enabled = false;
                    button_save_permanent.Enabled = false;
                    _parameter_change_enabled = false;

                    // After login the grids are filled from the definition list, so the user sees
                    // the parameter names before any read.
                    if (state == Gui.LayoutState.UserLoggedIn)
                        Show_Initial_Parameters();
                    break;

                // Interface ready: learning and reading are allowed and the page is no longer
                // busy.
                case Gui.LayoutState.Interface_Initialised:

                    button_start_learn_engine.Enabled = true;
                    button_stop_learn_engine.Enabled = false;
                    button_load_csv_file.Enabled = true;
                    button_read_parameter.Enabled = true;
                    // Writing needs three things: values read or loaded (_parameter_read), the
                    // "Parameter"/"MCU_Parameters" execute right and the policy manager's
                    // permission for this button.
                    button_write_parameter.Enabled = _parameter_read && Security.GuiPolicy.Manager.Have_Execute_Right("Parameter", "MCU_Parameters") && Security.GuiPolicy.Manager.Enable(this, button_write_parameter);
                    button_save_permanent.Enabled = Security.GuiPolicy.Manager.Enable(this, button_save_permanent);
                    _parameter_change_enabled = true;
                    break;

                // While learning, only the stop button is enabled. The busy flag is cleared to
                // false, and button_stop_learn_engine_Click uses that to ask for confirmation
                // before cancelling.
                case Gui.LayoutState.Learn_Engine:

                    button_start_learn_engine.Enabled = false;
                    button_stop_learn_engine.Enabled = true;
                    button_load_csv_file.Enabled = false;
                    button_read_parameter.Enabled = false;
                    button_write_parameter.Enabled = false;
                    button_save_permanent.Enabled = false;
                    _parameter_change_enabled = false;
                    break;

                // Reading, writing or saving to the engine and loading a file disable every button
                // on the page.
                case Gui.LayoutState.Engine_Updates:
                case Gui.LayoutState.Engine_Loads_File:

                    button_start_learn_engine.Enabled = false;
                    button_stop_learn_engine.Enabled = false;
                    button_load_csv_file.Enabled = false;
                    button_read_parameter.Enabled = false;
                    button_write_parameter.Enabled = false;
                    button_save_permanent.Enabled = false;
                    _parameter_change_enabled = false;
                    break;

                // Only the busy flag changes here, so the buttons keep their state while a single
                // parameter is being stepped or edited.
                case Gui.LayoutState.Engine_Parameter_Change:

                    _parameter_change_enabled = false;
                    break;

                // Re-applies localized column names to all six grids. Init_DataGrid_Description
                // indexes columns 0 to 3 directly, so it relies on Init_DataGrid_Layout having
                // created them.
                case Gui.LayoutState.UICultureChanged:

                    Init_DataGrid_Description(dataGridView_ParameterChange);
                    Init_DataGrid_Description(dataGridView_SetOptions);
                    Init_DataGrid_Description(dataGridView_Adjustment);
                    Init_DataGrid_Description(dataGridView_SpecialAdjustement);
                    Init_DataGrid_Description(dataGridView_HardwareSetting);
                    Init_DataGrid_Description(dataGridView_HydroSetting);
                    break;
            }
        }
        #endregion

        #region Private GUI Methods

        /// <summary>
        /// Starts an engine learning run. The order is: busy check, VIN refresh, Started log, start
        /// command, layout switch, display start. Any step that fails ends the handler before the
        /// later ones run.
        /// </summary>
        private async void button_start_learn_engine_Click(Object sender, EventArgs e)
        {
            if (!_parameter_change_enabled)
            {
                Gui.Notify.State.AddErrLog("Engine is busy!");
                return;
            }

            // A failed VIN refresh ends the handler quietly, before anything is logged or sent.
            if (!await AccessHistory.Log.RefreshVIN())
                return;

            // Logging comes before the device command, so a run is never started without a Started
            // entry.
            if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Learn, Devices.Definitions.DeviceType.Engine,
                new AccessHistory.TaskInfo.None(), new AccessHistory.State.Started()))
            {
                Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
                return;
            }

            // If the start command fails, the run is logged as Error. The layout state was never
            // set, so nothing needs releasing.
            if (!Devices.Engine.Learning.Start_Learn_Engine())
            {
                await AccessHistory.Log.Add(AccessHistory.TaskType.Learn, Devices.Definitions.DeviceType.Engine,
                new AccessHistory.TaskInfo.None(), new AccessHistory.State.Error());

                Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Start_command_fails"));
                return;
            }

            // Learn_Engine makes Layout_Changed enable only the stop button and clear the busy
            // flag.
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Learn_Engine);

            // The display is started with null; its Finished and NotActive events then drive the
            // rest of the run.
            engineLearnInfo1.Start(null);
        }

        /// <summary>
        /// While the page is busy (as during learning), the user must confirm a cancel. The cancel
        /// path stops the display, ends learning, logs the run as Error and adds "Learning
        /// cancelled." to the error list. If the page is not busy, it falls through to the normal
        /// Stop_Learn_Engine path, which logs Successful.
        /// </summary>
        private async void button_stop_learn_engine_Click(Object sender, EventArgs e)
        {
            if (!_parameter_change_enabled)
            {
                if (Gui.Notify.MsgBox.Agree(Localization.Manager.GetText("The_action_goes_on_do_You_want_to_cancel_it")))
                {
                    // The cancel is recorded in AccessHistory.LastErrors before the end command,
                    // so it is there whether or not the command succeeds.
                    AccessHistory.LastErrors.Add("Learning cancelled.");
                    engineLearnInfo1.Stop();

                    if (!Devices.Engine.Learning.End_Learn_Engine())
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Stop_command_fails"));
                    else
                        Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Finished"));

                    // A cancelled run is logged as Error even when the end command succeeds.
                    await AccessHistory.Log.Add(AccessHistory.TaskType.Learn, Devices.Definitions.DeviceType.Engine,
                    new AccessHistory.TaskInfo.None(), new AccessHistory.State.Error());

                    Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Learn_Engine);

                    // The display reset is delayed 6000 ms so the final learn state stays visible
                    // for a while before it is cleared.
                    new Utility.DelayedAction(6000, () => { engineLearnInfo1.ResetDisplay(); });
                }
                else
                    Gui.Notify.State.AddErrLog("Engine is busy!");
            }
            else
                Stop_Learn_Engine();
        }

        /// <summary>
        /// Ends a learning run, both from the stop button and from engineLearnInfo1.Finished. The
        /// display is stopped before the end command is sent. Both outcomes release Learn_Engine,
        /// but only a successful end logs Successful and schedules the delayed display reset.
        /// </summary>
        private async void Stop_Learn_Engine()
        {
            engineLearnInfo1.Stop();

            // On failure the display is not reset, so the last state stays on screen next to the
            // error message.
            if (!Devices.Engine.Learning.End_Learn_Engine())
            {
                await AccessHistory.Log.Add(AccessHistory.TaskType.Learn, Devices.Definitions.DeviceType.Engine,
                new AccessHistory.TaskInfo.None(), new AccessHistory.State.Error());

                Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Stop_command_fails"));
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Learn_Engine);
            }
            else
            {
                // The Successful entry is written before the layout is released, so the Started
                // entry from the start click is closed before the buttons are enabled again.
                await AccessHistory.Log.Add(AccessHistory.TaskType.Learn, Devices.Definitions.DeviceType.Engine,
                new AccessHistory.TaskInfo.None(), new AccessHistory.State.Successful());

                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Learn_Engine);
                // Same 6000 ms delayed reset as the cancel path.
                new Utility.DelayedAction(6000, () => { engineLearnInfo1.ResetDisplay(); });

                Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Finished"));
            }
        }

        /// <summary>
        /// Handles the learn display reporting that the engine is not active. Learn_Engine is
        /// released only if it is the last layout state, so the handler does not release a state it
        /// never held.
        /// </summary>
        private void NotActive_Handler()
        {
            if (Gui.Layout_Mgr.LastLayoutState == Gui.LayoutState.Learn_Engine)
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Learn_Engine);

            // The display is reset after 6000 ms and the user is told, even when no release was
            // needed.
            new Utility.DelayedAction(6000, () => { engineLearnInfo1.ResetDisplay(); });
            Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Not_Active"));
        }

        /// <summary>
        /// Reads all engine parameters from the device and rebuilds the six grids. The grids are
        /// cleared first, so a read that returns nothing leaves them empty:
        /// Show_Parameters_In_DataGridViews does nothing for a null or empty list.
        /// </summary>
        private async void button_read_parameter_Click(object sender, EventArgs e)
        {
            if (!_parameter_change_enabled)
                {
                    Gui.Notify.State.AddErrLog("Engine is busy!");
                    return;
                }

            // All six grids are emptied before the read, so rows from an earlier read or load are
            // not shown next to new values.
            dataGridView_ParameterChange.Rows.Clear();
            dataGridView_SetOptions.Rows.Clear();
            dataGridView_Adjustment.Rows.Clear();
            dataGridView_SpecialAdjustement.Rows.Clear();
            dataGridView_HardwareSetting.Rows.Clear();
            dataGridView_HydroSetting.Rows.Clear();

            // A new token source is stored in UserAction.Common.Engine_TokenSource, and its token
            // is passed to ReadItems below.
            UserAction.Common.Engine_TokenSource = new CancellationTokenSource();

            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Engine_Updates);

            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Start_reading_scooter_engine_parameters"));

            // The page stays in Engine_Updates (all buttons disabled) for the whole read.
            List<UserAction.Config.EngineParam.Base> ps = await UserAction.Config.EngineParam.List.ReadItems(UserAction.Common.Engine_TokenSource.Token);

            // _parameter_read only ever becomes true here; a failed or empty read leaves an
            // earlier true value in place.
            if (ps != null && ps.Count > 0)
                _parameter_read = true;
            
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Updates);
            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_engine_parameters_finished"));

            // The grids are rebuilt only after the layout is released and the finish message is
            // sent.
            Show_Parameters_In_DataGridViews(ps);
        }

        /// <summary>
        /// Writes all editable values to the engine in one batch. Device_Busy is held around the
        /// whole handler and Engine_Updates around the actual write, and they are released in
        /// reverse order. Every early exit releases Device_Busy before it returns.
        /// </summary>
        private async void button_write_parameter_Click(object sender, EventArgs e)
        {
            if (!_parameter_change_enabled)
                {
                    Gui.Notify.State.AddErrLog("Engine is busy!");
                    return;
                }

            // Device_Busy is set before the VIN refresh, so the page is blocked while the refresh
            // is awaited.
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Device_Busy);

            if (!(await AccessHistory.Log.RefreshVIN()))
            {
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                return;
            }

            // Only visible, writable, initialized parameters are written, keyed by Name with their
            // current value. Two such parameters with the same Name would make ToDictionary throw
            // ArgumentException.
            Dictionary<string, object> parameter_values = UserAction.Config.EngineParam.List.Items
                                                            .Where(i => i.Hidden == false &&
                                                                        i.ReadOnly == false &&
                                                                        i.Initialized == true)
                                                            .ToDictionary(i => i.Name, i => i.GetValue());

            // The same dictionary goes into the Started and the Finished log entries, so both
            // record exactly what was sent.
            if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                new AccessHistory.TaskInfo.Parameters() { Items = parameter_values }, new AccessHistory.State.Started()))
            {
                Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
                return;
            }

            // Engine_Updates is nested inside Device_Busy only for the write call.
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Engine_Updates);

            if (await UserAction.Config.Parameter.Write_Engine_Parameters(parameter_values))
                Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Writing_scooter_engine_parameters_succesfully_finished"));
            else
                Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Writing_scooter_engine_parameters_finished_with_errors"));

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Updates);

            // The Finished entry takes its results from AccessHistory.Catche.Parameter_Results and
            // is written whether the write succeeded or not.
            await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                new AccessHistory.TaskInfo.Parameters() { Items = parameter_values }, new AccessHistory.State.Finished() { Results = AccessHistory.Catche.Parameter_Results });

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Device_Busy);
        }

        /// <summary>
        /// Loads parameter values from a CSV file chosen by the user and shows them. The
        /// Engine_Loads_File state is held from before the dialog until the end, and it is released
        /// on every path.
        /// </summary>
        private void button_load_csv_file_Click(object sender, EventArgs e)
        {
            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Engine_Loads_File);

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = String.Format("(.csv)|*.csv");

            // The dialog result is not checked; a cancelled dialog leaves FileName empty, and the
            // test below skips the load.
            fd.ShowDialog();

            if (fd.FileName != String.Empty)
            {
                try
                {
                    // The "Finished" message appears only when the load reports success, but the
                    // grids are refilled and _parameter_read is set whenever no exception is
                    // thrown.
                    if (UserAction.Config.Parameter.Load_Engine_Parameters(fd.FileName))
                        Gui.Notify.MsgBox.Info(Localization.Manager.GetText(Localization.Manager.GetText("Finished")));

                    // The shared Items list is shown, not a returned list, so the grids show
                    // whatever the load left in it.
                    Show_Parameters_In_DataGridViews(UserAction.Config.EngineParam.List.Items);
                    _parameter_read = true;
                }
                catch (Exception exp)
                {
                    // A load that throws shows the message and sets _parameter_read to false,
                    // which disables the step buttons and the write button.
                    Gui.Notify.MsgBox.Error(exp.Message);
                    _parameter_read = false;
                }
            }

            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Loads_File);
        }

        /// <summary>
        /// Draws an icon centred in the two button columns (4 and 5) of every data row. Header
        /// cells (RowIndex -1) are left to the default painting.
        /// </summary>
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Column 4 gets image 0 of imageList1. In CellMouseDown, this column decreases the
            // value.
            if (e.ColumnIndex == 4 && e.RowIndex >= 0)
            {
                // The cell is painted normally first, and the icon is drawn on top of it. Handled
                // = true then stops the grid from painting over the icon.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                var img = imageList1.Images[0];
                int img_width = img.Width;
                int img_height = img.Height;
                // Centring example: imageList1 has no ImageSize set, so images are 16x16. In a 50
                // px wide column, left = Left + (50 - 16) / 2 = Left + 17.
                int left_img = e.CellBounds.Left + (e.CellBounds.Width - img_width) / 2;
                int top_img = e.CellBounds.Top + (e.CellBounds.Height - img_height) / 2;
                e.Graphics.DrawImage(img, new System.Drawing.Rectangle(left_img, top_img, img_width, img_height));
                e.Handled = true;
                return;
            }

            // Column 5 gets image 1. In CellMouseDown, this column increases the value.
            if (e.ColumnIndex == 5 && e.RowIndex >= 0)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                var img = imageList1.Images[1];
                int img_width = img.Width;
                int img_height = img.Height;
                int left_img = e.CellBounds.Left + (e.CellBounds.Width - img_width) / 2;
                int top_img = e.CellBounds.Top + (e.CellBounds.Height - img_height) / 2;
                e.Graphics.DrawImage(img, new System.Drawing.Rectangle(left_img, top_img, img_width, img_height));
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Press-and-hold stepping on the button columns: column 4 decreases and column 5 increases
        /// the row's parameter. After the checks, it opens the engine for writing and then loops on
        /// a worker thread. Each pass changes the value by a growing step, writes it, reads it
        /// back, logs it and shows it. The loop ends on mouse-up, when the cursor leaves the cell
        /// or when the button is released.
        /// </summary>
        private async void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the two button columns react. They exist only for users with the execute right
            // (see Init_DataGrid_Layout).
            if (e.ColumnIndex != 4 && e.ColumnIndex != 5)
                return;

            if (e.RowIndex < 0)
                return;

            // Stepping needs an open CAN interface and values that were read or loaded; otherwise
            // the press is ignored without a message.
            if (!CAN_Bus.Interface.Opended || !_parameter_read)
                return;

            if (!_parameter_change_enabled)
            {
                Gui.Notify.State.AddErrLog("Engine is busy!");
                return;
            }

            // The busy flag is cleared while the VIN refresh is awaited, so a second press during
            // that wait is turned away as busy.
            _parameter_change_enabled = false;

            if (!await AccessHistory.Log.RefreshVIN())
            {
                _parameter_change_enabled = true;
                return;
            }

            // The flag is restored before Engine_Parameter_Change is set. Layout_Changed clears it
            // again for that state, so other handlers see the page as busy while stepping.
            _parameter_change_enabled = true;

            Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Engine_Parameter_Change);

            // The pressed cell's display rectangle and the grid's summed parent offset are
            // captured once, before the loop, and _cell_is_pressed compares the cursor position
            // against them.
            var dgv = (DataGridView)sender;
            var cell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var selected_cell_bounds = dgv.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);
            var dgv_offset = Get_Absolute_Location(dgv);

            // Local test for whether the cursor is still over the pressed cell. It takes the cell
            // rectangle, shifts it by the grid's absolute location and by ColumnHeadersHeight on
            // Y, and lets the lower edge reach 1.5 cell heights. Example: cell at (300, 20),
            // 50x22, grid offset (10, 100), header 25: X must be in 310..360 and Y in 145..178.
            bool _cell_is_pressed(System.Drawing.Point p)
            {
                if (p.X < selected_cell_bounds.X + dgv_offset.X)
                    return false;

                if (p.X > selected_cell_bounds.X + dgv_offset.X + selected_cell_bounds.Width)
                    return false;

                // The top edge includes the column header height.
                if (p.Y < selected_cell_bounds.Y + dgv_offset.Y + dgv.ColumnHeadersHeight)
                    return false;

                // The lower bound extends half a row below the cell.
                if (p.Y > selected_cell_bounds.Y + dgv_offset.Y + dgv.ColumnHeadersHeight + 1.5 * selected_cell_bounds.Height)
                    return false;

                return true;
            }

            // Any exception in either branch is shown in a message box, and then
            // Engine_Parameter_Change is released below.
            try
            {
                DataGridView data_grid_view = (DataGridView)sender;

                // A selected row is required. Because SelectionMode is FullRowSelect with
                // MultiSelect off, the mouse-down normally selects the pressed row.
                if (e.ColumnIndex == 4 && data_grid_view.SelectedRows.Count > 0)
                {
                    // Parameters without a value or marked read-only are refused, and the layout
                    // state is released before returning.
                    if (!((UserAction.Config.EngineParam.Base)data_grid_view.Rows[e.RowIndex].Tag).Initialized)
                    {
                        Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Parameter_is_not_initialized"));
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Parameter_Change);
                        return;
                    }

                    if (((UserAction.Config.EngineParam.Base)data_grid_view.Rows[e.RowIndex].Tag).ReadOnly)
                    {
                        Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Parameter_is_Read_Only"));
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Parameter_Change);
                        return;
                    }

                    // Release_Engine must succeed before the engine is opened for writing. That
                    // open gets a 1000 ms token and runs on a worker thread, so the UI does not
                    // block.
                    if (Devices.Engine.Release.Release_Engine())
                    {
                        if (await Task.Run(() => Devices.Engine.Bootloader.Write_Open_Engine(new CancellationTokenSource(1000).Token)))
                        {
                            // A new token source for this press; CellMouseUp cancels it to end the
                            // loop.
                            _value_change_cancellation_source = new CancellationTokenSource();

                            // The loop runs on the thread pool. Grid cells are updated through
                            // Invoke, and the cursor and mouse-button state are polled on each
                            // pass.
                            await Task.Run(async () =>
                            {
                                double i_delay = 1;
                                double d = 1;
                                int i_d = 1;

                                do
                                {
                                    // Moving off the cell cancels the token and ends the loop at
                                    // once, even with the button still held.
                                    if (!_cell_is_pressed(Utility.CursorPosition.GetCursorPosition()))
                                    {
                                        _value_change_cancellation_source?.Cancel();
                                        return;
                                    }

                                    var param = (UserAction.Config.EngineParam.Base)data_grid_view.Rows[e.RowIndex].Tag;

                                    // Step size grows with each pass: d = n * 0.0001 * Max, where
                                    // n is the pass number (1, 2, ...). It is 1 for the first 8
                                    // passes, never below 1 and never above 100. Example with Max
                                    // 50000: pass 9 gives 45 and pass 20 reaches the cap of 100.
                                    // With Max 1000 the step stays 1 until pass 20, which gives 2.
                                    d = i_d++ * 0.0001 * param.Max;
                                    // i_d has already been incremented here, so i_d < 10 holds for
                                    // passes 1 to 8.
                                    if (d < 1 || i_d < 10)
                                        d = 1;
                                    if (d > 100)
                                        d = 100;

                                    // The value is changed in memory first. If the write fails,
                                    // the opposite call below puts it back by the same amount.
                                    param.DecreaseValue((int)d);

                                    // Each step is logged as Started with the new value before it
                                    // is written; if that logging fails, the loop ends without
                                    // writing.
                                    if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                                    new AccessHistory.TaskInfo.Parameters() { Items = new Dictionary<string, object> { { param.Name, param.GetValue() } } },
                                    new AccessHistory.State.Started()))
                                    {
                                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
                                        return;
                                    }

                                    bool value_unknown = false;

                                    // Release_Engine is called again before every write, and
                                    // WriteItem gets its own 1000 ms token.
                                    bool ok = Devices.Engine.Release.Release_Engine();

                                    if (ok)
                                        ok = await UserAction.Config.EngineParam.List.WriteItem(param, new CancellationTokenSource(1000).Token);

                                    if (ok)
                                    {
                                        // Short pause between the write and the read-back.
                                        System.Threading.Thread.Sleep(10);

                                        // The parameter is read back. If it has a
                                        // Parameter_For_Display, that one is also read, and a
                                        // failed read marks the shown value as unknown.
                                        if (await UserAction.Config.EngineParam.List.ReadItem(param, new CancellationTokenSource(1000).Token))
                                            if (param.Parameter_For_Display != null)
                                            {
                                                System.Threading.Thread.Sleep(10);

                                                // Only a failed read of the display parameter sets
                                                // value_unknown; a failed read-back of the parameter
                                                // itself does not.
                                                if (!await UserAction.Config.EngineParam.List.ReadItem(param.Parameter_For_Display, new CancellationTokenSource(1000).Token))
                                                    value_unknown = true;
                                            }

                                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                                            new AccessHistory.TaskInfo.Parameters() { Items = new Dictionary<string, object> { { param.Name, param.GetValue() } } },
                                            new AccessHistory.State.Successful());
                                    }
                                    else
                                    {
                                        // Failed write: the in-memory value is restored by the
                                        // same step, the error is shown, the state is released and
                                        // the step is logged as Error. The loop then goes on as
                                        // long as the button is held.
                                        param.IncreaseValue((int)d);
                                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Writing_scooter_engine_parameters_finished_with_errors"));
                                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Parameter_Change);

                                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                                            new AccessHistory.TaskInfo.Parameters() { Items = new Dictionary<string, object> { { param.Name, param.GetValue() } } },
                                            new AccessHistory.State.Error());
                                    }

                                    // The value cell (column 2) shows "???" when the display value
                                    // could not be read, and param.ToString() otherwise. Invoke
                                    // moves the cell update to the UI thread.
                                    if (value_unknown)
                                    {
                                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("The_value_of_the_parameter_can_not_be_read_and_displayed"));
                                        Invoke(new Action(() => ((DataGridView)sender).Rows[e.RowIndex].Cells[2].Value = "???"));
                                    }
                                    else
                                        Invoke(new Action(() => ((DataGridView)sender).Rows[e.RowIndex].Cells[2].Value = param.ToString()));

                                    // The delay between passes shrinks from 200 ms: i_delay rises
                                    // by 0.1 per pass up to about 10. That gives round(200/1.1) =
                                    // 182 ms after the first pass, about 100 ms after ten passes
                                    // and about 20 ms at the limit.
                                    if (i_delay < 10)
                                        i_delay += 0.1;

                                    await Task.Delay((int)Math.Round(200 / i_delay, 0));

                                    try
                                    {
                                        // A mouse-up cancels the token and breaks the loop here,
                                        // after the current step has been written and shown.
                                        _value_change_cancellation_source.Token.ThrowIfCancellationRequested();
                                    }
                                    catch { break; }

                                } while ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left);
                            });
                        }
                    }
                }

                // Increase branch: same checks, step schedule, write, read-back and logging as the
                // decrease branch, with the direction reversed.
                if (e.ColumnIndex == 5 && data_grid_view.SelectedRows.Count > 0)
                {
                    if (!((UserAction.Config.EngineParam.Base)data_grid_view.Rows[e.RowIndex].Tag).Initialized)
                    {
                        Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Parameter_is_not_initialized"));
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Parameter_Change);
                        return;
                    }

                    if (((UserAction.Config.EngineParam.Base)data_grid_view.Rows[e.RowIndex].Tag).ReadOnly)
                    {
                        Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Parameter_is_Read_Only"));
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Parameter_Change);
                        return;
                    }

                    if (Devices.Engine.Release.Release_Engine())
                    {
                        // The engine is opened for writing with a 1000 ms token on a worker thread
                        // before the loop starts, as in the decrease branch.
                        if (await Task.Run(() => Devices.Engine.Bootloader.Write_Open_Engine(new CancellationTokenSource(1000).Token)))
                        {
                            _value_change_cancellation_source = new CancellationTokenSource();

                            await Task.Run(async () =>
                            {
                                double i_delay = 1;
                                int i_d = 1;
                                double d = 1;

                                do
                                {
                                    // Leaving the cell ends the loop and cancels the press token.
                                    if (!_cell_is_pressed(Utility.CursorPosition.GetCursorPosition()))
                                    {
                                        _value_change_cancellation_source?.Cancel();
                                        return;
                                    }

                                    var param = (UserAction.Config.EngineParam.Base)data_grid_view.Rows[e.RowIndex].Tag;
                                                                        
                                    // Same step rule: 1 for the first 8 passes, then n * 0.0001 *
                                    // Max, limited to 1..100.
                                    d = i_d++ * 0.0001 * param.Max;
                                    if (d < 1 || i_d < 10)
                                        d = 1;
                                    if (d > 100)
                                        d = 100;

                                    // The value is increased in memory first; if the write fails,
                                    // DecreaseValue below restores it.
                                    param.IncreaseValue((int)d);

                                    if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                                    new AccessHistory.TaskInfo.Parameters() { Items = new Dictionary<string, object> { { param.Name, param.GetValue() } } },
                                    new AccessHistory.State.Started()))
                                    {
                                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
                                        return;
                                    }

                                    bool value_unknown = false;

                                    bool ok = Devices.Engine.Release.Release_Engine();

                                    if (ok)
                                        ok = await UserAction.Config.EngineParam.List.WriteItem(param, new CancellationTokenSource(1000).Token);

                                    if (ok)
                                    {
                                        System.Threading.Thread.Sleep(10);

                                        if (await UserAction.Config.EngineParam.List.ReadItem(param, new CancellationTokenSource(1000).Token))
                                            if (param.Parameter_For_Display != null)
                                            {
                                                System.Threading.Thread.Sleep(10);

                                                if (!await UserAction.Config.EngineParam.List.ReadItem(param.Parameter_For_Display, new CancellationTokenSource(1000).Token))
                                                    value_unknown = true;
                                            }

                                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                                            new AccessHistory.TaskInfo.Parameters() { Items = new Dictionary<string, object> { { param.Name, param.GetValue() } } },
                                            new AccessHistory.State.Successful());
                                    }
                                    else
                                    {
                                        // Failed write: the increase is undone by the same step
                                        // before the error is shown and logged.
                                        param.DecreaseValue((int)d);

                                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Writing_scooter_engine_parameters_finished_with_errors"));
                                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Parameter_Change);

                                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                                            new AccessHistory.TaskInfo.Parameters() { Items = new Dictionary<string, object> { { param.Name, param.GetValue() } } },
                                            new AccessHistory.State.Error());
                                    }

                                    if (value_unknown)
                                    {
                                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("The_value_of_the_parameter_can_not_be_read_and_displayed"));
                                        Invoke(new Action(() => ((DataGridView)sender).Rows[e.RowIndex].Cells[2].Value = "???"));
                                    }
                                    else
                                        Invoke(new Action(() => ((DataGridView)sender).Rows[e.RowIndex].Cells[2].Value = param.ToString()));

                                    // Same shrinking delay as the decrease loop, from about 182 ms
                                    // down to about 20 ms.
                                    if (i_delay < 10)
                                        i_delay += 0.1;

                                    await Task.Delay((int)Math.Round(200 / i_delay, 0));

                                    try
                                    {
                                        _value_change_cancellation_source.Token.ThrowIfCancellationRequested();
                                    }
                                    catch { break; }

                                } while ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left);
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to a plain MessageBox with the localized format text and the exception
                // message.
                System.Windows.Forms.MessageBox.Show(String.Format(Localization.Manager.GetText("Value_of_the_parameter_can_not_be_changed_Error_0"), ex.Message));
            }

            // Releases Engine_Parameter_Change once the loop or the checks have finished, on every
            // path that reaches the end.
            Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Parameter_Change);
        }

        /// <summary>
        /// Cancels the current press token, which makes a running step loop break after its current
        /// pass. The field is never null.
        /// </summary>
        private void dataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            _value_change_cancellation_source.Cancel();
        }

        /// <summary>
        /// Double-click on column 0 shows the parameter's property description. Double-click on the
        /// value column (2) opens an editor, but only when the CAN interface is open and the
        /// parameter is initialized and writable.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The description is shown even when no interface is open.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                Gui.Notify.MsgBox.Info(((UserAction.Config.EngineParam.Base)((DataGridView)sender).Rows[e.RowIndex].Tag).GetPropertiesDescription());

            if (CAN_Bus.Interface.Opended &&
                e.ColumnIndex == 2 &&
                e.RowIndex >= 0)
            {
                DataGridView data_grid_view = (DataGridView)sender;
                UserAction.Config.EngineParam.Base param = (UserAction.Config.EngineParam.Base)data_grid_view.Rows[e.RowIndex].Tag;

                if (param.Initialized && !param.ReadOnly)
                {
                    // Select-type parameters get a value-select dialog, and all other types a free
                    // edit dialog. Both are modal, receive the parameter and its row, and report
                    // changes through ParameterChanged_Handler.
                    if (param.Edit_Type == UserAction.Config.EngineParam.EditType.Select)
                    {
                        frmEngineParameterValueSelect frm_value_change = new frmEngineParameterValueSelect();
                        frm_value_change.Parameter = param;
                        frm_value_change.SelectedRow = data_grid_view.Rows[e.RowIndex];
                        frm_value_change.ParameterChanged_Event += ParameterChanged_Handler;
                        frm_value_change.ShowDialog();
                    }
                    else
                    {
                        frmEngineParameterValueEdit frm_value_change = new frmEngineParameterValueEdit();
                        frm_value_change.Parameter = param;
                        frm_value_change.SelectedRow = data_grid_view.Rows[e.RowIndex];
                        frm_value_change.ParameterChanged_Event += ParameterChanged_Handler;
                        frm_value_change.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a grid's columns and removes all rows: four text columns (Name, Description,
        /// Value, Unit), plus two button columns (4 and 5) only for users with the
        /// "Parameter"/"MCU_Parameters" execute right. Handlers elsewhere refer to these columns by
        /// index.
        /// </summary>
        private void Init_DataGrid_Layout(DataGridView dgv)
        {
            // Removing all rows here makes every rebuild start empty.
            dgv.RowCount = 0;

            // Setting ColumnCount to 4 removes any extra columns from the end, so button columns
            // from an earlier call are dropped before they are added again.
            dgv.ColumnCount = 4;
            dgv.Columns[0].Name = Localization.Manager.GetText("Name");
            dgv.Columns[0].Width = 200;
            dgv.Columns[1].Name = Localization.Manager.GetText("Description");
            dgv.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns[2].Name = Localization.Manager.GetText("Value");
            dgv.Columns[2].Width = 100;
            dgv.Columns[3].Name = Localization.Manager.GetText("Unit");
            dgv.Columns[3].Width = 70;

            // Without this right, the grid has no columns 4 and 5, so CellPainting and
            // CellMouseDown never see those indexes.
            if (Security.GuiPolicy.Manager.Have_Execute_Right("Parameter", "MCU_Parameters"))
            {
                DataGridViewButtonColumn plus_Button_column = new DataGridViewButtonColumn();
                plus_Button_column.FlatStyle = FlatStyle.Popup;
                plus_Button_column.DefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
                dgv.Columns.Add(plus_Button_column);
                dgv.Columns[4].HeaderText = "";
                dgv.Columns[4].Width = 50;

                DataGridViewButtonColumn minus_Button_column = new DataGridViewButtonColumn();
                minus_Button_column.FlatStyle = FlatStyle.Popup;
                minus_Button_column.DefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
                dgv.Columns.Add(minus_Button_column);
                dgv.Columns[5].HeaderText = "";
                dgv.Columns[5].Width = 50;
            }
        }

        /// <summary>
        /// Only renames columns 0 to 3 for the current UI culture; rows, widths and button columns
        /// stay as they are.
        /// </summary>
        private void Init_DataGrid_Description(DataGridView dgv)
        {
            dgv.Columns[0].Name = Localization.Manager.GetText("Name");
            dgv.Columns[1].Name = Localization.Manager.GetText("Description");
            dgv.Columns[2].Name = Localization.Manager.GetText("Value");
            dgv.Columns[3].Name = Localization.Manager.GetText("Unit");
        }

        /// <summary>
        /// Shows the shared parameter list as it is; after the constructor, that is the definitions
        /// without device values.
        /// </summary>
        private void Show_Initial_Parameters()
        {
            List<UserAction.Config.EngineParam.Base> ps = UserAction.Config.EngineParam.List.Items;

            Show_Parameters_In_DataGridViews(ps);
        }

        /// <summary>
        /// Rebuilds all six grids and puts each visible parameter into the grid for its Menu. A
        /// null or empty list leaves the grids as they are, without even resetting the columns.
        /// </summary>
        private void Show_Parameters_In_DataGridViews(List<UserAction.Config.EngineParam.Base> parameters)
        {
            // Every grid is reset before any rows are added, so a parameter never shows up twice.
            if (parameters != null && parameters.Count() > 0)
            {
                Init_DataGrid_Layout(dataGridView_ParameterChange);
                Init_DataGrid_Layout(dataGridView_SetOptions);
                Init_DataGrid_Layout(dataGridView_Adjustment);
                Init_DataGrid_Layout(dataGridView_SpecialAdjustement);
                Init_DataGrid_Layout(dataGridView_HardwareSetting);
                Init_DataGrid_Layout(dataGridView_HydroSetting);

                foreach (UserAction.Config.EngineParam.Base p in parameters)
                {
                    if (!p.Hidden)
                    {
                        DataGridView dgv = Get_DataGridView(p.Menu);
                        // Row text: column 0 is "Name [index]", where the index comes from
                        // BitConverter.GetBytes reversed (most significant byte first on a
                        // little-endian machine) and formatted by HexConverter.BytesToShortText.
                        // Then come the description, the current value text and the unit.
                        dgv.Rows.Add(string.Format("{0} [{1}]", p.Name, Utility.HexConverter.BytesToShortText(BitConverter.GetBytes(p.Index).Reverse().ToArray())),
                                             p.Description,
                                             p.ToString(),
                                             p.Unit);

                        // Read-only rows are shown in gray.
                        if (p.ReadOnly)
                            dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;

                        // Uninitialized rows are shown in orange; this is set after the gray, so
                        // orange wins when both apply.
                        if (!p.Initialized)
                            dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.ForeColor = System.Drawing.Color.Orange;

                        // The Tag links the row to its parameter object. All cell handlers cast it
                        // back to UserAction.Config.EngineParam.Base.
                        dgv.Rows[dgv.RowCount - 1].Tag = p;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a parameter's Menu text to its grid. The match is exact and case-sensitive.
        /// </summary>
        private DataGridView Get_DataGridView(string menue)
        {
            switch (menue)
            {
                case "PARAMETER CHANGE":

                    return dataGridView_ParameterChange;

                case "SET OPTIONS":

                    return dataGridView_SetOptions;

                case "ADJUSTMENT":

                    return dataGridView_Adjustment;

                case "SPECIAL ADJUST.":

                    return dataGridView_SpecialAdjustement;

                case "HARDWARE SETTING":

                    return dataGridView_HardwareSetting;

                case "HYDRO SETTING":

                    return dataGridView_HydroSetting;

                // An unmatched Menu returns null, and the Rows.Add call in
                // Show_Parameters_In_DataGridViews then throws NullReferenceException.
                default:

                    return null;
            }
        }

        /// <summary>
        /// Tells the engine to store its current parameters permanently. The whole sequence runs on
        /// a worker thread, and the click handler returns at once without waiting for it. The busy
        /// flag is not checked here.
        /// </summary>
        private void button_save_permanent_Click(object sender, EventArgs e)
        {
            // Order: VIN refresh, Started log (the save is skipped if it fails), new engine token,
            // Engine_Updates, release plus save command, result log, release. Layout_Changed
            // marshals the state changes to the UI thread.
            Task.Run(async () =>
            {
                if (!await AccessHistory.Log.RefreshVIN())
                    return;

                if (!await AccessHistory.Log.Add(AccessHistory.TaskType.SavePermanent, Devices.Definitions.DeviceType.Engine,
                    new AccessHistory.TaskInfo.None(), new AccessHistory.State.Started()))
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
                    return;
                }

                UserAction.Common.Engine_TokenSource = new CancellationTokenSource();

                Gui.Layout_Mgr.Current.Set(Gui.LayoutState.Engine_Updates);

                // Both the release and the save must succeed. The save uses the new
                // UserAction.Common.Engine_TokenSource token, which has no timeout of its own.
                if (Devices.Engine.Release.Release_Engine() && Devices.Engine.Bootloader.Write_Save_Engine(UserAction.Common.Engine_TokenSource.Token))
                {
                    Gui.Notify.MsgBox.Info(Localization.Manager.GetText("Parameters_are_permanently_saved_in_the_scooter"));

                    await AccessHistory.Log.Add(AccessHistory.TaskType.SavePermanent, Devices.Definitions.DeviceType.Engine,
                        new AccessHistory.TaskInfo.None(), new AccessHistory.State.Successful());
                }
                else
                {
                    Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Parameters_could_not_be_permanently_saved_in_the_scooter"));

                    await AccessHistory.Log.Add(AccessHistory.TaskType.SavePermanent, Devices.Definitions.DeviceType.Engine,
                        new AccessHistory.TaskInfo.None(), new AccessHistory.State.Error());
                }

                Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Updates);
            });
        }

        /// <summary>
        /// Writes a value set in one of the edit dialogs: it opens the engine for writing, logs
        /// Started, writes, reads back and updates the row's value cell. The write, read-back and
        /// logging match one pass of the CellMouseDown step loop, but a failed write does not undo
        /// the in-memory change.
        /// </summary>
        private async void ParameterChanged_Handler(UserAction.Config.EngineParam.Base parameter, DataGridViewRow selected_row)
        {
            if (parameter == null || selected_row == null)
                return;

            await Task.Run(async () =>
            {
                // Nothing is written, logged or shown if the release or the write-open (1000 ms
                // token) fails.
                if (Devices.Engine.Release.Release_Engine() && Devices.Engine.Bootloader.Write_Open_Engine(new CancellationTokenSource(1000).Token))
                {
                    if (!await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                    new AccessHistory.TaskInfo.Parameters() { Items = new Dictionary<string, object> { { parameter.Name, parameter.GetValue() } } }, new AccessHistory.State.Started()))
                    {
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Logging_fails_Action_will_be_canceled"));
                        return;
                    }

                    bool value_unknown = false;

                    // The engine is released again right before the write, as in the step loop.
                    bool ok = Devices.Engine.Release.Release_Engine();

                    if (ok)
                        ok = await UserAction.Config.EngineParam.List.WriteItem(parameter, new CancellationTokenSource(1000).Token);

                    if (ok)
                    {
                        System.Threading.Thread.Sleep(10);

                        if (await UserAction.Config.EngineParam.List.ReadItem(parameter, new CancellationTokenSource(1000).Token))
                            if (parameter.Parameter_For_Display != null)
                            {
                                System.Threading.Thread.Sleep(10);
                                if (!await UserAction.Config.EngineParam.List.ReadItem(parameter.Parameter_For_Display, new CancellationTokenSource(1000).Token))
                                    value_unknown = true;
                            }

                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                            new AccessHistory.TaskInfo.Parameters() { Items = new Dictionary<string, object> { { parameter.Name, parameter.GetValue() } } },
                            new AccessHistory.State.Successful());
                    }
                    else
                    {
                        // On a failed write, the row keeps showing the in-memory value that the
                        // dialog set.
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("Writing_scooter_engine_parameters_finished_with_errors"));
                        Gui.Layout_Mgr.Current.Release(Gui.LayoutState.Engine_Parameter_Change);

                        await AccessHistory.Log.Add(AccessHistory.TaskType.Configure, Devices.Definitions.DeviceType.Engine,
                            new AccessHistory.TaskInfo.Parameters() { Items = new Dictionary<string, object> { { parameter.Name, parameter.GetValue() } } },
                            new AccessHistory.State.Error());
                    }

                    if (value_unknown)
                    {
                        Gui.Notify.MsgBox.Error(Localization.Manager.GetText("The_value_of_the_parameter_can_not_be_read_and_displayed"));
                        // Cell updates go through Invoke because this code runs inside Task.Run.
                        Invoke(new Action(() => selected_row.Cells[2].Value = "???"));
                    }
                    else
                        Invoke(new Action(() => selected_row.Cells[2].Value = parameter.ToString()));
                }
            });
        }

        /// <summary>
        /// Sets the hand cursor on cells that react to a click: editable value cells when connected
        /// with values present, and name cells. Header and row-header cells are ignored.
        /// </summary>
        private void dataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // An uninitialized or read-only value cell keeps whatever cursor was set before. If
            // the Tag cannot be cast, the exception message is shown.
            if (CAN_Bus.Interface.Opended && _parameter_read && e.ColumnIndex == 2)
            {
                try
                {
                    var parameter = (UserAction.Config.EngineParam.Base)(sender as DataGridView).Rows[e.RowIndex].Tag;

                    if (parameter.Initialized && !parameter.ReadOnly)
                        (sender as DataGridView).Cursor = Cursors.Hand;
                }
                catch (Exception ex)
                {
                    Gui.Notify.MsgBox.Error(ex.Message);
                }
            }
            else if (e.ColumnIndex == 0)
                (sender as DataGridView).Cursor = Cursors.Hand;
            else
                (sender as DataGridView).Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sums the Location of the control and all of its parents, giving the control's position
        /// relative to the outermost control's container. CellMouseDown compares cursor positions
        /// against this offset.
        /// </summary>
        internal static System.Drawing.Point Get_Absolute_Location(Control c)
        {
            if (c.Parent != null)
            {
                System.Drawing.Point parent_location = Get_Absolute_Location(c.Parent);
                return new System.Drawing.Point(c.Location.X + parent_location.X, c.Location.Y + parent_location.Y);
            }

            // A control without a parent uses its own Location, which ends the recursion.
            return new System.Drawing.Point(c.Location.X, c.Location.Y);
        }

        #endregion
    }
}
