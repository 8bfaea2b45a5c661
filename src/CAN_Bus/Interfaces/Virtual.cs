/*
 * Emulates a CAN interface without hardware. Opening only sets a flag, and messages passed to
 * SendMessage while the interface is open are timestamped and handed synchronously to whatever
 * handler is attached to SendMessageEvent. All status queries report an idle, error-free line.
 */
using System;
using System.Collections.Generic;
using CAN_Bus.Common;
using Gui.Notify;
using Ixxat.Vci4;

namespace CAN_Bus.Interfaces
{
    public class Virtual : Base
    {
        public delegate void SendMessageDelegate(CanMessage canMsg);

        /// <summary>
        /// Invoked by SendMessage. When it is null, messages go nowhere but are still reported as
        /// sent.
        /// </summary>
        public SendMessageDelegate SendMessageEvent;

        private bool _opened;

        /// <summary>
        /// Always succeeds, whatever the index.
        /// </summary>
        public override bool Open(byte index)
        {
            _opened = true;
            return true;
        }

        public override void Close()
        {
            _opened = false;
        }

        public override List<string> ConnectedDevicesInfo()
        {
            return new List<string> { "Virtual Interface" };
        }

        /// <summary>
        /// Returns false when the interface is closed or canMsg is null. Otherwise it sets
        /// TimeStamp to DateTime.Now.Ticks, in 100-nanosecond units, and returns true after the
        /// handlers have run.
        /// </summary>
        public bool SendMessage(CanMessage canMsg)
        {
            if (_opened && canMsg != null)
            {
                try
                {
                    //Time Stamp Hinzufügen
                    canMsg.TimeStamp = DateTime.Now.Ticks;
                }
                catch (Exception e)
                {
                    State.AddErrMessage(e.Message);
                }

                SendMessageEvent?.Invoke(canMsg);

                return true;
            }

            return false;
        }
    
        /// <summary>
        /// Always zero, since no controller clock is involved.
        /// </summary>
        public override double Tick_Duration()
        {
            return 0.0;
        }

        public override string LineStatus()
        {
            // Reports only whether Open or Close was called last, for example "LineStatus:
            // opened".
            return $"LineStatus: {(_opened ? "opened" : "closed")}";
        }

        public override bool LineDataOverrun()
        {
            return false;
        }

        public override bool LineErrorOverrun()
        {
            return false;
        }

        public override bool LineBusOff()
        {
            return false;
        }

        public override bool LineBusCErr()
        {
            return false;
        }

        public override byte LineBusLoad()
        {
            return 0;
        }

        public override bool LineError()
        {
            return false;
        }
    }
}
