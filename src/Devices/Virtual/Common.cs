namespace Devices.Virtual
{
    public class Common
    {
        public static Speedometer Speedometer { get; set; }

        /// <summary>
        /// Creates the simulated speedometer on the virtual channel; the interface must be a
        /// virtual interface or the cast throws.
        /// </summary>
        public static void Init_And_Start_Devices(CAN_Bus.Interfaces.Base intf)
        {
            Speedometer = new Speedometer()
            {
                Id_Go = Devices.Definitions.CAN_Id.SPEED_GO,
                Id_Version = Devices.Definitions.CAN_Id.SPEED_VERSION,
                Id_Erase = Devices.Definitions.CAN_Id.SPEED_ERASE,
                Id_Write = Devices.Definitions.CAN_Id.SPEED_WRITE,
                Id_Enter1 = Devices.Definitions.CAN_Id.SPEED_ENTER1,
                Id_Enter2 = Devices.Definitions.CAN_Id.SPEED_ENTER2,

                Id_UDS_Read = Devices.Definitions.UDS.CAN_Id.Read_Speedometer,
                Id_UDS_Write = Devices.Definitions.UDS.CAN_Id.Write_Speedometer
            };

            Speedometer.Init_Communication(new CAN_Bus.Channel.Virtual((CAN_Bus.Interfaces.Virtual)intf));
            Speedometer.Start();
        }

        /// <summary>
        /// Stop only clears the loop flag and does not wait here, so the channel may be disposed
        /// while the loop is still running.
        /// </summary>
        public static void Stop_Devices()
        {
            if (Speedometer != null)
            {
                Speedometer.Stop();
                if (Speedometer.CAN_Channel != null)
                {
                    Speedometer.CAN_Channel.Dispose();
                    Speedometer.CAN_Channel = null;
                }
            }
        }
    }
}
