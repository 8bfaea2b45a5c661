/*
 * Drives a telemetry module over the base device's CAN channel. It can enter the module's loader,
 * erase sectors, upload Intel HEX data records, read the loader version and count answering units
 * on the bus. Each operation runs on a worker task and reports through State messages and the
 * access log. Most failures return false, but a failed send in Count_BL and a null or badly sized
 * sector list in erase throw instead. Upload walks the records in order and passes each data
 * record, together with the current two-byte base address, to Write_Memory_Record_Async.
 */
using CAN_Bus.Common;
using Devices.Accu;
using Gui.Notify;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Devices
{
    public class Telemetrie_Module : Device
    {
        public override Task<bool> Entry(CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                DateTime start_time, last_time;

                // The second entry frame is sent only if the first one went out. Any failed send
                // falls through to the shared error at the end.
                if (CAN_Channel.TransmitData((uint)Id_Enter1, new byte[] { 0x46, 0x4C, 0x41, 0x53, 0x48, 0x21, 0x21, 0x21 }))
                {
                    if (CAN_Channel.TransmitData((uint)Id_Enter2, new byte[8]))
                    {
                        //Wait for response (which could be bootloader version or machine version) max 40 seconds because version message can be cyclical
                        start_time = DateTime.Now;
                        // Each pass sends a version request and waits up to 500 ms for an ACK byte
                        // of 0x79 or 0x1f. After an ACK, two further frames on the same Id are
                        // awaited and their contents ignored before success is reported.
                        do
                        {
                            if (CAN_Channel.TransmitData((uint)Id_Version, new byte[8]))
                            {
                                if (!CAN_Channel.Wait_For_ACK((uint)Id_Version, 500, 0x79, 0x1f).Equals(false))
                                {
                                    CAN_Channel.Wait_For_Data((uint)Id_Version, 500);
                                    CAN_Channel.Wait_For_Data((uint)Id_Version, 500);
                                    return true;
                                }
                            }
                            try
                            {
                                // Cancellation is checked once per pass and turned into a false
                                // result with a message instead of an exception.
                                cancellationToken.ThrowIfCancellationRequested();
                            }
                            catch
                            {
                                State.AddMessage(Localization.Manager.GetText("Write_Memory_Record_Async_task_cancelled"));
                                AccessHistory.Log.Error("Write_Memory_Record_Async task cancelled!");
                                return false;
                            }
                            // Elapsed time is measured from ticks, and the loop stops once 40000
                            // ms have passed since the first request.
                            last_time = DateTime.Now;
                        } while (TimeSpan.FromTicks(last_time.Ticks - start_time.Ticks).TotalMilliseconds < 40000);
                    }
                }
                // Reached after a failed send or when the 40-second window runs out without an
                // ACK.
                State.AddErrMessage(Localization.Manager.GetText("Command_Entry_Telemetrie_Module_fails"));
                AccessHistory.Log.Error("Command 'Entry_Telemetrie_Module' fails!");
                return false;
            });
        }

        public override async Task<bool> Erase(byte[] sectors, CancellationToken cancellationToken)
        {
            // The sector list is zero-padded to an 8-byte frame, so {1, 2} becomes 01 02 00 00 00
            // 00 00 00.
            byte[] data = new byte[8];
            Array.Copy(sectors, data, sectors.Length);
            return await Erase_Sectors_ECU_Async(cancellationToken, data);
        }

        public override async Task<bool> Upload(System.Collections.Generic.List<IntelHexFormat.Record> records, CancellationToken cancellationToken)
        {
            // Two zero bytes are used as the base until an extended linear address record appears.
            // Only the first two data bytes of that record are kept.
            byte[] base_address = new byte[2];

            int i = 0;
            foreach (IntelHexFormat.Record record in records)
            {
                if (record.Record_Type == IntelHexFormat.RecordType.Extended_Linear_Address)
                    base_address = record.Data.Take(2).ToArray();
                if (record.Record_Type == IntelHexFormat.RecordType.Data)
                {
                    // A 10 ms pause precedes each data record. The first failed write ends the
                    // upload with false, and later records are not sent.
                    await Task.Delay(10);
                    if (!await Write_Memory_Record_Async(cancellationToken, record, base_address))
                    {
                        return false;
                    }
                }
                // Progress counts every record, not just data records, so it reaches records.Count
                // at the end.
                State.SetProgress(++i, records.Count);
            }
            return true;
        }


        public override async Task<string> Bootloader_Version(CancellationToken cancellationToken)
        {
            byte[] resp = await Bootloader_Version_Async(cancellationToken);
            try
            {
                // The response bytes are read as ASCII. If anything throws here, for example
                // because the response is null, the result is an empty string.
                return string.Format(Encoding.ASCII.GetString(resp));
            }
            catch
            {
                return string.Empty;
            }
        }

        public async Task<int> Count_Active()
        {
            return await Task.Run(() =>
            {
                int count = 0;
                int version_count = 0;
                int unlock_count = 0;
                // Messages are collected for 3000 ms. Ids 0x540, 0x541 and 0x542 each add at most
                // one however often they appear, so the result is 0 to 3, or 0 if nothing arrives.
                CanMessage[] msgs = CAN_Channel.Wait_For_Messages(3000);
                if (msgs != null)
                {
                    foreach (CanMessage msg in msgs)
                    {
                        if (msg.Identifier == 0x540)
                            count = 1;
                        if (msg.Identifier == 0x541)
                            version_count = 1;
                        if (msg.Identifier == 0x542)
                            unlock_count = 1;
                    }
                    count = count + version_count + unlock_count;
                }
                return count;
            });
        }

        public Task<int> Count_BL()
        {
            return Task.Run(() =>
            {
                int count = 0;
                // Clearing the FIFO first means only replies to this request are counted.
                CAN_Channel.Clear_FIFO();
                if (CAN_Channel.TransmitData((uint)Id_Version, new byte[8]))
                {
                    DateTime start_time = DateTime.Now;
                    byte[] version;
                    do
                    {
                        // Each wait lasts up to 100 ms, and only single-byte replies of 0x79 or
                        // 0x1f count. The method returns 2 as soon as a second reply arrives;
                        // otherwise it returns 0 or 1 after about 1000 ms.
                        version = CAN_Channel.Wait_For_Data((uint)Id_Version, 100);
                        if (version != null && version.Length == 1)
                        {
                            if (version[0] == 0x79 || version[0] == 0x1f)
                            {
                                count++;
                                if (count > 1)
                                    return count;
                            }
                        }
                        DateTime now_time = DateTime.Now;

                        if (TimeSpan.FromTicks(now_time.Ticks - start_time.Ticks).TotalMilliseconds >= 1000)
                            break;
                    } while (true);
                    return count;
                }
                else
                {
                    // A failed send throws instead of returning 0.
                    throw new Exception("Transfer error!");
                }
            });
        }

        #region Command erase ECU
        private Task<bool> Erase_Sectors_ECU_Async(CancellationToken cancellationToken, byte[] sectors)
        {
            // These checks run before the task is created, so the caller gets the
            // ArgumentException directly. Null sectors are rejected, and so is any length outside
            // 1 to 8.
            if (sectors == null)
            {
                State.AddErrMessage(Localization.Manager.GetText("Command_Erase_Sectors_ECU_Async_fails_Wrong_sectors_definition"));
                AccessHistory.Log.Error("Command 'Erase_Sectors_ECU_Async' fails! Wrong sectors definition!");
                throw new ArgumentException("Wrong sectors definition!");
            }
            if ((sectors.Length > 8) | (sectors.Length == 0))
            {
                State.AddErrMessage(Localization.Manager.GetText("Command_Erase_Sectors_ECU_Async_fails_Wrong_sectors_definition"));
                AccessHistory.Log.Error("Command 'Erase_Sectors_ECU_Async' fails! Wrong sectors definition!");
                throw new ArgumentException("Wrong sectors definition!");
            }
            return Task.Run(() =>
           {
               // Success needs both the send and an ACK byte of 0x79 or 0x1f on the erase Id.
               // Otherwise the shared failure message is logged and false is returned.
               if (CAN_Channel.TransmitData((uint)Id_Erase, sectors))
               {
                   State.AddMessage(Localization.Manager.GetText("Erase_ECU_command_send"));

                   if (CAN_Channel.Wait_For_ACK((uint)Id_Erase, cancellationToken, 0x79, 0x1f))
                   {
                       State.AddMessage(Localization.Manager.GetText("Got_ACK_for_Erase_ECU_command"));
                       return true;
                   }
               }
               State.AddErrMessage(Localization.Manager.GetText("Command_Erase_Sectors_ECU_Async_fails"));
               AccessHistory.Log.Error("Command 'Erase_Sectors_ECU_Async' fails.");
               return false;
           });
        }
        #endregion
    }
}
