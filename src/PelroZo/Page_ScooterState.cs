/*
 * A Windows Forms page that, once the user presses Watch Start, polls a CAN channel for a fixed
 * set of message identifiers. It turns selected bits of their payloads into on/off LED rows, a
 * signed torque value and an engine state byte. The start button sets the layout state and
 * _active, then awaits Watch_State_Messages. That loop runs every 100 ms and hands each batch to
 * one Show_State_* parser per identifier; each parser reduces its messages to one byte, which a
 * matching *_Bits method splits into LEDs. Stopping clears _active and waits until the loop sets
 * _finished before the layout state is released. LED writes go through Set_LED so they run on the
 * UI thread, and Layout_Changed enables or disables the buttons from application-wide layout
 * states.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Devices.Common;
using Gui;
using Gui.Controls;
using Notify = Gui.Notify;
using Localization;

namespace PelroZo
{
    public class Page_ScooterState : PageControl
    {
        /// <summary>
        /// Loop condition for Watch_State_Messages: set true by the start button and cleared by
        /// Stop_Watching; clearing it ends the loop once the iteration in progress completes.
        /// </summary>
        bool _active = false;
        /// <summary>
        /// Set true only at the very end of Watch_State_Messages, after every LED group has been
        /// cleared and the engine display stopped; Stop_Watching polls it to know the loop has
        /// really ended.
        /// </summary>
        bool _finished = false;

        /// <summary>
        /// Latest engine state byte from message 0x288. engineLearnInfo1 reads it through the
        /// lambda given to Start, so writing this field is how that display gets new data. Reset to
        /// 0x00 when watching ends.
        /// </summary>
        byte _engine_state = 0x00;

        #region ### Windows Form Designer generated code ###

        /// <summary>
        /// Container for designer components; disposed together with the page in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelecu_parameter_header;
        private System.Windows.Forms.Button button_watch_start;
        private System.Windows.Forms.Button button_watch_stop;
        /// <summary>
        /// State B group: LEDs for bits 1 and 3 through 7 of the first data byte of 0x403; bits 0
        /// and 2 have no LED.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_state_b_detect_state;
        private ErrorBitLED errorBitLED_state_b3;
        private ErrorBitLED errorBitLED_state_b1;
        private ErrorBitLED errorBitLED_state_b7;
        private ErrorBitLED errorBitLED_state_b6;
        private ErrorBitLED errorBitLED_state_b5;
        private ErrorBitLED errorBitLED_state_b4;
        /// <summary>
        /// State Error group: LEDs for bits 0 to 5 of the first data byte of 0x405.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_state_error;
        private ErrorBitLED errorBitLED_state_error5;
        private ErrorBitLED errorBitLED_state_error4;
        private ErrorBitLED errorBitLED_state_error3;
        private ErrorBitLED errorBitLED_state_error2;
        private ErrorBitLED errorBitLED_state_error1;
        private ErrorBitLED errorBitLED_state_error0;
        private System.Windows.Forms.GroupBox groupBox_state_engine;
        private EngineLearnInfo engineLearnInfo1;
        /// <summary>
        /// BLE key group: two LEDs fed from bits 1 and 2 of the third data byte of 0x415.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_state_ble;
        private ErrorBitLED errorBitLED_state_ble_key1;
        private ErrorBitLED errorBitLED_state_ble_key0;
        /// <summary>
        /// A2 group: three mutually exclusive LEDs decoded from the top two bits of the fifth data
        /// byte of 0x402.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_state_a2;
        private ErrorBitLED errorBitLED_state_a2_detect_state2;
        private ErrorBitLED errorBitLED_state_a2_detect_state1;
        private ErrorBitLED errorBitLED_state_a2_detect_state0;
        /// <summary>
        /// Drive control group: signed torque from the first data byte of 0x61 and one LED from bit
        /// 7 of its third data byte.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_drive_control;
        private ErrorBitLED errorBitLED_drive_control1;
        /// <summary>
        /// Each battery group shows bit 4 (discharge path, the _0 LED) and bit 3 (charge path, the
        /// _1 LED) of the eighth data byte of its own message.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_battery_state_500;
        private ErrorBitLED errorBitLED_battery_state_500_1;
        private ErrorBitLED errorBitLED_battery_state_500_0;
        private System.Windows.Forms.GroupBox groupBox_battery_state_502;
        private ErrorBitLED errorBitLED_battery_state_502_1;
        private ErrorBitLED errorBitLED_battery_state_502_0;
        private System.Windows.Forms.GroupBox groupBox_battery_state_501;
        private ErrorBitLED errorBitLED_battery_state_501_1;
        private ErrorBitLED errorBitLED_battery_state_501_0;
        private ParameterRow parameterRow_drive_control_torque;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer created container-owned components; the
            // null check keeps disposal from throwing in that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Inside each group box the rows are docked to the top and added in
        /// reverse order, because WinForms docks the last-added control first. That order puts the
        /// lowest bit at the top and the highest bit at the bottom, so new rows must be added the
        /// same reversed way.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_ScooterState));
            this.panelecu_parameter_header = new System.Windows.Forms.Panel();
            this.button_watch_stop = new System.Windows.Forms.Button();
            this.button_watch_start = new System.Windows.Forms.Button();
            this.groupBox_state_b_detect_state = new System.Windows.Forms.GroupBox();
            this.errorBitLED_state_b7 = new ErrorBitLED();
            this.errorBitLED_state_b6 = new ErrorBitLED();
            this.errorBitLED_state_b5 = new ErrorBitLED();
            this.errorBitLED_state_b4 = new ErrorBitLED();
            this.errorBitLED_state_b3 = new ErrorBitLED();
            this.errorBitLED_state_b1 = new ErrorBitLED();
            this.groupBox_state_error = new System.Windows.Forms.GroupBox();
            this.errorBitLED_state_error5 = new ErrorBitLED();
            this.errorBitLED_state_error4 = new ErrorBitLED();
            this.errorBitLED_state_error3 = new ErrorBitLED();
            this.errorBitLED_state_error2 = new ErrorBitLED();
            this.errorBitLED_state_error1 = new ErrorBitLED();
            this.errorBitLED_state_error0 = new ErrorBitLED();
            this.groupBox_state_engine = new System.Windows.Forms.GroupBox();
            this.engineLearnInfo1 = new EngineLearnInfo();
            this.groupBox_state_ble = new System.Windows.Forms.GroupBox();
            this.errorBitLED_state_ble_key1 = new ErrorBitLED();
            this.errorBitLED_state_ble_key0 = new ErrorBitLED();
            this.groupBox_state_a2 = new System.Windows.Forms.GroupBox();
            this.errorBitLED_state_a2_detect_state0 = new ErrorBitLED();
            this.groupBox_drive_control = new System.Windows.Forms.GroupBox();
            this.errorBitLED_drive_control1 = new ErrorBitLED();
            this.errorBitLED_state_a2_detect_state1 = new ErrorBitLED();
            this.errorBitLED_state_a2_detect_state2 = new ErrorBitLED();
            this.groupBox_battery_state_500 = new System.Windows.Forms.GroupBox();
            this.errorBitLED_battery_state_500_1 = new ErrorBitLED();
            this.errorBitLED_battery_state_500_0 = new ErrorBitLED();
            this.groupBox_battery_state_502 = new System.Windows.Forms.GroupBox();
            this.errorBitLED_battery_state_502_1 = new ErrorBitLED();
            this.errorBitLED_battery_state_502_0 = new ErrorBitLED();
            this.groupBox_battery_state_501 = new System.Windows.Forms.GroupBox();
            this.errorBitLED_battery_state_501_1 = new ErrorBitLED();
            this.errorBitLED_battery_state_501_0 = new ErrorBitLED();
            this.parameterRow_drive_control_torque = new ParameterRow();
            this.panelecu_parameter_header.SuspendLayout();
            this.groupBox_state_b_detect_state.SuspendLayout();
            this.groupBox_state_error.SuspendLayout();
            this.groupBox_state_engine.SuspendLayout();
            this.groupBox_state_ble.SuspendLayout();
            this.groupBox_state_a2.SuspendLayout();
            this.groupBox_drive_control.SuspendLayout();
            this.groupBox_battery_state_500.SuspendLayout();
            this.groupBox_battery_state_502.SuspendLayout();
            this.groupBox_battery_state_501.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelecu_parameter_header
            // 
            this.panelecu_parameter_header.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelecu_parameter_header.Controls.Add(this.button_watch_stop);
            this.panelecu_parameter_header.Controls.Add(this.button_watch_start);
            this.panelecu_parameter_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelecu_parameter_header.Location = new System.Drawing.Point(4, 4);
            this.panelecu_parameter_header.Margin = new System.Windows.Forms.Padding(4);
            this.panelecu_parameter_header.Name = "panelecu_parameter_header";
            this.panelecu_parameter_header.Padding = new System.Windows.Forms.Padding(1);
            this.panelecu_parameter_header.Size = new System.Drawing.Size(901, 28);
            this.panelecu_parameter_header.TabIndex = 102;
            // 
            // button_watch_stop
            // 
            this.button_watch_stop.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_watch_stop.Image = ((System.Drawing.Image)(resources.GetObject("button_watch_stop.Image")));
            this.button_watch_stop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_watch_stop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_watch_stop.Location = new System.Drawing.Point(171, 1);
            this.button_watch_stop.Margin = new System.Windows.Forms.Padding(5);
            this.button_watch_stop.Name = "button_watch_stop";
            this.button_watch_stop.Size = new System.Drawing.Size(170, 26);
            this.button_watch_stop.TabIndex = 6;
            this.button_watch_stop.Text = "Watch Stop";
            this.button_watch_stop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_watch_stop.UseVisualStyleBackColor = true;
            this.button_watch_stop.Click += new System.EventHandler(this.button_watch_stop_Click);
            // 
            // button_watch_start
            // 
            this.button_watch_start.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_watch_start.Image = ((System.Drawing.Image)(resources.GetObject("button_watch_start.Image")));
            this.button_watch_start.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_watch_start.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_watch_start.Location = new System.Drawing.Point(1, 1);
            this.button_watch_start.Margin = new System.Windows.Forms.Padding(5);
            this.button_watch_start.Name = "button_watch_start";
            this.button_watch_start.Size = new System.Drawing.Size(170, 26);
            this.button_watch_start.TabIndex = 5;
            this.button_watch_start.Text = "Watch Start";
            this.button_watch_start.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_watch_start.UseVisualStyleBackColor = true;
            this.button_watch_start.Click += new System.EventHandler(this.button_watch_start_Click);
            // 
            // groupBox_state_b_detect_state
            // 
            this.groupBox_state_b_detect_state.Controls.Add(this.errorBitLED_state_b7);
            this.groupBox_state_b_detect_state.Controls.Add(this.errorBitLED_state_b6);
            this.groupBox_state_b_detect_state.Controls.Add(this.errorBitLED_state_b5);
            this.groupBox_state_b_detect_state.Controls.Add(this.errorBitLED_state_b4);
            this.groupBox_state_b_detect_state.Controls.Add(this.errorBitLED_state_b3);
            this.groupBox_state_b_detect_state.Controls.Add(this.errorBitLED_state_b1);
            this.groupBox_state_b_detect_state.Location = new System.Drawing.Point(19, 39);
            this.groupBox_state_b_detect_state.Name = "groupBox_state_b_detect_state";
            this.groupBox_state_b_detect_state.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_state_b_detect_state.Size = new System.Drawing.Size(265, 197);
            this.groupBox_state_b_detect_state.TabIndex = 103;
            this.groupBox_state_b_detect_state.TabStop = false;
            this.groupBox_state_b_detect_state.Text = " State B (0x403)";
            // 
            // errorBitLED_state_b7
            // 
            this.errorBitLED_state_b7._Name = "Error_LightBrake: ";
            this.errorBitLED_state_b7._Value = false;
            this.errorBitLED_state_b7.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_b7.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_b7.IgnoreChildren = false;
            this.errorBitLED_state_b7.Location = new System.Drawing.Point(3, 160);
            this.errorBitLED_state_b7.Name = "errorBitLED_state_b7";
            this.errorBitLED_state_b7.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_b7.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_b7.TabIndex = 7;
            // 
            // errorBitLED_state_b6
            // 
            this.errorBitLED_state_b6._Name = "Error_LightRear: ";
            this.errorBitLED_state_b6._Value = false;
            this.errorBitLED_state_b6.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_b6.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_b6.IgnoreChildren = false;
            this.errorBitLED_state_b6.Location = new System.Drawing.Point(3, 133);
            this.errorBitLED_state_b6.Name = "errorBitLED_state_b6";
            this.errorBitLED_state_b6.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_b6.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_b6.TabIndex = 6;
            // 
            // errorBitLED_state_b5
            // 
            this.errorBitLED_state_b5._Name = "IndicatorRearRight: ";
            this.errorBitLED_state_b5._Value = false;
            this.errorBitLED_state_b5.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_b5.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_b5.IgnoreChildren = false;
            this.errorBitLED_state_b5.Location = new System.Drawing.Point(3, 106);
            this.errorBitLED_state_b5.Name = "errorBitLED_state_b5";
            this.errorBitLED_state_b5.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_b5.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_b5.TabIndex = 5;
            // 
            // errorBitLED_state_b4
            // 
            this.errorBitLED_state_b4._Name = "IndicatorRearLeft: ";
            this.errorBitLED_state_b4._Value = false;
            this.errorBitLED_state_b4.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_b4.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_b4.IgnoreChildren = false;
            this.errorBitLED_state_b4.Location = new System.Drawing.Point(3, 79);
            this.errorBitLED_state_b4.Name = "errorBitLED_state_b4";
            this.errorBitLED_state_b4.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_b4.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_b4.TabIndex = 4;
            // 
            // errorBitLED_state_b3
            // 
            this.errorBitLED_state_b3._Name = "Error_LightLicencePlate: ";
            this.errorBitLED_state_b3._Value = false;
            this.errorBitLED_state_b3.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_b3.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_b3.IgnoreChildren = false;
            this.errorBitLED_state_b3.Location = new System.Drawing.Point(3, 52);
            this.errorBitLED_state_b3.Name = "errorBitLED_state_b3";
            this.errorBitLED_state_b3.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_b3.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_b3.TabIndex = 3;
            // 
            // errorBitLED_state_b1
            // 
            this.errorBitLED_state_b1._Name = "SideStand: ";
            this.errorBitLED_state_b1._Value = false;
            this.errorBitLED_state_b1.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_b1.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_b1.IgnoreChildren = false;
            this.errorBitLED_state_b1.Location = new System.Drawing.Point(3, 25);
            this.errorBitLED_state_b1.Name = "errorBitLED_state_b1";
            this.errorBitLED_state_b1.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_b1.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_b1.TabIndex = 1;
            // 
            // groupBox_state_error
            // 
            this.groupBox_state_error.Controls.Add(this.errorBitLED_state_error5);
            this.groupBox_state_error.Controls.Add(this.errorBitLED_state_error4);
            this.groupBox_state_error.Controls.Add(this.errorBitLED_state_error3);
            this.groupBox_state_error.Controls.Add(this.errorBitLED_state_error2);
            this.groupBox_state_error.Controls.Add(this.errorBitLED_state_error1);
            this.groupBox_state_error.Controls.Add(this.errorBitLED_state_error0);
            this.groupBox_state_error.Location = new System.Drawing.Point(303, 39);
            this.groupBox_state_error.Name = "groupBox_state_error";
            this.groupBox_state_error.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_state_error.Size = new System.Drawing.Size(265, 197);
            this.groupBox_state_error.TabIndex = 104;
            this.groupBox_state_error.TabStop = false;
            this.groupBox_state_error.Text = "State Error (0x405)";
            // 
            // errorBitLED_state_error5
            // 
            this.errorBitLED_state_error5._Name = "Error_LightLowBeam: ";
            this.errorBitLED_state_error5._Value = false;
            this.errorBitLED_state_error5.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_error5.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_error5.IgnoreChildren = false;
            this.errorBitLED_state_error5.Location = new System.Drawing.Point(3, 160);
            this.errorBitLED_state_error5.Name = "errorBitLED_state_error5";
            this.errorBitLED_state_error5.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_error5.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_error5.TabIndex = 5;
            // 
            // errorBitLED_state_error4
            // 
            this.errorBitLED_state_error4._Name = "Error_LightHighBeam: ";
            this.errorBitLED_state_error4._Value = false;
            this.errorBitLED_state_error4.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_error4.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_error4.IgnoreChildren = false;
            this.errorBitLED_state_error4.Location = new System.Drawing.Point(3, 133);
            this.errorBitLED_state_error4.Name = "errorBitLED_state_error4";
            this.errorBitLED_state_error4.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_error4.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_error4.TabIndex = 4;
            // 
            // errorBitLED_state_error3
            // 
            this.errorBitLED_state_error3._Name = "Error_BrakeSwitchRight: ";
            this.errorBitLED_state_error3._Value = false;
            this.errorBitLED_state_error3.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_error3.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_error3.IgnoreChildren = false;
            this.errorBitLED_state_error3.Location = new System.Drawing.Point(3, 106);
            this.errorBitLED_state_error3.Name = "errorBitLED_state_error3";
            this.errorBitLED_state_error3.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_error3.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_error3.TabIndex = 3;
            // 
            // errorBitLED_state_error2
            // 
            this.errorBitLED_state_error2._Name = "Error_BrakeSwitchLeft: ";
            this.errorBitLED_state_error2._Value = false;
            this.errorBitLED_state_error2.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_error2.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_error2.IgnoreChildren = false;
            this.errorBitLED_state_error2.Location = new System.Drawing.Point(3, 79);
            this.errorBitLED_state_error2.Name = "errorBitLED_state_error2";
            this.errorBitLED_state_error2.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_error2.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_error2.TabIndex = 2;
            // 
            // errorBitLED_state_error1
            // 
            this.errorBitLED_state_error1._Name = "Error_LightIndicatorFrontRight: ";
            this.errorBitLED_state_error1._Value = false;
            this.errorBitLED_state_error1.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_error1.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_error1.IgnoreChildren = false;
            this.errorBitLED_state_error1.Location = new System.Drawing.Point(3, 52);
            this.errorBitLED_state_error1.Name = "errorBitLED_state_error1";
            this.errorBitLED_state_error1.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_error1.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_error1.TabIndex = 1;
            // 
            // errorBitLED_state_error0
            // 
            this.errorBitLED_state_error0._Name = "Error_LightIndicatorFrontLeft: ";
            this.errorBitLED_state_error0._Value = false;
            this.errorBitLED_state_error0.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_error0.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_error0.IgnoreChildren = false;
            this.errorBitLED_state_error0.Location = new System.Drawing.Point(3, 25);
            this.errorBitLED_state_error0.Name = "errorBitLED_state_error0";
            this.errorBitLED_state_error0.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_error0.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_error0.TabIndex = 0;
            // 
            // groupBox_state_engine
            // 
            this.groupBox_state_engine.Controls.Add(this.engineLearnInfo1);
            this.groupBox_state_engine.Location = new System.Drawing.Point(586, 133);
            this.groupBox_state_engine.Name = "groupBox_state_engine";
            this.groupBox_state_engine.Padding = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.groupBox_state_engine.Size = new System.Drawing.Size(265, 103);
            this.groupBox_state_engine.TabIndex = 105;
            this.groupBox_state_engine.TabStop = false;
            this.groupBox_state_engine.Text = "State Engine (0x288)";
            // 
            // engineLearnInfo1
            // 
            this.engineLearnInfo1.BackColor = System.Drawing.Color.Silver;
            this.engineLearnInfo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.engineLearnInfo1.IgnoreChildren = false;
            this.engineLearnInfo1.Location = new System.Drawing.Point(3, 35);
            this.engineLearnInfo1.Name = "engineLearnInfo1";
            this.engineLearnInfo1.Padding = new System.Windows.Forms.Padding(3);
            this.engineLearnInfo1.Size = new System.Drawing.Size(259, 33);
            this.engineLearnInfo1.TabIndex = 0;
            // 
            // groupBox_state_ble
            // 
            this.groupBox_state_ble.Controls.Add(this.errorBitLED_state_ble_key1);
            this.groupBox_state_ble.Controls.Add(this.errorBitLED_state_ble_key0);
            this.groupBox_state_ble.Location = new System.Drawing.Point(586, 39);
            this.groupBox_state_ble.Name = "groupBox_state_ble";
            this.groupBox_state_ble.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_state_ble.Size = new System.Drawing.Size(265, 88);
            this.groupBox_state_ble.TabIndex = 106;
            this.groupBox_state_ble.TabStop = false;
            this.groupBox_state_ble.Text = "State BLE Keys (0x415)";
            // 
            // errorBitLED_state_ble_key1
            // 
            this.errorBitLED_state_ble_key1._Name = "Key Button State 2: ";
            this.errorBitLED_state_ble_key1._Value = false;
            this.errorBitLED_state_ble_key1.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_ble_key1.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_ble_key1.IgnoreChildren = false;
            this.errorBitLED_state_ble_key1.Location = new System.Drawing.Point(3, 52);
            this.errorBitLED_state_ble_key1.Name = "errorBitLED_state_ble_key1";
            this.errorBitLED_state_ble_key1.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_ble_key1.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_ble_key1.TabIndex = 1;
            // 
            // errorBitLED_state_ble_key0
            // 
            this.errorBitLED_state_ble_key0._Name = "Key Button State 1: ";
            this.errorBitLED_state_ble_key0._Value = false;
            this.errorBitLED_state_ble_key0.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_ble_key0.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_ble_key0.IgnoreChildren = false;
            this.errorBitLED_state_ble_key0.Location = new System.Drawing.Point(3, 25);
            this.errorBitLED_state_ble_key0.Name = "errorBitLED_state_ble_key0";
            this.errorBitLED_state_ble_key0.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_ble_key0.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_ble_key0.TabIndex = 0;
            // 
            // groupBox_state_a2
            // 
            this.groupBox_state_a2.Controls.Add(this.errorBitLED_state_a2_detect_state2);
            this.groupBox_state_a2.Controls.Add(this.errorBitLED_state_a2_detect_state1);
            this.groupBox_state_a2.Controls.Add(this.errorBitLED_state_a2_detect_state0);
            this.groupBox_state_a2.Location = new System.Drawing.Point(19, 237);
            this.groupBox_state_a2.Name = "groupBox_state_a2";
            this.groupBox_state_a2.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_state_a2.Size = new System.Drawing.Size(265, 109);
            this.groupBox_state_a2.TabIndex = 107;
            this.groupBox_state_a2.TabStop = false;
            this.groupBox_state_a2.Text = "State A 2 (0x402): Detect State";
            // 
            // errorBitLED_state_a2_detect_state0
            // 
            this.errorBitLED_state_a2_detect_state0._Name = "- Interlock Open (0x0): ";
            this.errorBitLED_state_a2_detect_state0._Value = false;
            this.errorBitLED_state_a2_detect_state0.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_a2_detect_state0.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_a2_detect_state0.IgnoreChildren = false;
            this.errorBitLED_state_a2_detect_state0.Location = new System.Drawing.Point(3, 25);
            this.errorBitLED_state_a2_detect_state0.Name = "errorBitLED_state_a2_detect_state0";
            this.errorBitLED_state_a2_detect_state0.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_a2_detect_state0.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_a2_detect_state0.TabIndex = 0;
            // 
            // groupBox_drive_control
            // 
            this.groupBox_drive_control.Controls.Add(this.errorBitLED_drive_control1);
            this.groupBox_drive_control.Controls.Add(this.parameterRow_drive_control_torque);
            this.groupBox_drive_control.Location = new System.Drawing.Point(19, 350);
            this.groupBox_drive_control.Name = "groupBox_drive_control";
            this.groupBox_drive_control.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_drive_control.Size = new System.Drawing.Size(265, 83);
            this.groupBox_drive_control.TabIndex = 108;
            this.groupBox_drive_control.TabStop = false;
            this.groupBox_drive_control.Text = "Drive Control (0x61)";
            // 
            // errorBitLED_drive_control1
            // 
            this.errorBitLED_drive_control1._Name = "Motorcontroller Key: ";
            this.errorBitLED_drive_control1._Value = false;
            this.errorBitLED_drive_control1.BackColor = System.Drawing.Color.White;
            this.errorBitLED_drive_control1.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_drive_control1.IgnoreChildren = false;
            this.errorBitLED_drive_control1.Location = new System.Drawing.Point(3, 52);
            this.errorBitLED_drive_control1.Name = "errorBitLED_drive_control1";
            this.errorBitLED_drive_control1.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_drive_control1.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_drive_control1.TabIndex = 1;
            // 
            // errorBitLED_state_a2_detect_state1
            // 
            this.errorBitLED_state_a2_detect_state1._Name = "- Interlock Close (0x1): ";
            this.errorBitLED_state_a2_detect_state1._Value = false;
            this.errorBitLED_state_a2_detect_state1.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_a2_detect_state1.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_a2_detect_state1.IgnoreChildren = false;
            this.errorBitLED_state_a2_detect_state1.Location = new System.Drawing.Point(3, 52);
            this.errorBitLED_state_a2_detect_state1.Name = "errorBitLED_state_a2_detect_state1";
            this.errorBitLED_state_a2_detect_state1.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_a2_detect_state1.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_a2_detect_state1.TabIndex = 1;
            // 
            // errorBitLED_state_a2_detect_state2
            // 
            this.errorBitLED_state_a2_detect_state2._Name = "- Interlock Charge (0x2): ";
            this.errorBitLED_state_a2_detect_state2._Value = false;
            this.errorBitLED_state_a2_detect_state2.BackColor = System.Drawing.Color.White;
            this.errorBitLED_state_a2_detect_state2.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_state_a2_detect_state2.IgnoreChildren = false;
            this.errorBitLED_state_a2_detect_state2.Location = new System.Drawing.Point(3, 79);
            this.errorBitLED_state_a2_detect_state2.Name = "errorBitLED_state_a2_detect_state2";
            this.errorBitLED_state_a2_detect_state2.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_state_a2_detect_state2.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_state_a2_detect_state2.TabIndex = 2;
            // 
            // groupBox_battery_state_500
            // 
            this.groupBox_battery_state_500.Controls.Add(this.errorBitLED_battery_state_500_1);
            this.groupBox_battery_state_500.Controls.Add(this.errorBitLED_battery_state_500_0);
            this.groupBox_battery_state_500.Location = new System.Drawing.Point(303, 237);
            this.groupBox_battery_state_500.Name = "groupBox_battery_state_500";
            this.groupBox_battery_state_500.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_battery_state_500.Size = new System.Drawing.Size(265, 109);
            this.groupBox_battery_state_500.TabIndex = 109;
            this.groupBox_battery_state_500.TabStop = false;
            this.groupBox_battery_state_500.Text = "Battery Base State (0x500)";
            // 
            // errorBitLED_battery_state_500_1
            // 
            this.errorBitLED_battery_state_500_1._Name = "Battery_Charge_Path_Active: ";
            this.errorBitLED_battery_state_500_1._Value = false;
            this.errorBitLED_battery_state_500_1.BackColor = System.Drawing.Color.White;
            this.errorBitLED_battery_state_500_1.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_battery_state_500_1.IgnoreChildren = false;
            this.errorBitLED_battery_state_500_1.Location = new System.Drawing.Point(3, 52);
            this.errorBitLED_battery_state_500_1.Name = "errorBitLED_battery_state_500_1";
            this.errorBitLED_battery_state_500_1.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_battery_state_500_1.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_battery_state_500_1.TabIndex = 1;
            // 
            // errorBitLED_battery_state_500_0
            // 
            this.errorBitLED_battery_state_500_0._Name = "Battery_Discharge_Path_Active: ";
            this.errorBitLED_battery_state_500_0._Value = false;
            this.errorBitLED_battery_state_500_0.BackColor = System.Drawing.Color.White;
            this.errorBitLED_battery_state_500_0.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_battery_state_500_0.IgnoreChildren = false;
            this.errorBitLED_battery_state_500_0.Location = new System.Drawing.Point(3, 25);
            this.errorBitLED_battery_state_500_0.Name = "errorBitLED_battery_state_500_0";
            this.errorBitLED_battery_state_500_0.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_battery_state_500_0.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_battery_state_500_0.TabIndex = 0;
            // 
            // groupBox_battery_state_502
            // 
            this.groupBox_battery_state_502.Controls.Add(this.errorBitLED_battery_state_502_1);
            this.groupBox_battery_state_502.Controls.Add(this.errorBitLED_battery_state_502_0);
            this.groupBox_battery_state_502.Location = new System.Drawing.Point(586, 237);
            this.groupBox_battery_state_502.Name = "groupBox_battery_state_502";
            this.groupBox_battery_state_502.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_battery_state_502.Size = new System.Drawing.Size(265, 109);
            this.groupBox_battery_state_502.TabIndex = 109;
            this.groupBox_battery_state_502.TabStop = false;
            this.groupBox_battery_state_502.Text = "Battery Base State (0x502)";
            // 
            // errorBitLED_battery_state_502_1
            // 
            this.errorBitLED_battery_state_502_1._Name = "Battery_Charge_Path_Active: ";
            this.errorBitLED_battery_state_502_1._Value = false;
            this.errorBitLED_battery_state_502_1.BackColor = System.Drawing.Color.White;
            this.errorBitLED_battery_state_502_1.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_battery_state_502_1.IgnoreChildren = false;
            this.errorBitLED_battery_state_502_1.Location = new System.Drawing.Point(3, 52);
            this.errorBitLED_battery_state_502_1.Name = "errorBitLED_battery_state_502_1";
            this.errorBitLED_battery_state_502_1.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_battery_state_502_1.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_battery_state_502_1.TabIndex = 1;
            // 
            // errorBitLED_battery_state_502_0
            // 
            this.errorBitLED_battery_state_502_0._Name = "Battery_Discharge_Path_Active: ";
            this.errorBitLED_battery_state_502_0._Value = false;
            this.errorBitLED_battery_state_502_0.BackColor = System.Drawing.Color.White;
            this.errorBitLED_battery_state_502_0.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_battery_state_502_0.IgnoreChildren = false;
            this.errorBitLED_battery_state_502_0.Location = new System.Drawing.Point(3, 25);
            this.errorBitLED_battery_state_502_0.Name = "errorBitLED_battery_state_502_0";
            this.errorBitLED_battery_state_502_0.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_battery_state_502_0.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_battery_state_502_0.TabIndex = 0;
            // 
            // groupBox_battery_state_501
            // 
            this.groupBox_battery_state_501.Controls.Add(this.errorBitLED_battery_state_501_1);
            this.groupBox_battery_state_501.Controls.Add(this.errorBitLED_battery_state_501_0);
            this.groupBox_battery_state_501.Location = new System.Drawing.Point(303, 350);
            this.groupBox_battery_state_501.Name = "groupBox_battery_state_501";
            this.groupBox_battery_state_501.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_battery_state_501.Size = new System.Drawing.Size(265, 83);
            this.groupBox_battery_state_501.TabIndex = 110;
            this.groupBox_battery_state_501.TabStop = false;
            this.groupBox_battery_state_501.Text = "Battery Base State (0x501)";
            // 
            // errorBitLED_battery_state_501_1
            // 
            this.errorBitLED_battery_state_501_1._Name = "Battery_Charge_Path_Active: ";
            this.errorBitLED_battery_state_501_1._Value = false;
            this.errorBitLED_battery_state_501_1.BackColor = System.Drawing.Color.White;
            this.errorBitLED_battery_state_501_1.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_battery_state_501_1.IgnoreChildren = false;
            this.errorBitLED_battery_state_501_1.Location = new System.Drawing.Point(3, 52);
            this.errorBitLED_battery_state_501_1.Name = "errorBitLED_battery_state_501_1";
            this.errorBitLED_battery_state_501_1.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_battery_state_501_1.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_battery_state_501_1.TabIndex = 1;
            // 
            // errorBitLED_battery_state_501_0
            // 
            this.errorBitLED_battery_state_501_0._Name = "Battery_Discharge_Path_Active: ";
            this.errorBitLED_battery_state_501_0._Value = false;
            this.errorBitLED_battery_state_501_0.BackColor = System.Drawing.Color.White;
            this.errorBitLED_battery_state_501_0.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorBitLED_battery_state_501_0.IgnoreChildren = false;
            this.errorBitLED_battery_state_501_0.Location = new System.Drawing.Point(3, 25);
            this.errorBitLED_battery_state_501_0.Name = "errorBitLED_battery_state_501_0";
            this.errorBitLED_battery_state_501_0.Padding = new System.Windows.Forms.Padding(3);
            this.errorBitLED_battery_state_501_0.Size = new System.Drawing.Size(259, 27);
            this.errorBitLED_battery_state_501_0.TabIndex = 0;
            // 
            // parameterRow_drive_control_torque
            // 
            this.parameterRow_drive_control_torque._Name = "Torque: ";
            this.parameterRow_drive_control_torque._Unit = "";
            this.parameterRow_drive_control_torque._Value = "0";
            this.parameterRow_drive_control_torque.Dock = System.Windows.Forms.DockStyle.Top;
            this.parameterRow_drive_control_torque.IgnoreChildren = false;
            this.parameterRow_drive_control_torque.Location = new System.Drawing.Point(3, 25);
            this.parameterRow_drive_control_torque.Name = "parameterRow_drive_control_torque";
            this.parameterRow_drive_control_torque.Padding = new System.Windows.Forms.Padding(5);
            this.parameterRow_drive_control_torque.Size = new System.Drawing.Size(259, 27);
            this.parameterRow_drive_control_torque.TabIndex = 2;
            // 
            // Page_ScooterState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox_battery_state_501);
            this.Controls.Add(this.groupBox_battery_state_502);
            this.Controls.Add(this.groupBox_battery_state_500);
            this.Controls.Add(this.groupBox_drive_control);
            this.Controls.Add(this.groupBox_state_a2);
            this.Controls.Add(this.groupBox_state_ble);
            this.Controls.Add(this.groupBox_state_engine);
            this.Controls.Add(this.groupBox_state_error);
            this.Controls.Add(this.groupBox_state_b_detect_state);
            this.Controls.Add(this.panelecu_parameter_header);
            this.Name = "Page_ScooterState";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(909, 443);
            this.panelecu_parameter_header.ResumeLayout(false);
            this.groupBox_state_b_detect_state.ResumeLayout(false);
            this.groupBox_state_error.ResumeLayout(false);
            this.groupBox_state_engine.ResumeLayout(false);
            this.groupBox_state_ble.ResumeLayout(false);
            this.groupBox_state_a2.ResumeLayout(false);
            this.groupBox_drive_control.ResumeLayout(false);
            this.groupBox_battery_state_500.ResumeLayout(false);
            this.groupBox_battery_state_502.ResumeLayout(false);
            this.groupBox_battery_state_501.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Builds the controls only; both watch buttons keep their designer default until the first
        /// Layout_Changed call sets them.
        /// </summary>
        public Page_ScooterState()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Receives application-wide layout states. It re-invokes itself on the UI thread when
        /// called from another thread, because it changes button Enabled properties. A state not
        /// listed in the switch leaves the buttons unchanged.
        /// </summary>
        public void Layout_Changed(LayoutState state)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<LayoutState>(Layout_Changed), state);
                return;
            }

            switch (state)
            {                
                case LayoutState.Started:
                case LayoutState.Interface_Closed:
                case LayoutState.Speedometer_Updates:
                case LayoutState.Speedometer_Version_Request:
                case LayoutState.ECU_A_Updates:
                case LayoutState.ECU_B_Updates:
                case LayoutState.Tel_Mod_Updates:
                case LayoutState.Accu_Updates:
                case LayoutState.UserLoggedIn:
                case LayoutState.Learn_Engine:
                case LayoutState.CAN_Trace_Run:
                case LayoutState.CAN_Trace_Pause:

                    button_watch_start.Enabled = false;
                    button_watch_stop.Enabled = false;

                    // A login also resets every LED group to off, so values from an earlier
                    // session are not left on screen; the torque text and engine display are not
                    // touched here.
                    if (state == LayoutState.UserLoggedIn)
                    {                        
                        Show_State_B_Bits(0);
                        Show_State_Error_Bits(0);
                        Show_State_BLE_Key_Buttons_Bits(0);
                        Show_State_A2_Bits(0);
                        Show_State_Drive_Control_Bits(0);
                        Show_State_Battery_Base_500_Bits(0);
                        Show_State_Battery_Base_501_Bits(0);
                        Show_State_Battery_Base_502_Bits(0);
                    }
                    break;

                case LayoutState.Speedometer_Loads_File:
                case LayoutState.ECU_A_Loads_File:
                case LayoutState.ECU_B_Loads_File:
                case LayoutState.Tel_Mod_Loads_File:
                case LayoutState.UICultureChanged:
                case LayoutState.Engine_Updates:
                case LayoutState.Engine_Loads_File:
                case LayoutState.Engine_Parameter_Change:

                    // no change for this modules.

                    break;

                case LayoutState.Interface_Initialised:

                    // Start is enabled only if the GUI policy manager allows it for this page and
                    // button; Stop stays off because no watch is running yet.
                    button_watch_start.Enabled = Security.GuiPolicy.Manager.Enable(this, button_watch_start);
                    button_watch_stop.Enabled = false;

                    break;

                case LayoutState.Scooter_State_Watching:

                    // While watching, only Stop is usable, which keeps a second watch loop from
                    // being started over the running one.
                    button_watch_start.Enabled = false;
                    button_watch_stop.Enabled = true;
               
                    break;

            }
        }

        /// <summary>
        /// Writes one LED value on the UI thread. When called off-thread it marshals itself with a
        /// synchronous Invoke. Any exception from that call is swallowed, for example once the
        /// page's handle is gone, so a failed LED update cannot end the watch loop.
        /// </summary>
        public void Set_LED(bool value, ErrorBitLED led)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<bool, ErrorBitLED>(Set_LED), value, led);
                }
                catch { }
                return;
            }

            led._Value = value;
        }

        /// <summary>
        /// _active and _finished are set before the loop is awaited. The loop checks _active on
        /// entry, and Stop_Watching relies on _finished staying false until this run ends.
        /// </summary>
        private async void button_watch_start_Click(object sender, System.EventArgs e)
        {
            Layout_Mgr.Current.Set(LayoutState.Scooter_State_Watching);
            _active = true;
            _finished = false;
            await Watch_State_Messages();
        }

        private void button_watch_stop_Click(object sender, System.EventArgs e)
        {
            Stop_Watching();
        }

        /// <summary>
        /// Public so other code can end a running watch; it does nothing when no watch is active.
        /// It clears _active, then polls _finished every 100 ms without blocking the UI thread.
        /// Only after the loop has cleared the LEDs does it release the Scooter_State_Watching
        /// layout state and post the stopped message. Being async void, callers cannot await its
        /// completion.
        /// </summary>
        public async void Stop_Watching()
        {
            if (_active)
            {
                _active = false;
                // _finished is reset here as well, so a true value left from an earlier run cannot
                // end the wait early.
                _finished = false;
                while (!_finished)
                {
                    await System.Threading.Tasks.Task.Delay(100);
                }
                Layout_Mgr.Current.Release(LayoutState.Scooter_State_Watching);
                Notify.State.AddMessage(Manager.GetText("Watching_scooter_state_stopped"));
            }
        }

        /// <summary>
        /// Runs until _active is cleared. Each iteration waits 100 ms, then asks the CAN channel
        /// for the listed identifiers with 1000 as the second argument. It passes the whole batch
        /// to every parser, and each parser filters out its own identifier. Always returns true.
        /// </summary>
        async Task<bool> Watch_State_Messages()
        {
            Notify.State.AddMessage(Manager.GetText("Start_watching_scooter_state"));

            // The engine display is given a getter for _engine_state rather than a value, so later
            // writes by Set_Engine_State_Byte reach it without further calls.
            engineLearnInfo1.Start( () => { return _engine_state; } );
            while (_active)
            {
                await Task.Delay(100);
                List<CAN_Bus.Common.CanMessage> returned_messages = await CAN_Channel.Collect_Data_Async(
                    new uint[] {
                        (uint)0x61,         // Drive Control Status
                        (uint)0x402,        // State A 2 
                        (uint)0x403,        // State B
                        (uint)0x405,        // Error B
                        (uint)0x288,        // Engine State 
                        (uint)0x415,        // State BLE Key buttons
                        (uint)0x500,        // Battery Base State 
                        (uint)0x501,        // Battery Base State
                        (uint)0x502,        // Battery Base State
                    }, 
                    1000);

                if (returned_messages != null)
                {
                    Show_State_B(returned_messages);
                    Show_State_Error(returned_messages);
                    Show_State_BLE_Key_Buttons(returned_messages);
                    Show_State_A2(returned_messages);
                    Show_State_Drive_Control(returned_messages);
                    Show_State_Battery_Base_500(returned_messages);
                    Show_State_Battery_Base_501(returned_messages);
                    Show_State_Battery_Base_502(returned_messages);
                    Set_Engine_State_Byte(returned_messages);
                }
                else
                {
                    // A null batch switches all LED groups off but leaves the torque text and
                    // _engine_state at their last values.
                    Show_State_B_Bits(0);
                    Show_State_Error_Bits(0);
                    Show_State_BLE_Key_Buttons_Bits(0);
                    Show_State_A2_Bits(0);
                    Show_State_Drive_Control_Bits(0);
                    Show_State_Battery_Base_500_Bits(0);
                    Show_State_Battery_Base_501_Bits(0);
                    Show_State_Battery_Base_502_Bits(0);
                }
            }

            // After the loop every LED group is cleared, the engine state reset and its display
            // stopped. _finished is set last, so Stop_Watching resumes only once all of this has
            // been done.
            Show_State_B_Bits(0);
            Show_State_Error_Bits(0);
            Show_State_BLE_Key_Buttons_Bits(0);
            Show_State_A2_Bits(0);
            Show_State_Drive_Control_Bits(0);
            Show_State_Battery_Base_500_Bits(0);
            Show_State_Battery_Base_501_Bits(0);
            Show_State_Battery_Base_502_Bits(0);

            _engine_state = 0x00;
            engineLearnInfo1.Stop();

            new Utility.DelayedAction(
                100,
                delegate 
                { 
                    engineLearnInfo1.ResetDisplay();
                });

            _finished = true;

            return true;
        }

        /// <summary>
        /// Parser for 0x403. An empty batch, or one without 0x403, switches the group off.
        /// Otherwise the first data byte of every 0x403 frame is ORed together, so a bit set in any
        /// frame of the batch lights its LED. Frames with 0x02 and 0x40 give 0x42, which lights
        /// SideStand and Error_LightRear. Empty payloads are reported and skipped; an exception is
        /// reported and leaves the LEDs as they were.
        /// </summary>
        void Show_State_B(List<CAN_Bus.Common.CanMessage> message_list)
        {
            try
            {
                if ( message_list == null || message_list.Count() == 0 )
                {
                    Show_State_B_Bits(0);    // show nothing
                    return;
                }

                List<byte[]> message_data = message_list.Where(
                    msg => msg.Identifier == (uint)0x403 ).Select(
                        msg => msg.Data).ToList();

                if (message_data == null || message_data.Count() == 0)
                {
                    // Expected message was not received
                    Show_State_B_Bits(0);  // show nothing   
                    return;
                }

                // The receipt notice is posted once per batch, before payloads are checked, so it
                // appears even when every payload turns out to be empty.
                Notify.State.AddMessage(String.Format(Manager.GetText("Got_valid_messages_with_Id_0"), "0x403"));

                byte byte_data_value = 0;
                foreach (byte[] bd in message_data)
                {
                    if (bd != null && bd.Count() > 0)
                    {
                        byte_data_value = (byte)(byte_data_value | bd[0]);
                    }
                    else
                    {
                        Notify.State.AddErrMessage(String.Format(Manager.GetText("Got_an_empty_message_with_Id_0"), "0x403"));
                    }
                }

                Show_State_B_Bits(byte_data_value);
            }
            catch (Exception e)
            {
                Notify.State.AddErrMessage(String.Format("Error in {0} method: {1}", "Show_State_B", e.Message));
            }
        }

        /// <summary>
        /// Same scheme as Show_State_B, for 0x405: the first data bytes of all frames are ORed and
        /// bits 0 to 5 are shown. For example, 0x01 and 0x20 give 0x21, lighting the front-left
        /// indicator and low-beam LEDs.
        /// </summary>
        void Show_State_Error(List<CAN_Bus.Common.CanMessage> message_list)
        {
            try
            {
                if (message_list == null || message_list.Count() == 0)
                {
                    Show_State_Error_Bits(0);    // show nothing
                    return;
                }

                List<byte[]> message_data = message_list.Where(
                    msg => msg.Identifier == (uint)0x405 ).Select(
                        msg => msg.Data).ToList();

                if (message_data == null || message_data.Count() == 0)
                {
                    // Expected message was not received
                    Show_State_Error_Bits(0);  // show nothing   
                    return;
                }

                Notify.State.AddMessage(String.Format(Manager.GetText("Got_valid_messages_with_Id_0"), "0x405"));

                byte byte_data_value = 0;
                foreach (byte[] bd in message_data)
                {
                    if (bd != null && bd.Count() > 0)
                    {
                        byte_data_value = (byte)(byte_data_value | bd[0]);
                    }
                    else
                    {
                        Notify.State.AddErrMessage(String.Format(Manager.GetText("Got_an_empty_message_with_Id_0"), "0x405"));
                    }
                }

                Show_State_Error_Bits(byte_data_value);
            }
            catch (Exception e)
            {
                Notify.State.AddErrMessage(String.Format("Error in {0} method: {1}", "Show_State_Error", e.Message));
            }
        }

        /// <summary>
        /// Same scheme for 0x415, but the byte ORed is the third data byte. Bit 1 drives the first
        /// key LED and bit 2 the second, so 0x06 lights both.
        /// </summary>
        void Show_State_BLE_Key_Buttons(List<CAN_Bus.Common.CanMessage> message_list)
        {
            try
            {
                if (message_list == null || message_list.Count() == 0)
                {
                    Show_State_BLE_Key_Buttons_Bits(0);    // show nothing
                    return;
                }

                List<byte[]> message_data = message_list.Where(
                    msg => msg.Identifier == (uint)0x415 ).Select(
                        msg => msg.Data).ToList();

                if (message_data == null || message_data.Count() == 0)
                {
                    // Expected message was not received
                    Show_State_BLE_Key_Buttons_Bits(0);  // show nothing   
                    return;
                }

                Notify.State.AddMessage(String.Format(Manager.GetText("Got_valid_messages_with_Id_0"), "0x415"));

                byte byte_data_value = 0;
                foreach (byte[] bd in message_data)
                {
                    if (bd != null && bd.Count() > 0)
                    {
                        byte_data_value = (byte)(byte_data_value | bd[2]);
                    }
                    else
                    {
                        Notify.State.AddErrMessage(String.Format(Manager.GetText("Got_an_empty_message_with_Id_0"), "0x415"));
                    }
                }

                Show_State_BLE_Key_Buttons_Bits(byte_data_value);
            }
            catch (Exception e)
            {
                Notify.State.AddErrMessage(String.Format("Error in {0} method: {1}", "Show_State_BLE_Key_Buttons", e.Message));
            }
        }

        /// <summary>
        /// Parser for 0x402. Unlike the ORing parsers, it uses only the last 0x402 frame, and that
        /// frame needs at least five bytes; shorter frames switch the group off. Bits 7 and 6 of
        /// the fifth byte form a two-bit state that is turned into a one-hot byte.
        /// </summary>
        void Show_State_A2(List<CAN_Bus.Common.CanMessage> message_list)
        {
            try
            {
                if (message_list == null || message_list.Count() == 0)
                {
                    Show_State_A2_Bits(0);    // show nothing
                    return;
                }

                List<byte[]> message_data = message_list.Where(
                    msg => msg.Identifier == (uint)0x402 ).Select(
                        msg => msg.Data).ToList();

                if (message_data == null || message_data.Count() == 0)
                {
                    // Expected message was not received
                    Show_State_A2_Bits(0);  // show nothing   
                    return;
                }

                Notify.State.AddMessage(String.Format(Manager.GetText("Got_valid_messages_with_Id_0"), "0x402"));

                // take last message data
                byte[] msg_data = message_data.Last();

                if (msg_data.Count() > 4)
                {
                    byte byte_data_value = msg_data[4];

                    System.Collections.BitArray state = new BitArray(8);
                    System.Collections.BitArray bits_value = new BitArray(new byte[] { byte_data_value });

                    // Pattern 00 sets state bit 0, 01 (bit 6 only) sets bit 1, and 10 (bit 7 only)
                    // sets bit 2. Pattern 11 sets none, so all three LEDs go off. Example: 0x80
                    // gives the one-hot byte 0x04 and lights Interlock Charge.
                    state[0] = !bits_value[7] && !bits_value[6];
                    state[1] = !bits_value[7] && bits_value[6];
                    state[2] = bits_value[7] && !bits_value[6];

                    byte[] bitValues = new byte[1];

                    // BitArray copies its bit 0 into the least significant bit of the byte,
                    // matching the order in which Show_State_A2_Bits reads it back.
                    state.CopyTo(bitValues, 0);

                    Show_State_A2_Bits(bitValues[0]);
                }
                else
                {
                    Show_State_A2_Bits(0);  // show nothing
                }
            }
            catch (Exception e)
            {
                Notify.State.AddErrMessage(String.Format("Error in {0} method: {1}", "Show_State_A2", e.Message));
            }
        }

        /// <summary>
        /// Parser for 0x61 with two outputs. Torque comes from the first byte of the last frame,
        /// read as signed, so 0xF6 shows -10 and 0x0A shows 10. The LED byte is the OR of the third
        /// data byte of all frames, and only its bit 7 is shown, so 0x80 in any frame lights it. A
        /// missing message blanks the torque text and switches the LED off.
        /// </summary>
        void Show_State_Drive_Control(List<CAN_Bus.Common.CanMessage> message_list)
        {
            try
            {
                if (message_list == null || message_list.Count() == 0)
                {
                    // Show nothing
                    parameterRow_drive_control_torque._Value = "";
                    Set_LED(false, errorBitLED_drive_control1);
                    return;
                }

                List<byte[]> message_data = message_list.Where(
                    msg => msg.Identifier == (uint)0x61 ).Select(
                        msg => msg.Data).ToList();

                if (message_data == null || message_data.Count() == 0)
                {
                    // Expected message was not received
                    // Show nothing
                    parameterRow_drive_control_torque._Value = "";
                    Set_LED(false, errorBitLED_drive_control1);
                    return;
                }

                Notify.State.AddMessage(String.Format(Manager.GetText("Got_valid_messages_with_Id_0"), "0x61"));

                // take last message data
                byte[] msg_data = message_data.Last();

                // show ctroller torque
                sbyte current_torque = 0;
                if (msg_data != null && msg_data.Count() > 0)
                {
                    current_torque = (sbyte)msg_data[0];
                    parameterRow_drive_control_torque._Value = current_torque.ToString();
                }
                else
                    parameterRow_drive_control_torque._Value = "";

                byte byte_data_value = 0;
                foreach (byte[] bd in message_data)
                {
                    if (bd != null && bd.Count() > 0)
                    {
                        byte_data_value = (byte)(byte_data_value | bd[2]);
                    }
                    else
                    {
                        Notify.State.AddErrMessage(String.Format(Manager.GetText("Got_an_empty_message_with_Id_0"), "0x61"));
                    }
                }

                Show_State_Drive_Control_Bits(byte_data_value);
            }
            catch (Exception e)
            {
                Notify.State.AddErrMessage(String.Format("Error in {0} method: {1}", "Show_State_Drive_Control", e.Message));
            }
        }

        /// <summary>
        /// Parser for 0x500. It ORs the eighth data byte, bd[7], over all frames; bit 4 drives the
        /// discharge-path LED and bit 3 the charge-path LED. So 0x18 lights both, and 0x08 lights
        /// only the charge path.
        /// </summary>
        void Show_State_Battery_Base_500(List<CAN_Bus.Common.CanMessage> message_list)
        {
            try
            {
                if (message_list == null || message_list.Count() == 0)
                {
                    Show_State_Battery_Base_500_Bits(0);    // show nothing
                    return;
                }

                List<byte[]> message_data = message_list.Where(
                    msg => msg.Identifier == (uint)0x500 ).Select(
                        msg => msg.Data).ToList();

                if (message_data == null || message_data.Count() == 0)
                {
                    // Expected message was not received
                    Show_State_Battery_Base_500_Bits(0);  // show nothing   
                    return;
                }

                Notify.State.AddMessage(String.Format(Manager.GetText("Got_valid_messages_with_Id_0"), "0x500"));

                byte byte_data_value = 0;
                foreach (byte[] bd in message_data)
                {
                    if (bd != null && bd.Count() > 0)
                    {
                        byte_data_value = (byte)(byte_data_value | bd[7]);
                    }
                    else
                    {
                        Notify.State.AddErrMessage(String.Format(Manager.GetText("Got_an_empty_message_with_Id_0"), "0x500"));
                    }
                }

                Show_State_Battery_Base_500_Bits(byte_data_value);
            }
            catch (Exception e)
            {
                Notify.State.AddErrMessage(String.Format("Error in {0} method: {1}", "Show_State_Battery_Base_500", e.Message));
            }
        }

        /// <summary>
        /// Same as the 0x500 parser, for identifier 0x501 and its own LED pair.
        /// </summary>
        void Show_State_Battery_Base_501(List<CAN_Bus.Common.CanMessage> message_list)
        {
            try
            {
                if (message_list == null || message_list.Count() == 0)
                {
                    Show_State_Battery_Base_501_Bits(0);    // show nothing
                    return;
                }

                List<byte[]> message_data = message_list.Where(
                    msg => msg.Identifier == (uint)0x501 ).Select(
                        msg => msg.Data).ToList();

                if (message_data == null || message_data.Count() == 0)
                {
                    // Expected message was not received
                    Show_State_Battery_Base_501_Bits(0);  // show nothing   
                    return;
                }

                Notify.State.AddMessage(String.Format(Manager.GetText("Got_valid_messages_with_Id_0"), "0x501"));

                byte byte_data_value = 0;
                foreach (byte[] bd in message_data)
                {
                    if (bd != null && bd.Count() > 0)
                    {
                        byte_data_value = (byte)(byte_data_value | bd[7]);
                    }
                    else
                    {
                        Notify.State.AddErrMessage(String.Format(Manager.GetText("Got_an_empty_message_with_Id_0"), "0x501"));
                    }
                }

                Show_State_Battery_Base_501_Bits(byte_data_value);
            }
            catch (Exception e)
            {
                Notify.State.AddErrMessage(String.Format("Error in {0} method: {1}", "Show_State_Battery_Base_501", e.Message));
            }
        }


        /// <summary>
        /// Same as the 0x500 parser, for identifier 0x502 and its own LED pair.
        /// </summary>
        void Show_State_Battery_Base_502(List<CAN_Bus.Common.CanMessage> message_list)
        {
            try
            {
                if (message_list == null || message_list.Count() == 0)
                {
                    Show_State_Battery_Base_502_Bits(0);    // show nothing
                    return;
                }

                List<byte[]> message_data = message_list.Where(
                    msg => msg.Identifier == (uint)0x502 ).Select(
                        msg => msg.Data).ToList();

                if (message_data == null || message_data.Count() == 0)
                {
                    // Expected message was not received
                    Show_State_Battery_Base_502_Bits(0);  // show nothing   
                    return;
                }

                Notify.State.AddMessage(String.Format(Manager.GetText("Got_valid_messages_with_Id_0"), "0x502"));

                byte byte_data_value = 0;
                foreach (byte[] bd in message_data)
                {
                    if (bd != null && bd.Count() > 0)
                    {
                        byte_data_value = (byte)(byte_data_value | bd[7]);
                    }
                    else
                    {
                        Notify.State.AddErrMessage(String.Format(Manager.GetText("Got_an_empty_message_with_Id_0"), "0x502"));
                    }
                }

                Show_State_Battery_Base_502_Bits(byte_data_value);
            }
            catch (Exception e)
            {
                Notify.State.AddErrMessage(String.Format("Error in {0} method: {1}", "Show_State_Battery_Base_502", e.Message));
            }
        }

        /// <summary>
        /// BitArray index 0 is the least significant bit, so index 7 is 0x80. Passing 0 switches
        /// every LED of the group off, which is how the other methods blank it.
        /// </summary>
        void Show_State_B_Bits(byte value)
        {
            System.Collections.BitArray bits_value = new BitArray(new byte[] { value });
            Set_LED(bits_value[1], errorBitLED_state_b1);
            Set_LED(bits_value[3], errorBitLED_state_b3);
            Set_LED(bits_value[4], errorBitLED_state_b4);
            Set_LED(bits_value[5], errorBitLED_state_b5);
            Set_LED(bits_value[6], errorBitLED_state_b6);
            Set_LED(bits_value[7], errorBitLED_state_b7);
        }

        void Show_State_Error_Bits(byte value)
        {
            System.Collections.BitArray bits_value = new BitArray(new byte[] { value });
            Set_LED(bits_value[0], errorBitLED_state_error0);
            Set_LED(bits_value[1], errorBitLED_state_error1);
            Set_LED(bits_value[2], errorBitLED_state_error2);
            Set_LED(bits_value[3], errorBitLED_state_error3);
            Set_LED(bits_value[4], errorBitLED_state_error4);
            Set_LED(bits_value[5], errorBitLED_state_error5);
        }

        /// <summary>
        /// Index 1 drives the LED labelled Key Button State 1, and index 2 the one labelled State
        /// 2.
        /// </summary>
        void Show_State_BLE_Key_Buttons_Bits(byte value)
        {
            System.Collections.BitArray bits_value = new BitArray(new byte[] { value });
            Set_LED(bits_value[1], errorBitLED_state_ble_key0);
            Set_LED(bits_value[2], errorBitLED_state_ble_key1);
        }

        /// <summary>
        /// Expects the one-hot byte built by Show_State_A2, not the raw payload byte; 0 switches
        /// all three off.
        /// </summary>
        void Show_State_A2_Bits(byte value)
        {
            System.Collections.BitArray bits_value = new BitArray(new byte[] { value });
            Set_LED(bits_value[0], errorBitLED_state_a2_detect_state0);
            Set_LED(bits_value[1], errorBitLED_state_a2_detect_state1);
            Set_LED(bits_value[2], errorBitLED_state_a2_detect_state2);
        }

        /// <summary>
        /// Only bit 7 is shown; every other bit of the byte is ignored.
        /// </summary>
        void Show_State_Drive_Control_Bits(byte value)
        {
            System.Collections.BitArray bits_value = new BitArray(new byte[] { value });
            Set_LED(bits_value[7], errorBitLED_drive_control1);
        }

        /// <summary>
        /// Bit 4 feeds the _0 LED labelled as the discharge path and bit 3 the _1 LED labelled as
        /// the charge path; the 501 and 502 variants use the same mapping.
        /// </summary>
        void Show_State_Battery_Base_500_Bits(byte value)
        {
            System.Collections.BitArray bits_value = new BitArray(new byte[] { value });
            Set_LED(bits_value[4], errorBitLED_battery_state_500_0);
            Set_LED(bits_value[3], errorBitLED_battery_state_500_1);
        }

        void Show_State_Battery_Base_501_Bits(byte value)
        {
            System.Collections.BitArray bits_value = new BitArray(new byte[] { value });
            Set_LED(bits_value[4], errorBitLED_battery_state_501_0);
            Set_LED(bits_value[3], errorBitLED_battery_state_501_1);
        }

        void Show_State_Battery_Base_502_Bits(byte value)
        {
            System.Collections.BitArray bits_value = new BitArray(new byte[] { value });
            Set_LED(bits_value[4], errorBitLED_battery_state_502_0);
            Set_LED(bits_value[3], errorBitLED_battery_state_502_1);
        }
        

        /// <summary>
        /// Stores the third data byte of the last 0x288 frame in _engine_state, where
        /// engineLearnInfo1 picks it up. Unlike the LED parsers, an empty or missing batch keeps
        /// the previous value instead of resetting it. An error is reported and leaves the value
        /// unchanged.
        /// </summary>
        void Set_Engine_State_Byte(List<CAN_Bus.Common.CanMessage> message_list)
        {
            try
            {
                if (message_list == null || message_list.Count() == 0)
                {
                    // do not change value and color
                    return;
                }

                List<byte[]> message_data = message_list.Where(
                    msg => msg.Identifier == (uint)0x288 ).Select(
                        msg => msg.Data).ToList();

                if (message_data == null || message_data.Count() == 0)
                {
                    // Expected message was not received
                    // do not change value and color
                    return;
                }

                Notify.State.AddMessage(String.Format(Manager.GetText("Got_valid_messages_with_Id_0"), "0x288"));

                // take last message data
                byte[] msg_data = message_data.Last();
                _engine_state = msg_data[2];
            }
            catch (Exception e)
            {
                Notify.State.AddErrMessage(String.Format("Error in {0} method: {1}", "Set_Engine_State_Byte", e.Message));
            }
        }


    }
}
