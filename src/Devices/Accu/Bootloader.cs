/*
 * Drives a device's bootloader over CAN: it switches the device into bootloader mode, reads its
 * boot info, erases, writes and reads flash pages, sets the application start address and starts
 * the application. It also reads and writes raw parameters and counts units seen on the bus.
 * Init_Communication must run first, because it stores the channel and builds the ISO-TP
 * interfaces that every other call uses. Each bootloader request is a command byte, an optional
 * address and data, and a trailing checksum from Get_CRC. Replies are accepted only when Check_CRC
 * passes, and most methods also check an echoed command byte and an ACK byte. Read_Boot_Info also
 * overwrites Flashsitesize with the page size the device reports.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using CAN_Bus.Common;
using System.Windows.Forms;
using Gui.Forms;
using CAN_Bus;
using CAN_Bus.ISOTP;
using Localization;
using Utility;
using AccessHistory;
using CAN_Bus.ISOTP.Frame;
using Gui.Notify;
using CAN_Bus.ISOTP.Definitions;

namespace Devices.Accu
{
    /// <summary>
    /// Each Cmd_ property is a plain settable byte that defaults to 0, so the caller must assign
    /// the device's command values before any flash or boot-info call. The request methods put that
    /// byte first, and the reply checks compare the echoed first byte against it.
    /// </summary>
    public class Bootloader
    {
        #region constants

        /// <summary>
        /// command value for starting the appplication.
        /// </summary>
        public byte Cmd_Start_Application { get; set; }
        /// <summary>
        /// command value to set the start address of the application.
        /// </summary>
        public byte Cmd_Set_Application_Start_Address { get; set; }
        /// <summary>
        /// command value to read out BootInfo.
        /// </summary>
        public byte Cmd_Read_Boot_Info { get; set; }
        /// <summary>
        /// command value to delete a flash site.
        /// </summary>
        public byte Cmd_Delete_FlashSite { get; set; }
        /// <summary>
        /// command value to write data to a flash site.
        /// </summary>
        public byte Cmd_Write_FlashSite { get; set; }
        /// <summary>
        /// command value to read data from a flash site.
        /// </summary>
        public byte Cmd_Read_FlashSite { get; set; }

        #endregion

        #region private fields

        /// <summary>
        /// Created in Init_Communication around the same channel. Every bootloader request and
        /// every flow-control frame goes through its Single member, so it is null until
        /// Init_Communication has run.
        /// </summary>
        protected CAN_Bus.ISOTP.Interfaces ISOTP_Interfaces { get; set; }
        /// <summary>
        /// Raw channel used for the non-ISO-TP paths: Send_Request (parameter access) and Count. It
        /// is null until Init_Communication has run.
        /// </summary>
        protected CAN_Bus.Channel.Base CAN_Channel { get; set; }

        #endregion

        #region public properties

        /// <summary>
        /// Flash page size in bytes. It starts at 2048 and is replaced by the value decoded in
        /// Read_Boot_Info each time a valid boot-info reply arrives.
        /// </summary>
        public uint Flashsitesize { get; set; } = 2048;

        #endregion

        #region public functions

        public Bootloader()
        {
        }

        /// <summary>
        /// initialise communication via CANopen and SDO services.
        /// </summary>
        /// <param name="channel"></param>
        public void Init_Communication(CAN_Bus.Channel.Base channel)
        {
            // Both fields are replaced on every call, so calling this again with another channel
            // moves all later traffic to that channel.
            CAN_Channel = channel;
            ISOTP_Interfaces = new CAN_Bus.ISOTP.Interfaces(channel);
        }

        /// <summary>
        /// Sends the mode-switch command once, then polls Read_Boot_Info about once a second until
        /// a reply arrives, the token is cancelled, or time_out milliseconds have passed. It
        /// returns false at once if the initial send reports failure.
        /// </summary>
        public async Task<bool> Bootloader_Mode(CancellationToken cancellationToken, Int64 time_out)
        {
            byte[] request = { 0x04, 0xB0 };
            // Only a true result from SendCommand starts the polling loop; otherwise the method
            // skips straight to the final return false.
            if (ISOTP_Interfaces.Single.SendCommand(0x7C0,
                                                    0x7E0,
                                                    request,
                                                    cancellationToken))
            {
                // The wall-clock start time is taken after the command is sent, so the timeout
                // covers only the polling phase.
                DateTime start_time = DateTime.Now;
                // A do-while runs at least one attempt even when time_out is zero or negative.
                do
                {
                    try
                    {
                        // Blocks the worker thread for one second before each query. This gives
                        // the device time to restart into its bootloader, and it spaces out the
                        // retries.
                        System.Threading.Thread.Sleep(1000);
                        // Read_Boot_Info either returns formatted text or throws, so any normal
                        // return ends the wait with true.
                        if (await Read_Boot_Info(cancellationToken) != string.Empty)
                        {
                            return true;
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed or malformed boot-info reply is reported and the loop keeps
                        // trying instead of aborting.
                        Gui.Notify.State.AddMessage(e.Message);
                    }
                    try
                    {
                        // Cancellation is checked only after each attempt, so a cancelled token
                        // still lets the current sleep and query finish.
                        cancellationToken.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        Gui.Notify.State.AddMessage(Manager.GetText("Bootloader_mode_task_cancelled"));
                        return false;
                    }
                }
                // The elapsed time is measured in milliseconds from the start time. For example,
                // with time_out 5000 and each pass taking just over one second, about five
                // attempts run before the method gives up.
                while (TimeSpan.FromTicks(DateTime.Now.Ticks - start_time.Ticks)
                               .TotalMilliseconds < time_out);
            }
            // Reached either when the command send fails or when the timeout expires without a
            // boot-info reply.
            return false;
        }

        /// <summary>
        /// Sends the start command with its checksum as one single frame. The method treats
        /// anything other than a checksum-valid NACK reply as success.
        /// </summary>
        public Task<bool> Start_Application(CancellationToken cancellationToken)
        {
            return Task<bool>.Run(() =>
            {
                // A one-byte payload's checksum is its two's complement. For example, a command
                // byte of 0x10 gives 0xF0, so the two bytes sum to 0x100.
                byte[] request = { Cmd_Start_Application, Get_CRC(new byte[]{Cmd_Start_Application}) };
                State.AddMessage(Manager.GetText("Start_Application"));
                Base response = ISOTP_Interfaces.Single.SendSingle(0x7C0,
                                                                   0x7E0,
                                                                   request);
                // The reply is read as a two-byte body at Data[0] and Data[1] checked against
                // Data[2]. Only when that checksum holds and the second byte is the NACK value is
                // false returned.
                if ((response != null)
                    && (response is SingleFrame)
                    && (response.Data.Count() >= 3)
                    && (Check_CRC(new byte[] { response.Data[0], response.Data[1] }, response.Data[2]))
                    && (response.Data[1] == 0x46)) // 0x46 --> NACK
                        return false;
                // A null reply, a multi-frame reply, a short reply or a bad checksum all fall
                // through to true.
                return true;
            });
        }
        /// <summary>
        /// Sends the transport-mode command without waiting for any bootloader reply.
        /// </summary>
        public Task<bool> Transport_Mode(CancellationToken cancellationToken)
        {
            return Task<bool>.Run(() =>
            {
                byte[] request = { 0x05, 0xB0 };
                try
                {
                    // The boolean that SendCommand returns is not examined, so only an exception
                    // from the send turns into false.
                    ISOTP_Interfaces.Single.SendCommand(0x7C0,
                                                        0x7E0,
                                                        request,
                                                        cancellationToken);
                    return true;
                }
                catch
                {
                    return false;
                }
            });
        }

        /// <summary>
        /// Sends the command byte, then the caller's address bytes as given, then a checksum.
        /// Success requires a reply of at least seven bytes that echoes the command, passes the
        /// checksum and carries ACK in byte 5.
        /// </summary>
        public Task<bool> Set_Application_Start_Address(byte[] address, CancellationToken cancellationToken)
        {
            return Task<bool>.Run(() =>
            {
                // The address array is copied in as it is, with no reordering or length check, so
                // the caller chooses its byte order and width.
                byte[] request = (new byte[] { Cmd_Set_Application_Start_Address })
                                 .Concat(address)
                                 .ToArray();
                State.AddMessage(string.Format(Manager.GetText("Set_application_start_address_0"),
                                               address.BytesToShortText()));

                // The checksum is computed over the command and the address only, then appended as
                // the last byte.
                Base response = ISOTP_Interfaces.Single.SendSingle(0x7C0,
                                                                   0x7E0,
                                                                   request
                                                                        .Concat(new byte[]{Get_CRC(request) })
                                                                        .ToArray());
                if ((response != null)
                    && (response is SingleFrame))
                {
                    byte[] message = response.Data;
                    if (message != null)
                    {
                        // Seven bytes are required because the checks below read indexes 0, 5 and
                        // 6.
                        if (message.Count() < 7)
                        {
                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_length_0"),
                                                              message.BytesToShortText()));
                            return false;
                        }
                        if (message[0] != Cmd_Set_Application_Start_Address)
                        {
                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_0"),
                                                              message.BytesToShortText()));
                            return false;
                        }
                        // Bytes 0 to 5 are summed with byte 6, and the total must be a multiple of
                        // 256.
                        if (!Check_CRC(message.Take(6).ToArray(), message[6]))
                        {
                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_0_CRC_Check"),
                                                              message.BytesToShortText()));
                            return false;
                        }
                        // A reply that is valid but not ACK skips this return and ends at the
                        // generic failure message below.
                        if (message[5] == 'A')// 0x41 --> ACK
                        {
                            return true;
                        }
                    }
                }
                // Also reached for a null reply, a multi-frame reply or a null data array.
                State.AddErrMessage(Manager.GetText("Failure_or_no_response_time_out"));
                return false;
            });
        }

        /// <summary>
        /// Requests the 24-byte boot-info block and turns it into display text. As a side effect it
        /// updates Flashsitesize. Every failure throws instead of returning a value, which is what
        /// lets Bootloader_Mode treat any return as success.
        /// </summary>
        public Task<string> Read_Boot_Info(CancellationToken cancellationToken)
        {
            return Task<string>.Run(() =>
            {
                // The request is just the command byte followed by its checksum.
                byte[] request = { Cmd_Read_Boot_Info, Get_CRC(new byte[]{Cmd_Read_Boot_Info }) };

                Base response = ISOTP_Interfaces.Single.SendSingle(0x7C0,
                                                                   0x7E0,
                                                                   request);
                if (response != null)
                {
                    // Boot info is longer than one frame, so a single-frame reply is always
                    // treated as an error. Its bytes go into the message when there are any.
                    if (response is SingleFrame)
                    {
                        if ((response.Data != null)
                            && (response.Data.Count() > 0))
                        {
                            throw new Exception(string.Format("Wrong response: {0}!",
                                                              response.Data.BytesToText()));
                        }
                        throw new Exception("Wrong response!");
                    }
                    else if (response is FirstFrame)
                    {
                        // A first frame carries the total message length and the first six payload
                        // bytes. The rest must be requested with a flow-control frame.
                        CAN_Bus.ISOTP.Frame.FirstFrame ff = (CAN_Bus.ISOTP.Frame.FirstFrame)response;

                        if ((ff.Data != null)
                            && (ff.Data.Length == 6))
                        {
                            byte[] data = response.Data;
                            // The first payload byte must echo the boot-info command.
                            if (data[0] != Cmd_Read_Boot_Info)
                            {
                                throw new Exception(string.Format("Wrong response: {0}!",
                                                                  data.BytesToText()));
                            }
                            // Only a total of exactly 24 bytes is accepted, because the decoding
                            // below reads fixed offsets up to byte 23.
                            if (ff.MessageLength != 24)
                            {
                                throw new Exception(string.Format("Wrong response length: {0}!",
                                                                  data.BytesToText()));
                            }
                            else // clear to send
                            {
                                // Tells the device to send the remaining frames, passing 15 and 0
                                // as the remaining flow-control values. If this send fails,
                                // control drops to the final throw.
                                if (ISOTP_Interfaces.Single
                                                   .SendControl(0x7C0,
                                                                FlowState.ClearToSend,
                                                                15,
                                                                0))
                                {
                                    // The read is asked for the full message length, cast to a
                                    // byte, while the first six bytes are already held in data.
                                    byte[] response_tail = ISOTP_Interfaces.Single
                                                                           .ReadSmall(0x7E0,
                                                                                      (byte)ff.MessageLength,
                                                                                      cancellationToken);
                                    if (response_tail != null)
                                    {
                                        // The first-frame bytes are prepended so the offsets below
                                        // count from the echoed command byte.
                                        byte[] response_bootinfo = data
                                                                   .Concat(response_tail)
                                                                   .ToArray();
                                        // At least 24 bytes must be present; any extra bytes are
                                        // ignored by the fixed-offset decoding.
                                        if (response_bootinfo.Count() < 24)
                                        {
                                            throw new Exception(string.Format("Wrong response length: {0}!",
                                                                              response_bootinfo
                                                                                  .Count()
                                                                                  .ToString()));
                                        }
                                        // The checksum covers bytes 0 to 22 and is stored in byte
                                        // 23. On a mismatch the exception reports the expected
                                        // checksum, not the received bytes.
                                        if (!Check_CRC(response_bootinfo
                                                           .Take(23)
                                                           .ToArray(),
                                                       response_bootinfo[23]))
                                        {
                                            throw new Exception(string.Format("Wrong response: {0}. CRC Check!",
                                                                              Get_CRC(response_bootinfo
                                                                                      .Take(23)
                                                                                      .ToArray())));
                                        }
                                        string text_boot_info = string.Empty;
                                        // Bytes 1 and 2, 3 and 4, and 5 and 6 are each printed as
                                        // two decimal numbers joined by a dot.
                                        text_boot_info += string.Format("Bootloader Version: {0}.{1}",
                                                                        response_bootinfo[1],
                                                                        response_bootinfo[2]);
                                        text_boot_info += string.Format("\nDevice Id: {0}.{1}",
                                                                        response_bootinfo[3],
                                                                        response_bootinfo[4]);
                                        text_boot_info += string.Format("\nRevision Id: {0}.{1}",
                                                                        response_bootinfo[5],
                                                                        response_bootinfo[6]);
                                        // Bytes 7 and 8 form a big-endian 16-bit count. They are
                                        // reversed so BitConverter on a little-endian host reads
                                        // them; for example, 0x01 0x00 gives 256.
                                        text_boot_info += string.Format("\nFlashgöße: {0} kB",
                                                                        BitConverter.ToUInt16(response_bootinfo
                                                                                                 .Skip(7)
                                                                                                 .Take(2)
                                                                                                 .Reverse()
                                                                                                 .ToArray(),
                                                                                              0));
                                        // Bytes 9 and 10 are the page size, decoded the same way.
                                        // For example, 0x08 0x00 yields 2048. This overwrites the
                                        // shared property before the text is complete.
                                        Flashsitesize = BitConverter.ToUInt16(response_bootinfo
                                                                                  .Skip(9)
                                                                                  .Take(2)
                                                                                  .Reverse()
                                                                                  .ToArray(),
                                                                              0);
                                        text_boot_info += 
                                            string.Format(Manager.GetText("nFlashseitengöße_0_Bytes"),
                                                          Flashsitesize);
                                        State.AddMessage(string.Format(Manager.GetText("Bootinfo_flash_site_size_is_0_bytes"),
                                                                       Flashsitesize));
                                        // Bytes 11 to 22 are printed as unpadded decimal values in
                                        // three groups of four, so the same text can come from
                                        // different byte values.
                                        text_boot_info += string.Format("\nUnique Id: {0}{1}{2}{3}-{4}{5}{6}{7}-{8}{9}{10}{11}",
                                                                        response_bootinfo[11],
                                                                        response_bootinfo[12],
                                                                        response_bootinfo[13],
                                                                        response_bootinfo[14],
                                                                        response_bootinfo[15],
                                                                        response_bootinfo[16],
                                                                        response_bootinfo[17],
                                                                        response_bootinfo[18],
                                                                        response_bootinfo[19],
                                                                        response_bootinfo[20],
                                                                        response_bootinfo[21],
                                                                        response_bootinfo[22]);
                                        return text_boot_info;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached for a null reply, a first frame without exactly six data bytes, a failed
                // flow-control send or a null tail read.
                throw new Exception("Wrong or no response!");
            });
        }

        /// <summary>
        /// Erases the page at site.Address. The address is sent most significant byte first after
        /// the command byte, followed by the checksum, and the reply is validated like
        /// Set_Application_Start_Address.
        /// </summary>
        public Task<bool> Delete_FlashSite(FlashSite site, CancellationToken cancellationToken)
        {
            return Task<bool>.Run(() =>
            {
                // BitConverter gives the host's byte order, and reversing it gives big-endian
                // order on a little-endian host. The length follows the width of site.Address.
                byte[] address = BitConverter
                                 .GetBytes(site.Address)
                                 .Reverse()
                                 .ToArray();
                byte[] request = (new byte[] { Cmd_Delete_FlashSite })
                                 .Concat(address)
                                 .ToArray();
                State.AddMessage(string.Format(Manager.GetText("Delete_flash_site_0"),
                                               address.BytesToShortText()));
                Base response = ISOTP_Interfaces.Single.SendSingle(0x7C0,
                                                                   0x7E0,
                                                                   request
                                                                       .Concat(new byte[] { Get_CRC(request) })
                                                                       .ToArray());
                // Any path that fails without a specific message ends at the silent return false
                // below.
                if ((response != null)
                    && (response is SingleFrame))
                {
                    byte[] message = response.Data;
                    if (message != null)
                    {
                        // The reply must hold at least seven bytes: the echoed command, four bytes
                        // that are not read, ACK in byte 5 and the checksum in byte 6.
                        if (message.Count() < 7)
                        {
                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_length_0"),
                                                              message.BytesToShortText()));
                            return false;
                        }
                        if (message[0] != Cmd_Delete_FlashSite)
                        {
                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_0"),
                                                              message.BytesToShortText()));
                            return false;
                        }
                        if (!Check_CRC(message.Take(6).ToArray(), message[6]))
                        {
                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_0_CRC_Check"),
                                                              message.BytesToShortText()));
                            return false;
                        }
                        if (message[5] == 'A')// 0x41 --> ACK
                        {
                            return true;
                        }
                    }
                }
                // Unlike the other flash methods, a null reply, a non-single-frame reply or a
                // non-ACK reply is not reported here.
                return false;
            });
        }

        /// <summary>
        /// Writes one page. The command, address and site.NormData are sent with a checksum using
        /// the segmented Send, because the payload can exceed one frame. The reply needs only a
        /// valid checksum and ACK.
        /// </summary>
        public Task<bool> Write_FlashSite(FlashSite site, CancellationToken cancellationToken)
        {
            return Task<bool>.Run(() =>
            {
                byte[] address = BitConverter
                                 .GetBytes(site.Address)
                                 .Reverse()
                                 .ToArray();
                // NormData is sent in full as it is, so its length decides the message size. This
                // method does not compare it with Flashsitesize.
                byte[] data = site.NormData;
                byte[] request = (new byte[] { Cmd_Write_FlashSite })
                                 .Concat(address)
                                 .Concat(data)
                                 .ToArray();

                State.AddMessage(string.Format(Manager.GetText("Write_flash_site_0"),
                                               address.BytesToShortText()));

                // Unlike SendSingle, this send receives the cancellation token, so a long transfer
                // can be stopped.
                Base response = ISOTP_Interfaces.Single.Send(0x7C0,
                                                             0x7E0,
                                                             request
                                                                 .Concat(new byte[] { Get_CRC(request) })
                                                                 .ToArray(),
                                                             cancellationToken);
                if ((response != null)
                    && (response is SingleFrame))
                {
                    byte[] message = response.Data;
                    if (message != null)
                    {
                        // Unlike the other reply checks, the error message here reports the byte
                        // count rather than the reply bytes.
                        if (message.Count() < 7)
                        {
                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_length_0"),
                                                              message
                                                                  .Count()
                                                                  .ToString()));
                            return false;
                        }
                        // No echo check of byte 0 is made here, so any seven-byte reply with a
                        // valid checksum and ACK counts as success.
                        if (!Check_CRC(message.Take(6).ToArray(), message[6]))
                        {
                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_0_CRC_Check"),
                                                              Get_CRC(message.Take(6).ToArray())));
                            return false;
                        }
                        if (message[5] == 'A')// 0x41 --> ACK
                        {
                            return true;
                        }
                    }
                }
                // Covers a null reply, a multi-frame reply, a null data array and a valid reply
                // without ACK.
                State.AddErrMessage(Manager.GetText("Wrong_or_no_response"));
                return false;
            });
        }

        /// <summary>
        /// Requests the page at site.Address and receives it as a segmented reply. The device is
        /// paced with st_min, and the method returns only the data bytes, or null on any reported
        /// failure.
        /// </summary>
        public Task<byte[]> Read_FlashSite(FlashSite site, CancellationToken cancellationToken, byte st_min)
        {
            return Task<byte[]>.Run(() =>
            {
                byte[] address = BitConverter
                                 .GetBytes(site.Address)
                                 .Reverse()
                                 .ToArray();
                byte[] request = (new byte[] { Cmd_Read_FlashSite })
                                 .Concat(address)
                                 .ToArray();
                State.AddMessage(string.Format(Manager.GetText("Read_flash_site_0"),
                                               address.BytesToShortText()));

                // The request is the command, the big-endian address and the checksum, which fits
                // in a single frame.
                Base response = ISOTP_Interfaces.Single.SendSingle(0x7C0,
                                                                   0x7E0,
                                                                   request
                                                                       .Concat(new byte[] { Get_CRC(request) })
                                                                       .ToArray());
                if (response != null)
                {
                    // A single frame is too short for page data. A non-empty one is reported and
                    // gives null, while an empty one throws.
                    if (response is SingleFrame)
                    {
                        if ((response.Data != null)
                            && (response.Data.Count() > 0))
                        {
                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_Single_Frame_0"),
                                                              response.Data.BytesToText()));
                            return null;
                        }
                        throw new Exception("Wrong response!");
                    }
                    else if (response is FirstFrame)
                    {
                        CAN_Bus.ISOTP.Frame.FirstFrame ff = (CAN_Bus.ISOTP.Frame.FirstFrame)response;
                        // A first frame without exactly six data bytes is not handled in this
                        // branch and falls through to the Wait flow-control message at the end.
                        if (ff.Data != null
                            && ff.Data.Length == 6)
                        {
                            byte[] data = response.Data;
                            if (data[0] != Cmd_Read_FlashSite)
                            {
                                State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_0"),
                                                                  data.BytesToText()));
                                State.AddErrMessage(Manager.GetText("Request_stop_sending_wrong_response_to_read_command"));
                                // A Wait flow-control frame is sent so the device does not keep
                                // transmitting the rest of a rejected message.
                                ISOTP_Interfaces.Single
                                                .SendControl(0x7C0,
                                                             FlowState.Wait,
                                                             0,
                                                             0);
                                return null;
                            }
                            // Lengths under six are rejected, because six bytes have already
                            // arrived and the tail read asks for MessageLength minus 6.
                            if (ff.MessageLength < 6)
                            {
                                State.AddErrMessage(string.Format(Manager.GetText("Wrong_message_length_in_response_0"),
                                                                  ff.MessageLength.ToString()));
                                State.AddErrMessage(Manager.GetText("Request_stop_sending_Wrong_message_length_in_response"));
                                ISOTP_Interfaces.Single
                                                .SendControl(0x7C0,
                                                             FlowState.Wait,
                                                             0,
                                                             0);
                                return null;
                            }
                            else // clear to send
                            {
                                // Clear-to-send passes st_min as the last value, so the caller
                                // sets the gap between consecutive frames from the device.
                                if (ISOTP_Interfaces.Single
                                                   .SendControl(0x7C0,
                                                                FlowState.ClearToSend,
                                                                0,
                                                                st_min))
                                {

                                    // Only the bytes still expected after the first frame are
                                    // read. For example, a total of 2054 means 2048 more bytes.
                                    byte[] response_tail = ISOTP_Interfaces.Single
                                                                           .BufferedReadLarge(0x7E0,
                                                                                              ff.MessageLength - 6,
                                                                                              cancellationToken);
                                    if (response_tail != null)
                                    {
                                        byte[] response_data = data
                                                               .Concat(response_tail)
                                                               .ToArray();

                                        // Combined data shorter than the announced length is
                                        // rejected before any indexing at MessageLength - 1.
                                        if (response_data.Count() < ff.MessageLength)
                                        {
                                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_length_0_not_equal_1"),
                                                                              response_data.Count().ToString(),
                                                                              ff.MessageLength.ToString()));
                                            return null;
                                        }
                                        // The last announced byte is the checksum over all bytes
                                        // before it. Any bytes beyond MessageLength are ignored.
                                        if (!Check_CRC(response_data
                                                           .Take(ff.MessageLength - 1)
                                                           .ToArray(),
                                                       response_data[ff.MessageLength - 1]))
                                        {
                                            State.AddErrMessage(string.Format(Manager.GetText("Wrong_response_0_CRC_Check"),
                                                                              Get_CRC(response_data
                                                                                  .Take(ff.MessageLength - 1)
                                                                                  .ToArray())));
                                            return null;
                                        }
                                        // The checksum byte is dropped, then five leading bytes
                                        // are dropped. For example, a 2054-byte message gives 2053
                                        // bytes, then 2048 bytes of page data.
                                        return response_data
                                               .Take(ff.MessageLength - 1)
                                               .Skip(5)
                                               .ToArray();
                                    }
                                }
                            }
                        }
                    }
                }
                // Every unhandled path ends here and sends Wait, including a null reply, a failed
                // clear-to-send and a null tail read.
                State.AddErrMessage(Manager.GetText("Request_stop_sending_Got_null_answer_to_read_flash_site_command"));
                ISOTP_Interfaces.Single.SendControl(0x7C0,
                                                    FlowState.Wait,
                                                    0,
                                                    0);                       
                State.AddErrMessage(Manager.GetText("Wrong_or_no_response"));
                return null;
            });
        }

        /// <summary>
        /// Sums every data byte in an int and adds crc. The check passes when the low eight bits
        /// are zero. For example, data {0x10, 0x20} with crc 0xD0 gives 0x100, which passes.
        /// </summary>
        public bool Check_CRC(byte[] data, byte crc)
        {
            // A null or empty array passes whatever crc is given.
            if (data == null)
            {
                return true;
            }
            if (data.Count() == 0)
            {
                return true;
            }
            int checksum = 0;
            foreach (byte b in data)
            {
                checksum = checksum + b;
            }
            // Only the low byte of the total is kept, so the check is a sum modulo 256.
            return (byte)((checksum + crc) & 0xFF) == 0x00;
        }

        /// <summary>
        /// Returns the byte that, added to the sum of data, makes the total a multiple of 256. For
        /// example, data {0x10, 0x20} sums to 0x30, giving 0xD0. Null or empty input gives 0.
        /// </summary>
        public byte Get_CRC(byte[] data)
        {
            if (data == null)
            {
                return 0;
            }
            if (data.Count() == 0)
            {
                return 0;
            }
            int checksum = 0;
            foreach (int i in data)
            {
                checksum = checksum + i;
            }
            // Negating the sum and masking to eight bits gives (256 - sum % 256) % 256. A sum of
            // exactly 256 therefore gives 0.
            return (byte)((-1 * checksum) & 0xFF);
        }

        /// <summary>
        /// Sends the index bytes in BitConverter's host order followed by the subindex, then waits
        /// up to the fixed time in Send_Request. Everything after the first three reply bytes is
        /// returned as the value.
        /// </summary>
        public byte[] Read_Parameter(short param_index, byte param_subindex)
        {
            byte[] query = BitConverter.GetBytes(param_index)
                                       .Concat(new byte[] { param_subindex })
                                       .ToArray();
            byte[] response = Send_Request(0x640,
                                           0x6C0,
                                           query);
            // Replies of three bytes or fewer yield null, as do a failed transmit and a missing
            // reply.
            if (response != null
               && response.Count() > 3)
            {
                return response.Skip(3).ToArray();
            }
            return null;
        }

        /// <summary>
        /// Same as the overload above, except that the reply wait uses the caller's timeout.
        /// </summary>
        public byte[] Read_Parameter(short param_index, byte param_subindex, long timeout)
        {
            byte[] query = BitConverter.GetBytes(param_index)
                                       .Concat(new byte[] { param_subindex })
                                       .ToArray();
            byte[] response = Send_Request(0x640,
                                           0x6C0,
                                           query,
                                           timeout);
            if (response != null
               && response.Count() > 3)
            {
                return response.Skip(3).ToArray();
            }
            return null;
        }

        /// <summary>
        /// Writes a parameter by sending the index with bit 15 set, the subindex and the value
        /// bytes. Success means the reply's first three bytes echo the query's first three.
        /// </summary>
        public bool Write_Parameter(short param_index, byte param_subindex, byte[] value)
        {
            // Setting 0x8000 marks the request as a write. For example, index 0x2000 gives 0xA000,
            // whose first two bytes on a little-endian host are 00 A0.
            byte[] query = BitConverter.GetBytes((UInt32)(0x8000 | param_index));
            // Only the two low-order bytes of the four-byte result are kept, to match the two-byte
            // index that the read path sends.
            query = query.Take(2 /* two byte */)
                         .Concat(new byte[] { param_subindex })
                         .Concat(value)
                         .ToArray();
            byte[] response = Send_Request(0x640,
                                           0x6C0,
                                           query);
            // Only the index and subindex echo is compared. The value bytes in the reply are not
            // checked.
            if (response != null
                && response.Count() >= 3
                && ByteArray.Compare(response.Take(3).ToArray(), query.Take(3).ToArray()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts how many of three fixed identifiers appear in the messages collected during one
        /// wait on the raw channel, so the result is 0 to 3.
        /// </summary>
        public async Task<Int32> Count()
        {
            return await Task<Int32>.Run(() =>
            {
                // Waits with an argument of 10000 and takes whatever messages arrived.
                CAN_Bus.Common.CanMessage[] pending_messages = CAN_Channel.Wait_For_Messages(10000);
                if (pending_messages != null)
                {
                    // Each identifier sets a flag instead of adding to a counter, so repeated
                    // messages from the same identifier count once.
                    Int32 flag_heartbeat_1280 = 0;
                    Int32 flag_heartbeat_1281 = 0;
                    Int32 flag_heartbeat_1282 = 0;
                    foreach (var message in pending_messages)
                    {
                        if (message.Identifier == 0x500)
                        {
                            flag_heartbeat_1280 = 1;
                        }
                        if (message.Identifier == 0x501)
                        {
                            flag_heartbeat_1281 = 1;
                        }
                        if (message.Identifier == 0x502)
                        {
                            flag_heartbeat_1282 = 1;
                        }
                    }
                    return flag_heartbeat_1280 + flag_heartbeat_1281 + flag_heartbeat_1282;
                }
                // No message set at all gives zero, the same result as a set without any of the
                // three identifiers.
                return 0;
            });
        }

        #endregion

        #region private functions

        /// <summary>
        /// Sends raw data on write_id and waits up to the fixed value 1000 for data on read_id. A
        /// failed transmit is reported to the user and to the log, and gives null.
        /// </summary>
        private byte[] Send_Request(UInt32 write_id, UInt32 read_id, byte[] request)
        {
            if (CAN_Channel.TransmitData(write_id, request))
            {
                // The reply comes straight from Wait_For_Data, so whether a missed reply is null
                // is decided by the channel, not by this method.
                return CAN_Channel.Wait_For_Data(read_id, 1000);
            }
            State.AddErrMessage(Manager.GetText("Command_Send_Request_fails"));
            Log.Error("Command 'Send_Request' fails!");
            return null;
        }

        /// <summary>
        /// Same as the overload above, except that the wait uses the caller's timeout. It backs the
        /// timed Read_Parameter overload.
        /// </summary>
        private byte[] Send_Request(UInt32 write_id, UInt32 read_id, byte[] request, long timeout)
        {
            if (CAN_Channel.TransmitData(write_id, request))
            {
                return CAN_Channel.Wait_For_Data(read_id, timeout);
            }
            State.AddErrMessage(Manager.GetText("Command_Send_Request_fails"));
            Log.Error("Command 'Send_Request' fails!");
            return null;
        }

        #endregion
    }
}
