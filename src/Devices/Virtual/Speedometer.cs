using CAN_Bus.Common;
using CAN_Bus.Interfaces;
using CAN_Bus.ISOTP.Frame;
using CAN_Bus.Protocol.UDS;
using Devices.Virtual.Memory;
using IntelHexFormat;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Devices.Virtual
{
    public class Speedometer : Device
    {
        public Speedometer()
        {
            this.Software_Buffer.Record_Completed_Event += Software_Buffer_Record_Finished;
        }

        /// <summary>
        /// Bootloader state machine: ENTER1 then ENTER2 enters bootloader mode and clears the
        /// program buffer; ENTER2 without ENTER1 is ignored. GO switches to operation mode.
        /// </summary>
        protected override void ProcessMessage(CanMessage msg)
        {
            if (msg == null) return;
            switch ((Devices.Definitions.CAN_Id)msg.Identifier)
            {
                case Definitions.CAN_Id.SPEED_ENTER1:
                    Mode = ModeType.Entry1;
                    break;
                case Definitions.CAN_Id.SPEED_ENTER2:
                    if (this.Mode == ModeType.Entry1)
                    {
                        Mode = ModeType.Bootloader;
                        this.Software_Buffer.Clear();
                    }
                    break;
                case Definitions.CAN_Id.SPEED_GO:
                    Mode = ModeType.Operation;
                    break;
                case Definitions.CAN_Id.SPEED_ERASE:
                    if (this.Mode == ModeType.Bootloader)
                    {
                        this.Software_Buffer.Clear();
                        // The erase is acknowledged twice with 0x79, 4 ms apart; a flashing tool
                        // that waits for two acknowledgements depends on both.
                        this.CAN_Channel.TransmitData((uint)Id_Erase, new byte[] { 0x79 });
                        Task.Delay(4).Wait();
                        this.CAN_Channel.TransmitData((uint)Id_Erase, new byte[] { 0x79 });
                    }
                    break;
                case Definitions.CAN_Id.SPEED_WRITE:
                    {
                        if (this.Mode == ModeType.Bootloader)
                        {
                            // The first write frame starts a record and is acknowledged here; data
                            // frames completing a record are acknowledged by the completion event,
                            // and incomplete ones are not acknowledged.
                            if (this.Software_Buffer.Update(msg.Data))
                            {
                                this.CAN_Channel.TransmitData((uint)Id_Write, new byte[] { 0x79 });
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        protected override async Task<bool> ProcessExtendedMessage(CanMessage msg)
        {
            try
            {
                if (msg == null)
                {
                    Gui.Notify.State.AddErrMessage("Message is null.");
                    return false;
                }

                // UDS requests are served only in operation mode, after a GO command.
                if (this.Mode != ModeType.Operation)
                {
                    Gui.Notify.State.AddErrMessage(string.Format("The message {0} can be processed only in operation mode. The actual mode is {1}", msg.ToString(), this.Mode.ToString()));
                    return false;
                }

                // Only requests on the write identifier are handled; responses go out on the read
                // identifier.
                if (msg.Identifier != (uint)this.Id_UDS_Write)
                {
                    return false;
                }

                if ((msg.Data == null) || (msg.Data.Count() == 0))
                {
                    Gui.Notify.State.AddErrMessage(string.Format("The message's '{0}' data is not valid.", msg.ToString()));
                    return false;
                }

                //Parse isotp frame
                var isotp_frame = CAN_Bus.ISOTP.Parser.Parse(msg.Data);

                // Consecutive and flow-control frames arriving here are not handled and return
                // false; multi-frame data is read inside the first-frame branch.
                if ((isotp_frame is SingleFrame) || (isotp_frame is FirstFrame))
                {
                    Frame uds_frame;

                    if (isotp_frame is SingleFrame)
                        uds_frame = new Frame(isotp_frame.Data.Take((int)(isotp_frame as SingleFrame).DataLength).ToArray());
                    else
                        uds_frame = new Frame(isotp_frame.Data);

                    //Write data
                    if (uds_frame.SID == 0x2E)
                    {
                        byte[] additional_data = null;

                        //Single frame
                        if (isotp_frame is SingleFrame)
                        {
                            additional_data = uds_frame.Data;
                        }
                        //Multi frame
                        else if (isotp_frame is FirstFrame)
                        {
                            additional_data = await Task.Run<byte[]>(async () =>
                             {
                                 // Skips the three UDS header bytes (service id and two-byte
                                 // parameter id) so only the value bytes remain.
                                 var first_bytes = isotp_frame.Data.Skip(3).ToArray();

                                 // Sends clear-to-send, then reads the remaining bytes within one
                                 // second.
                                 if (this.UDS_Interface.SendControl((uint)Id_UDS_Read, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 0,
                                     10))
                                 {
                                     int rest = (isotp_frame as FirstFrame).MessageLength - isotp_frame.Data.Length;

                                     var response = await this.UDS_Interface.Read((uint)this.Id_UDS_Write, rest, new System.Threading.CancellationTokenSource(1000).Token);
                                     if (response != null)
                                     {
                                         return first_bytes.Concat(response).ToArray();
                                     }
                                     else
                                     {
                                         return null;
                                     }

                                 }
                                 else
                                 {
                                     return null;
                                 }
                             });
                        }

                        if ((additional_data != null) && (additional_data.Length > 0))
                        {
                            this.Parameter_Buffer.Set(uds_frame.Id, additional_data);
                            // A positive response uses the request service id plus 0x40, per UDS.
                            uds_frame.SID += 0x40;
                        }
                        else
                        {
                            // Missing or empty data answers with 0x7F in place of the data,
                            // keeping the original service id.
                            uds_frame.Data = new byte[] { 0x7F };
                        }

                        this.UDS_Interface.SendSingleResponse((uint)Id_UDS_Read, uds_frame.GetBytes());
                    }

                    //Read data
                    else if (uds_frame.SID == 0x22)
                    {
                        var read_data = this.Parameter_Buffer.Get(uds_frame.Id);

                        if (read_data != null && (read_data.Count() > 0))
                        {
                            uds_frame.SID += 0x40;

                            // Values over four bytes don't fit a single frame after the service and
                            // id bytes, so they go out as a multi-frame transfer.
                            if (read_data.Length > 4)
                            {
                                // The id bytes come from BitConverter, so they follow the
                                // machine's byte order, little-endian on Windows.
                                byte[] tmp = BitConverter.GetBytes(uds_frame.Id);
                                await this.UDS_Interface.Send((uint)this.Id_UDS_Read, (uint)this.Id_UDS_Write,
                                    uds_frame.SID, tmp.ElementAt(0), tmp.ElementAt(1), read_data, new System.Threading.CancellationTokenSource(5000).Token, false);
                                return true;
                            }

                            uds_frame.Data = read_data;
                        }
                        else
                        {
                            uds_frame.Data = new byte[] { 0x7F };
                        }

                        this.UDS_Interface.SendSingleResponse((uint)this.Id_UDS_Read, uds_frame.GetBytes());
                    }

                    return true;
                }

            }
            catch (Exception ex)
            {
                Gui.Notify.MsgBox.Error(string.Format("Error parocessing extended frame '{0}': {1}", msg != null ? msg.ToString() : "Null", ex.Message));
            }

            return false;
        }

        private void Software_Buffer_Record_Finished()
        {
            this.CAN_Channel.TransmitData((uint)Id_Write, new byte[] { 0x79 });
        }
    }
}
