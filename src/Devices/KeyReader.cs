using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

using CAN_Bus.ISOTP.Frame;
using CAN_Bus.Channel;
using CAN_Bus.UDS;
using CAN_Bus.ISOTP;

using Gui.Notify;
using Localization;
using AccessHistory;

namespace Devices
{
    /// <summary>
    /// Talks UDS over extended ISO-TP addressing on the fixed ids 0x1BC00036 (request) and
    /// 0x1BC1B000 (response). Every parameter lives under identifier byte 0x60.
    /// </summary>
    public class KeyReader
    {
        public Interface UDS_Interface { get; set; }

        public Interfaces ISOTP_Interfaces { get; set; }

        public CAN_Bus.Channel.Base CAN_Channel { get; set; }

        /// <summary>
        /// Must be called before any read or write, because the UDS interface is null until then.
        /// </summary>
        public void Init_Communication(CAN_Bus.Channel.Base channel)
        {
            CAN_Channel = channel;
            ISOTP_Interfaces = new Interfaces(channel);
            UDS_Interface = new Interface(ISOTP_Interfaces.Extended);
        }

        //60-01
        public async Task<bool> SetAppAccessInfo_Flags(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x01, data, cancellationToken, with_id);
        }

        // 60-01
        public async Task<byte[]> ReadAppAccessInfo_Flags(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x01, cancellationToken, with_id);
        }

        // 60-02
        public async Task<bool> SetAppAccessInfo_AppNr(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x02, data, cancellationToken, with_id);
        }

        // 60-02
        public async Task<byte[]> ReadAppAccessInfo_AppNr(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x02, cancellationToken, with_id);
        }

        // 60-03
        public async Task<bool> SetAppAccessInfo_KeyNr(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x03, data, cancellationToken, with_id);
        }

        // 60-03
        public async Task<byte[]> ReadAppAccessInfo_KeyNr(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x03, cancellationToken, with_id);
        }

        // 60-04
        public async Task<bool> SetAppAccessInfo_Key(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x04, data, cancellationToken, with_id);
        }

        // 60-04
        public async Task<byte[]> ReadAppAccessInfo_Key(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x04, cancellationToken, with_id);
        }

        // 60-11
        public async Task<bool> SetFileAccessInfo_Flags(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x11, data, cancellationToken, with_id);
        }

        // 60-11
        public async Task<byte[]> ReadFileAccessInfo_Flags(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x11, cancellationToken, with_id);
        }

        // 60-12
        public async Task<bool> SetFileAccessInfo_FileNr(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x12, data, cancellationToken, with_id);
        }

        // 60-12
        public async Task<byte[]> ReadFileAccessInfo_FileNr(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x12, cancellationToken, with_id);
        }

        // 60-13
        public async Task<bool> SetFileAccessInfo_KeyNr(byte[] key_nr, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x13, key_nr, cancellationToken, with_id);
        }

        // 60-13
        public async Task<byte[]> ReadFileAccessInfo_KeyNr(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x13, cancellationToken, with_id);
        }

        // 60-14
        public async Task<bool> SetFileAccessInfo_Key(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x14, data, cancellationToken, with_id);
        }

        // 60-14
        public async Task<byte[]> ReadFileAccessInfo_Key(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x14, cancellationToken, with_id);
        }

        // 2E-21
        public async Task<bool> Write_File(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x21, data, cancellationToken, with_id);
        }

        // 22-21
        public async Task<byte[]> Read_File(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x21, cancellationToken, with_id);
        }

        // 2E-31
        public async Task<bool> Send_3DesKey(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x31, data, cancellationToken, with_id);
        }

        // 22-31
        public async Task<byte[]> Read_3DesKey(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x31, cancellationToken, with_id);
        }

        // 22-22
        public async Task<byte[]> Read_File2(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x22, cancellationToken, with_id);
        }

        public async Task<bool> Write_File2(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x22, data, cancellationToken, with_id);
        }

        public async Task<byte[]> Read_KeyInfo(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x26, cancellationToken, with_id);
        }

        public async Task<bool> Write_KeyInfo(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x26, data, cancellationToken, with_id);
        }

        public async Task<byte[]> Read_FirmwareVersion_Microcontroller(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x41, cancellationToken, with_id);
        }

        public async Task<bool> Write_FirmwareVersion_Microcontroller(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x41, data, cancellationToken, with_id);
        }

        public async Task<byte[]> Read_FirmwareVersion_RFID_IC(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x42, cancellationToken, with_id);
        }

        public async Task<bool> Write_FirmwareVersion_RFID_IC(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x42, data, cancellationToken, with_id);
        }

        public async Task<byte[]> Read_Bootloader_Enter_Key(CancellationToken cancellationToken, bool with_id = true)
        {
            return await Read_Parameter(0x60, 0x48, cancellationToken, with_id);
        }

        public async Task<bool> Write_Bootloader_Enter_Key(byte[] data, CancellationToken cancellationToken, bool with_id = true)
        {
            return await Write_Parameter(0x60, 0x48, data, cancellationToken, with_id);
        }

        /// <summary>
        /// Payloads below 5 bytes, or below 7 when with_id is false, go in a single frame. Larger
        /// payloads use a segmented transfer. A null data argument throws.
        /// </summary>
        private async Task<bool> Write_Parameter(byte byte0, byte byte1, byte[] data, CancellationToken cancellationToken, bool with_id)
        {
            CAN_Bus.ISOTP.Frame.Base response;
            if (data.Length < (with_id ? 5 : 7))
            {
                response = await UDS_Interface.SendSingle(0x1BC00036, 0x1BC1B000, 0x2E, byte0, byte1, data, cancellationToken);
            }
            else
            {
                response = await UDS_Interface.Send(0x1BC00036, 0x1BC1B000, 0x2E, byte0, byte1, data, cancellationToken);
            }

            if (response != null)
            {
                if (response is FirstFrame || response is SingleFrame)
                {
                    if (response.Data != null && response.Data.Length >= 1)
                    {
                        // Only the positive-response SID (0x2E + 0x40) is checked. The echoed
                        // identifier bytes are not compared.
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
        /// with_id means the response echoes the two identifier bytes after the SID, so 3 bytes are
        /// skipped instead of 1. A response carrying only those header bytes yields null.
        /// </summary>
        private async Task<byte[]> Read_Parameter(byte byte0, byte byte1, CancellationToken cancellationToken, bool with_id)
        {
            var response = await UDS_Interface.SendSingle(0x1BC00036, 0x1BC1B000, 0x22, byte0, byte1, cancellationToken);
            if (response != null)
            {
                if (response is SingleFrame && response.Data != null)
                {
                    // A negative response, or one with no payload past the header, falls through
                    // and returns null.
                    if (response.Data.Length > (with_id ? 3 : 1) && ((byte)(response.Data.First() - 0x22)) == 0x40)
                    {
                        return response.Data.Skip(with_id ? 3 : 1).ToArray();
                    }
                }
                else if (response is FirstFrame)
                {
                    var try_response = response as FirstFrame;

                    if (try_response.Data.Length > (with_id ? 3 : 1) && ((byte)(response.Data.First() - 0x22)) == 0x40)
                    {
                        byte[] first_bytes = response.Data.Skip(with_id ? 3 : 1).ToArray();

                        // Sends flow control so the reader will send the rest of a multi-frame
                        // response. If sending it fails, null is returned.
                        if (UDS_Interface.SendControl(0x1BC00036, CAN_Bus.ISOTP.Definitions.FlowState.ClearToSend, 0xF, 0))
                        {
                            // The remaining length is MessageLength minus the first-frame data
                            // length. For example, a 20-byte message with 6
                            // bytes in the first frame needs 14 more.
                            var second_bytes = await UDS_Interface.Read(0x1BC1B000, (int)(((FirstFrame)response).MessageLength - response.Data.Length), cancellationToken);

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
    }
}
