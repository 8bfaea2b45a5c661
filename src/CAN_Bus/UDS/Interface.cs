using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CAN_Bus.UDS
{
	/// <summary>
	/// UDS requests over an ISO-TP transport. A request is [SID, identifier byte 0, identifier
	/// byte 1, data...]. The answer is handed back as the ISO-TP frame it came in, for the caller
	/// to check: a positive answer starts with SID + 0x40, a negative one is 0x7F, SID, response
	/// code (Devices.Definitions.UDS.ResponseCode). A long answer comes as a first frame; the
	/// caller then sends flow control (SendControl) and reads the consecutive frames (Read).
	/// </summary>
	public class Interface
	{
		private readonly ISOTP.Interface.Single _transport;

		public Interface(ISOTP.Interface.Single transport)
		{
			_transport = transport;
		}

		public Task<ISOTP.Frame.Base> SendSingle(UInt32 send_id, UInt32 read_id, Byte sid, Byte id_byte0, Byte id_byte1, CancellationToken cancellationToken)
		{
			return SendSingle(send_id, read_id, new Byte[] { sid, id_byte0, id_byte1 }, new Byte[0], cancellationToken);
		}

		public Task<ISOTP.Frame.Base> SendSingle(UInt32 send_id, UInt32 read_id, Byte sid, Byte id_byte0, Byte id_byte1, Byte[] data, CancellationToken cancellationToken)
		{
			return SendSingle(send_id, read_id, new Byte[] { sid, id_byte0, id_byte1 }, data, cancellationToken);
		}

		/// <summary>
		/// Sends header and data in one single frame and waits for the first frame of the answer
		/// until the token is cancelled (null then).
		/// </summary>
		public Task<ISOTP.Frame.Base> SendSingle(UInt32 send_id, UInt32 read_id, Byte[] header, Byte[] data, CancellationToken cancellationToken)
		{
			return Task.Run(() => _transport.SendSingle(send_id, read_id, header.Concat(data).ToArray(), cancellationToken));
		}

		/// <summary>
		/// Sends a request too long for one frame: first frame, flow control from the peer, then
		/// the consecutive frames. With wait_for_response the answer's first frame is returned
		/// (null if none comes within 1 s); without it (an answer sent by a responder) null.
		/// </summary>
		public Task<ISOTP.Frame.Base> Send(UInt32 send_id, UInt32 read_id, Byte sid, Byte id_byte0, Byte id_byte1, Byte[] data, CancellationToken cancellationToken, bool wait_for_response = true)
		{
			return Task.Run(() => _transport.Send(send_id, read_id, new Byte[] { sid, id_byte0, id_byte1 }.Concat(data).ToArray(), cancellationToken, wait_for_response));
		}

		public bool SendControl(UInt32 send_id, ISOTP.Definitions.FlowState flow_state, Byte block_size, Byte st_min = 0)
		{
			return _transport.SendControl(send_id, flow_state, block_size, st_min);
		}

		/// <summary>
		/// Reads the consecutive frames after a first frame, up to length bytes (the message
		/// length less the first frame's bytes). Null on a missing frame or a cancelled token.
		/// </summary>
		public Task<Byte[]> Read(UInt32 read_id, int length, CancellationToken cancellationToken)
		{
			return Task.Run(() => _transport.ReadLarge(read_id, length, cancellationToken));
		}

		/// <summary>
		/// Sends an answer that fits one single frame, without waiting for anything.
		/// </summary>
		public bool SendSingleResponse(UInt32 send_id, Byte[] data)
		{
			return _transport.SendCommand(send_id, 0, data, CancellationToken.None);
		}
	}
}
