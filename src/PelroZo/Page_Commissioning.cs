using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using Gui;
using Gui.Notify;
using Utility;

namespace PelroZo
{
    /// <summary>
    /// The "Commissioning" tab: shows the commissioning files of the program configuration
    /// (step 1 speedometer, step 2 ECU A, step 3 ECU B, each relative to the base folder) and
    /// flashes them one after the other.
    /// </summary>
    public partial class Page_Commissioning : Gui.Controls.PageControl
    {
        #region Properties
        /// <summary>
        /// True while the commissioning tab is the selected one; set by the main window.
        /// </summary>
        public bool Active { get; set; }
        #endregion

        public Page_Commissioning()
        {
            InitializeComponent();
        }

        #region Public methods
        /// <summary>
        /// Shows the base folder and the step files as stored in the program configuration.
        /// A configured step is green.
        /// </summary>
        public void Init()
        {
            textBox_base_path.Text = ProgrammConfig.Commissioning_Basepath;
            Show_Step(1, ProgrammConfig.Commissioning_Step_1_File);
            Show_Step(2, ProgrammConfig.Commissioning_Step_2_File);
            Show_Step(3, ProgrammConfig.Commissioning_Step_3_File);
        }

        /// <summary>
        /// Slots 1 to 3 are the step files; their text is stored as the step's file while the
        /// configuration accepts values. Slot 5 is the texts file. Other slots are ignored.
        /// </summary>
        public void Set_TextBox_Text(int slot, string text)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int, string>(Set_TextBox_Text), slot, text);
                return;
            }
            TextBox box = Slot(slot);
            if (box != null) { box.Text = text; }
        }

        public void Set_TextBox_Color(int slot, Color color)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int, Color>(Set_TextBox_Color), slot, color);
                return;
            }
            TextBox box = Slot(slot);
            if (box != null) { box.BackColor = color; }
        }

        /// <summary>
        /// Commissioning runs only on an open interface with no other job active.
        /// </summary>
        public void Layout_Changed(LayoutState state)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<LayoutState>(Layout_Changed), state);
                return;
            }
            // UICultureChanged only refreshes the user label of the main window.
            if (state == LayoutState.UICultureChanged) { return; }

            button_start_commissioning.Enabled = state == LayoutState.Interface_Initialised;
            button_base_path.Enabled = state == LayoutState.Initialised || state == LayoutState.Interface_Initialised;
        }
        #endregion

        #region Private methods
        private TextBox Slot(int slot)
        {
            switch (slot)
            {
                case 1: return textBox_step_1;
                case 2: return textBox_step_2;
                case 3: return textBox_step_3;
                case 5: return textBox_texts;
                default: return null;
            }
        }

        private void Show_Step(int slot, string file)
        {
            Set_TextBox_Text(slot, file);
            Set_TextBox_Color(slot, file != string.Empty ? Color.LightGreen : Color.White);
        }

        private void textBox_step_1_TextChanged(object sender, EventArgs e)
        {
            ProgrammConfig.Commissioning_Step_1_File = textBox_step_1.Text;
        }

        private void textBox_step_2_TextChanged(object sender, EventArgs e)
        {
            ProgrammConfig.Commissioning_Step_2_File = textBox_step_2.Text;
        }

        private void textBox_step_3_TextChanged(object sender, EventArgs e)
        {
            ProgrammConfig.Commissioning_Step_3_File = textBox_step_3.Text;
        }

        /// <summary>
        /// The base folder ends with a separator, so a step file is the rest of its full path.
        /// </summary>
        private void button_base_path_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = ProgrammConfig.Commissioning_Basepath;
            if (dialog.ShowDialog() == DialogResult.OK && dialog.SelectedPath != string.Empty)
            {
                string path = dialog.SelectedPath;
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) { path += Path.DirectorySeparatorChar; }
                ProgrammConfig.Commissioning_Basepath = path;
                textBox_base_path.Text = ProgrammConfig.Commissioning_Basepath;
            }
        }

        /// <summary>
        /// Loads the configured step files, then flashes step by step and stops at the first
        /// failing step. The speedometer routine expects the units in bootloader mode, so they are
        /// entered first; the ECU routines enter by themselves. After the last step the units are
        /// started again.
        /// </summary>
        private async void button_start_commissioning_Click(object sender, EventArgs e)
        {
            string base_path = ProgrammConfig.Commissioning_Basepath;
            string step_1 = ProgrammConfig.Commissioning_Step_1_File;
            string step_2 = ProgrammConfig.Commissioning_Step_2_File;
            string step_3 = ProgrammConfig.Commissioning_Step_3_File;

            if (step_1 == string.Empty && step_2 == string.Empty && step_3 == string.Empty)
            {
                MsgBox.Error("No commissioning file is configured.");
                return;
            }

            // load all files first, so no unit is flashed with a step missing behind it
            if ((step_1 != string.Empty && !Load_Step(1, UserAction.Update.Software.Load_Speedometer_Update_File, base_path + step_1)) ||
                (step_2 != string.Empty && !Load_Step(2, UserAction.Update.Software.Load_ECU_A_Update_File, base_path + step_2)) ||
                (step_3 != string.Empty && !Load_Step(3, UserAction.Update.Software.Load_ECU_B_Update_File, base_path + step_3)))
            {
                return;
            }

            if (step_1 != string.Empty && !await Run_Step(1, LayoutState.Speedometer_Updates, async () =>
                    await UserAction.Common.Device_Entry(true) &&
                    await UserAction.Update.Software.Update_Speedometer_For_Commissionning()))
            {
                return;
            }
            if (step_2 != string.Empty && !await Run_Step(2, LayoutState.ECU_A_Updates, UserAction.Update.Software.Update_ECU_A_For_Commissionning))
            {
                return;
            }
            if (step_3 != string.Empty && !await Run_Step(3, LayoutState.ECU_B_Updates, UserAction.Update.Software.Update_ECU_B_For_Commissionning))
            {
                return;
            }

            await UserAction.Common.Device_Go(true);
            MsgBox.Info("Commissioning finished.");
        }

        private bool Load_Step(int slot, Func<string, bool> load, string filename)
        {
            if (File.Exists(filename) && load(filename))
            {
                return true;
            }
            Set_TextBox_Color(slot, Color.LightCoral);
            MsgBox.Error(string.Format("{0}: {1}", Localization.Manager.GetText("Wrong_file"), filename));
            return false;
        }

        private async Task<bool> Run_Step(int slot, LayoutState state, Func<Task<bool>> step)
        {
            Set_TextBox_Color(slot, Color.Yellow);
            Layout_Mgr.Current.Set(state);
            bool result = false;
            try
            {
                result = await step();
            }
            catch (Exception ex)
            {
                State.AddErrMessage(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(state);
            }
            Set_TextBox_Color(slot, result ? Color.LightGreen : Color.LightCoral);
            return result;
        }
        #endregion
    }
}
