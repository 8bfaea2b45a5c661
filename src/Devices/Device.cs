using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devices.Definitions;
using AccessHistory;
using CAN_Bus.ISOTP;

namespace Devices {
    public class Device {
        #region Properties
        public Definitions.DeviceType DeviceType;
        /// <summary>
        /// Go ID to bootloader on TEMIC device
        /// </summary>
        public CAN_Id Id_Go { get; set; }
        public CAN_Id Id_Version { get; set; }
        public CAN_Id Id_Erase { get; set; }
        public CAN_Id Id_Write { get; set; }

        public CAN_Id Id_Enter1 { get; set; }
        public CAN_Id Id_Enter2 { get; set; }

        public Definitions.UDS.CAN_Id Id_UDS_Read { get; set; }
        public Definitions.UDS.CAN_Id Id_UDS_Write { get; set; }

        public Definitions.UDS.Byte0 B0_UDS_SoftwareVersion { get; set; }
        public Definitions.UDS.Byte1 B1_UDS_SoftwareVersion { get; set; }

        #endregion

        #region IO
        protected CAN_Bus.UDS.Interface UDS_Interface { get; set; }
        protected Interfaces ISOTP_Interfaces { get; set; }
        protected CAN_Bus.Channel.Base CAN_Channel { get; set; }
        #endregion

        #region Initialisation of device

        /// <summary>
        /// Initialise all communication interfaces
        /// </summary>
        /// <param name="channel">CAN_Bus channel</param>
        public void Init_Communication(CAN_Bus.Channel.Base channel) {
            //Set low lvl chanel for device-objekt
            CAN_Channel = channel;

            //Initialise lowlvl interface
            ISOTP_Interfaces = new Interfaces(channel);

            //init high lvl interface
            UDS_Interface = new CAN_Bus.UDS.Interface(this.ISOTP_Interfaces.Extended);
        }

        public virtual Task<bool> Entry() {
            return Task.Run(() => {
                // Both frames must be sent. Because of &&, the zero-filled Id_Enter2 frame is sent
                // only after the Id_Enter1 frame was transmitted.
                if (CAN_Channel.TransmitData((uint)this.Id_Enter1, new byte[] { 0x46, 0x4C, 0x41, 0x53, 0x48, 0x21, 0x21, 0x21 }) && CAN_Channel.TransmitData((uint)this.Id_Enter2, new byte[8])) {
                    return true;
                }
                else {
                    Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Entry_fails"));
                    Log.Error("Command 'Entry' fails!");
                    return false;
                }
            });
        }

        public virtual Task<bool> Entry(CancellationToken cancellationToken) {
            return Task.Run(() => {
                if (CAN_Channel.TransmitData((uint)this.Id_Enter1, new byte[] { 0x46, 0x4C, 0x41, 0x53, 0x48, 0x21, 0x21, 0x21 }) && CAN_Channel.TransmitData((uint)this.Id_Enter2, new byte[8])) {
                    return true;
                }
                else {
                    Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Entry_fails"));
                    Log.Error("Command 'Entry' fails!");
                    return false;
                }
            });
        }

        /// <summary>
        /// Tell the evvanor controller to start bootloader 
        /// </summary>
        /// <returns>True, if evvanor controller had send ACK on</returns>
        public bool Go() {
            bool result = CAN_Channel.TransmitData((uint)this.Id_Go, new byte[8]);

            if (!result) {
                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Go_fails"));
                Log.Error("Command 'Go' fails!");
            }
            return result;
        }
        #endregion

        #region Bootloader
        /// <summary>
        /// Decodes the version bytes as ASCII text. If decoding fails, the localized "not
        /// supported" text is returned instead.
        /// </summary>
        public virtual async Task<string> Bootloader_Version(CancellationToken cancellationToken) {
            byte[] data = await this.Bootloader_Version_Async(cancellationToken);
            try {
                return string.Format(System.Text.Encoding.ASCII.GetString(data));
            }
            catch {
                return Localization.Manager.GetText("Not_supported");
            }
        }

