/*
 * Drives erase, firmware upload and data-identifier exchanges with a control unit over CAN, mostly
 * through UDS_Interface and, for erasing, through raw CAN_Channel frames. Erase pads the sector
 * list to eight bytes and hands it to a private routine that sends it and waits for ACK or NACK.
 * Upload walks Intel HEX records and writes each data record with the latest extended base
 * address. The VIN, parameter and language-text methods build ReadDataByIdentifier or
 * WriteDataByIdentifier requests and accept a reply only when its first byte equals the request
 * service plus 0x40, the UDS positive-response offset.
 */
using CAN_Bus;
using CAN_Bus.ISOTP.Definitions;
using CAN_Bus.ISOTP.Frame;
using Devices.Definitions.UDS;
using IntelHexFormat;
using Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Devices
{
    /// <summary>
    /// Control Unit für Evvanor ECU 
    /// </summary>
    public class ECU : Device
    {
        /// <summary>
        /// Async Löscht einen Sektor im angegebenen Device
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="sectors"></param>
        /// <returns></returns>
        public async override Task<bool> Erase(byte[] sectors, CancellationToken cancellationToken)
        {
            // The erase frame always carries eight bytes; unused trailing slots stay zero, so
            // sectors {1, 2} become {1, 2, 0, 0, 0, 0, 0, 0}.
            byte[] sectors_8 = new byte[8];
            // A sectors array longer than eight bytes makes Array.Copy throw before anything is
            // sent, and a null array throws here as well.
            Array.Copy(sectors, sectors_8, sectors.Length);
            return await Erase_Sectors_ECU_Async(cancellationToken, sectors_8);
        }

        /// <summary>
        /// Async uploadet die Firmware auf das Device
        /// </summary>
        /// <param name="records"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async override Task<bool> Upload(List<Record> records, CancellationToken cancellationToken)
        {
            // Stays at two zero bytes until the first Extended_Linear_Address record arrives, so
            // data records before it are written against base zero.
            byte[] base_address = new byte[2];
            int i = 0;
            foreach (Record record in records)
            {
                if (record.Record_Type == RecordType.Extended_Linear_Address)
                {
                    // Only the first two data bytes of the address record are kept; a later
                    // address record replaces them for all following data records.
                    base_address = record.Data.Take(2).ToArray();
                }
                if (record.Record_Type == RecordType.Data)
                {
                    // The first failed write stops the upload and returns false; records written
                    // before it stay written.
                    if (!(await Write_Memory_Record_Async(cancellationToken, record, base_address)))
                    {
                        return false;
                    }
                }
                // The counter advances for every record type, so progress reaches records.Count
                // even though only data records are written.
                i++;
                Gui.Notify.State.SetProgress(i, records.Count);
            }
            return true;
        }

        /// <summary>
        /// Write VIN Number
        /// </summary>
        /// <param name="vin_nr"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> Write_VIN_Number(byte[] vin_nr, CancellationToken cancellationToken)
        {
            Base frame;
            // Payloads under five bytes fit one UDS single frame together with the service byte
            // and two identifier bytes; longer ones take the multi-frame path.
            if (vin_nr.Length < 5)
            {
                frame = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, (byte)ServiceIdentifier.WriteDataByIdentifier_2E, 0x40, 0x01, vin_nr, cancellationToken);
            }
            else // UDS - Multi Frame
            {
                frame = await UDS_Interface.Send((uint)Id_UDS_Write, (uint)Id_UDS_Read, (byte)ServiceIdentifier.WriteDataByIdentifier_2E, 0x40, 0x01, vin_nr, cancellationToken, true);
            }
            // The byte cast makes the subtraction wrap, so a positive reply 0x6E gives 0x40 and
            // passes, while a negative reply 0x7F gives 0x51 and fails.
            if (frame != null && (frame is FirstFrame || frame is SingleFrame) && frame.Data != null && frame.Data.Length >= 4 && (byte)(frame.Data.First() - (byte)ServiceIdentifier.WriteDataByIdentifier_2E) == 0x40)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Read VIN Number
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<byte[]> Read_VIN_Number(CancellationToken cancellationToken)
        {
            Base frame = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, (byte)ServiceIdentifier.ReadDataByIdentifier_22, 0x40, 0x01, cancellationToken);
            if (frame != null)
            {
                // A single-frame reply carries the response service byte and the two identifier
                // bytes before the data, which is why three bytes are skipped.
                if (frame is SingleFrame && frame.Data != null && frame.Data.Length >= 4 && (byte)(frame.Data.First() - (byte)ServiceIdentifier.ReadDataByIdentifier_22) == 0x40)
                {
                    return frame.Data.Skip(3).ToArray();
                }
                if (frame is FirstFrame first_frame)
                {
                    if (first_frame.Data.Length >= 4 && (byte)(frame.Data.First() - (byte)ServiceIdentifier.ReadDataByIdentifier_22) == 0x40)
                    { // Valid First Frame
                        // By default only the response service byte is dropped, so the identifier
                        // bytes stay at the start of the returned value.
                        byte[] first_bytes = frame.Data.Skip(1).ToArray();
                        if (first_frame.MessageLength > 19)
                        {
                            // For messages longer than 19 bytes whose first frame echoes the
                            // identifier, those two bytes are dropped too.
                            if (first_frame.Data[1] == 0x40 && first_frame.Data[2] == 0x01)
                            {
                                first_bytes = frame.Data.Skip(3).ToArray();
                            }
                        }
                        // The device sends the consecutive frames only after this flow-control
                        // frame; if it cannot be sent, null is returned.
                        if (UDS_Interface.SendControl((uint)Id_UDS_Write, FlowState.ClearToSend, 15, 0x00)) // Send - Flow Control
                        {
                            // Reads the bytes the first frame did not carry. Example:
                            // MessageLength 20 with a six-byte first frame asks for 14 more bytes,
                            // and with three skipped the result is 3 + 14 = 17 bytes.
                            byte[] rest = await UDS_Interface.Read((uint)Id_UDS_Read, (int)(((FirstFrame)frame).MessageLength - frame.Data.Length), cancellationToken);
                            if (rest != null)
                            {
                                byte[] vin_number = first_bytes.Concat(rest).ToArray();
                                // The result is capped at 17 bytes, so any surplus from longer
                                // messages is cut off.
                                if (vin_number.Count() > 17)
                                {
                                    vin_number = vin_number.Take(17).ToArray();
                                }
                                return vin_number;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Read Single Parameter
        /// </summary>
        /// <param name="byte0"></param>
        /// <param name="byte1"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="with_id"></param>
        /// <returns></returns>
        public async Task<byte[]> Read_SingleParameter(byte byte0, byte byte1, CancellationToken cancellationToken, bool with_id = false)
        {
            // Read requests always carry four zero bytes after the identifier.
            Base frame = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, (byte)ServiceIdentifier.ReadDataByIdentifier_22, byte0, byte1, new byte[4], cancellationToken);
            if (frame != null)
            {
                if (frame is SingleFrame && frame.Data != null && frame.Data.Length >= 2)
                {
                    int more_bytes = 0;
                    if (with_id)
                    {
                        // With the identifier echoed, two more leading bytes are dropped from the
                        // value and the error code sits one byte further on.
                        more_bytes = 2;
                    }
                    if ((byte)(frame.Data.First() - (byte)ServiceIdentifier.ReadDataByIdentifier_22) == 0x40)
                    {
                        // When the device echoes the identifier, the two id bytes are skipped
                        // along with the response service byte; the frame's padding is dropped.
                        return frame.Data.Take(((SingleFrame)frame).DataLength).Skip(1 + more_bytes).ToArray();
                    }
                    // 0x7F marks a UDS negative response; the code byte is mapped to a
                    // ResponseCode name, and an undefined code gives an empty name in the message.
                    if (frame.Data.First() == 0x7F)
                    { // Negative Response 
                        if (with_id)
                        {
                            AccessHistory.Log.Error(string.Format("Error Type: {0}", Enum.GetName(typeof(ResponseCode), frame.Data[2])));
                            throw new System.Exception(string.Format("Error Type: {0}", Enum.GetName(typeof(ResponseCode), frame.Data[2])));
                        }
                        else
                        {
                            AccessHistory.Log.Error(string.Format("Error Type: {0}", Enum.GetName(typeof(ResponseCode), frame.Data[1])));
                            throw new System.Exception(string.Format("Error Type: {0}", Enum.GetName(typeof(ResponseCode), frame.Data[1])));
                        }
                    }
                }
            }
            // Every other outcome throws, so callers never receive null; cancellation is reported
            // separately from a missing or unexpected reply.
            if (cancellationToken.IsCancellationRequested)
            {
                AccessHistory.Log.Error("Action canceled.");
                throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled"));
            }
            AccessHistory.Log.Error("Got wrong or no answer!");
            throw new Exception("Got wrong or no answer!");
        }

        /// <summary>
        /// Get the Bootloader version 
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async override Task<string> Bootloader_Version(CancellationToken cancellationToken)
        {
            byte[] byte_version = await Bootloader_Version_Async(cancellationToken);
            try
            {
                // Format is called with no arguments, so braces in the received text raise a
                // FormatException; that and a null array both end in the empty string.
                string version = string.Format(System.Text.Encoding.ASCII.GetString(byte_version), new object[0]);
                return version;
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Liest die gefahrene Strecke aus dem ECU-Datensatz
        /// </summary>
        /// <returns></returns>
        public async Task<int> Milage()
        {
            // Reads through the shared Common.ECU_A instance, not through this object.
            byte[] milage = await Common.ECU_A.Get_Milage_Async();
            try
            {
                // Uses the first four bytes in the machine's byte order; a null or shorter array
                // throws and is reported as -1.
                return BitConverter.ToInt32(milage, 0);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Send an Read Command a check the Answer 
        /// </summary>
        /// <param name="cancel_token"></param>
        /// <returns></returns>
        public async Task<bool> UDS_Response_With_Id(CancellationToken cancel_token, byte Id_Byte0 = 0x40, byte Id_Byte1 = 0x11)
        {
            async Task<byte[]> Read_Value(CancellationToken cancel)
            {
                // Called without with_id, so the returned value starts right after the response
                // service byte, where an echoed identifier would appear.
                return await Read_SingleParameter(Id_Byte0, Id_Byte1, cancel);
            }
            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Try_to_determine_whether_the_response_contains_the_Id_"));
            // Exceptions from Read_SingleParameter, such as a negative response or no answer,
            // propagate to the caller instead of yielding false.
            byte[] value = await Read_Value(cancel_token);
            // At least three bytes are required: the two identifier bytes plus at least one data
            // byte.
            if (value.Count() >= 3 && value[0] == Id_Byte0 && value[1] == Id_Byte1)
            {
                Gui.Notify.State.AddMessage(Localization.Manager.GetText("Device_returns_Id"));
                return true;
            }
            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Device_doesnt_return_Id"));
            return false;
        }

        /// <summary>
        /// Schreibt einen Sprachtext in das Device
        /// </summary>
        /// <param name="language"></param>
        /// <param name="number"></param>
        /// <param name="text"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override async Task<bool> Write_Language_Text(byte language, byte number, byte[] text, CancellationToken cancellationToken)
        {
            Base frame;
            // The text is sent with a trailing zero byte, so texts under four bytes still fit one
            // single frame with service and identifier bytes.
            if (text.Length < 4)
            {
                frame = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, (byte)ServiceIdentifier.WriteDataByIdentifier_2E, language, number, text.Concat(new byte[] { 0x00 }).ToArray(), cancellationToken);
            }
            else // UDS - Multi Frame
            {
                frame = await UDS_Interface.Send((uint)Id_UDS_Write, (uint)Id_UDS_Read, (byte)ServiceIdentifier.WriteDataByIdentifier_2E, language, number, text.Concat(new byte[] { 0x00 }).ToArray(), cancellationToken, true);
            }
            if (frame != null && (frame is SingleFrame || frame is FirstFrame) && frame.Data != null && frame.Data.Length >= 4 && (byte)(frame.Data.First() - (byte)ServiceIdentifier.WriteDataByIdentifier_2E) == 0x40)
            {
                // A first-frame reply means the device has more to send; the rest is read after
                // flow control and discarded so it does not stay on the bus.
                if (frame is FirstFrame)
                {
                    if (UDS_Interface.SendControl((uint)Id_UDS_Write, FlowState.ClearToSend, 0x00, 0x0a)) // Send - Flow Control
                    {
                        byte[] _ = await UDS_Interface.Read((uint)Id_UDS_Read, (int)(((FirstFrame)frame).MessageLength - frame.Data.Length), cancellationToken);
                    }
                }
                // Gives the device a short pause before the next request; true is returned even if
                // flow control or the trailing read failed.
                await Task.Delay(100);
                return true;
            }
            return false;
        }

        #region Private Member

        /// <summary>
        /// Async Sub Routine zum Löschen der Sektoren
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <param name="sectors"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        private Task<bool> Erase_Sectors_ECU_Async(CancellationToken cancellationToken, byte[] sectors)
        {
            if (sectors == null)
            {
                Gui.Notify.State.AddErrMessage(Manager.GetText("Command_Erase_Sectors_ECU_Async_fails_Wrong_sectors_definition"));
                AccessHistory.Log.Error("Command 'Erase_Sectors_ECU_Async' fails! Wrong sectors definition!");
                throw new ArgumentException("Wrong sectors definition!");
            }
            // Accepts one to eight sector bytes, matching the payload size of the erase frame.
            if ((sectors.Length > 8) || (sectors.Length == 0))
            {
                Gui.Notify.State.AddErrMessage(Manager.GetText("Command_Erase_Sectors_ECU_Async_fails_Wrong_sectors_definition"));
                AccessHistory.Log.Error("Command 'Erase_Sectors_ECU_Async' fails! Wrong sectors definition!");
                throw new ArgumentException("Wrong sectors definition!");
            }
            // Runs on a worker thread because sending and waiting for the acknowledgement block.
            return Task.Run(() =>
            {
                if (CAN_Channel.TransmitData((uint)Id_Erase, sectors))
                {
                    Gui.Notify.State.AddMessage(Manager.GetText("Erase_ECU_command_send"));
                    // Waits on the erase identifier for either ACK or NACK; true only when
                    // Wait_For_ACK reports success.
                    if (CAN_Channel.Wait_For_ACK((uint)Id_Erase, cancellationToken, (byte)Definitions.Message.ACK, (byte)Definitions.Message.NACK))
                    {
                        Gui.Notify.State.AddMessage(Manager.GetText("Got_ACK_for_Erase_ECU_command"));
                        return true;
                    }
                }
                // A failed transmit and a missing or negative acknowledgement end in the same
                // error message and false.
                Gui.Notify.State.AddErrMessage(Manager.GetText("Command_Erase_Sectors_ECU_Async_fails"));
                AccessHistory.Log.Error("Command 'Erase_Sectors_ECU_Async' fails.");
                return false;
            });
        }
        #endregion Private Member
    }
}
