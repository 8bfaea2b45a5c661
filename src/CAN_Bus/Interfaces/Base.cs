/*
 * Abstract contract for a CAN adapter: opening by index, closing, listing connected devices, tick
 * duration, and querying line state such as bus-off, errors, overruns and bus load.
 */
using System;
using System.Collections.Generic;

namespace CAN_Bus.Interfaces
{
	public abstract class Base
	{
		public abstract bool Open(Byte index);
		public abstract void Close();
		public abstract List<String> ConnectedDevicesInfo();
		public abstract Double Tick_Duration();
		public abstract String LineStatus();
		public abstract Boolean LineDataOverrun();
		public abstract Boolean LineErrorOverrun();
		public abstract Boolean LineBusOff();
		public abstract Boolean LineBusCErr();
		public abstract Byte LineBusLoad();
		public abstract Boolean LineError();
	}
}
