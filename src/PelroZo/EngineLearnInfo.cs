/*
 * Shows the progress of an engine learn run in a single label by polling a state byte on a
 * background task. Start empties the CAN channel FIFO, sets the active flag and runs Process.
 * Process reads one byte every 100 ms, either from the given delegate or from
 * Learning.Get_Engine_Learn_State, and turns it into a text and colour through SetInfo, which
 * moves onto the UI thread when needed. Polling ends on Stop, on the "Finished" or "Not_Active"
 * byte (each raises its callback), or on an exception, which is reported through
 * State.AddErrMessage.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Devices.Common;
using Devices.Engine;
using Gui.Notify;
using Localization;
using Utility;
using Label = System.Windows.Forms.Label;

#endregion

namespace PelroZo
{
    public class EngineLearnInfo : Gui.Controls.SimpleCustomControl
    {
        private readonly Color _block_color = Color.Orange;
        private readonly Color _stop_color = Color.Red;
        private readonly Color _warning_color = Color.Orange;
        /// <summary>
        /// Captured from the label in the constructor so that ResetDisplay can bring back the
        /// original background after a coloured state.
        /// </summary>
        private Color _bg_color;
        private IContainer components;
        private Label label_Info;
        /// <summary>
        /// Checked once per loop pass, so Stop takes effect only after the current read and sleep
        /// have finished.
        /// </summary>
        private bool _active;
        /// <summary>
        /// Scheduled through a DelayedAction of 1000 ms after "Finished" is shown, rather than
        /// called straight from the loop.
        /// </summary>
        public Resp_Delegate Finished;
        /// <summary>
        /// Invoked directly on the polling thread for byte 0xFF, so handlers that touch controls
        /// must marshal to the UI thread themselves.
        /// </summary>
        public Resp_Delegate NotActive;

        public EngineLearnInfo()
        {
            InitializeComponent();
            _bg_color = label_Info.BackColor;
        }

        public void SetInfo(string info, Color bg_color)
        {
            // Process calls this from a pool thread; Invoke re-enters on the UI thread and blocks
            // the caller until the label has been repainted.
            if (InvokeRequired == true)
            {
                Invoke(new Action<string, Color>(SetInfo), info, bg_color);
                return;
            }
            label_Info.Text = info;
            label_Info.BackColor = bg_color;
            label_Info.Refresh();
        }

        public void ResetDisplay()
        {
            // "Unknown" matches the text the label is given in InitializeComponent.
            SetInfo("Unknown", _bg_color);
        }

        /// <summary>
        /// When read_method is null the state comes from Learning.Get_Engine_Learn_State. Each call
        /// starts a new polling task that shares the single _active flag.
        /// </summary>
        public void Start(Func<byte> read_method = null)
        {
            CAN_Channel.Clear_FIFO();
            _active = true;
            Task.Run((Action) (() => { Process(read_method); }));
        }

        public void Stop()
        {
            _active = false;
        }

        private void Process(Func<byte> read_method)
        {
            try
            {
                while (_active == true)
                {
                    // Each pass reads exactly one byte, and any byte without its own case falls
                    // through to default.
                    var state = read_method == null ? Learning.Get_Engine_Learn_State() : read_method();
                    switch (state)
                    {
                        case 0xAB:
                            SetInfo(Manager.GetText("Learning"), Color.Yellow);
                            break;
                        case 0xAD:
                            SetInfo(Manager.GetText("Finished"), Color.LimeGreen);
                            // The Finished and 0xFF cases return at once and skip the sleep. Every
                            // other state, Aborted included, keeps the loop polling.
                            new DelayedAction(1000, () => { Finished?.Invoke(); });
                            _active = false;
                            return;
                        case 0xAC:
                            SetInfo(Manager.GetText("Aborted"), Color.Red);
                            break;
                        case 0xFF:
                            SetInfo(Manager.GetText("Not_Active"), Color.Silver);
                            NotActive?.Invoke();
                            _active = false;
                            return;

                        // ------------------ Warnings ------------------
                        case 0xD1:
                            SetInfo("Warning: PARAM RESTORE", _warning_color);
                            break;
                        case 0xF4:
                            SetInfo("Warning: WARNING SLAVE", _warning_color);
                            break;
                        case 0xDA:
                            SetInfo("Warning: SENS MOT TEMP KO", _warning_color);
                            break;
                        case 0xE0:
                            SetInfo("Warning: WAITING FOR NODE", _warning_color);
                            break;
                        case 0x99:
                            SetInfo("Warning: OFFSET SPD.SENS.", _warning_color);
                            break;

                        // ------------------ Blocks ------------------
                        case 0x1E:
                            SetInfo("Block: VMN LOW", _block_color);
                            break;
                        case 0xF8:
                            SetInfo("Block: NO CAN MSG.", _block_color);
                            break;
                        case 0xCF:
                            SetInfo("Block: INIT VMN LOW", _block_color);
                            break;
                        case 0xCE:
                            SetInfo("Block: INIT VMN HIGH", _block_color);
                            break;
                        case 0xD4:
                            SetInfo("Block: POWER MISMATCH", _block_color);
                            break;
                        case 0xB5:
                            SetInfo("Block: WRONG ENC SET", _block_color);
                            break;
                        case 0xA8:
                            SetInfo("Block: SIN/COS D.ERR XX", _block_color);
                            break;
                        case 0xAA:
                            SetInfo("Block: WRONG KEY VOLT.", _block_color);
                            break;
                        case 0x9A:
                            SetInfo("Block: SIXSTEP ERROR", _block_color);
                            break;

                        // ------------------ Errors ------------------
                        case 0x4F:
                            SetInfo("Error: INCORRECT START", _stop_color);
                            break;
                        case 0xC6:
                            SetInfo("Error: M/S PAR CHK MISM", _stop_color);
                            break;

                        default:
                            // The byte fills placeholder 0 of the localized format, so with a
                            // plain {0} the byte 0x42 appears as 66 on light blue.
                            SetInfo(string.Format(Manager.GetText("Active_state_0"), state), Color.LightBlue);
                            break;
                    }

                    Thread.Sleep(100);
                }
            }
            catch (Exception e)
            {
                // Any exception from the read or from Invoke ends the loop, but _active is left
                // true here.
                State.AddErrMessage(string.Format(Manager.GetText("Error_sending_engine_release_0"), e.Message));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label_Info = new Label();
            SuspendLayout();
            // 
            // label_Info
            // 
            label_Info.BackColor = SystemColors.Control;
            label_Info.Dock = DockStyle.Fill;
            label_Info.Location = new Point(3, 3);
            label_Info.Name = "label_Info";
            label_Info.Size = new Size(208, 27);
            label_Info.TabIndex = 0;
            label_Info.Text = "Unknown";
            label_Info.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // EngineLearnInfo
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Silver;
            Controls.Add(label_Info);
            Name = "EngineLearnInfo";
            Padding = new Padding(3);
            Size = new Size(214, 33);
            ResumeLayout(false);
        }

        public delegate void Resp_Delegate();
    }
}
