/*
 * Drives a reprogramming and read-back session with an engine node over a CAN channel. It sends
 * fixed 8-byte command frames and checks each reply's leading bytes. Init_Communication must run
 * first because every other method reads the static CAN_Channel. Update_Software wakes and logs
 * into the node, erases it, then downloads each page and writes it to flash. It finally requires a
 * zero flash checksum and a second wake-up. Validate_Software repeats the wake-up and login, then
 * reads each page back and compares it with the local data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Utility;

namespace Devices.Engine
{
	/// <summary>
	/// All state is held in static properties, so every caller shares one channel; a second
	/// Init_Communication call replaces the channel for all later calls.
	/// </summary>
	public static class Bootloader
	{
		public static CAN_Bus.UDS.Interface UDS_Interface { get; set; }
		public static CAN_Bus.ISOTP.Interfaces ISOTP_Interfaces { get; set; }
		public static CAN_Bus.Channel.Base CAN_Channel { get; set; }

		/// <summary>
		/// Builds the ISOTP interfaces on the given channel and a UDS interface on their Extended
		/// member; the flash methods below talk to CAN_Channel directly and not through these two.
		/// </summary>
		public static void Init_Communication(CAN_Bus.Channel.Base channel)
		{
			CAN_Channel = channel;
			ISOTP_Interfaces = new CAN_Bus.ISOTP.Interfaces(channel);
			UDS_Interface = new CAN_Bus.UDS.Interface(ISOTP_Interfaces.Extended);
		}

		/// <summary>
		/// Unlike the config-driven commands, this uses fixed identifiers 0x608 out and 0x588 in,
		/// and sends the ASCII text OPEN after a four-byte header.
		/// </summary>
		public static bool Write_Open_Engine(CancellationToken cancel)
		{
			if (CAN_Channel.TransmitData(0x608, new byte[] { 0x22, 0x72, 0x1F, 0x01, (byte)'O', (byte)'P', (byte)'E', (byte)'N' }))
			{
				byte[] res;
				// Frames on 0x588 that don't match the exact eight-byte reply are skipped and the
				// wait repeats. Only a null from Wait_For_Data ends the loop with false.
				do
				{
					res = CAN_Channel.Wait_For_Data(0x588, cancel);
					if (res == null)
					{
						return false;
					}
                } while (res.Count() != 8 || res[0] != 0x60 || res[1] != 0x72 || res[2] != 0x1F || res[3] != 0x01
                    || res[4] != 0x00 || res[5] != 0x00 || res[6] != 0x00 || res[7] != 0x00);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same fixed-identifier exchange as Write_Open_Engine, with a different header and the
		/// ASCII text save; success needs the exact eight-byte reply 60 10 10 01 00 00 00 00.
		/// </summary>
		public static bool Write_Save_Engine(CancellationToken cancel)
		{
            if (CAN_Channel.TransmitData(0x608, new byte[] { 0x22, 0x10, 0x10, 0x01, (byte)'s', (byte)'a', (byte)'v', (byte)'e' }))
			{
				byte[] res;
				do
				{                    
					res = CAN_Channel.Wait_For_Data(0x588, cancel);
					if (res == null)
					{
						return false;
					}
                } while (res.Count() != 8 || res[0] != 0x60 || res[1] != 0x10 || res[2] != 0x10 || res[3] != 0x01
                    || res[4] != 0x00 || res[5] != 0x00 || res[6] != 0x00 || res[7] != 0x00);
				return true;				
			}
			return false;
		}

		/// <summary>
		/// Each step must succeed before the next runs. A false result or a thrown exception from
		/// any step ends the update, and the progress bar is reset to 0 of 100 on every return
		/// path.
		/// </summary>
		public static async Task<bool> Update_Software(Cfi_Config config, byte[] data, uint start_address, CancellationToken cancellationToken)
		{
			Gui.Notify.State.AddMessage(
				string.Format(Localization.Manager.GetText("Update_Engine_Node_0"), config.Device_Node.ToString()));

			if (await WakeUp(cancellationToken, config))
			{
				if (await Login(cancellationToken, config))
				{
					if (await Erase(cancellationToken, config))
					{
						List<byte>[] blocks = ByteArray.SplitBig(data, (int)config.Page_Size, true);

						// Counts trailing pages whose byte sum is zero, so they can be dropped and
						// never sent. Example: pages [A, zero, B, zero, zero] give i = 2, leaving
						// [A, zero, B].
						int i = blocks.Reverse().TakeWhile(bl => bl.Select(b => (int)b).Sum() == 0).Count();

						blocks = blocks.Take(blocks.Count() - i).ToArray();

						int prog_index = 0;

						uint act_address = start_address;

						foreach (var block in blocks)
						{
							cancellationToken.ThrowIfCancellationRequested();

							try
							{
								cancellationToken.ThrowIfCancellationRequested();
							}
							catch
							{
								throw new Exception(Localization.Manager.GetText("Action_canceled"));
							}

							// All-zero pages left inside the image are skipped and not sent. The
							// address below still advances, so the next page keeps its offset.
							if (block.Select(b => (int)b).Sum() > 0)
							{
								ushort checksum = Crc.Count(block.ToArray());
								// Per-page sequence: point at config.AdrPage, negotiate the block
								// size, send the data, have the node check its CRC, then copy the
								// page to act_address. DownloadBlockSize throws rather than
								// returning 0 on a bad reply, so that failure leaves the method as
								// an exception.
								if (!await Set_Write_RAM_Pointer(cancellationToken, config.AdrPage, config)
									|| await DownloadBlockSize(cancellationToken, config) <= 0
									|| !await DownloadBlock(cancellationToken, config, block.ToArray())
									|| !await CheckBlockChecksum(cancellationToken, checksum, config)
									|| !await Write_Block_To_Flash(cancellationToken, act_address, config))
								{
									Gui.Notify.State.SetProgress(0, 100);
									return false;
								}
							}

							// Advances by a full page even for skipped pages. Example: start
							// 0x4000 with page size 0x100 puts the third page at 0x4200.
							act_address += config.Page_Size;

							Gui.Notify.State.SetProgress(++prog_index, blocks.Length);
						}
						// The update counts as successful only if the node reports a checksum of
						// exactly 0 and then answers a second wake-up. A nonzero value falls
						// through to return false.
						if (await ReadLevel1FlashChecksum(cancellationToken, config) == 0)
						{
							if (await WakeUp(cancellationToken, config))
							{
								Gui.Notify.State.SetProgress(0, 100);
								return true;
							}
						}
					}
				}
			}
			Gui.Notify.State.SetProgress(0, 100);
			return false;
		}

		/// <summary>
		/// The page size is passed in separately from config.Page_Size and drives both the page
		/// split and the number of reply frames. Login is required, but no erase is sent.
		/// </summary>
		public static async Task<bool> Validate_Software(Cfi_Config config, byte[] data, uint start_address, ushort page_size, CancellationToken cancellationToken)
		{
			Gui.Notify.State.AddMessage(
				string.Format(Localization.Manager.GetText("Validate_Engine_Node_0"),
				config.Device_Node.ToString()));

			if (await WakeUp(cancellationToken, config))
			{
				if (await Login(cancellationToken, config))
				{
					// Each read-back frame carries 7 data bytes, so this rounds up. Example:
					// page_size 256 gives 36 with remainder 4, so 37 frames. The result is cast to
					// byte, so it must fit in 0 to 255.
					byte block_rx_messages_number = (byte)(page_size / 7);
					if(page_size % 7 > 0)
					{
						block_rx_messages_number++;
					}
					

					List<byte>[] blocks = ByteArray.SplitBig(data, page_size, true);

					int i = blocks.Reverse().TakeWhile(bl => bl.Select(b => (int)b).Sum() == 0).Count();

					blocks = blocks.Take(blocks.Count() - i).ToArray();

					int prog_index = 0;

					uint act_address = start_address;

					foreach (var block in blocks)
					{
						cancellationToken.ThrowIfCancellationRequested();

						try
						{
							cancellationToken.ThrowIfCancellationRequested();
						}
						catch
						{
							throw new Exception(Localization.Manager.GetText("Action_canceled"));
						}

						if (block.Select(b => (int)b).Sum() > 0)
						{
							// The read-back and compare run only when Set_Read_Flash_Pointer
							// succeeds and UploadBlockSize is nonzero; otherwise validation fails.
							if (await Set_Read_Flash_Pointer(cancellationToken, act_address, config)
								&& await UploadBlockSize(cancellationToken, block_rx_messages_number, config) != 0)
							{
								// The checksum request and the end-of-reception frame are sent
								// after every upload, and the checksum value itself is not
								// compared here.
								byte[] res_block = await UploadBlock(cancellationToken, block_rx_messages_number, config);

								await GetUploadBlockChecksum(cancellationToken, block_rx_messages_number, config);
								ConfirmEndReception(config);
									

								// A null block is not counted as a mismatch.
								if (res_block != null)
								{
									// Up to 7 bytes arrive per frame, so the upload can be longer
									// than a page. Example: 37 frames give 259 bytes, which are
									// cut to the first 256 before comparing.
									if (!ByteArray.Compare(block.ToArray(), res_block.Take((int)page_size).ToArray()))
									{
										// The index reported is found by searching the page list
										// for this list object.
										Gui.Notify.State.AddErrMessage(
											string.Format(Localization.Manager.GetText("Blocks_0_are_different"),
											blocks.ToList().IndexOf(block)));
										Gui.Notify.State.SetProgress(0, 100);
										return false;
									}
								}
							}
							else
							{
								Gui.Notify.State.SetProgress(0, 100);
								return false;
							}
						}

						// Advances by page_size even for skipped all-zero pages, keeping addresses
						// aligned with the split data.
						act_address += page_size;

						Gui.Notify.State.SetProgress(++prog_index, blocks.Length);
					}
					Gui.Notify.State.SetProgress(0, 100);
					return true;
				}
			}
			Gui.Notify.State.SetProgress(0, 100);
			return false;
		}

		/// <summary>
		/// Loads config.AdrPointer as the target, writes the flash address into it with Write_RAM,
		/// then triggers the flash write. Any failing step adds one shared error message and
		/// returns false.
		/// </summary>
		public static async Task<bool> Write_Block_To_Flash(CancellationToken cancellationToken, uint flash_address, Cfi_Config config)
		{
			
			if (await Set_Write_RAM_Pointer(cancellationToken, config.AdrPointer, config))
			{
				if (await Write_RAM(cancellationToken, flash_address, config))
				{
					if (await Write_Level1_Flash(cancellationToken, config))
					{
						return true;
					}
				}
			}

			Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Write_Block_To_Flash_fails"));
			return false;
		}

		/// <summary>
		/// Sends the node number in byte 4 and accepts only a reply whose first four bytes are 60
		/// 50 1F 20. A reply shorter than four bytes or a null reply is logged as an error; a
		/// failed transmit returns false without a message.
		/// </summary>
		public static Task<bool> WakeUp(CancellationToken cancellationToken, Cfi_Config config)
		{
			return Task.Run(() =>
			{
                byte[] cmd = new byte[] { 0x2F, 0x50, 0x1F, 0x20, config.Device_Node, 0x00, 0x00, 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length >= 4)
						{
							return (res[0] == 0x60 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x20);
						}
						else
						{
							Gui.Notify.State.AddErrMessage(
								string.Format(Localization.Manager.GetText("WakeUp_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("WakeUp_fails_Null_answer"));
					}
				}
				return false;
			});

		}

		/// <summary>
		/// Sends a fixed four-byte ASCII key after the header; success is a reply echoing 50 1F 50
		/// after the leading 0x60.
		/// </summary>
		public static Task<bool> Login(CancellationToken cancellationToken, Cfi_Config config)
		{
			return Task.Run(() =>
			{

				byte[] cmd = new byte[] { 0x23, 0x50, 0x1F, 0x50, (byte)'Z', (byte)'A', (byte)'P', (byte)'I' };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length >= 4)
						{
							return (res[0] == 0x60 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x50);
						}
						else
						{
							Gui.Notify.State.AddErrMessage(
								string.Format(Localization.Manager.GetText("MCU_Login_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("MCU_Login_fails_Null_answer"));
					}
				}
				return false;
			});

		}

		/// <summary>
		/// Issues the erase command; the reply must echo the fourth command byte 0x63 after 60 50
		/// 1F.
		/// </summary>
		public static Task<bool> Erase(CancellationToken cancellationToken, Cfi_Config config)
		{
			return Task.Run(() =>
			{

				byte[] cmd = new byte[] { 0x23, 0x50, 0x1F, 0x63, 0x00, 0x00, 0x00, 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length >= 4)
						{
							return (res[0] == 0x60 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x63);
						}
						else
						{
							Gui.Notify.State.AddErrMessage(
								string.Format(Localization.Manager.GetText("Erase_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Erase_fails_Null_answer"));
					}
				}
				return false;
			});
		}

		/// <summary>
		/// Sends the low three bytes of config.Page_Size and returns byte 4 of a reply that starts
		/// A4 50 1F 60. Unlike the bool helpers, a bad or missing reply throws instead of returning
		/// false.
		/// </summary>
		public static Task<byte> DownloadBlockSize(CancellationToken cancellationToken, Cfi_Config config)
		{
			return Task.Run<byte>(() =>
			{
				// BitConverter uses machine byte order, which is low byte first on common
				// platforms. Example: page size 0x000100 is sent as 00 01 00.
				byte[] block_size = BitConverter.GetBytes(config.Page_Size);

                byte[] cmd = new byte[] { 0xC6, 0x50, 0x1F, 0x60, block_size[0], block_size[1], block_size[2], 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);
					if (res != null)
					{
						if (res.Length > 4 && res[0] == 0xA4 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x60)
						{
							return res[4];
						}
						else
						{
							throw new Exception(
								string.Format(Localization.Manager.GetText("DownloadBlockSize_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
				}
				throw new Exception(Localization.Manager.GetText("DownloadBlockSize_fails_Null_answer"));
			});
		}

		/// <summary>
		/// Splits the page into 7-byte segments and sends each one behind a one-byte sequence
		/// number starting at 1. After the last segment it waits for a single acknowledgement.
		/// </summary>
		public static Task<bool> DownloadBlock(CancellationToken cancellationToken, Cfi_Config config, byte[] block)
		{
			return Task.Run(() =>
			{
				List<byte>[] tx_segments = ByteArray.Split(block, 7, false);

				byte index = 1;

				foreach (var segment in tx_segments)
				{
					byte[] msg_data = new byte[] { index }.Concat(segment).ToArray();

					// Marks the final segment by setting bit 7 of its sequence byte. Example: 20
					// bytes give segments of 7, 7 and 6 with numbers 01, 02 and 83.
					if (index >= tx_segments.Count())
					{
						msg_data[0] |= 0x80;
					}

					if (!CAN_Channel.TransmitData(config.Id_Write, msg_data))
					{
						return false;
					}
					index++;
				}
				byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

				if (res != null)
				{
					if (res.Length >= 2)
					{
						// The node must answer A2 followed by the number of segments it received,
						// for example A2 03 for a 20-byte page.
						if (res[0] == 0xA2 && res[1] == (byte)tx_segments.Count())
						{
							return true;
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(
							string.Format(Localization.Manager.GetText("DownloadBlock_fails_Res_0"),
							HexConverter.BytesToShortText(res)));
					}
				}
				else
				{
					Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("DownloadBlock_fails_Null_answer"));
				}
				return false;
			});
		}

		/// <summary>
		/// Triggers the copy into flash after the RAM pointer and address have been set. The reply
		/// must echo 0x64 after 60 50 1F.
		/// </summary>
		public static Task<bool> Write_Level1_Flash(CancellationToken cancellationToken, Cfi_Config config)
		{
			return Task.Run(() =>
			{

                byte[] cmd = new byte[] { 0x27, 0x50, 0x1F, 0x64, 0x00, 0x00, 0x00, 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length >= 4)
						{
							return (res[0] == 0x60 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x64);
						}
						else
						{
							Gui.Notify.State.AddErrMessage(
								string.Format(Localization.Manager.GetText("Write_Level1_Flash_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Write_Level1_Flash_fails_Null_answer"));
					}
				}
				return false;

			});
		}

		/// <summary>
		/// Sends the low three bytes of address after the header 27 50 1F 10, so any address bits
		/// above 24 are not sent.
		/// </summary>
		public static Task<bool> Set_Write_RAM_Pointer(CancellationToken cancellationToken, uint address, Cfi_Config config)
		{
			return Task.Run(() =>
			{
				byte[] adr = BitConverter.GetBytes(address);

				byte[] cmd = new byte[] { 0x27, 0x50, 0x1F, 0x10, adr[0], adr[1], adr[2], 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length >= 4)
						{
							return (res[0] == 0x60 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x10);
						}
						else
						{
							Gui.Notify.State.AddErrMessage(
								string.Format(Localization.Manager.GetText("Set_Write_RAM_Pointer_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Set_Write_RAM_Pointer_fails_Null_answer"));
					}
				}
				return false;
			});
		}

		/// <summary>
		/// Despite its parameter name, Write_Block_To_Flash passes the flash address here. Only its
		/// low three bytes are sent, under sub-command 0x11.
		/// </summary>
		public static Task<bool> Write_RAM(CancellationToken cancellationToken, uint data, Cfi_Config config)
		{
			return Task.Run(() =>
			{
				byte[] block_data = BitConverter.GetBytes(data);

				byte[] cmd = new byte[] { 0x27, 0x50, 0x1F, 0x11, block_data[0], block_data[1], block_data[2], 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length >= 4)
						{
							return res[0] == 0x60 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x11;
						}
						else
						{
							Gui.Notify.State.AddErrMessage(
								string.Format(Localization.Manager.GetText("Write_RAM_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Write_RAM_fails_Null_answer"));
					}
				}
				return false;
			});
		}

		/// <summary>
		/// Returns the checksum from bytes 4 and 5 of a reply starting 43 50 1F 62. Any other
		/// reply, or a failed transmit, throws.
		/// </summary>
		public static Task<ushort> ReadLevel1FlashChecksum(CancellationToken cancellationToken, Cfi_Config config)
		{
			return Task.Run(() =>
			{
                byte[] cmd = new byte[] { 0x40, 0x50, 0x1F, 0x62, 0x00, 0x00, 0x00, 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length > 5 && res[0] == 0x43 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x62)
						{
							// Byte 4 is the high byte. Example: a reply ending 12 34 yields 0x1234
							// on a little-endian machine.
							return BitConverter.ToUInt16(new byte[] { res[5], res[4] }, 0);
						}
						else
						{
							throw new Exception(
								string.Format(Localization.Manager.GetText("ReadLevel1FlashChecksum_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
				}
				throw new Exception(Localization.Manager.GetText("ReadLevel1FlashChecksum_fails_Null_answer"));
			});
		}

		/// <summary>
		/// The caller computes the checksum with Crc.Count over the same page. The node accepts the
		/// page only when the first reply byte is A1.
		/// </summary>
		public static Task<bool> CheckBlockChecksum(CancellationToken cancellationToken, ushort checksum, Cfi_Config config)
		{
			return Task.Run(() =>
			{

				byte[] checksum_data = BitConverter.GetBytes(checksum);

                // The 16-bit checksum follows command byte D9 in machine byte order, which puts
                // the low byte first on common platforms.
                byte[] cmd = new byte[] { 0xD9, checksum_data[0], checksum_data[1], 0x00, 0x00, 0x00, 0x00, 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length >= 1)
						{
							return res[0] == 0xA1;
						}
						else
						{
							Gui.Notify.State.AddErrMessage(
								string.Format(Localization.Manager.GetText("CheckBlockChecksum_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("CheckBlockChecksum_fails_Null_answer"));
					}
				}
				return false;
			});
		}

		/// <summary>
		/// Read-side counterpart of Set_Write_RAM_Pointer. It sets the flash address for the next
		/// upload using the same low three address bytes, under sub-command 0x12.
		/// </summary>
		public static Task<bool> Set_Read_Flash_Pointer(CancellationToken cancellationToken, uint address, Cfi_Config config)
		{
			return Task.Run(() =>
			{
				byte[] adr = BitConverter.GetBytes(address);
                byte[] cmd = new byte[] { 0x27, 0x50, 0x1F, 0x12, adr[0], adr[1], adr[2], 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length >= 4)
						{	
							return (res[0] == 0x60 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x12);
						}
						else
						{
							Gui.Notify.State.AddErrMessage(
								string.Format(Localization.Manager.GetText("Set_Read_Flash_Pointer_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
					else
					{
						Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Set_Read_Flash_Pointer_fails_Null_answer"));
					}
				}
				return false;
			});
		}

		/// <summary>
		/// Tells the node how many frames to send and returns the 32-bit value from bytes 4 to 7 of
		/// a reply starting C2 50 1F 61. Validate_Software treats 0 as failure.
		/// </summary>
		public static Task<uint> UploadBlockSize(CancellationToken cancellationToken, byte rx_messages_number, Cfi_Config config)
		{
			return Task.Run(() =>
			{
                byte[] cmd = new byte[] { 0xA4, 0x50, 0x1F, 0x61, rx_messages_number, 0x00, 0x00, 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);
					if (res != null)
					{
						if (res.Length > 7 && res[0] == 0xC2 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x61)
						{
							// Bytes 4 to 7 are read most significant first. Example: 00 00 01 00
							// gives 256 on a little-endian machine.
							return BitConverter.ToUInt32(new byte[] { res[7], res[6], res[5], res[4] }, 0);
						}
						else
						{
							throw new Exception(
								string.Format(Localization.Manager.GetText("UploadBlockSize_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
				}
				throw new Exception(Localization.Manager.GetText("UploadBlockSize_fails_Null_answer"));
			});
		}

		/// <summary>
		/// After the start command, reads exactly rx_messages_number frames. It drops each frame's
		/// first byte and appends the rest.
		/// </summary>
		public static Task<byte[]> UploadBlock(CancellationToken cancellationToken, byte rx_messages_number, Cfi_Config config)
		{
			return Task.Run(() =>
			{
				byte[] cmd = new byte[] { 0xA3, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res_block = new byte[0];

					for (byte i = 0; i < rx_messages_number; i++)
					{
						byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);
						if (res != null)
						{
							if(res.Length > 1)
							{
								// A frame of one byte or less carries no data and throws. A null
								// frame also throws, so a short read never returns a partial
								// block.
								res_block = res_block.Concat(res.Skip(1)).ToArray();
							}
							else
							{
								throw new Exception(
									string.Format(Localization.Manager.GetText("UploadBlock_fails_wrong_message_length_0"), res.Length));
							}
							
						}
						else
						{
							throw new Exception(Localization.Manager.GetText("UploadBlock_fails_Null_message_received"));
						}
					}
					return res_block;
				}
				throw new Exception(Localization.Manager.GetText("UploadBlock_fails_start_command"));
			});
		}

		/// <summary>
		/// Sends the frame count twice after C2 and returns bytes 1 and 2 of a C1 reply as a
		/// big-endian 16-bit value.
		/// </summary>
		public static Task<ushort> GetUploadBlockChecksum(CancellationToken cancellationToken, byte messages_number, Cfi_Config config)
		{
			return Task.Run(() =>
			{
                byte[] cmd = new byte[] { 0xC2, messages_number, messages_number, 0x00, 0x00, 0x00, 0x00, 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);
					if (res != null)
					{
						if (res.Length > 2 && res[0] == 0xC1)
						{
							return BitConverter.ToUInt16(new byte[] { res[2], res[1] }, 0);
						}
						else
						{
							throw new Exception(
								string.Format(Localization.Manager.GetText("UploadBlockChecksum_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
				}
				throw new Exception(Localization.Manager.GetText("UploadBlockChecksum_fails_Null_answer"));
			});
		}

		/// <summary>
		/// Sends the end-of-reception frame and returns only the transmit result, without waiting
		/// for any reply.
		/// </summary>
		public static bool ConfirmEndReception(Cfi_Config config)
		{
            byte[] cmd = new byte[] { 0xA1, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
			return CAN_Channel.TransmitData(config.Id_Write, cmd);
		}

		/// <summary>
		/// Returns bytes 4 to 7 of a reply starting 43 50 1F 40, decoded as four ASCII characters.
		/// </summary>
		public static Task<string> ReadLevel0SoftwareVersion(CancellationToken cancellationToken, Cfi_Config config)
		{
			return Task.Run(() =>
			{
                byte[] cmd = new byte[] { 0x40, 0x50, 0x1F, 0x40, 0x00, 0x00, 0x00, 0x00 };

				if (CAN_Channel.TransmitData(config.Id_Write, cmd))
				{
					byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

					if (res != null)
					{
						if (res.Length > 7 && res[0] == 0x43 && res[1] == 0x50 && res[2] == 0x1F && res[3] == 0x40)
						{
							return Encoding.ASCII.GetString(new byte[] { res[4], res[5], res[6], res[7] });
						}
						else
						{
							throw new Exception(
								string.Format(Localization.Manager.GetText("ReadLevel0SoftwareVersion_fails_Res_0"),
								HexConverter.BytesToShortText(res)));
						}
					}
				}
				throw new Exception(Localization.Manager.GetText("ReadLevel0SoftwareVersion_fails_Null_answer"));
			});
		}

		/// <summary>
		/// Reads four 4-byte pieces under sub-commands 0x41 to 0x44 and joins them into one
		/// 16-character string. One bad reply aborts the whole read.
		/// </summary>
		public static Task<string> ReadLevel0Signature(CancellationToken cancellationToken, Cfi_Config config)
		{
			return Task.Run(() =>
			{
				var req = new byte[][]
				{
					new byte[] { 0x40, 0x50, 0x1F, 0x41, 0x00, 0x00, 0x00, 0x00},
					new byte[] { 0x40, 0x50, 0x1F, 0x42, 0x00, 0x00, 0x00, 0x00},
					new byte[] { 0x40, 0x50, 0x1F, 0x43, 0x00, 0x00, 0x00, 0x00},
					new byte[] { 0x40, 0x50, 0x1F, 0x44, 0x00, 0x00, 0x00, 0x00}
                };

                var str = "";

				foreach (var item in req)
				{
					if (CAN_Channel.TransmitData(config.Id_Write, item))
					{
						byte[] res = CAN_Channel.Wait_For_Data(config.Id_Read, cancellationToken);

						if (res != null)
						{
							// Each reply must echo the sub-command of its own request, so a reply
							// to an earlier request cannot be taken as the current piece.
							if (res.Length > 7 && res[0] == 0x43 && res[1] == 0x50 && res[2] == 0x1F && res[3] == item[3])
							{
								str += Encoding.ASCII.GetString(new byte[] { res[4], res[5], res[6], res[7] });
								continue;
							}
							else
							{
								throw new Exception(
									string.Format(Localization.Manager.GetText("ReadLevel0SoftwareVersion_fails_Res_0"),
									HexConverter.BytesToShortText(res)));
							}
						}
					}
					// A failed transmit or a null reply reaches this line and throws. Both error
					// texts here use the SoftwareVersion message keys.
					throw new Exception(Localization.Manager.GetText("ReadLevel0SoftwareVersion_fails_Null_answer"));
				}
				return str;
			});
		}		
	}
}
