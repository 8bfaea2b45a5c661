using System;
using System.Linq;
using CAN_Bus.ISOTP.Definitions;
using CAN_Bus.ISOTP.Frame;

namespace CAN_Bus.ISOTP
{
	public static class Parser
	{
		/// <summary>
		/// Turns the CAN data of one frame into its ISO-TP frame by the PCI type nibble (high nibble
		/// of byte 0). Returns null for empty data or an unknown type.
		/// </summary>
		public static Frame.Base Parse(Byte[] raw)
		{
			if (raw == null || raw.Length == 0)
			{
				return null;
			}

			switch ((FrameType)((raw[0] >> 4) + 1))
			{
				case FrameType.SingleFrame:
					return new SingleFrame(raw.Skip(1).ToArray()) { DataLength = (Byte)(raw[0] & 0x0F) };
				case FrameType.FirstFrame:
					return new FirstFrame(raw.Skip(2).ToArray(), (UInt16)(((raw[0] & 0x0F) << 8) | raw[1]));
				case FrameType.ConsecutiveFrame:
					return new ConsecutiveFrame(raw.Skip(1).ToArray(), (Byte)(raw[0] & 0x0F));
				case FrameType.FlowControl:
					return new ControlFrame((FlowState)(raw[0] & 0x0F), raw[1], raw[2]);
				default:
					return null;
			}
		}
	}
}
