using System;
using System.Linq;

namespace CAN_Bus.Protocol.UDS
{
	/// <summary>
	/// One UDS message: [SID, identifier (2 bytes), data...]. The identifier is read
	/// little-endian (BitConverter), the order in which the simulated speedometer echoes it, so
	/// GetBytes gives the two bytes back in the order they came.
	/// </summary>
	public class Frame
	{
		public Byte SID { get; set; }
		public UInt16 Id { get; private set; }
		public Byte[] Data { get; set; }

		public Frame(Byte[] bytes)
		{
			SID = bytes[0];
			Id = BitConverter.ToUInt16(bytes, 1);
			Data = bytes.Skip(3).ToArray();
		}

		public Byte[] GetBytes()
		{
			return new Byte[] { SID }.Concat(BitConverter.GetBytes(Id)).Concat(Data).ToArray();
		}
	}
}
