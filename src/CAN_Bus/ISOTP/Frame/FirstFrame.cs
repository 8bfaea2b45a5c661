using System;

namespace CAN_Bus.ISOTP.Frame
{
	/// <summary>
	/// PCI 0x1L LL: the 12-bit length of the whole message, then its first 6 payload bytes.
	/// </summary>
	public class FirstFrame : Base
	{
		public UInt16 MessageLength { get; set; }

		public FirstFrame(Byte[] data, UInt16 message_length)
		{
			Data = data;
			MessageLength = message_length;
		}

		public override Byte[] GetBytes()
		{
			return Compose(new Byte[] { (Byte)(0x10 | ((MessageLength >> 8) & 0x0F)), (Byte)MessageLength }, Data);
		}
	}
}
