using System;

namespace CAN_Bus.ISOTP.Frame
{
	/// <summary>
	/// PCI 0x2N, N = sequence number (4 bits, so 16 is sent as 0), then up to 7 payload bytes.
	/// </summary>
	public class ConsecutiveFrame : Base
	{
		public Byte Sequenznumber { get; set; }

		public ConsecutiveFrame(Byte[] data, Byte sequenznumber)
		{
			Data = data;
			Sequenznumber = sequenznumber;
		}

		public override Byte[] GetBytes()
		{
			return Compose(new Byte[] { (Byte)(0x20 | (Sequenznumber & 0x0F)) }, Data);
		}
	}
}
