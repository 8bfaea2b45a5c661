using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ScooterStandIn;
using UserAction.Config.EngineParam;
using Stand = ScooterStandIn.Scooter;
using Xunit;

namespace PelroZo.Tests
{
    /// <summary>
    /// The Engine tab's parameter jobs through the page's own buttons and grids, on the Peak
    /// channel that the main window opens (the engine stand-in on its bus, from scooter.json).
    /// Results are checked in the engine stand-in, in the grids and in the service stand-in's
    /// access log. The parameter list starts from its definitions in every test, as after a start
    /// of the program.
    /// </summary>
    public class EnginePageTests : IDisposable
    {
        const string Speed = "MAX SPEED FORW";   // 0x201E/1, Edit, 0..100, 50 in scooter.json
        const string Seat = "TILL/SEAT SWITCH";  // 0x2069/1, Select: 0 SEAT, 1 HANDLE, 2 DEADMAN; 1 in scooter.json
        static readonly uint Speed_Key = EngineNode.Key(0x201E, 1), Seat_Key = EngineNode.Key(0x2069, 1);

        readonly frmMain _main;
        readonly Control _page;
        readonly int _log_lines;

        public EnginePageTests()
        {
            _main = Ui.Open();
            _page = (Control)Ui.Field(_main, "page_Engine1");
            Ui.Do(_page, () => List.Items = Definitions.Init());
            Ui.Clear_Boxes();
            _log_lines = Stands.Access_Log().Count;
        }

        public void Dispose() => Ui.Close();

        static EngineNode Engine => Stand.Engine;

        DataGridView Grid(string name) => (DataGridView)Ui.Field(_page, name);

        /// <summary>
        /// The grid row of a parameter of the current list (cell 0 "NAME [idx]"), or null.
        /// </summary>
        static DataGridViewRow Row(DataGridView grid, string name) => Ui.Read(grid, () => grid.Rows.Cast<DataGridViewRow>()
            .FirstOrDefault(r => r.Tag == List.GetItemByName(name)));

        static string Shown(DataGridView grid, string name) => Ui.Read(grid, () => Convert.ToString(Row(grid, name)?.Cells[2].Value));

        /// <summary>
        /// The read button, once its read has shown the parameters of the current list.
        /// </summary>
        void Read_Parameters()
        {
            Ui.Press(_page, "button_read_parameter");
            var grid = Grid("dataGridView_ParameterChange");
            var read = (Button)Ui.Field(_page, "button_read_parameter");
            Stands.Assert(() => Row(grid, Speed) != null && List.GetItemByName(Speed).Initialized && Ui.Read(read, () => read.Enabled), 60000);
        }

        /// <summary>
        /// Waits until the page takes actions again (its busy flag set back by the layout).
        /// </summary>
        void Idle() => Stands.Assert(() => Ui.Read(_page, () => (bool)Ui.Field(_page, "_parameter_change_enabled")));

        List<string> Logged() => Stands.Logged(_log_lines);

        /// <summary>
        /// Raises one of the grid's protected mouse events (OnCellMouseDown, OnCellDoubleClick, …)
        /// on the UI thread without waiting, as the grid does for a user's mouse. Posted to the
        /// window: Mono drops what is posted to a grid whose tab page was just shown.
        /// </summary>
        static void Raise(DataGridView grid, string method, EventArgs args) => grid.TopLevelControl.BeginInvoke(new Action(() =>
            typeof(DataGridView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(grid, new object[] { args })));

        [Fact]
        public void Read_button_shows_the_engines_values_and_marks_an_unreadable_parameter()
        {
            Engine.Objects[Speed_Key] = new byte[] { 63 };
            Engine.Objects[Seat_Key] = new byte[] { 2 };
            Engine.Objects.Remove(EngineNode.Key(0x201F, 1)); // MAX SPEED BACK: aborted "no object"

            Read_Parameters();

            var change = Grid("dataGridView_ParameterChange");
            Assert.Equal("63", Shown(change, Speed));
            Assert.Equal("DEADMAN", Shown(Grid("dataGridView_SetOptions"), Seat));
            Assert.False(List.GetItemByName("MAX SPEED BACK").Initialized);
            Assert.Equal(System.Drawing.Color.Orange, Ui.Read(change, () => Row(change, "MAX SPEED BACK").DefaultCellStyle.ForeColor));
            // Every other parameter of the six grids was read.
            Assert.All(List.Items.Where(p => p.Name != "MAX SPEED BACK"), p => Assert.True(p.Initialized, p.Name));
            var write = (Button)Ui.Field(_page, "button_write_parameter");
            Assert.True(Ui.Read(write, () => write.Enabled));
        }

        [Fact]
        public void Csv_file_loaded_on_the_page_is_shown_then_written_and_saved_in_the_engine()
        {
            string file = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, $"Engine parameters\r\n[Nr;Name;Value;Unit]\r\n11;{Speed};42;%\r\n4;{Seat};0;level\r\n");

            Ui.Press(_page, "button_load_csv_file");
            Ui.Choose_File(file);
            Stands.Assert(() => Ui.Boxes.Contains("Info: Finished") && Shown(Grid("dataGridView_ParameterChange"), Speed) == "42");
            Assert.Equal("SEAT", Shown(Grid("dataGridView_SetOptions"), Seat));

            // Write all: only the loaded (initialized) parameters, then the save.
            Ui.Press(_page, "button_write_parameter");
            Stands.Assert(() => Ui.Boxes.Contains("Info: " + Ui.Text("Writing_scooter_engine_parameters_succesfully_finished")), 60000);
            Assert.Equal(new byte[] { 42 }, Engine.Objects[Speed_Key]);
            Assert.Equal(new byte[] { 0 }, Engine.Objects[Seat_Key]);
            Assert.Equal(new byte[] { 42 }, Engine.Saved[Speed_Key]);
            Assert.Equal(new byte[] { 50 }, Engine.Objects[EngineNode.Key(0x201F, 1)]);
            Assert.Equal(new Dictionary<string, bool> { { Speed, true }, { Seat, true }, { Ui.Text("save_the_engine"), true } }, AccessHistory.Catche.Parameter_Results);
            Stands.Assert(() => Logged().Count(l => l.StartsWith("Engine Configure")) == 2);
            Assert.Equal(new[] { "Engine Configure Started", "Engine Configure Finished" }, Logged().Where(l => l.StartsWith("Engine Configure")));
            Assert.DoesNotContain(Ui.Boxes, b => b.StartsWith("Error"));
        }

