/*
 * Carries ISO-TP transfers over one CAN channel: single frames, segmented sends (first frame, flow
 * control, consecutive frames) and several ways of collecting consecutive frames. Every outgoing
 * frame passes through Transmit, which picks the extended or standard transmit call from the flag
 * given at construction. Every incoming frame comes from the channel's Wait_For_Data and is
 * decoded by Parser. Send drives the sender side: SendFirst waits for the receiver's flow control,
 * then SendBlock emits blocks of consecutive frames paced by ST_Min. The large reads begin
 * expecting sequence number 1, the first consecutive frame after a first frame, and
 * BufferedReadLarge writes into Devices.Accu.ReadSiteBuffer rather than a local array.
 */
using CAN_Bus.ISOTP.Frame;
using System;
using System.Linq;
using System.Threading;

namespace CAN_Bus.ISOTP.Interface
{
	public class Single
	{
		/// <summary>
		/// Every frame is sent and received through this channel; read_id selects which incoming
		/// frames a wait returns.
		/// </summary>
		private readonly Channel.Base _channel;
		private readonly bool _extended;

		/// <summary>
		/// With extended set, every frame goes out with a 29-bit id (TransmitDataExtended).
		/// </summary>
		public Single(Channel.Base channel, bool extended = false)
		{
			_channel = channel;
			_extended = extended;
		}

		/// <summary>
		/// Sends data as one single frame and reports only whether the transmit succeeded; no reply
		/// is read.
		/// </summary>
		public bool SendCommand(UInt32 send_id, UInt32 read_id, Byte[] data, CancellationToken cancellationToken)
		{
			return Transmit(send_id, new SingleFrame(data).GetBytes());
		}

		/// <summary>
		/// Blocks until a frame with read_id arrives or the token ends the wait, and parses the
		/// reply whatever its frame type. Null means the transmit failed or nothing was received.
		/// </summary>
		public ISOTP.Frame.Base SendSingle(UInt32 send_id, UInt32 read_id, Byte[] data, CancellationToken cancellationToken)
		{
			if (Transmit(send_id, new SingleFrame(data).GetBytes()))
			{
				Byte[] rx = _channel.Wait_For_Data(read_id, cancellationToken);
				if (rx != null)
				{
					return Parser.Parse(rx);
				}
			}
			return null;
		}

		/// <summary>
		/// Same as the token overload, but waits at most 1000 ms for the reply.
		/// </summary>
		public ISOTP.Frame.Base SendSingle(UInt32 send_id, UInt32 read_id, Byte[] data)
		{
			if (Transmit(send_id, new SingleFrame(data).GetBytes()))
			{
				Byte[] rx = _channel.Wait_For_Data(read_id, 1000);
				if (rx != null)
				{
					return Parser.Parse(rx);
				}
			}
			return null;
		}

		/// <summary>
		/// Sends a flow control frame, the receiver's answer to a first frame.
		/// </summary>
		public bool SendControl(UInt32 send_id, Definitions.FlowState flow_state, Byte block_size, Byte st_min)
		{
			return Transmit(send_id, new ControlFrame(flow_state, block_size, st_min).GetBytes());
		}

