using System;
using System.Collections.Generic;

namespace CAN_Bus
{
	/// <summary>
	/// The supported adapter types and the one in use. Detect lists the devices of every
	/// supported interface, in the order of Supported; Open takes an index into that list.
	/// </summary>
	public static class Interface
	{
		public static List<Interfaces.Base> Supported { get; } = new List<Interfaces.Base>();

		/// <summary>
		/// The interface last opened; kept after Close.
		/// </summary>
		public static Interfaces.Base Current { get; private set; }

		public static bool Opended { get; private set; }

		/// <summary>
		/// For each entry of the last Detect: its index in its own interface's device list.
		/// </summary>
		public static List<Byte> Intf_Relativ_Index { get; } = new List<Byte>();

		/// <summary>
		/// For each entry of the last Detect: the interface that listed it.
		/// </summary>
		private static readonly List<Interfaces.Base> _owner = new List<Interfaces.Base>();

		public static List<String> Detect()
		{
			List<String> devices = new List<String>();
			Intf_Relativ_Index.Clear();
			_owner.Clear();

			foreach (Interfaces.Base intf in Supported)
			{
				List<String> infos = intf.ConnectedDevicesInfo();
				for (int i = 0; i < infos.Count; i++)
				{
					devices.Add(infos[i]);
					Intf_Relativ_Index.Add((Byte)i);
					_owner.Add(intf);
				}
			}
			return devices;
		}

		/// <summary>
		/// Opens the device of the given Detect entry through the interface that listed it.
		/// </summary>
		public static bool Open(Byte index)
		{
			Current = _owner[index];
			Opended = Current.Open(Intf_Relativ_Index[index]);
			return Opended;
		}

		public static void Close()
		{
			Current.Close();
			Opended = false;
		}
	}
}
