using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

using CAN_Bus.ISOTP.Frame;

using Gui.Notify;
using Localization;
using AccessHistory;

namespace Devices
{
    /// <summary>
    /// Adds raw CAN wake, switch-off and mileage commands, plus UDS access to a TripleDES key slot
    /// at identifier 0x50 0x10.
    /// </summary>
    public class ECU_A : ECU
    {
        /// <summary>
        /// Returns false and reports an error if either frame fails to transmit.
        /// </summary>
        public bool Wake_Up()
        {
            State.AddMessage(Manager.GetText("Wake_Up_And_Start_ECU_A"));

            if (CAN_Channel.TransmitData(0x600, new byte[] { 0x00 }))
            {
                // The one-second pause separates the frame on 0x600 from the start command on
                // 0x101. The calling thread blocks for that time.
                System.Threading.Thread.Sleep(1000);

                if (CAN_Channel.TransmitData(0x101, new byte[] { 0x03 }))
                {
                    return true;
                }
            }

            State.AddErrMessage(Manager.GetText("Command_Wake_ECU_A_Up_fails"));
            Log.Error("Command 'Wake_ECU_A_Up' fails!");
            return false;
        }


        /// <summary>
        /// Sends 0x00 on 0x101, the same id that Wake_Up uses with 0x03 to start the unit.
        /// </summary>
        public bool Switch_Off()
        {
            if (CAN_Channel.TransmitData(0x101, new byte[] { 0x00 }))
            {
                State.AddMessage(Manager.GetText("Command_Switch_ECU_A_Off_has_been_sent"));
                return true;
            }

            State.AddErrMessage(Manager.GetText("Command_Switch_ECU_A_Off_fails"));
            Log.Error("Command 'Switch_ECU_A_Off' fails!");
            return false;
        }

        /// <summary>
        /// Waits up to 5000 ms for a frame on 0x201. Returns its first four bytes, or null on
        /// timeout or when fewer than four bytes arrive.
        /// </summary>
        public Task<byte[]> Get_Milage_Async()
        {
            return Task.Run(() =>
            {
                byte[] resp_dta = CAN_Channel.Wait_For_Data(0x201, 5000);

                if (resp_dta != null && resp_dta.Length >= 4)
                {
                    return resp_dta.Take(4).ToArray();
                }

                return null;        
            });
        }

        /// <summary>
        /// A positive UDS response has the request SID plus 0x40 as its first byte, for example
        /// 0x2E + 0x40 = 0x6E. The byte cast lets the subtraction wrap for any first byte.
        /// </summary>
        public async Task<bool> Write_TripleDes_Key(byte[] key, CancellationToken cancellationToken)
        {
            var response = await UDS_Interface.Send((uint)Id_UDS_Write, (uint)Id_UDS_Read, 0x2E, 0x50, 0x10, key, cancellationToken);
        
            if (response != null)
            { 
                if (response is FirstFrame || response is SingleFrame)
                {
                    // At least four bytes are required here, unlike the KeyReader write path,
                    // which accepts one.
                    if (response.Data != null && response.Data.Length >= 4)
                    {
                        if (((byte)(response.Data.First() - 0x2E)) == 0x40)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the key bytes with the response SID removed, and also the 0x50 0x10 identifier
        /// when it is echoed. Returns null on failure.
        /// </summary>
        public async Task<byte[]> Read_TripleDes_Key(CancellationToken cancellationToken)
        {
            var response = await UDS_Interface.SendSingle((uint)Id_UDS_Write, (uint)Id_UDS_Read, 0x22, 0x50, 0x10, cancellationToken);
            if (response != null)
            {
                if (response is SingleFrame && response.Data != null && response.Data.Length > 0)
                {
                    if (((byte)(response.Data.First() - 0x22)) == 0x40)
                    {
                        // When the identifier is not echoed, only the SID byte is dropped.
                        byte[] first_bytes = response.Data.Length > 1 ? response.Data.Skip(1).ToArray() : new byte[0];

                        if (response.Data.Length >= 3 && response.Data[1] == 0x50 && response.Data[2] == 0x10)
                        {
                            if (response.Data.Length > 3)
                            {
                                first_bytes = response.Data.Skip(3).ToArray();
                            }
                            else
                            {
                                first_bytes = new byte[0];
                            }
                        }

                        return first_bytes;
                    }
                }
                else if (response is FirstFrame)
                {
                    var try_response = response as FirstFrame;

                    if (try_response.Data.Length > 1 && ((byte)(response.Data.First() - 0x22)) == 0x40)
                    {
                        byte[] first_bytes = response.Data.Skip(1).ToArray();

                        if (try_response.Data.Length >= 3 && try_response.Data[1] == 0x50 && try_response.Data[2] == 0x10)
                        {
                            if (try_response.Data.Length > 3)
                            {
                                first_bytes = response.Data.Skip(3).ToArray();
                            }
                            else
                            {
                                first_bytes = new byte[0];
                            }
                        }

                        // After a first frame, the ECU waits for a flow control frame before it
                        // sends consecutive frames. This sends ClearToSend with block size 0xF and
                        // separation time 0.
                        if (UDS_Interface.SendControl((uint)Id_UDS_Write, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 0xF, 0))
                        {
                            // The remaining length is MessageLength minus the bytes already in the
                            // first frame. The cast to byte truncates any remainder above 255.
                            var second_bytes = await UDS_Interface.Read((uint)Id_UDS_Read, (int)(((FirstFrame)response).MessageLength - response.Data.Length), cancellationToken);

                            if (second_bytes != null)
                            {
                                return first_bytes.Concat(second_bytes).ToArray();
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The same parameter 0x50 0x30 is used with value 0x01 to suspend and 0x00 to resume.
        /// </summary>
        public async Task<bool> Suspend_Communication_With_Speedometer(CancellationToken cancellationToken)
        {
            return await Write_ByteParameter(0x50, 0x30, 0x01, cancellationToken, false);
        }

        public async Task<bool> Resume_Communication_With_Speedometer(CancellationToken cancellationToken)
        {
            return await Write_ByteParameter(0x50, 0x30, 0x00, cancellationToken, false);
        }

        /// <summary>
        /// Returns the raw ISO-TP response frame without checking whether the response is positive.
        /// </summary>
        public async Task<Base> Send_Large_Data(byte sid, byte id_byte0, byte id_byte1, byte[] data, CancellationToken cancel_token)
        {
            return await UDS_Interface.Send((uint)Id_UDS_Write, (uint)Id_UDS_Read, sid, id_byte0, id_byte1, data, cancel_token);
        }
    }
}