		/// <summary>
		/// Returns the parsed reply only when wait_for_response is set and a frame arrives within 1
		/// s after the last block; every other path returns null.
		/// </summary>
		public ISOTP.Frame.Base Send(UInt32 send_id, UInt32 read_id, Byte[] data, CancellationToken cancellationToken, bool wait_for_response = true)
		{
			ISOTP.Frame.Base flow_control_active = SendFirst(send_id, read_id, (UInt16)data.Length, Enumerable.ToArray(Enumerable.Take(data, 6)), 1000);
			// Anything other than a clear-to-send flow control within 1 s (a wait or overflow
			// too) ends the transfer with null before any consecutive frame is sent.
			if (flow_control_active is ControlFrame && ((ControlFrame)flow_control_active).FlowState == Definitions.FlowState.ClearToSend)
			{
				ControlFrame flow_control = (ControlFrame)flow_control_active;
				// The first 6 bytes already went out in the first frame.
				int cnt = 6;
				while (cnt < data.Length)
				{
					Byte[] dat = Enumerable.ToArray(Enumerable.Skip(data, cnt));
					// The first block starts at sequence number 1 and later blocks at 0, so the
					// block sizes below keep each block's numbers within 0..15.
					Byte sequenz = 1;
					if (cnt > 6)
					{
						sequenz = 0;
					}

					int blocksize;
					// A BlockSize of 0 or above 15 gives 16 frames per block, less the first
					// block's unused slot: the first block is (16-1)*7 = 105 bytes, later ones
					// 16*7 = 112. With BlockSize 4, the first block is 4*7 = 28 bytes and later
					// ones 5*7 = 35.
					if (flow_control.BlockSize == 0 || flow_control.BlockSize > 0x0F)
					{
						blocksize = (0x10 - sequenz) * 0x07;
					}
					else
					{
						blocksize = (flow_control.BlockSize + 1 - sequenz) * 0x07;
					}

					Byte[] block;
					// The rest fits in this block, so it is the last one; for 20 bytes of data and
					// BlockSize 0, 14 bytes remain and go out as two frames, the second padded.
					if (dat.Length <= blocksize)
					{
						block = dat;
						if (SendBlock(send_id, block, flow_control.ST_Min, sequenz) && wait_for_response)
						{
							Gui.Notify.State.AddMessage(Localization.Manager.GetText("Waiting_for_response"));
							Byte[] rx = _channel.Wait_For_Data(read_id, 1000);
							if (rx != null)
							{
								return Parser.Parse(rx);
							}
						}
					}
					else
					{
						// Between blocks, and only when the receiver set a block size, wait up to
						// 100 ms for a new flow control; if none comes, the previous one stays in
						// force.
						block = Enumerable.ToArray(Enumerable.Take(dat, blocksize));
						if (SendBlock(send_id, block, flow_control.ST_Min, sequenz) && flow_control.BlockSize > 0)
						{
							Byte[] rx = _channel.Wait_For_Data(read_id, 100);
							if (rx != null)
							{
								ISOTP.Frame.Base frame = Parser.Parse(rx);
								if (frame is ControlFrame)
								{
									flow_control = (ControlFrame)frame;
								}
							}
						}
					}
					// After the last block cnt can pass data.Length, which ends the loop.
					cnt += blocksize;
				}
			}
			return null;
		}

		/// <summary>
		/// A frame of any other type is consumed and yields null.
		/// </summary>
		public ISOTP.Frame.Base ReadSingle(UInt32 read_id, CancellationToken cancellationToken)
		{
			Byte[] rx = _channel.Wait_For_Data(read_id, cancellationToken);
			if (rx != null)
			{
				ISOTP.Frame.Base frame = Parser.Parse(rx);
				if (frame is SingleFrame)
				{
					return frame;
				}
			}
			return null;
		}

		/// <summary>
		/// A frame of any other type is consumed and yields null.
		/// </summary>
		public ISOTP.Frame.Base ReadFirst(UInt32 read_id, CancellationToken cancellationToken)
		{
			Byte[] rx = _channel.Wait_For_Data(read_id, cancellationToken);
			if (rx != null)
			{
				ISOTP.Frame.Base frame = Parser.Parse(rx);
				if (frame is FirstFrame)
				{
					return frame;
				}
			}
			return null;
		}

		/// <summary>
		/// Collects block_size/7 consecutive frames, each waited for up to 100 ms, and places each
		/// frame's bytes by its sequence number, so order within the block does not matter.
		/// Example: block_size 21 reads frames 1..3 into columns 0..2 and flattens them column by
		/// column into 21 bytes. If block_size is not a multiple of 7, the bytes past the last full
		/// frame stay zero (block_size 20 fills 14).
		/// </summary>
		public Byte[] ReadSmall(UInt32 read_id, Byte block_size, CancellationToken cancellationToken)
		{
			Byte[,] read_array = new Byte[7, block_size / 7];

			int cnt = 0;
			while (cnt < (block_size/7))
			{
				Byte[] rx = _channel.Wait_For_Data(read_id, 100);
				if (rx != null)
				{
					ISOTP.Frame.Base frame = Parser.Parse(rx);
					if (frame is ConsecutiveFrame)
					{
						ConsecutiveFrame cf = (ConsecutiveFrame)frame;
						for (int z = 0; z < cf.Data.Length; z++)
						{
							read_array[z, cf.Sequenznumber - 1] = cf.Data[z];
						}

						// Only consecutive frames count toward the total; other frames are
						// skipped.
						cnt++;
					}
				}
				else
				{
					return null;
				}

				// Cancellation is checked only after each received frame, and turns into a null
				// result.
				try
				{
					cancellationToken.ThrowIfCancellationRequested();
				}
				catch
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Waiting_for_data_task_cancelled"));
					AccessHistory.Log.Error("Waiting for data task cancelled!");
					return null;
				}
			}

