using System;

namespace CAN_Bus.ISOTP.Frame
{
	/// <summary>
	/// PCI 0x0L, L = payload length. A received frame keeps all bytes after the PCI byte, padding
	/// included, so Data can be longer than DataLength; the callers check Data.Length themselves.
	/// </summary>
	public class SingleFrame : Base
	{
		public Byte DataLength { get; set; }

		public SingleFrame(Byte[] data)
		{
			Data = data;
			DataLength = (Byte)data.Length;
		}

		public override Byte[] GetBytes()
		{
			return Compose(new Byte[] { (Byte)(DataLength & 0x0F) }, Data);
		}
	}
}