        [Fact]
        public void Plus_and_minus_cells_step_the_engines_value_by_one()
        {
            Read_Parameters();
            var grid = Grid("dataGridView_ParameterChange");
            int row = Ui.Read(grid, () => Row(grid, Speed).Index);

            // A press on the cell, the cursor over it (as the page measures it), then the release.
            void Step(int column)
            {
                Ui.Do(grid, () =>
                {
                    Ui.Select_Tabs(grid);
                    grid.Rows[row].Selected = true;
                    var cell = grid.GetCellDisplayRectangle(column, row, true);
                    int x = 0, y = 0;
                    for (Control c = grid; c != null; c = c.Parent) { x += c.Location.X; y += c.Location.Y; }
                    Cursor.Position = new System.Drawing.Point(x + cell.X + cell.Width / 2, y + cell.Y + grid.ColumnHeadersHeight + cell.Height / 2);
                });
                byte before = Engine.Objects[Speed_Key][0];
                var down = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                Raise(grid, "OnCellMouseDown", new DataGridViewCellMouseEventArgs(column, row, 0, 0, down));
                Stands.Assert(() => Engine.Objects[Speed_Key][0] != before || Ui.Boxes.Any());
                Raise(grid, "OnCellMouseUp", new DataGridViewCellMouseEventArgs(column, row, 0, 0, down));
                Idle();
            }

            Step(5);
            Assert.Equal(new byte[] { 51 }, Engine.Objects[Speed_Key]);
            Assert.Equal("51", Shown(grid, Speed));
            Step(4);
            Assert.Equal(new byte[] { 50 }, Engine.Objects[Speed_Key]);
            Assert.Equal("50", Shown(grid, Speed));
            Assert.Empty(Ui.Boxes);
        }

        [Fact]
        public void Value_cell_double_click_edits_in_a_dialog_and_the_engine_takes_the_value()
        {
            Read_Parameters();
            var change = Grid("dataGridView_ParameterChange");
            Raise(change, "OnCellDoubleClick", new DataGridViewCellEventArgs(2, Ui.Read(change, () => Row(change, Speed).Index)));

            var edit = Ui.Dialog<frmEngineParameterValueEdit>();
            var text = (TextBox)Ui.Field(edit, "textBox_value");
            Stands.Assert(() => Ui.Read(edit, () => text.Text) == "50");
            // Out of the parameter's range (0..100): refused, the dialog stays.
            Ui.Do(edit, () => text.Text = "101");
            Ui.Click(edit, "button_ok");
            Stands.Assert(() => Ui.Boxes.Any(b => b.StartsWith("Error")));
            Assert.NotNull(Ui.Find<frmEngineParameterValueEdit>());
            Ui.Do(edit, () => text.Text = "60");
            Ui.Click(edit, "button_ok");
            Stands.Assert(() => Ui.Find<frmEngineParameterValueEdit>() == null);
            Stands.Assert(() => Shown(change, Speed) == "60");
            Assert.Equal(new byte[] { 60 }, Engine.Objects[Speed_Key]);
            Idle();

            // A parameter with named values: the choice dialog.
            var options = Grid("dataGridView_SetOptions");
            Ui.Do(options, () => Ui.Select_Tabs(options));
            Raise(options, "OnCellDoubleClick", new DataGridViewCellEventArgs(2, Ui.Read(options, () => Row(options, Seat).Index)));
            var select = Ui.Dialog<frmEngineParameterValueSelect>();
            var values = (ComboBox)Ui.Field(select, "comboBox_value");
            Stands.Assert(() => Ui.Read(select, () => values.Text) == "HANDLE");
            Ui.Do(select, () => values.SelectedIndex = values.Items.Cast<object>().Select(v => v.ToString()).ToList().IndexOf("DEADMAN"));
            Ui.Click(select, "button_ok");
            Stands.Assert(() => Ui.Find<frmEngineParameterValueSelect>() == null);
            Stands.Assert(() => Shown(options, Seat) == "DEADMAN");
            Assert.Equal(new byte[] { 2 }, Engine.Objects[Seat_Key]);
            Assert.Single(Ui.Boxes);
        }

        [Fact]
        public void Save_permanent_button_saves_the_engines_values()
        {
            Engine.Objects[Speed_Key] = new byte[] { 77 };
            Assert.Null(Engine.Saved);

            Ui.Press(_page, "button_save_permanent");
            Stands.Assert(() => Ui.Boxes.Contains("Info: " + Ui.Text("Parameters_are_permanently_saved_in_the_scooter")));
            Assert.Equal(new byte[] { 77 }, Engine.Saved[Speed_Key]);
            Stands.Assert(() => Logged().Contains("Engine SavePermanent Successful"));
            Assert.Equal(new[] { "Engine SavePermanent Started", "Engine SavePermanent Successful" }, Logged());
        }
    }
}