        public async Task<bool> Is_In_Bootloader_Mode(CancellationToken cancellationToken) {
            Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Check_if_0_is_in_bootloader_mode"), this.DeviceType.ToString()));

            // Any non-null version reply counts as bootloader mode. A missing or malformed reply
            // counts as not in bootloader mode.
            bool result = (await this.Bootloader_Version_Async(cancellationToken) != null);

            if (result) {
                Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("0_is_in_bootloader_mode"), this.DeviceType.ToString()));
            }
            else {
                Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("0_is_not_in_bootloader_mode"), this.DeviceType.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Erase sectors
        /// </summary>
        /// <param name="sectors">Sectors to erase</param>
        /// <returns>True if no erro occur</returns>
        public virtual async Task<bool> Erase(byte[] sectors, CancellationToken cancellationToken) {
            return await Task.Run(() => {
                return false;
            });
        }

        /// <summary>
        /// Upload binary to devices
        /// </summary>
        /// <param name="records">Records to upload</param>
        public virtual async Task<bool> Upload(System.Collections.Generic.List<IntelHexFormat.Record> records, CancellationToken cancellationToken) {
            return await Task.Run(() => {
                return false;
            });
        }

        public virtual Task<bool> Write_Memory_Record_Async(CancellationToken cancellationToken, IntelHexFormat.Record record, byte[] base_address) {
            return Task.Run(() => {
                //default address
                byte[] address = base_address.Concat(record.Address).ToArray();

                //Length
                address = address.Concat(new byte[] { record.Length }).ToArray();

                //DataCRC
                byte[] dataCRC = record.GetDataCheckSum();
                address = address.Concat(new byte[] { dataCRC[1], dataCRC[0] }).ToArray();

                //Send address
                if (this.Write_Memory_Chunk_Async(cancellationToken, address)) {
                    //split data into chunks to send in 8 byte frames
                    var stream = Utility.ByteArray.Split(record.Data, 8, true);
                    foreach (var chunk in stream) {
                        Gui.Notify.Debug.AddMessage("write data chunk");
                        if (!this.Write_Memory_Chunk_Async(cancellationToken, chunk.ToArray())) {
                            Gui.Notify.Debug.AddMessage(Localization.Manager.GetText("Write_Memory_Chunk_Async_failed"));
                            Log.Error("'Write_Memory_Record_Async' task failed!");
                            return false;
                        }
                    }

                    Gui.Notify.Debug.AddMessage("After all data is send, the MFIS Devices answers with ACK");
                    // After the last chunk the device sends one more acknowledgement for the whole
                    // record, so a record succeeds only after this final wait.
                    return CAN_Channel.Wait_For_ACK((uint)this.Id_Write, cancellationToken, 0x79, 0x1F);
                }

                Gui.Notify.Debug.AddMessage(Localization.Manager.GetText("Write_Memory_Chunk_Async_with_head_frame_failed"));
                Log.Error("'Write_Memory_Chunk_Async' with head-frame failed!");
                return false;
            });
        }

        /// <summary>
        /// The base device always reports failure here. Device types that support writing texts
        /// override this.
        /// </summary>
        public virtual async Task<bool> Write_Language_Text(byte language, byte number, byte[] text, CancellationToken cancellationToken) {
            return await Task.Run(() => {
                return false;
            });
        }

        public virtual async Task<byte[]> Read_Language_Text(byte language, byte number, CancellationToken cancellationToken) {
            CAN_Bus.ISOTP.Frame.Base result = await UDS_Interface.SendSingle((uint)this.Id_UDS_Write, (uint)this.Id_UDS_Read, 0x22, language, number, cancellationToken);

            //Received a no empty frame
            if (result != null) {
                //Received a single frame
                if ((result is CAN_Bus.ISOTP.Frame.SingleFrame) && result.Data != null && result.Data.Length >= 4 && (byte)(result.Data.First() - 34) == (byte)0x40) {
                    // Skip the response service byte and the two identifier bytes, leaving only
                    // the text.
                    return result.Data.Skip(3).ToArray();
                }

                //Received a first Frame
                if ((result is CAN_Bus.ISOTP.Frame.FirstFrame) && ((CAN_Bus.ISOTP.Frame.FirstFrame)result).Data.Length >= 4 && (byte)(result.Data.First() - 34) == (byte)0x40) {
                    byte[] first_bytes = result.Data.Skip(3).ToArray();

                    // Block size 0 lets the sender transmit all consecutive frames without waiting
                    // for another flow control frame. The 10 is the requested separation time
                    // between them.
                    if (this.UDS_Interface.SendControl((uint)this.Id_UDS_Write, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 0, 10)) {
                        //Block size = 0; Seperation Time = 10ms
                        byte[] segment_read_result = await this.UDS_Interface.Read((uint)this.Id_UDS_Read, (int)(((CAN_Bus.ISOTP.Frame.FirstFrame)result).MessageLength - result.Data.Length), cancellationToken);

                        if (segment_read_result != null) {
                            return first_bytes.Concat(segment_read_result).ToArray();
                        }
                    }
                }
            }

            return null;
        }

        public virtual async Task<byte[]> Read_Software_Version(CancellationToken cancellationToken) {
            CAN_Bus.ISOTP.Frame.Base result = await UDS_Interface.SendSingle((uint)this.Id_UDS_Write, (uint)this.Id_UDS_Read, 0x22, (byte)B0_UDS_SoftwareVersion, (byte)B1_UDS_SoftwareVersion, cancellationToken);

            //Received a no empty frame
            if (result != null) {
                //Received a single frame
                if ((result is CAN_Bus.ISOTP.Frame.SingleFrame) && result.Data != null && result.Data.Length >= 4 && (byte)(result.Data.First() - 34) == (byte)0x40) {
                    // The identifier is echoed in bytes 1 and 2 only when the device supports it.
                    // If it matches, both bytes are stripped. If not, the bytes after the service
                    // byte are returned unchanged.
                    if (result.Data[1] == (byte)B0_UDS_SoftwareVersion &&
                        result.Data[2] == (byte)B1_UDS_SoftwareVersion) {
                        return result.Data.Skip(3).ToArray();
                    }

                    //This device does not support the specified software byte id
                    return result.Data.Skip(1).ToArray();
                }

                //Received a first Frame
                if (result is CAN_Bus.ISOTP.Frame.FirstFrame) {
                    CAN_Bus.ISOTP.Frame.FirstFrame first = (CAN_Bus.ISOTP.Frame.FirstFrame)result;
                    if ((first).Data.Length >= 4 && (byte)(result.Data.First() - 34) == (byte)0x40) {
                        // Default: drop only the response service byte. The identifier bytes are
                        // dropped as well below if they echo the requested identifier.
                        byte[] first_bytes = result.Data.Skip(1).ToArray();

                        if (first.Data[1] == (byte)B0_UDS_SoftwareVersion &&
                            first.Data[2] == (byte)B1_UDS_SoftwareVersion) {
                            first_bytes = result.Data.Skip(3).ToArray();
                        }

                        // Block size 15 makes the sender pause for a new flow control frame after
                        // every 15 consecutive frames, with no separation time between frames.
                        if (this.UDS_Interface.SendControl((uint)this.Id_UDS_Write, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 15, 0)) {
                            //Block size = 15; Seperation Time = 0
                            byte[] segment_read_result = await this.UDS_Interface.Read((uint)this.Id_UDS_Read, (int)(((CAN_Bus.ISOTP.Frame.FirstFrame)result).MessageLength - result.Data.Length), cancellationToken);

                            if (segment_read_result != null) {
                                return first_bytes.Concat(segment_read_result).ToArray();
                            }
                        }
                    }
                }
            }

            return null;
        }

        public async Task<byte[]> Read_SegmentedParameter(byte byte0, byte byte1, CancellationToken cancellationToken, bool with_id = false) {
            CAN_Bus.ISOTP.Frame.Base result = await UDS_Interface.SendSingle((uint)this.Id_UDS_Write, (uint)this.Id_UDS_Read, 0x22, byte0, byte1, cancellationToken);

            //Received a no empty frame
            if (result != null) {
                //Received a single frame
                if ((result is CAN_Bus.ISOTP.Frame.SingleFrame) && result.Data != null && result.Data.Length >= 2) {
                    // 34 is the read service 0x22. This matches its positive response, 0x62.
                    if ((byte)(result.Data.First() - 34) == (byte)0x40) {
                        // with_id strips the two echoed identifier bytes as well, but only when
                        // the frame is long enough to contain them. Otherwise only the service
                        // byte is dropped. The frame's padding is dropped in both cases.
                        if (with_id && result.Data.Length >= 4) {
                            return result.Data.Take(((CAN_Bus.ISOTP.Frame.SingleFrame)result).DataLength).Skip(3).ToArray();
                        }
                        else {
                            return result.Data.Take(((CAN_Bus.ISOTP.Frame.SingleFrame)result).DataLength).Skip(1).ToArray();
                        }
                    }
                    else if (result.Data.First() == 0x7F) {
                        if (result.Data.Length > 2) {
                            Log.Error(string.Format("Error Type: {0}", Enum.GetName(typeof(Definitions.UDS.ResponseCode), result.Data[2])));
                            throw new Exception(string.Format("Error Type: {0}", Enum.GetName(typeof(Definitions.UDS.ResponseCode), result.Data[2])));
                        }
                        else {
                            Log.Error(string.Format("Error Answer: {0}", Utility.HexConverter.BytesToShortText(result.Data)));
                            throw new Exception(string.Format("Error Answer: {0}", Utility.HexConverter.BytesToShortText(result.Data)));
                        }
                    }
                }

                //Received a first Frame
                if (result is CAN_Bus.ISOTP.Frame.FirstFrame) {
                    CAN_Bus.ISOTP.Frame.FirstFrame first = (CAN_Bus.ISOTP.Frame.FirstFrame)result;
                    if ((first).Data.Length >= 4 && (byte)(result.Data.First() - 34) == (byte)0x40) {
                        byte[] first_bytes = result.Data.Skip(1).ToArray();

                        if (with_id) {
                            first_bytes = result.Data.Skip(3).ToArray();
                        }

                        if (this.UDS_Interface.SendControl((uint)this.Id_UDS_Write, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 15, 0)) {
                            //Block size = 15; Seperation Time = 0
                            byte[] segment_read_result = await this.UDS_Interface.Read((uint)this.Id_UDS_Read, (int)(((CAN_Bus.ISOTP.Frame.FirstFrame)result).MessageLength - result.Data.Length), cancellationToken);

                            if (segment_read_result != null) {
                                // The reassembled buffer can hold more bytes than the message
                                // declares, since the last consecutive frame may contain padding.
                                byte[] data = first_bytes.Concat(segment_read_result).ToArray();
                                // Trim to the declared payload, minus the service byte and, with
                                // with_id, minus the two identifier bytes. For example,
                                // MessageLength 20 gives 19 bytes, or 17 with with_id.
                                int length = first.MessageLength - 1;
                                if (with_id) {
                                    length = length - 2;
                                }
                                return data.Take(length).ToArray();
                            }
                        }
                    }
                }
            }
            // Every path that does not return a value ends here. A cancelled token is reported as
            // OperationCanceledException, and anything else as a generic exception. Callers
            // therefore never receive null.
            try {
                cancellationToken.ThrowIfCancellationRequested();
            }
            catch {
                Log.Error("Action canceled.");
                throw new OperationCanceledException(Localization.Manager.GetText(("Action_canceled")));
            }
            Log.Error("Got wrong or no answer!");
            throw new Exception("Got wrong or no answer!");
        }

        public async Task<bool> Write_ByteParameter(byte byte0, byte byte1, byte value, CancellationToken cancellationToken, bool with_id = false) {
            CAN_Bus.ISOTP.Frame.Base result = await UDS_Interface.SendSingle((uint)this.Id_UDS_Write, (uint)this.Id_UDS_Read, 0x2E, byte0, byte1, new byte[] { value }, cancellationToken);

            //Received a no empty frame
            if (result != null) {
                //Received a single frame
                if ((result is CAN_Bus.ISOTP.Frame.SingleFrame) && result.Data != null && result.Data.Length >= 4) {
                    // 46 is the write service 0x2E. This matches its positive response, 0x6E.
                    if ((byte)(result.Data.First() - 46) == (byte)0x40) {
                        return true;
                    }
                    else if (result.Data.First() == 0x7F) {
                        // With with_id the response code is read two bytes further on, at index 4
                        // instead of 2.
                        int index = 0;
                        if (with_id) {
                            index = 2;
                        }
                        Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("UDS_Error_Type_0"), Enum.GetName(typeof(Definitions.UDS.ResponseCode), result.Data[(2 + index)])));
                        Log.Error(string.Format("UDS Error Type: {0}", Enum.GetName(typeof(Definitions.UDS.ResponseCode), result.Data[(2 + index)])));
                        return false;
                    }
                }
            }

