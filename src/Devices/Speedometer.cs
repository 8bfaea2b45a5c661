/*
 * Drives a speedometer over CAN, covering both firmware flashing and UDS data reads and writes.
 * Flashing uses raw CAN frames on the device's erase and write identifiers, each followed by a
 * wait for an ACK. Erase sends a sector count before the sector list. Upload walks Intel HEX
 * records, tracks the extended linear address and writes each data record as a header plus 8-byte
 * chunks. The remaining methods send UDS read (0x22) or write (0x2E) requests through
 * UDS_Interface and check the response's first byte for service+0x40. Multi-frame answers are
 * finished by sending a ClearToSend flow control and reading the rest of the message.
 */
using IntelHexFormat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Utility;

namespace Devices
{
	//-----------------------------------------------------------------
	public class Speedometer : Device
	{
        //-------------------------------------------------------------
        public override async Task<Boolean> Erase(Byte[] sectors, CancellationToken cancellationToken)
        {
            // Fill sectors with zero to complete eight byte command 
            Byte[] sectors_8byte = new Byte[8];
            // Sectors are copied into a fixed 8-byte buffer, so unused trailing slots stay zero.
            // More than eight sectors makes Array.Copy throw before anything goes on the bus.
            Array.Copy(sectors, sectors_8byte, sectors.Length);

            // The real sector count is sent and acknowledged first, not the padded length of 8.
            // The sector list is sent only if that count step succeeds.
            if (await Erase_Sectors_Count_Async(cancellationToken, (Byte)sectors.Length))
            {
                // Blocks the calling thread for 10 ms between the acknowledged count and the
                // sector list.
                Thread.Sleep(10);
                // The padded buffer always has length 8, so Erase_Sectors_Async's 1–8 length check
                // always passes here. Even an empty input goes out as eight zero bytes after a
                // count of 0.
                return await Erase_Sectors_Async(cancellationToken, sectors_8byte);
            }
            return false;           
        }

        //-------------------------------------------------------------
        public override async Task<Boolean> Upload(List<Record> records, CancellationToken cancellationToken)
        {
            // Data records that come before any Extended_Linear_Address record use an upper
            // address of 0x0000.
            Byte[] base_address = new Byte[2] { 0x00, 0x00 };
            var count = 0;
            foreach (var record in records)
            {
                if (record.Record_Type == RecordType.Extended_Linear_Address)
                {
                    // Only the first two data bytes of an extended linear address record are kept.
                    // They are prepended to every later data record's address until the next such
                    // record.
                    base_address = record.Data.Take(2).ToArray();
                }

                if (record.Record_Type == RecordType.Data)
                {
                    // Throttles with hysteresis: waiting starts only when bus load is above 65 and
                    // ends once it drops to 60 or below. For example, at load 70 the loop polls
                    // every 100 ms until the load reads 60.
                    if (CAN_Bus.Interface.Current.LineBusLoad() > 65)
                    {
                        while (CAN_Bus.Interface.Current.LineBusLoad() > 60)
                        {
                            try
                            {
                                // Cancellation during the bus-load wait ends the upload with false
                                // instead of propagating an exception.
                                cancellationToken.ThrowIfCancellationRequested();
                            }
                            catch
                            {
                                return false;
                            }

                            await Task.Delay(100);
                            // A status message is added on every 100 ms poll, so a long wait
                            // produces many entries.
                            Gui.Notify.State.AddErrMessage(String.Format("Waiting, busload = {0}",
                                                                            CAN_Bus.Interface.Current.LineBusLoad().ToString()));
                        }
                    }


                    // The first record that fails aborts the whole upload with false. Records
                    // already written are not rolled back.
                    if (!await Write_Memory_Record_Async(cancellationToken, record, base_address))
                    {
                        return false;
                    }
                }
                // The counter advances for every record type, not only data records, so progress
                // reaches records.Count at the end.
                count++;
                Gui.Notify.State.SetProgress(count, records.Count);
            }
            return true;
        }


