using System;

namespace CAN_Bus.ISOTP.Frame
{
	/// <summary>
	/// Flow control, PCI 0x3F with F = flow state, then block size and separation time (ms).
	/// Block size 0 lets the sender send all consecutive frames without further flow control.
	/// </summary>
	public class ControlFrame : Base
	{
		public Definitions.FlowState FlowState { get; set; }
		public Byte BlockSize { get; set; }
		public Byte ST_Min { get; set; }

		public ControlFrame(Definitions.FlowState flow_state, Byte block_size, Byte st_min)
		{
			FlowState = flow_state;
			BlockSize = block_size;
			ST_Min = st_min;
			Data = new Byte[] { block_size, st_min };
		}

		public override Byte[] GetBytes()
		{
			return Compose(new Byte[] { (Byte)(0x30 | ((Byte)FlowState & 0x0F)) }, Data);
		}
	}
}
