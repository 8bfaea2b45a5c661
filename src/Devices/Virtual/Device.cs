using CAN_Bus.Common;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Devices.Virtual
{
    public abstract class Device
    {
        public ModeType Mode { get; set; }

        #region CAN Identifier

        public Devices.Definitions.CAN_Id Id_Go { get; set; }
        public Devices.Definitions.CAN_Id Id_Version { get; set; }
        public Devices.Definitions.CAN_Id Id_Erase { get; set; }
        public Devices.Definitions.CAN_Id Id_Write { get; set; }
        public Devices.Definitions.CAN_Id Id_Enter1 { get; set; }
        public Devices.Definitions.CAN_Id Id_Enter2 { get; set; }

        public Devices.Definitions.UDS.CAN_Id Id_UDS_Read { get; set; }
        public Devices.Definitions.UDS.CAN_Id Id_UDS_Write { get; set; }

        #endregion

        protected CAN_Bus.UDS.Interface UDS_Interface { get; set; }
        protected CAN_Bus.ISOTP.Interfaces ISOTP_Interfaces { get; set; }

        public CAN_Bus.Channel.Base CAN_Channel { get; set; }

        #region Buffers

        public Devices.Virtual.Memory.ProgramBuffer Software_Buffer { get; private set; } = new Devices.Virtual.Memory.ProgramBuffer();
        public Devices.Virtual.Memory.ParameterBuffer Parameter_Buffer { get; private set; } = new Devices.Virtual.Memory.ParameterBuffer();

        #endregion

        #region Private members

        /// <summary>
        /// Read and written from different threads without synchronisation; Stop relies on the loop
        /// seeing the cleared flag.
        /// </summary>
        public bool _active;
        private bool _finished;

        #endregion

        /// <summary>
        /// Must be called before Start; the UDS interface uses the extended ISO-TP addressing on
        /// the same channel.
        /// </summary>
        public void Init_Communication(CAN_Bus.Channel.Base channel)
        {
            this.CAN_Channel = channel;

            this.ISOTP_Interfaces = new CAN_Bus.ISOTP.Interfaces(channel as CAN_Bus.Channel.Base);
            this.UDS_Interface = new CAN_Bus.UDS.Interface(this.ISOTP_Interfaces.Extended);
        }

        /// <summary>
        /// Runs the receive loop on a pool thread until Stop clears the flag. Wait_For_Messages is
        /// called with zero, so the loop polls without sleeping while active.
        /// </summary>
        public async void Start()
        {
            _active = true;
            _finished = false;
            await Task.Run(async () =>
            {
                while (_active)
                {
                    // Read once: Stop_Devices may set the channel to null while the loop runs.
                    var channel = this.CAN_Channel;
                    if (channel != null)
                    {
                        var messages = channel.Wait_For_Messages(0);
                        if ((messages != null) && (messages.Count() > 0))
                        {
                            foreach (var msg in messages)
                            {
                                // Extended frames carry the UDS traffic and are awaited in order;
                                // standard frames carry the bootloader commands.
                                if (msg.ExtendedFrameFormat)
                                    await ProcessExtendedMessage(msg);
                                else
                                    ProcessMessage(msg);
                            }
                        }
                    }
                }

                _finished = true;
            });
        }

        /// <summary>
        /// Returns to the caller immediately; the awaited polling only finishes in the background
        /// once the loop reports it has ended.
        /// </summary>
        public async void Stop()
        {
            _active = false;

            await Task.Run(async () =>
            {
                while (!_finished)
                {
                    await Task.Delay(100);
                }
                return true;
            });
        }

        protected virtual void ProcessMessage(CanMessage msg)
        {

        }

        protected virtual async Task<bool> ProcessExtendedMessage(CanMessage msg)
        {
            return await Task.Run<bool>(() =>
             {
                 return true;
             });
        }
    }

}