            return false;
        }

        public async Task<bool> Write_SingleParameter(byte byte0, byte byte1, byte[] value, CancellationToken cancellationToken, bool with_id = false) {
            CAN_Bus.ISOTP.Frame.Base result = await UDS_Interface.SendSingle((uint)this.Id_UDS_Write, (uint)this.Id_UDS_Read, 0x2E, byte0, byte1, value, cancellationToken);

            //Received a no empty frame
            if (result != null) {
                //Received a single frame
                if ((result is CAN_Bus.ISOTP.Frame.SingleFrame) && result.Data != null && result.Data.Length >= 4) {
                    // 46 is the write service 0x2E. This matches its positive response, 0x6E.
                    if ((byte)(result.Data.First() - 46) == (byte)0x40) {
                        return true;
                    }
                    else if (result.Data.First() == 0x7F) {
                        // With with_id the response code is read two bytes further on, at index 4
                        // instead of 2.
                        int index = 0;
                        if (with_id) {
                            index = 2;
                        }
                        Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("UDS_Error_Type_0"), Enum.GetName(typeof(Definitions.UDS.ResponseCode), result.Data[(2 + index)])));
                        Log.Error(string.Format("UDS Error Type: {0}", Enum.GetName(typeof(Definitions.UDS.ResponseCode), result.Data[(2 + index)])));
                        return false;
                    }
                }
            }

            return false;
        }
        #endregion

        #region private methods
        protected Task<byte[]> Bootloader_Version_Async(CancellationToken cancellationToken) {
            return Task.Run(() => {
                // Clear the receive queue first, so older frames on Id_Version are not taken as
                // the reply to this request.
                CAN_Channel.Clear_FIFO();
                if (CAN_Channel.TransmitData((uint)this.Id_Version, new byte[8])) {
                    //await ACK
                    byte[] data = CAN_Channel.Wait_For_Data((uint)this.Id_Version, cancellationToken);

                    if (data != null && data.Length >= 1) {
                        // A one-byte reply of 0x79 is an acknowledgement. The version then arrives
                        // in two more frames, which are merged into 16 bytes.
                        if (data.Length == 1) {
                            //Update the current status
                            if (data[0] == 0x79) {
                                //wait for bootloader data
                                byte[] receive1 = CAN_Channel.Wait_For_Data((uint)this.Id_Version, cancellationToken);
                                if (receive1 != null) {
                                    //wait for bootloader data
                                    byte[] receive2 = CAN_Channel.Wait_For_Data((uint)this.Id_Version, cancellationToken);
                                    if (receive2 != null) {
                                        byte[] result = new byte[16];
                                        // Each frame is copied with at most 8 bytes. Shorter frames leave zero padding.
                                        Array.Copy(receive1, result, Math.Min(receive1.Length, 8));
                                        Array.Copy(receive2, 0, result, 8, Math.Min(receive2.Length, 8));
                                        return result;
                                    }
                                }
                            }
                        }
                        else {
                            // An 8-byte first reply is already the first half of the version, so
                            // only one more frame is awaited.
                            if (data.Length == 8) {
                                byte[] receive1 = data;

                                //wait for bootloader data
                                byte[] receive2 = CAN_Channel.Wait_For_Data((uint)this.Id_Version, cancellationToken);
                                if (receive2 != null) {
                                    byte[] result = new byte[16];
                                    Array.Copy((receive1), result, 8);
                                    // Unlike the ack path, the second frame is copied at its
                                    // received length, which must be 8 bytes or less to fit.
                                    Array.Copy((receive2), 0, result, 8, receive2.Length);
                                    return result;
                                }
                            }

                            //is already startup data
                            return data;
                        }
                    }
                }

                //Error stuff...
                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Version_Async_fails"));
                Log.Error("Command 'Version_Async' fails!");
                return null;
            });
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Write one chunk (max 8 byte)
        /// </summary>
        /// <param name="data">max. 8 byte data</param>
        protected bool Write_Memory_Chunk_Async(CancellationToken cancellationToken, byte[] data, bool reset_interface = true) {
            // Set only on the resend after an interface reset, so the user sees that a retry is in
            // progress.
            if (!reset_interface) {
                Gui.Notify.State.AddErrMessage("Versuch erneut zu senden.");
            }

            if (data == null) {
                Gui.Notify.Debug.AddMessage(Localization.Manager.GetText("Command_Write_Memory_Chunk_Async_fails_Wrong_data"));
                Log.Error("Command 'Write_Memory_Chunk_Async' fails! Wrong data!");
                throw new ArgumentException("Wrong data!");
            }

            if (data.Length > 8) {
                Gui.Notify.Debug.AddMessage(Localization.Manager.GetText("Command_Write_Memory_Chunk_Async_fails_Wrong_data"));
                Log.Error("Command 'Write_Memory_Chunk_Async' fails! Wrong data!");
                throw new ArgumentException("Wrong data!");
            }

            if (CAN_Channel.TransmitData((uint)this.Id_Write, data)) {
                if (Gui.Notify.Debug.Show) {
                    Gui.Notify.Debug.AddMessage(string.Format(Localization.Manager.GetText("Write_Data_Id_set_0_Data_set_1"), string.Format("{0,2:X}", this.Id_Write), Utility.HexConverter.BytesToShortText(data)));
                }
                // Each chunk needs an acknowledgement, 0x79 or 0x1F, on Id_Write. 10000 is passed
                // as the wait argument.
                if (CAN_Channel.Wait_For_ACK((uint)this.Id_Write, 10000, 0x79, 0x1F)) {
                    return true;
                }
                else if (reset_interface == true) {
                    //Error: Ixxat returns no error massage on canceled msg's (or partly send msg)
                    // Effekt: Chance on 2 car gatway device upload to fail when one can msg fails to send.
                    // Fix: Restart Ixxat and resend msg

                    //Restart Interface
                    Gui.Notify.State.AddMessage("Ixxat interface will be resettet...");
                    // The interface is closed and reopened on index 0, with a 3 s pause after each
                    // step. This blocks the calling thread for at least 6 s.
                    CAN_Bus.Interface.Close();
                    Task.Delay(3000).Wait();
                    CAN_Bus.Interface.Open(0);
                    Task.Delay(3000).Wait();
                    Gui.Notify.State.AddMessage("Ixxat interface is resettet...");

                    //Resend msg
                    return this.Write_Memory_Chunk_Async(cancellationToken, data, false);
                }
            }
            Gui.Notify.Debug.AddMessage(Localization.Manager.GetText("Command_Write_Memory_Chunk_Async_fails_Wrong_data"));
            Log.Error("Command 'Write_Memory_Chunk_Async' fails!");
            return false;
        }
        #endregion
    }
}
