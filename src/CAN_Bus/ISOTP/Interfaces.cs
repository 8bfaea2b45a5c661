namespace CAN_Bus.ISOTP
{
	/// <summary>
	/// The ISO-TP transports of one channel: Single on 11-bit ids, Extended on 29-bit ids (the
	/// UDS requests and answers, Devices.Definitions.UDS.CAN_Id).
	/// </summary>
	public class Interfaces
	{
		public Interface.Single Single { get; private set; }
		public Interface.Single Extended { get; private set; }

		public Interfaces(Channel.Base channel)
		{
			Single = new Interface.Single(channel);
			Extended = new Interface.Single(channel, true);
		}
	}
}