			int data_cnt = 0;
			Byte[] data = new Byte[block_size];
			for (int y = 0; y < (block_size/7); y++)
			{
				for (int x = 0; x < 7 ; x++)
				{
					data[data_cnt] =  read_array[x,y];
					data_cnt++;
				}
			}
			return data;
		}

		/// <summary>
		/// Appends consecutive frames in strict sequence order until block_size bytes are
		/// collected; each wait is bounded only by the token.
		/// </summary>
		public Byte[] ReadLarge(UInt32 read_id, int block_size, CancellationToken cancellationToken)
		{
			Byte[] buffer = new Byte[0];

			byte sequence = 1;
			while (buffer.Count() < block_size)
			{
				Byte[] rx = _channel.Wait_For_Data(read_id, cancellationToken);
				if (rx != null)
				{
					ISOTP.Frame.Base frame = Parser.Parse(rx);
					if (frame is ConsecutiveFrame)
					{
						ConsecutiveFrame cf = (ConsecutiveFrame)frame;
						if (cf.Sequenznumber == sequence)
						{
							buffer = Enumerable.ToArray(Enumerable.Concat(buffer, cf.Data));

							// Trims the excess of the last frame so exactly block_size bytes are
							// returned.
							if (buffer.Count() > block_size)
							{
								buffer = Enumerable.ToArray(Enumerable.Take(buffer, block_size));
							}

							sequence++;
							// Sequence numbers are 4 bits: after 15 comes 0, not 1.
							if (sequence > 0x0F)
							{
								sequence = 0x00;
							}
						}
						else
						{
							// Any out-of-order frame aborts the whole read.
							Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("Missing_a_frame_with_sequenzenumber_0"), sequence.ToString()));
							AccessHistory.Log.Error(String.Format("Missing a frame with sequenzenumber {0}", sequence.ToString()));
							return null;
						}
					}
				}
				else
				{
					return null;
				}