        public async Task<Boolean> Write_VIN_Number(Byte[] vin_nr, CancellationToken cancellationToken)
        {
            CAN_Bus.ISOTP.Frame.Base response;
            // Payloads shorter than 4 bytes go out as a single frame; longer ones use the
            // multi-frame Send. Either way a 0x00 byte is appended, and the request is service
            // 0x2E for identifier 0x40 0x01 on the fixed request/response ids.
            if (vin_nr.Length < 4)
            {
                Byte[] len_diff = { 0x00 };
                response = await UDS_Interface.SendSingle(0x1BC00803, 0x1BC01801, 0x2E, 0x40, 0x01, vin_nr.Concat(len_diff).ToArray(), cancellationToken);
            }
            else
            {
                Byte[] len_diff = { 0x00 };
                response = await UDS_Interface.Send(0x1BC00803, 0x1BC01801, 0x2E, 0x40, 0x01, vin_nr.Concat(len_diff).ToArray(), cancellationToken);
            }

            // Success needs a single frame of at least 4 bytes whose first byte is 0x2E+0x40 =
            // 0x6E. The Byte cast wraps, so a negative response 0x7F gives 0x51 and returns false.
            if (response != null)
            {
                // SingleFrame Data[0] = 0x6E XX 40 01
                if (response is CAN_Bus.ISOTP.Frame.SingleFrame &&
                    response.Data != null &&
                    response.Data.Length >= 4 &&
                    (Byte)(response.Data.First() - 0x2E) == 0x40)
                {
                    return true;
                }
            }        

            return false;
        }

        public async Task<Byte[]> Read_VIN_Number(CancellationToken cancellationToken)
        {
            // Read request: service 0x22 for identifier 0x40 0x01, sent as a single frame on the
            // fixed ids.
            var response = await UDS_Interface.SendSingle(0x1BC00803, 0x1BC01801, 0x22, 0x40, 0x01, cancellationToken);
            if (response != null)
            {
                // SingleFrame Data[0] = 0x62 40 01 XX
                if (response is CAN_Bus.ISOTP.Frame.SingleFrame &&
                    response.Data != null &&
                    response.Data.Length >= 4 &&
                    (Byte)(response.Data.First() - 0x22) == 0x40)
                {
                    // Drops the service byte and the two echoed identifier bytes. For example, 62
                    // 40 01 41 42 yields 41 42.
                    return response.Data.Skip(3).ToArray();
                }

                // FirstFrame Message Length
                if (response is CAN_Bus.ISOTP.Frame.FirstFrame &&
                    ((CAN_Bus.ISOTP.Frame.FirstFrame)response).Data.Length >= 4 &&
                    (Byte)(response.Data.First() - 0x22) == 0x40)
                {
                    // In a first frame, the payload also starts after the service byte and the two
                    // identifier bytes.
                    var first_bytes = response.Data.Skip(3).ToArray();
                    // The rest of the message is read only after the ClearToSend flow control is
                    // sent with the argument 15. If sending fails, the method falls through to
                    // null.
                    if (UDS_Interface.SendControl(0x1BC00803, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 15))
                    {
                        // Remaining byte count is the first frame's MessageLength minus the bytes
                        // it already carried. For example, MessageLength 20 with 6 bytes in Data
                        // reads 14 more.
                        var other_bytes = await UDS_Interface.Read(0x1BC01801, (int)(((CAN_Bus.ISOTP.Frame.FirstFrame)response).MessageLength - response.Data.Length), cancellationToken);
                        if (other_bytes != null)
                        {
                            return first_bytes.Concat(other_bytes).ToArray();
                        }
                    }                 
                }
            }
            // Null covers no response, a negative response, a wrong frame type, a failed flow
            // control and an incomplete read alike.
            return null;
        }


