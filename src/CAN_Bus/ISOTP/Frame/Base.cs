using System;

namespace CAN_Bus.ISOTP.Frame
{
	/// <summary>
	/// One ISO-TP frame. Data is the payload after the PCI byte(s); GetBytes gives the whole CAN
	/// data of the frame, PCI first, padded to 8 bytes.
	/// </summary>
	public abstract class Base
	{
		public Byte[] Data { get; set; }

		public abstract Byte[] GetBytes();

		/// <summary>
		/// PCI bytes and payload in one CAN data field. Unused bytes up to 8 are padded with 0xAA,
		/// as Interface.Single pads its consecutive frames.
		/// </summary>
		protected static Byte[] Compose(Byte[] pci, Byte[] payload)
		{
			Byte[] bytes = new Byte[Math.Max(8, pci.Length + payload.Length)];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = 0xAA;
			}
			Array.Copy(pci, bytes, pci.Length);
			Array.Copy(payload, 0, bytes, pci.Length, payload.Length);
			return bytes;
		}
	}
}