				try
				{
					cancellationToken.ThrowIfCancellationRequested();
				}
				catch
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Waiting_for_data_task_cancelled"));
					AccessHistory.Log.Error("Waiting for data task cancelled!");
					return null;
				}
			}
			return buffer;
		}

		/// <summary>
		/// Unlike ReadLarge, a gap does not abort: entries go into ReadSiteBuffer marked valid or
		/// invalid, and the buffer's Valide state after the loop decides the result. The loop runs
		/// until the buffer's SessionCount reaches block_size, with each wait limited to 1 s.
		/// </summary>
		public Byte[] BufferedReadLarge(UInt32 read_id, int block_size, CancellationToken cancellationToken)
		{
			Byte sequence = 1;
			// Resets Id on the buffer, which is reached through Devices.Accu rather than held by
			// this instance.
			Devices.Accu.ReadSiteBuffer.Id = 0;

			while (Devices.Accu.ReadSiteBuffer.SessionCount < block_size)
			{
				Byte[] rx = _channel.Wait_For_Data(read_id, 1000); // Timeout 1 s.
				if (rx != null)
				{
					ISOTP.Frame.Base frame = Parser.Parse(rx);
					if (frame is ConsecutiveFrame)
					{
						ConsecutiveFrame cf = (ConsecutiveFrame)frame;
						if (cf.Sequenznumber == sequence)
						{
							if (Devices.Accu.ReadSiteBuffer.SessionCount < block_size)
							{
								Devices.Accu.ReadSiteBuffer.Add(Enumerable.ToArray(cf.Data), true); // Add valide data.
							}
						}
						else
						{
							Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("Missing_a_frame_with_sequenzenumber_0"), sequence.ToString()));

							// Add invalid data to keep the index...
							Byte missing_ptr = sequence;
							// Adds one empty invalid entry per skipped sequence number, wrapping
							// after 15: expecting 3 and receiving 5 adds entries for 3 and 4, then
							// 5's data.
							while (missing_ptr != cf.Sequenznumber)
							{
								if (Devices.Accu.ReadSiteBuffer.SessionCount < block_size)
								{
									Devices.Accu.ReadSiteBuffer.Add(new Byte[0], false);
								}

								missing_ptr++;
								if (missing_ptr > 0x0F)
								{
									missing_ptr = 0x00;
								}
							}

							// Now add the recived valide data.
							if (Devices.Accu.ReadSiteBuffer.SessionCount < block_size)
							{
								Devices.Accu.ReadSiteBuffer.Add(Enumerable.ToArray(cf.Data), true);
							}
						}

						// Compute next missing sequence if t happens...
						sequence = (Byte)(cf.Sequenznumber + 1);
						if (sequence > 0x0F)
						{
							sequence = 0x00;
						}
					}
				}
				else
				{
					return null; // No response at all...
				}

				try
				{
					cancellationToken.ThrowIfCancellationRequested(); // Abort if the task was cancelled...
				}
				catch
				{
					Gui.Notify.State.AddMessage(Localization.Manager.GetText("Waiting_for_data_task_cancelled"));
					return null;
				}
			}

			// Let's see if we have a valide, complete buffer...
			if (Devices.Accu.ReadSiteBuffer.Valide == false)
			{
				Gui.Notify.State.AddErrMessage(Localization.Manager.GetText("Read_page_data_not_valide"));
				return null;
			}
			else
			{
				Gui.Notify.State.AddMessage(Localization.Manager.GetText("Read_page_data_valide"));
				// At most block_size bytes are returned.
				if (Devices.Accu.ReadSiteBuffer.Data.Count() > block_size)
				{
					return Enumerable.ToArray(Enumerable.Take(Devices.Accu.ReadSiteBuffer.Data, block_size));
				}
				else
				{
					return Devices.Accu.ReadSiteBuffer.Data;
				}
			}
		}

		/// <summary>
		/// Polls in 100 ms waits until a flow control frame arrives or time_out ms have passed
		/// since sending; other frames are discarded. Null if the transmit fails or time runs out.
		/// </summary>
		private ISOTP.Frame.Base SendFirst(UInt32 send_id, UInt32 read_id, UInt16 message_length, Byte[] data, Int64 time_out)
		{
			if (Transmit(send_id, new FirstFrame(data, message_length).GetBytes()))
			{
				DateTime sendt_time = DateTime.Now;
				TimeSpan span;
    			do
    			{
					Byte[] rx = _channel.Wait_For_Data(read_id, 100);
					if (rx != null)
					{
						ISOTP.Frame.Base frame = Parser.Parse(rx);
						if (frame is ControlFrame)
						{
							return frame;
						}
					}

					// Calculate the time span...
					DateTime now_time = DateTime.Now;
					span = TimeSpan.FromTicks(now_time.Ticks - sendt_time.Ticks);
        		}
        		while (span.TotalMilliseconds < time_out);
			}
			return null;
		}

		/// <summary>
		/// Picks TransmitDataExtended or TransmitData according to the flag set at construction.
		/// </summary>
		private bool Transmit(UInt32 id, Byte[] data)
		{
			return _extended ? _channel.TransmitDataExtended(id, data) : _channel.TransmitData(id, data);
		}

		/// <summary>
		/// Splits data into 7-byte consecutive frames, padding the last with 0xAA, and numbers them
		/// upward from start_sequence_number.
		/// </summary>
		private bool SendBlock(UInt32 send_id, Byte[] data, Byte st_min, Byte start_sequence_number)
		{
			int cnt = 0;
			Byte sequenz = start_sequence_number;

			while (cnt < data.Length)
			{
				Byte[] dat = Enumerable.ToArray(Enumerable.Skip(data, cnt));
				Byte[] block = new Byte[] { 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA };
				if (dat.Length < 7)
				{
					Array.Copy(dat, block, dat.Length);
				}
				else
				{
					block = Enumerable.ToArray(Enumerable.Take(dat, 7));
				}

				// Waits ST_Min milliseconds before each frame, or 1 ms when ST_Min is 0.
				if (st_min == 0)
				{
					Thread.Sleep(TimeSpan.FromMilliseconds(1));
				}
				else
				{
					Thread.Sleep(TimeSpan.FromMilliseconds(st_min));
				}

				// Stops at the first failed transmit, so the rest of the block is not sent.
				if (Transmit(send_id, new ConsecutiveFrame(block, sequenz).GetBytes()) == false)
				{
					Gui.Notify.State.AddErrMessage(String.Format(Localization.Manager.GetText("Error_sending_frame_with_number_0"), sequenz));
					AccessHistory.Log.Error(String.Format("Error sending frame with number {0}", sequenz));
					return false;
				}

				cnt += 7;
				sequenz++;
			}

			return true;
		}
	}
}