        public async Task<Byte[]> Read_BLE_Key(Byte sid, Byte pid, CancellationToken cancellationToken)
        {
            // The caller's sid and pid form the whole request with an empty payload. Unlike the
            // VIN methods, this uses the Id_UDS_Write/Id_UDS_Read ids.
            var response = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, new Byte[2] { sid, pid }, new Byte[0], cancellationToken);
            if (response != null)
            {
                // SingleFrame Data[0] = 0x71 XX F1 90
                if (response is CAN_Bus.ISOTP.Frame.SingleFrame && 
                    response.Data != null && 
                    response.Data.Length > 2)           // SID+0x40 + PID+0x40 + Databytes
                {
                    // A positive answer echoes sid+0x40. The returned data starts after the
                    // service and pid bytes, e.g. sid 0x31 expects 0x71.
                    if ((Byte)(response.Data.First() - sid) == 0x40)
                    {
                        return response.Data.Skip(2).ToArray();
                    }
                    else if (response.Data.First() == (byte)0x7F)
                    {
                        // On a negative response, the code in Data[2] is turned into its
                        // ResponseCode name, logged and thrown. Enum.GetName yields null for an
                        // undefined code, so the message then ends empty.
                        AccessHistory.Log.Error(string.Format("Error Type: {0}", Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                        throw new Exception(string.Format("Error Type: {0}", Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                    }
                }

                // FirstFrame Message Length
                if(response is CAN_Bus.ISOTP.Frame.FirstFrame)
                {
                    var first = (CAN_Bus.ISOTP.Frame.FirstFrame)response;
                    if (first.Data.Length > 2 &&
                        (Byte)(response.Data.First() - sid) == 0x40)
                    { 
                        // Only the service and pid bytes are stripped here, matching the
                        // single-frame case.
                        var first_bytes = response.Data.Skip(2).ToArray();
                        if (UDS_Interface.SendControl((uint)Id_UDS_Write, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 15))
                        {
                            // Reads MessageLength minus the first frame's byte count, the same
                            // arithmetic as in the VIN read.
                            var other_bytes = await UDS_Interface.Read((uint)Id_UDS_Read, (int)(((CAN_Bus.ISOTP.Frame.FirstFrame)response).MessageLength - response.Data.Length), cancellationToken);
                            if (other_bytes != null)
                            {
                                var result = first_bytes.Concat(other_bytes).ToArray();                           
                                // Trims the result to MessageLength minus the two header bytes.
                                // For example, MessageLength 20 gives at most 18 payload bytes,
                                // even if Read returned more.
                                var message_length = first.MessageLength - 2;                                
                                return result.Take(message_length).ToArray();
                            }
                        }
                    }
                }
            }

            // Reached only when no valid key was returned, so this method never returns null.
            // Cancellation is reported as OperationCanceledException with localized text; anything
            // else becomes a generic exception.
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
            }
            catch
            {
                AccessHistory.Log.Error("Action canceled.");
                throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled"));
            }

            AccessHistory.Log.Error("Got wrong or no answer!");
            throw new Exception("Got wrong or no answer!");
        }

        public override async Task<Boolean> Write_Language_Text(Byte language, Byte number, Byte[] text, CancellationToken cancellationToken)
        {
            CAN_Bus.ISOTP.Frame.Base response;
            // The language and number bytes take the place of the two identifier bytes after
            // service 0x2E. The single-frame threshold and appended 0x00 match the VIN write.
            if (text.Length < 4)
            {
                response = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, 0x2E, language, number, text.Concat(new Byte[] { 0x00 }).ToArray(), cancellationToken);
            }
            else
            {
                response = await UDS_Interface.Send((uint)Id_UDS_Write, (uint)Id_UDS_Read, 0x2E, language, number, text.Concat(new Byte[] { 0x00 }).ToArray(), cancellationToken);
            }

            // Only a single-frame positive response of at least 4 bytes counts. Negative responses
            // and first frames return false without a message.
            if (response != null)
            {
                // SingleFrame Data[0] = 0x6E XX 59 XX)
                if (response is CAN_Bus.ISOTP.Frame.SingleFrame && 
                    response.Data != null && 
                    response.Data.Length >= 4 && 
                    (Byte)(response.Data.First()-0x2E) == 0x40)
                {
                    return true;
                }
            }
            return false;
        }

        public async Task<Boolean> Write_ByteParameter(Byte sid, Byte pid, Byte[] value, CancellationToken cancellationToken)
        {
            // Sends sid, pid and value as one single frame on the fixed ids, so value has to fit
            // in one frame.
            var response = await UDS_Interface.SendSingle(0x1BC00803, 0x1BC01801, new Byte[2] { sid, pid }, value, cancellationToken);
            if(response != null)
            {
                // SingleFrame Data[0] = 0x6E
                if (response is CAN_Bus.ISOTP.Frame.SingleFrame && 
                    response.Data != null && 
                    response.Data.Length >= 2) // SID+0x40 + PID+0x40)
                {
                    // Success is judged against the caller's sid+0x40, not a fixed service code.
                    if ((Byte)(response.Data.First() -sid) == 0x40)
                    {
                        return true;
                    }
                    else if(response.Data.First() == 0x7F)
                    {
                        // Unlike the read methods, a negative response is shown in the GUI and
                        // logged but returned as false instead of thrown.
                        Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("UDS_Error_Type_0"), 
                                                                        Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                        AccessHistory.Log.Error(string.Format("UDS Error Type: {0}", Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                        return false;
                    }
                }
            }
            return false;
        }

        public async Task<Boolean> Write_ASCII_Bytes(Byte byte0, Byte byte1, Byte[] ascii, CancellationToken cancellationToken)
        {
            CAN_Bus.ISOTP.Frame.Base response;
            // Same framing as the VIN write: fewer than 4 bytes go single-frame, a 0x00 byte is
            // appended, and byte0/byte1 give the identifier.
            if (ascii.Length < 4)
            {
                response = await UDS_Interface.SendSingle(0x1BC00803, 0x1BC01801, 0x2E, byte0, byte1, ascii.Concat(new Byte[] { 0x00 }).ToArray(), cancellationToken);
            }
            else
            {
                response = await UDS_Interface.Send(0x1BC00803, 0x1BC01801, 0x2E, byte0, byte1, ascii.Concat(new Byte[] { 0x00 }).ToArray(), cancellationToken);
            }

            if (response != null)
            {
                // SingleFrame Data[0] = 0x6E XX YY ZZ
                if (response is CAN_Bus.ISOTP.Frame.SingleFrame &&
                    response.Data != null &&
                    response.Data.Length >= 4 )
                {
                    // The length check comes first, so a short negative response skips the error
                    // branch and just returns false.
                    if ((Byte)(response.Data.First() - 0x2E) == 0x40)
                    {
                        return true;
                    }
                    else if (response.Data.First() == 0x7F)
                    {
                        Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("UDS_Error_Type_0"),
                                                                        Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                        AccessHistory.Log.Error(string.Format("UDS Error Type: {0}", Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                        return false;
                    }
                }
            }
            return false;
        }


        public async Task<Byte[]> Read_ASCII_Bytes(Byte byte0, Byte byte1, CancellationToken cancellationToken)
        {
            // Same request and parsing as the VIN read, but for any identifier. It throws instead
            // of returning null when no valid answer arrives.
            var response = await UDS_Interface.SendSingle(0x1BC00803, 0x1BC01801, 0x22, byte0, byte1, cancellationToken);
            if (response != null)
            {
                // SingleFrame Data[0] = 0x62 set_bit48 XX
                if (response is CAN_Bus.ISOTP.Frame.SingleFrame && 
                    response.Data != null && 
                    response.Data.Length >= 4 &&
                    (Byte)(response.Data.First() - 0x22) == 0x40)
                {
                    // Returns everything after the service byte and the two identifier bytes.
                    return response.Data.Skip(3).ToArray();
                }

                // FirstFrame Message Length
                if (response is CAN_Bus.ISOTP.Frame.FirstFrame && 
                    ((CAN_Bus.ISOTP.Frame.FirstFrame)response).Data.Length >= 4 &&
                    (Byte)(response.Data.First() - 0x22) == 0x40)
                {
                    var first_bytes = response.Data.Skip(3).ToArray();
                    if (UDS_Interface.SendControl(0x1BC00803, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 15))
                    {
                        // Remaining length is MessageLength minus the bytes already received in
                        // the first frame.
                        var other_bytes = await UDS_Interface.Read(0x1BC01801, (int)(((CAN_Bus.ISOTP.Frame.FirstFrame)response).MessageLength - response.Data.Length), cancellationToken);
                        if (other_bytes != null)
                        {
                            return first_bytes.Concat(other_bytes).ToArray();
                        }
                    }
                }
            }

            // Cancellation is checked only after the exchange has failed, to tell an abort apart
            // from a bad answer.
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
            }
            catch
            {
                AccessHistory.Log.Error("Action canceled.");
                throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled"));
            }

            AccessHistory.Log.Error("Got wrong or no answer!");
            throw new Exception("Got wrong or no answer!");
        }

        public async Task<Byte> Read_ByteParameter(Byte byte0, Byte byte1, CancellationToken cancellationToken)
        {
            // Only a single-frame answer of at least 4 bytes is accepted. A multi-frame answer
            // ends in the generic "wrong or no answer" exception.
            var response = await UDS_Interface.SendSingle(0x1BC00803, 0x1BC01801, 0x22, byte0, byte1, cancellationToken);
            if (response != null && 
                response is CAN_Bus.ISOTP.Frame.SingleFrame && 
                response.Data != null && 
                response.Data.Length >= 4)
            {
                // SingleFrame Data[0] = 0x62 set_bit48 XX
                if ((Byte)(response.Data.First() - 0x22) == 0x40)
                {
                    // Returns just the first value byte after service and identifier, e.g. 62 12
                    // 34 05 yields 05. Any further bytes are ignored.
                    return response.Data[3];
                }
                else if (response.Data.First() == 0x7F)
                {
                    AccessHistory.Log.Error(string.Format("Error Type: {0}", Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                    // A negative response is logged and thrown with its ResponseCode name, not
                    // returned as a default byte.
                    throw new Exception(string.Format("Error Type: {0}", Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                }
            }

            try
            {
                cancellationToken.ThrowIfCancellationRequested();
            }
            catch
            {
                AccessHistory.Log.Error("Action canceled.");
                throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled"));
            }

            AccessHistory.Log.Error("Got wrong or no answer!");
            throw new Exception("Got wrong or no answer!");
        }


        public async Task<Byte[]> Read_SingleParameter(Byte byte0, Byte byte1, CancellationToken cancellationToken)
        {
            var response = await UDS_Interface.SendSingle(0x1BC00803, 0x1BC01801, 0x22, byte0, byte1, cancellationToken);
            if (response != null && 
                response is CAN_Bus.ISOTP.Frame.SingleFrame &&
                response.Data != null &&
                response.Data.Length >= 4)
            {
                // SingleFrame Data[0] = 0x62 set_bit48 XX
                if ((Byte)(response.Data.First() - 0x22) == 0x40)
                {
                    // Skip(3) followed by Take(Length-3) returns every byte after the header. For
                    // example, a 7-byte answer yields 4 bytes.
                    return response.Data.Skip(3).Take((response.Data.Length-3)).ToArray();
                }
                else if (response.Data.First() == 0x7F)
                {
                    AccessHistory.Log.Error(string.Format("Error Type: {0}", Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                    // Negative responses throw, the same as in Read_ByteParameter.
                    throw new Exception(string.Format("Error Type: {0}", Enum.GetName(typeof(Devices.Definitions.UDS.ResponseCode), response.Data[2])));
                }
            }

            try
            {
                cancellationToken.ThrowIfCancellationRequested();
            }
            catch
            {
                AccessHistory.Log.Error("Action canceled.");
                throw new OperationCanceledException(Localization.Manager.GetText("Action_canceled"));
            }

            AccessHistory.Log.Error("Got wrong or no answer!");
            throw new Exception("Got wrong or no answer!");
        }

        public Boolean Restart()
        {
            // A default CancellationToken can never be cancelled, so neither command can be
            // aborted by the caller.
            var ct = new CancellationToken();
            // The second command goes out only if the first succeeds, and only after a blocking
            // 1-second sleep on the calling thread.
            if (ISOTP_Interfaces.Single.SendCommand(0x602, 0x000, new Byte[] { 0xE8, 0x03 }, ct))
            {
                Thread.Sleep(1000);
                return ISOTP_Interfaces.Single.SendCommand(0x601, 0x000, new Byte[0], ct);
            }
            return false;
        }

        //-------------------------------------------------------------
        public override async Task<byte[]> Read_Software_Version(CancellationToken cancellationToken)
        {
            // The identifier bytes come from B0_UDS_SoftwareVersion and B1_UDS_SoftwareVersion
            // rather than from parameters.
            var response = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, 0x22, (Byte)B0_UDS_SoftwareVersion, (Byte)B1_UDS_SoftwareVersion, cancellationToken);
            if (response != null)
            {
                if (response is CAN_Bus.ISOTP.Frame.SingleFrame && 
                    response.Data != null &&
                    response.Data.Length >= 4 && 
                    (Byte)(response.Data.First() - 0x22) == 0x40)
                {
                    // Unlike the other reads, only the service byte is dropped here, so the result
                    // still begins with the two echoed identifier bytes.
                    return response.Data.Skip(1).ToArray();
                }
                else if (response is CAN_Bus.ISOTP.Frame.FirstFrame)
                {
                    var first = (CAN_Bus.ISOTP.Frame.FirstFrame)response;
                    if (first.Data.Length >= 4)
                    {
                        // A first frame is accepted if it starts with a positive 0x62 or with
                        // 0x2E.
                        if ((Byte)(response.Data.First() - 0x22) == 0x40 ||
                             response.Data.First() == 0x2E)
                        {
                            // By default only one byte is skipped. If bytes 1–2 echo the software
                            // version identifier, all three header bytes are skipped instead.
                            var first_bytes = response.Data.Skip(1).ToArray();  // UDS short answer
                            if (first.Data[1] == (Byte)B0_UDS_SoftwareVersion &&
                                first.Data[2] == (Byte)B1_UDS_SoftwareVersion)
                            {
                                first_bytes = response.Data.Skip(3).ToArray();  // UDS extended answer 
                            }
                            if (UDS_Interface.SendControl((uint)Id_UDS_Write, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 15))
                            {
                                // The remaining length is computed from the whole first-frame Data
                                // length, independent of how many header bytes were skipped.
                                var other_bytes = await UDS_Interface.Read((uint)Id_UDS_Read, (int)(((CAN_Bus.ISOTP.Frame.FirstFrame)response).MessageLength - response.Data.Length), cancellationToken);
                                if (other_bytes != null)
                                {
                                    return first_bytes.Concat(other_bytes).ToArray();
                                }
                            }
                        }


                    }
                }             
            }
            // Null signals every failed path. Try_Read_Software_Version relies on this to retry.
            return null;
        }

        public async Task<byte[]> Try_Read_Software_Version(CancellationToken cancellationToken)
        {
            byte[] bytes = null;
            // Retries with no delay until a non-null answer arrives. Only cancellation ends the
            // loop with null.
            while (bytes is null)
            {
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch
                {
                    // On cancellation, a status message is shown and the loop exits, returning
                    // whatever bytes holds, which is null here.
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Reading_speedometer_software_version_cancelled"));
                    break;
                }

                // A null result from this call leaves bytes null, so the loop tries again.
                bytes = await Read_Software_Version(cancellationToken);
                if(bytes!=null)
                {
                    List<byte> sw_version_bytes = new List<byte>();
                    foreach (Byte b in bytes)
                    {
                        // The version is cut at the first 0x00 or 0xAA byte. For a byte, b <= 0x00
                        // is the same as b == 0. For example, 31 2E 30 00 41 becomes 31 2E 30.
                        if ((b <= 0x00) || (b == 0xAA))
                        {
                            break;
                        }
                        else sw_version_bytes.Add(b);
                    }
                    // Even an empty array is non-null, so a version that starts with 0x00 or 0xAA
                    // still ends the loop.
                    bytes = sw_version_bytes.ToArray();
                }
            }
            return bytes;

        }

        //-------------------------------------------------------------
        public async Task<bool> Write_Device_Software_Version(byte[] sw_version_bytes, byte device_uds_b0, byte device_uds_b1, CancellationToken cancellationToken)
        {
            CAN_Bus.ISOTP.Frame.Base response;
            // The single-frame limit here is fewer than 5 bytes, not 4, and no 0x00 byte is
            // appended to the payload.
            if (sw_version_bytes.Length < 5)
            {
                response = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, 0x2E, device_uds_b0, device_uds_b1, sw_version_bytes, cancellationToken);
            }
            else
            {
                response = await UDS_Interface.Send((uint)Id_UDS_Write, (uint)Id_UDS_Read, 0x2E, device_uds_b0, device_uds_b1, sw_version_bytes, cancellationToken);
            }

            if (response != null)
            {
                // Unlike the other writes, a first-frame response also counts, and a single
                // response byte of 0x6E is enough.
                if ((response is CAN_Bus.ISOTP.Frame.FirstFrame) || (response is CAN_Bus.ISOTP.Frame.SingleFrame))
                {
                    if (response.Data != null && response.Data.Length >= 1)
                    {
                        if ((Byte)(response.Data.First() - 0x2E) == 0x40)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public async Task<byte[]> Read_Device_Software_Version(byte device_uds_b0, byte device_uds_b1, CancellationToken cancellationToken)
        {
            // Works like the VIN read, but takes the identifier from the parameters and uses the
            // Id_UDS ids.
            var response = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, 0x22, device_uds_b0, device_uds_b1, cancellationToken);
            if (response != null)
            {
                if (response is CAN_Bus.ISOTP.Frame.SingleFrame && 
                    response.Data != null &&
                    response.Data.Length >= 4 && 
                    (Byte)(response.Data.First() - 0x22) == 0x40)
                {
                    // Returns the payload after the service byte and the two identifier bytes.
                    return response.Data.Skip(3).ToArray();
                }
                else if (response is CAN_Bus.ISOTP.Frame.FirstFrame && 
                            ((CAN_Bus.ISOTP.Frame.FirstFrame)response).Data.Length >= 4 && 
                            (Byte)(response.Data.First() - 0x22) == 0x40)
                {
                    var first_bytes = response.Data.Skip(3).ToArray();
                    if (UDS_Interface.SendControl((uint)Id_UDS_Write, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 15))
                    {
                        // Only after a successful ClearToSend is the rest of the multi-frame
                        // answer read and appended.
                        var other_bytes = await UDS_Interface.Read((uint)Id_UDS_Read, (int)(((CAN_Bus.ISOTP.Frame.FirstFrame)response).MessageLength - response.Data.Length), cancellationToken);
                        if (other_bytes != null)
                        {
                            return first_bytes.Concat(other_bytes).ToArray();
                        }
                    }
                }
            }
            // Null for every failure; this method does not throw.
            return null;
        }

        public override Task<Boolean> Write_Memory_Record_Async(CancellationToken cancellationToken, Record record, Byte[] base_address)
        {
            // Runs the blocking chunk writes on a thread-pool thread, so the caller can await
            // them.
            return Task.Run(() => {
                // The header is the 2-byte base address, then the record's own address, its length
                // byte and its data checksum bytes, in that order.
                Byte[] header = base_address.Concat(record.Address).ToArray();
                header = header.Concat(new Byte[] { record.Length }).ToArray();
                header = header.Concat(record.GetDataCheckSum()).ToArray();

                // Data chunks are sent only after the header chunk has been accepted.
                if (Write_Memory_Chunk_Async(cancellationToken, header, true))
                {
                    // Record data is split into pieces of at most 8 bytes, one CAN payload each.
                    var data_chunks = ByteArray.Split(record.Data, 8, true);

                    foreach (var data_chunk in data_chunks)
                    {
                        if (!Write_Memory_Chunk_Async(cancellationToken, data_chunk.ToArray(), true))
                        {
                            Gui.Notify.Debug.AddMessage(Localization.Manager.GetText("Write_Memory_Chunk_Async_failed"));
                            AccessHistory.Log.Error("'Write_Memory_Record_Async' task failed!");
                            return false;
                        }
                    }
                    // A single ACK on Id_Write is awaited after all chunks, not one per chunk.
                    return CAN_Channel.Wait_For_ACK((uint)Id_Write, cancellationToken);
                }
                // Reached only when the header chunk fails. A failed data chunk reports its own
                // message instead.
                Gui.Notify.Debug.AddMessage(Localization.Manager.GetText("Command_Write_Memory_Record_Speedometer_Async_failed"));
                AccessHistory.Log.Error("Command 'Write_Memory_Record_Speedometer_Async' failed!");
                return false;
            });
        }

        //-------------------------------------------------------------
        public Boolean Wake_Up()
        {
            Gui.Notify.State.AddMessage(Localization.Manager.GetText("Wake_Speedometer_Up"));
            // Sends one zero byte on 0x601. Success means only that the frame was transmitted; no
            // reply is awaited.
            if (CAN_Channel.TransmitData(0x601, new Byte[1])) //Wake up
            {
                return true;
            }
            Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Wake_Speedometer_Up_fails"));
            AccessHistory.Log.Error("Command 'Wake_Speedometer_Up' fails!");
            return false;
        }


        //-------------------------------------------------------------
        private Task<Boolean> Erase_Sectors_Count_Async(CancellationToken cancellationToken, Byte count)
        {
            return Task.Run(() => {
                // The count goes out as a one-byte frame on Id_Erase, followed by a wait for its
                // ACK on the same id.
                if (CAN_Channel.TransmitData((uint)Id_Erase, new Byte[] { count }))  
                {
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Erase_command_sectors_count_send"));
                    return CAN_Channel.Wait_For_ACK((uint)Id_Erase, cancellationToken);
                }
                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Erase_Sectors_Count_Async_fails"));
                AccessHistory.Log.Error("Command 'Erase_Sectors_Count_Async' fails!");
                return false;
            });
        }

        //-------------------------------------------------------------
        private Task<Boolean> Erase_Sectors_Async(CancellationToken cancellationToken, Byte[] sectors)
        {
            // Validation throws on the calling thread before any task is created. Inside Erase,
            // the exception surfaces at the await.
            if (sectors == null)
            {
                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Erase_Sectors_Speedometer_Async_fails_Wrong_sectors_definition"));
                AccessHistory.Log.Error("Command 'Erase_Sectors_Speedometer_Async' fails! Wrong sectors definition!");
                throw new ArgumentException("Wrong sectors definition!");
            }

            // One to eight sector bytes are allowed, which is the size of one CAN payload.
            if (sectors.Length > 8 || sectors.Length == 0)
            {
                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_Erase_Sectors_Speedometer_Async_fails_Wrong_sectors_definition"));
                AccessHistory.Log.Error("Command 'Erase_Sectors_Speedometer_Async' fails! Wrong sectors definition!");
                throw new ArgumentException("Wrong sectors definition!");
            }
 
            return Task.Run(() => {
                // Send sectors to be erased 
                if (CAN_Channel.TransmitData((uint)Id_Erase, sectors))
                {                  
                    Gui.Notify.State.AddMessage(Localization.Manager.GetText("Erase_command_send"));
                    
                    // Two ACKs on the same id are awaited in order: first acceptance of the
                    // command, then completion of the erase.
                    if (CAN_Channel.Wait_For_ACK((uint)Id_Erase, cancellationToken))
                    {                        
                        Gui.Notify.State.AddMessage(Localization.Manager.GetText("Got_ACK_for_Erase_command"));

                        // Wait on ACK from device for command unit erased
                        return CAN_Channel.Wait_For_ACK((uint)Id_Erase, cancellationToken);
                    }
                }
                // The same transmit-failure message is reported when either ACK wait fails, not
                // only when the transmit itself fails.
                Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Command_TransmitData_fails"));
                AccessHistory.Log.Error("Command 'TransmitData' fails!");	
                return false;
            });
        }
    }
}
