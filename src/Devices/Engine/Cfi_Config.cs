using System;
using System.IO;

namespace Devices.Engine
{
	/// <summary>
	/// Flash configuration of one engine node, read from its config file of the update channel
	/// ("ae3mt_*", "ae3s_*"). The file is plain text, one "key=value" per line; a value is decimal
	/// or hexadecimal with a "0x" prefix. Empty lines and lines starting with '#' are skipped,
	/// other keys are ignored and a missing key leaves 0. Keys:
	///   Device_Node  node number sent in the wake-up command (byte)
	///   Page_Size    bytes per flash page
	///   AdrPage      RAM address of the page buffer
	///   AdrPointer   RAM address that takes the flash address of the page
	///   Id_Write     CAN id of the requests
	///   Id_Read      CAN id of the answers
	/// Example:
	///   Device_Node=1
	///   Page_Size=256
	///   AdrPage=0x2000
	///   AdrPointer=0x1FF0
	///   Id_Write=0x608
	///   Id_Read=0x588
	/// </summary>
	public class Cfi_Config
	{
		public byte Device_Node { get; set; }
		public uint Page_Size { get; set; }
		public uint AdrPage { get; set; }
		public uint AdrPointer { get; set; }
		public uint Id_Write { get; set; }
		public uint Id_Read { get; set; }

		public Cfi_Config(Stream stream)
		{
			using (StreamReader reader = new StreamReader(stream))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string[] pair = line.Split(new char[] { '=' }, 2);
					if (line.Trim().StartsWith("#") || pair.Length < 2)
					{
						continue;
					}

					string value = pair[1].Trim();
					uint number = value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
						? Convert.ToUInt32(value.Substring(2), 16)
						: Convert.ToUInt32(value);

					switch (pair[0].Trim())
					{
						case "Device_Node": Device_Node = (byte)number; break;
						case "Page_Size": Page_Size = number; break;
						case "AdrPage": AdrPage = number; break;
						case "AdrPointer": AdrPointer = number; break;
						case "Id_Write": Id_Write = number; break;
						case "Id_Read": Id_Read = number; break;
					}
				}
			}
		}
	}
}
