/*
 * Drives a CAN channel through the PCANBasic library. ConnectedDevicesInfo lists the attached
 * channels into a private list and returns their display names in the same order. Open(index)
 * takes its channel from that list, so enumeration must come first and an index from the returned
 * names picks the matching channel. Open initializes the channel with the fixed bitrate and port
 * settings, can install a set of acceptance filter ranges, logs the driver configuration and sets
 * Connected. Close, the status checks and the configuration report all use the handle stored in
 * Connected_Channel. Most failures are shown through Gui.Notify and end in a false or empty
 * result, with status codes turned into text by GetFormatedError or State_Discription.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using Peak.Can.Basic;
using CAN_Bus.Common;

#endregion

namespace CAN_Bus.Interfaces.Peak
{
    /// <summary>
    /// Only one channel is tracked: each Open replaces Connected_Channel, so Close and every status
    /// check act on the most recently opened handle.
    /// </summary>
    public class Current : Base
    {
        // Working parameters
        TPCANBaudrate m_Baudrate = TPCANBaudrate.PCAN_BAUD_250K;                      // Default Bitrate
        /// <summary>
        /// Passed to Initialize together with the IO port and interrupt strings below.
        /// </summary>
        TPCANType m_HwType = TPCANType.PCAN_TYPE_ISA;                          // Default Hardware Type

        // IO port information of an Non-Plug&Play hardware settings
        //
        string _connection_io_port = "0100";
        // Interrupt information of an Non-Plug&Play hardware settings
        //
        string _connection_interrupt = "3";

        #region Connection

        /// <summary>
        /// Assigned by Open from the enumerated list; every status, configuration and Close call
        /// reads its channel_handle.
        /// </summary>
        public TPCANChannelInformation Connected_Channel;
        /// <summary>
        /// Whether Connected_Channel is open; kept here, as the channel information must match the
        /// native structure.
        /// </summary>
        public bool Connected;

        /// <summary>
        /// Filled by ConnectedDevicesInfo in the same order as the names it returns, so a name's
        /// position is the index Open expects; null until the first enumeration.
        /// </summary>
        private List<TPCANChannelInformation> _avaliable_channels_list;

        /// <summary>
        /// Returns true only when Initialize succeeds and, if filtering is configured, every filter
        /// step also succeeds; every other path returns false with Connected false.
        /// </summary>
        public override bool Open(byte index)
        {
            // Applies one ID range to the current channel and logs it; with min equal to max, as
            // in 0x201..0x201, the range covers only that single ID.
            bool SetFilter(uint min_id, uint max_id, TPCANMode mode)
            {
                TPCANStatus stsResult = PCANBasic.FilterMessages(Connected_Channel.channel_handle, min_id, max_id, mode);
                if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                {
                    Gui.Notify.State.AddMessage(string.Format("The filter was customized. IDs from {0:X} to {1:X} will be received", min_id, max_id));
                    return true;
                }
                else
                {
                    Gui.Notify.State.AddErrMessage(GetFormatedError(stsResult));
                    return false;
                }
            }

            TPCANStatus bt_result;
            try
            {
                // A null list (enumeration never run) or an index at or past its count skips to
                // the final return false without touching the hardware.
                if (_avaliable_channels_list != null && (index < _avaliable_channels_list.Count))
                {
                    Connected_Channel = _avaliable_channels_list.ElementAt<TPCANChannelInformation>((int)index);
                    // Cleared before Initialize so that a failed attempt cannot leave an earlier
                    // success flagged on the new channel.
                    Connected = false;

                    // The IO port text is parsed as hex and the interrupt as decimal: "0100" gives
                    // 256 and "3" gives 3; malformed text throws and lands in the catch below.
                    bt_result = PCANBasic.Initialize(Connected_Channel.channel_handle, m_Baudrate, m_HwType, Convert.ToUInt32(_connection_io_port, 16), Convert.ToUInt16(_connection_interrupt));

                    switch (bt_result)
                    {
                        case TPCANStatus.PCAN_ERROR_OK:

                            // A program-wide setting; when it is off, no filter call is made and
                            // the channel keeps the filter state Initialize left.
                            if (Utility.ProgrammConfig.CAN_Bus_Interface_Use_Filter)
                            {
                                // Holds the value written by the reset below, then is reused as
                                // the out parameter of the filter status query.
                                uint iBuffer = 0;
                                TPCANStatus stsResult;

                                // Reset to full open filter
                                //
                                stsResult = PCANBasic.SetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_MESSAGE_FILTER, ref iBuffer, sizeof(uint));
                                if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                                {
                                    Gui.Notify.State.AddErrMessage("Error resetting the acceptance filter.");
                                    return false;
                                }

                                // The ranges are applied in this fixed order; the first failure
                                // returns false at once, so later ranges are never set and
                                // Connected stays false.
                                if (!SetFilter(0x061, 0x061, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                if (!SetFilter(0x201, 0x201, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                if (!SetFilter(0x288, 0x288, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                if (!SetFilter(0x402, 0x402, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                if (!SetFilter(0x403, 0x403, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                if (!SetFilter(0x405, 0x405, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                if (!SetFilter(0x407, 0x407, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                if (!SetFilter(0x415, 0x415, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                // Unlike the single IDs above, each of these three ranges spans
                                // 256 standard IDs, for example 0x500 through 0x5FF.
                                if (!SetFilter(0x500, 0x5FF, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                if (!SetFilter(0x600, 0x6FF, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                if (!SetFilter(0x700, 0x7FF, TPCANMode.PCAN_MODE_STANDARD))
                                {
                                    return false;
                                }

                                // The only range set in extended mode, spanning 0x10000000 through
                                // 0x1FFFFFFF.
                                if (!SetFilter(0x10000000, 0x1FFFFFFF, TPCANMode.PCAN_MODE_EXTENDED))
                                {
                                    return false;
                                }
                                
                                // Queries the Status of the message/ID filter.
                                //
                                stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_MESSAGE_FILTER, out iBuffer, sizeof(uint));
                                // A failed status query aborts Open even though every range was
                                // already set.
                                if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                                {
                                    Gui.Notify.State.AddErrMessage(GetFormatedError(stsResult));
                                    return false;
                                }

                                // The status is only logged; none of these outcomes changes the
                                // result of Open.
                                switch (iBuffer)
                                {
                                    case PCANBasic.PCAN_FILTER_CLOSE:
                                        Gui.Notify.State.AddMessage("The Status of the filter is: closed.");
                                        break;

                                    case PCANBasic.PCAN_FILTER_OPEN:
                                        Gui.Notify.State.AddMessage("The Status of the filter is: full opened.");
                                        break;

                                    case PCANBasic.PCAN_FILTER_CUSTOM:
                                        Gui.Notify.State.AddMessage("The Status of the filter is: customized.");
                                        break;
                                    default:
                                        Gui.Notify.State.AddMessage("The Status of the filter is: Invalid.");
                                        break;
                                }
                            }

                            // Configuration lines are logged on every successful Initialize,
                            // whether or not filtering ran.
                            List<string> messages = Get_Configuration();
                            foreach (string message in messages)
                            {
                                Gui.Notify.State.AddMessage(message);
                            }

                            // Reached only after Initialize and all filter steps succeeded.
                            Connected = true;
                            return true;

                        // A caution status is shown to the user, then the break leads to the
                        // return false below, so the channel is not marked connected.
                        case TPCANStatus.PCAN_ERROR_CAUTION:
                            Gui.Notify.MsgBox.Error("The bitrate being used is different than the given one");
                            bt_result = TPCANStatus.PCAN_ERROR_OK;
                            break;

                        default:
                            Gui.Notify.MsgBox.Error(GetFormatedError(bt_result));
                            break;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as a format error while parsing the port text, are shown in a
                // message box and Open returns false.
                Gui.Notify.MsgBox.Error(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Uninitializes the handle in Connected_Channel; Connected is left unchanged, and an
        /// exception is shown rather than thrown.
        /// </summary>
        public override void Close()
        {
            try
            {
                // Releases a PCAN Channel
                PCANBasic.Uninitialize(Connected_Channel.channel_handle);
            }
            catch (Exception ex)
            {
                Gui.Notify.MsgBox.Error(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the channel list from scratch on each call and returns one display name per
        /// usable channel, or an empty list on any failure.
        /// </summary>
        public override List<string> ConnectedDevicesInfo()
        {
            try
            {
                // Gets number of any connected PCAN devices

                TPCANStatus result;
                uint iDeviceNum;
                bool isDeviceFD;

                var devices = new List<string>();

                _avaliable_channels_list = new List<TPCANChannelInformation>();

                // No channel is open yet, so the count is read with PCAN_NONEBUS; it sizes the
                // array for the second query.
                result = PCANBasic.GetValue(PCANBasic.PCAN_NONEBUS, TPCANParameter.PCAN_ATTACHED_CHANNELS_COUNT, out iDeviceNum, sizeof(uint));
                if (result == TPCANStatus.PCAN_ERROR_OK)
                {
                    // A count of zero gives an empty array, so the loop adds nothing and an empty
                    // list is returned.
                    TPCANChannelInformation[] result_data = new TPCANChannelInformation[iDeviceNum];
                    result = PCANBasic.GetValue(PCANBasic.PCAN_NONEBUS, TPCANParameter.PCAN_ATTACHED_CHANNELS, result_data);

                    if (result == TPCANStatus.PCAN_ERROR_OK)
                    {                        
                        foreach (var channel_info in result_data)
                        {
                            // Only channels with bit 0 of channel_condition set are kept, and each
                            // is added to both lists together so their indices stay aligned.
                            if ((channel_info.channel_condition & 0x00000001) == 0x00000001)
                            {
                                _avaliable_channels_list.Add(channel_info);
                                // Bit 0 of device_features is taken as the FD flag passed to
                                // FormatChannelName.
                                isDeviceFD = (channel_info.device_features & 1) == 1;
                                devices.Add(FormatChannelName(channel_info.channel_handle, isDeviceFD));
                            }                            
                        }                        
                        // The only path that returns names; both queries must have succeeded.
                        return devices;
                    }

                }
                else 
                {
                    // An error occurred, get a text describing the error and show it
                    //
                    Gui.Notify.MsgBox.Error(GetFormatedError(result));
                }
            }
            catch (System.DllNotFoundException)
            {
                // Only a missing library is caught here; any other exception propagates to the
                // caller.
                Gui.Notify.MsgBox.Error("Unable to find the library: PCANBasic.dll !");
            }
            // Every failure path ends here, including a failed second query that shows no message,
            // leaving an empty list so a later Open(index) returns false.
            _avaliable_channels_list = new List<TPCANChannelInformation>();
            return new List<string>();
        }

        #endregion

        #region Timing Information

        /// <summary>
        /// A constant 1e-9, independent of the channel or the hardware.
        /// </summary>
        public override double Tick_Duration()
        {
            return 1e-9;
        }

        #endregion

        #region Errors

        public override string LineStatus()
        {
            // Reads the live status on each call and maps it to text through State_Discription.
            TPCANStatus result = PCANBasic.GetStatus(Connected_Channel.channel_handle);
            return State_Discription(result);
        }

        /// <summary>
        /// Each Line check makes its own GetStatus call, so two checks in a row can see different
        /// states.
        /// </summary>
        public override bool LineDataOverrun()
        {
            // True only when the status is exactly PCAN_ERROR_XMTFULL.
            return PCANBasic.GetStatus(Connected_Channel.channel_handle) == TPCANStatus.PCAN_ERROR_XMTFULL;
        }

        public override bool LineErrorOverrun()
        {
            return PCANBasic.GetStatus(Connected_Channel.channel_handle) == TPCANStatus.PCAN_ERROR_OVERRUN;
        }

        public override bool LineBusOff()
        {
            return PCANBasic.GetStatus(Connected_Channel.channel_handle) == TPCANStatus.PCAN_ERROR_BUSOFF;
        }

        /// <summary>
        /// Always false for this interface; no status is read.
        /// </summary>
        public override bool LineBusCErr()
        {
            return false;
        }

        /// <summary>
        /// True for any status other than OK, including states that the more specific checks above
        /// also report.
        /// </summary>
        public override bool LineError()
        {
            return PCANBasic.GetStatus(Connected_Channel.channel_handle) != TPCANStatus.PCAN_ERROR_OK;
        }
        #endregion

        #region Parameters Counters

        /// <summary>
        /// Always returns 0; no bus load is read from the hardware.
        /// </summary>
        public override byte LineBusLoad()
        {
            return 0;
        }
        #endregion

        /// <summary>
        /// Maps a status to fixed text; any value without a case falls back to the enum's ToString.
        /// </summary>
        private string State_Discription(TPCANStatus state)
        {
            switch (state)
            {
                case TPCANStatus.PCAN_ERROR_OK:
                    return "No error";
                case TPCANStatus.PCAN_ERROR_XMTFULL:
                    return "Transmit buffer is full";
                case TPCANStatus.PCAN_ERROR_OVERRUN:
                    return "Error overrun";
                case TPCANStatus.PCAN_ERROR_BUSLIGHT:
                    return "Error counter 'heavy' limit";
                case TPCANStatus.PCAN_ERROR_BUSHEAVY:
                    return "Error counter 'warning (heavy)' limit";
                case TPCANStatus.PCAN_ERROR_BUSPASSIVE:
                    return "Error: CAN controller is error passive";
                case TPCANStatus.PCAN_ERROR_BUSOFF:
                    return "Error: busoff";
                case TPCANStatus.PCAN_ERROR_ANYBUSERR:
                    return "Bus error";
                case TPCANStatus.PCAN_ERROR_QRCVEMPTY:
                    return "Receive queue is empty";
                case TPCANStatus.PCAN_ERROR_QOVERRUN:
                    return "Receive queue was read too late";
                case TPCANStatus.PCAN_ERROR_QXMTFULL:
                    return "Transmit queue is full";
                case TPCANStatus.PCAN_ERROR_REGTEST:
                    return "No hardware found";
                case TPCANStatus.PCAN_ERROR_NODRIVER:
                    return "Driver not loaded";
                case TPCANStatus.PCAN_ERROR_HWINUSE:
                    return "Hardware already in use by a Net";
                case TPCANStatus.PCAN_ERROR_NETINUSE:
                    return "A Client is already connected to the Net";
                case TPCANStatus.PCAN_ERROR_ILLHW:
                    return "Hardware handle is invalid";
                case TPCANStatus.PCAN_ERROR_ILLNET:
                    return "Net handle is invalid";
                case TPCANStatus.PCAN_ERROR_ILLCLIENT:
                    return "Client handle is invalid";
                case TPCANStatus.PCAN_ERROR_RESOURCE:
                    return "Resource (FIFO, Client, timeout) cannot be created";
                case TPCANStatus.PCAN_ERROR_ILLPARAMTYPE:
                    return "Invalid parameter";
                case TPCANStatus.PCAN_ERROR_ILLPARAMVAL:
                    return "Invalid parameter value";
                case TPCANStatus.PCAN_ERROR_UNKNOWN:
                    return "Unknown error";
                case TPCANStatus.PCAN_ERROR_ILLDATA:
                    return "Invalid data, function, or action.";
                case TPCANStatus.PCAN_ERROR_ILLMODE:
                    return "Driver object state is wrong for the attempted operation";
                case TPCANStatus.PCAN_ERROR_CAUTION:
                    return "An operation was successfully carried out, however, irregularities were registered";
                case TPCANStatus.PCAN_ERROR_INITIALIZE:
                    return "Channel is not initialized";
                case TPCANStatus.PCAN_ERROR_ILLOPERATION:
                    return "Invalid operation";
                default:
                    return state.ToString();
            }
        }

        /// <summary>
        /// Help Function used to build the display name of a channel
        /// </summary>
        /// <param name="handle">Channel handle</param>
        /// <param name="isFD">Channel supports CAN-FD</param>
        /// <returns>A text with the device type, the channel number and the handle</returns>
        private string FormatChannelName(ushort handle, bool isFD)
        {
            TPCANDevice devDevice;
            byte byChannel;

            // Gets the owner device and channel of the handle
            //
            if (handle < 0x100)
            {
                // Handles below 0x100 hold the device in the upper nibble and the channel in the
                // lower one: 0x51 gives device 5, channel 1.
                devDevice = (TPCANDevice)(byte)(handle >> 4);
                byChannel = (byte)(handle & 0xF);
            }
            else
            {
                // Larger handles split at the byte instead: 0x511 gives device 5, channel 0x11,
                // which prints as 17.
                devDevice = (TPCANDevice)(byte)(handle >> 8);
                byChannel = (byte)(handle & 0xFF);
            }

            // The device prints as its TPCANDevice name or number, the channel in decimal and the
            // handle as at least two hex digits, so 0x51 ends in "1 (51h)".
            return string.Format("{0} {1} ({2:X2}h)", devDevice, byChannel, handle);
        }

        /// <summary>
        /// Help Function used to get an error as text
        /// </summary>
        /// <param name="error">Error code to be translated</param>
        /// <returns>A text with the translated error</returns>
        private string GetFormatedError(TPCANStatus error)
        {
            // Gives GetErrorText room for 256 characters; the call passes 0 as its language
            // argument.
            System.Text.StringBuilder strTemp = new System.Text.StringBuilder(256);
             // Gets the text using the GetErrorText API function
            // If the function success, the translated error is returned. If it fails,
            // a text describing the current error is returned.
            //
            if (PCANBasic.GetErrorText(error, 0, strTemp) != TPCANStatus.PCAN_ERROR_OK)
                return string.Format("An error occurred. Error-code's text ({0:X}) couldn't be retrieved", error);
            else
                return strTemp.ToString();
        }

        /// <summary>
        /// Runs a fixed series of independent parameter queries and adds a line for each one that
        /// succeeds; failed queries are skipped without a message, so the number of lines varies.
        /// </summary>
        private List<string> Get_Configuration()
        {
            TPCANStatus stsResult;
            uint iBuffer;
            // Shared by both text queries; its capacity of 255 matches the length passed to those
            // GetValue calls.
            System.Text.StringBuilder buffer2;
            List<string> messages = new List<string>();

            buffer2 = new System.Text.StringBuilder(255);

            // Gets the Device-ID of the addressed hardware
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_DEVICE_NUMBER, out iBuffer, sizeof(uint));
            // Each query reuses iBuffer, so every line must be formatted right after its own
            // query, before the next one overwrites the value.
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The configured Device-ID is {0:X}h", iBuffer));

            // Gets the 5-Volt Power of the addressed USB/PC-Card
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_5VOLTS_POWER, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The 5-Volt Power of the USB/PC-Card is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "ON" : "OFF"));

            // Gets if the auto-reset on BUS_OFF is enable or disable
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_BUSOFF_AUTORESET, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The automatic-reset on BUS-OFF is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "ON" : "OFF"));

            // Gets if the option "Listen Only" is activated or not
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_LISTEN_ONLY, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The CAN option \"Listen Only\" is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "ON" : "OFF"));

            // Gets if the option for logging debug information is activated.
            // This configuration might be has no sense when using a non debug
            // version of PCANBasic.
            //
            stsResult = PCANBasic.GetValue(PCANBasic.PCAN_NONEBUS, TPCANParameter.PCAN_LOG_STATUS, out iBuffer, sizeof(uint));
            // The log status query just above addresses PCAN_NONEBUS, so it reports a driver-wide
            // setting rather than one of this channel.
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The feature for logging debug information is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "ON" : "OFF"));

            // Gets if the channel option "Receive Status" is activated or not
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_RECEIVE_STATUS, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The channel option \"Receive Status\" is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "ON" : "OFF"));

            // Gets the number of the used CAN controller
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_CONTROLLER_NUMBER, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The CAN Controller number is {0}", iBuffer));

            // Gets if the feature for tracing data is activated.
            // This configuration might be has no sense when using a non debug
            // version of PCANBasic.
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_TRACE_STATUS, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The feature for tracing data is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "ON" : "OFF"));

            // Gets if the feature for blinking the LED assigned to the addressed
            // PCAN-Device
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_CHANNEL_IDENTIFYING, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The identification procedure of the selected channel is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "ON" : "OFF"));

            // Gets the capabilities of the addressed PCAN channel represented in 32 bits
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_CHANNEL_FEATURES, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
            {
                // One features word yields three lines, each testing its own flag by checking that
                // the masked word equals the mask.
                messages.Add(string.Format("The channel {0} Flexible Data-Rate (CAN-FD)", ((iBuffer & PCANBasic.FEATURE_FD_CAPABLE) == PCANBasic.FEATURE_FD_CAPABLE) ? "does support" : "DOESN'T SUPPORT"));
                messages.Add(string.Format("The channel {0} an inter-frame delay for sending messages", ((iBuffer & PCANBasic.FEATURE_DELAY_CAPABLE) == PCANBasic.FEATURE_DELAY_CAPABLE) ? "does support" : "DOESN'T SUPPORT"));
                messages.Add(string.Format("The channel {0} using I/O pins", ((iBuffer & PCANBasic.FEATURE_IO_CAPABLE) == PCANBasic.FEATURE_IO_CAPABLE) ? "does allow" : "DOESN'T ALLOW"));
            }

            // Gets if the feature for bit rate adaptation is activated in a CAN-FD PCAN channel.
            // This device option is TRUE by default.
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_BITRATE_ADAPTING, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The feature for bit rate adaptation is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "ON" : "OFF"));

            // Gets the bus speed of a CAN-FD channel
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_BITRATE_INFO, out iBuffer, sizeof(uint));
            // Printed as at least four hex digits, so a value of 0x1C shows as 001Ch.
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The bit rate of the channel is {0:X4}h", iBuffer));

            // Gets the FD bit rate of a CAN-FD channel (as text)
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_BITRATE_INFO_FD, buffer2, 255);
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
            {
                messages.Add("The bit rate FD of the channel is represented by the following values:");
                // The text is split at commas, one bulleted line per part: "a,b" becomes two
                // lines.
                foreach (string str in buffer2.ToString().Split(','))
                {
                    messages.Add("   * " + str);
                }
            }

            // Gets the nominal speed that a CAN-FD channel is using
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_BUSSPEED_NOMINAL, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The nominal speed of the channel is {0} bit/s", iBuffer));

            // Gets the data speed that a CAN-FD channel is using
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_BUSSPEED_DATA, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The data speed of the channel is {0} bit/s", iBuffer));

            // Gets the IP address of a PCAN-LAN device (as text)
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_IP_ADDRESS, buffer2, 255);
            // Reuses buffer2 from the FD bit rate query above.
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The IP address of the channel is {0}", buffer2.ToString()));

            // Gets the state of the LAN, if the device is found
            //
            stsResult = PCANBasic.GetValue(PCANBasic.PCAN_NONEBUS, TPCANParameter.PCAN_LAN_SERVICE_STATUS, out iBuffer, sizeof(uint));
            // Read with PCAN_NONEBUS and compared with SERVICE_STATUS_RUNNING rather than
            // PCAN_PARAMETER_ON.
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The LAN service is {0}", (iBuffer == PCANBasic.SERVICE_STATUS_RUNNING) ? "running" : "NOT running"));

            // Gets if the reception of status frames is enabled o disabled
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_ALLOW_STATUS_FRAMES, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The reception of Status frames is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "enabled" : "disabled"));

            // Gets if the reception of RTR frames is enabled o disabled
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_ALLOW_RTR_FRAMES, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The reception of RTR frames is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "enabled" : "disabled"));

            // Gets if the reception of Error frames is enabled o disabled
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_ALLOW_ERROR_FRAMES, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The reception of Error frames is {0}", (iBuffer == PCANBasic.PCAN_PARAMETER_ON) ? "enabled" : "disabled"));

            // Gets the configured interframe delay of an USB, or PCI Express Pro device.
            // The unit of the value is µs.
            //
            stsResult = PCANBasic.GetValue(Connected_Channel.channel_handle, TPCANParameter.PCAN_INTERFRAME_DELAY, out iBuffer, sizeof(uint));
            if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                messages.Add(string.Format("The configured interframe delay is {0} \u03bcs", iBuffer));

            // An empty list results when every query fails.
            return messages;
        }
    }
}
