using AccessHistory;
using CAN_Bus.Channel;
using Gui.Notify;
using Devices.Definitions;
using Devices.Engine;
using Devices.Accu;
using Localization;

namespace Devices
{
    /// <summary>
    /// Holds the shared CAN channel and one instance of each device. InitDevices must run before
    /// InitCommunication, which dereferences every device property.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Set by InitCommunication and cleared by CloseCommunication, so it is null before the
        /// first init and after closing.
        /// </summary>
        public static Base CAN_Channel;

        public static ECU_A ECU_A { get; set; }
        public static ECU_B ECU_B { get; set; }

        public static Speedometer Speedometer { get; set; }

        public static Telemetrie_Module Tel_Mod { get; set; }

        public static ECU TopCase { get; set; }

        public static ECU CUOBD { get; set; }

        public static Devices.Accu.Bootloader Accu { get; set; }

        public static Devices.Accu.Bootloader Accu_Display { get; set; }

        public static KeyReader Key_Reader { get; set; }

        /// <summary>
        /// Builds new device objects each time it is called. Call InitCommunication afterwards,
        /// because the new objects are not bound to any channel.
        /// </summary>
        public static void InitDevices()
        {
            ECU_A = new ECU_A()
            {
                DeviceType = DeviceType.ECU_A,
                Id_Go = CAN_Id.ECU_A_GO,
                Id_Version = CAN_Id.ECU_A_VERSION,
                Id_Erase = CAN_Id.ECU_A_ERASE,
                Id_Write = CAN_Id.ECU_A_WRITE,
                Id_Enter1 = CAN_Id.ECU_A_ENTER1,
                Id_Enter2 = CAN_Id.ECU_A_ENTER2,

                Id_UDS_Read = Definitions.UDS.CAN_Id.Read_ECU_A,
                Id_UDS_Write = Definitions.UDS.CAN_Id.Write_ECU_A,
                B0_UDS_SoftwareVersion = Definitions.UDS.Byte0.Byte0_40Hex,
                B1_UDS_SoftwareVersion = Definitions.UDS.Byte1.Menue
            };

            ECU_B = new ECU_B()
            {
                DeviceType = DeviceType.ECU_B,
                Id_Go = CAN_Id.ECU_B_GO,
                Id_Version = CAN_Id.ECU_B_VERSION,
                Id_Erase = CAN_Id.ECU_B_ERASE,
                Id_Write = CAN_Id.ECU_B_WRITE,
                Id_Enter1 = CAN_Id.ECU_B_ENTER1,
                Id_Enter2 = CAN_Id.ECU_B_ENTER2,

                Id_UDS_Read = Definitions.UDS.CAN_Id.Read_ECU_B,
                Id_UDS_Write = Definitions.UDS.CAN_Id.Write_ECU_B,
                B0_UDS_SoftwareVersion = Definitions.UDS.Byte0.Byte0_40Hex,
                B1_UDS_SoftwareVersion = Definitions.UDS.Byte1.TopCase
            };

            Speedometer = new Speedometer()
            {
                DeviceType = DeviceType.Speedometer,
                Id_Go = CAN_Id.SPEED_GO,
                Id_Version = CAN_Id.SPEED_VERSION,
                Id_Erase = CAN_Id.SPEED_ERASE,
                Id_Write = CAN_Id.SPEED_WRITE,
                Id_Enter1 = CAN_Id.SPEED_ENTER1,
                Id_Enter2 = CAN_Id.SPEED_ENTER2,

                Id_UDS_Read = Definitions.UDS.CAN_Id.Read_Speedometer,
                Id_UDS_Write = Definitions.UDS.CAN_Id.Write_Speedometer,
                B0_UDS_SoftwareVersion = Definitions.UDS.Byte0.Speedometer_Software_Version,
                B1_UDS_SoftwareVersion = Definitions.UDS.Byte1.TopCase
            };

            Tel_Mod = new Telemetrie_Module()
            {
                DeviceType = DeviceType.TM,
                Id_Go = CAN_Id.TELEMETRIE_MODULE_GO,
                Id_Version = CAN_Id.TELEMETRIE_MODULE_VERSION,
                Id_Erase = CAN_Id.TELEMETRIE_MODULE_ERASE,
                Id_Write = CAN_Id.TELEMETRIE_MODULE_WRITE,
                Id_Enter1 = CAN_Id.TELEMETRIE_MODULE_ENTER1,
                Id_Enter2 = CAN_Id.TELEMETRIE_MODULE_ENTER2,

                Id_UDS_Read = Definitions.UDS.CAN_Id.Read_TM,
                Id_UDS_Write = Definitions.UDS.CAN_Id.Write_TM,
                B0_UDS_SoftwareVersion = Definitions.UDS.Byte0.Byte0_40Hex,
                B1_UDS_SoftwareVersion = Definitions.UDS.Byte1.Brightness
            };

            // TopCase gets no UDS read or write ids, so its UDS fields keep their default values.
            TopCase = new ECU()
            {
                DeviceType = DeviceType.TopCase,
                Id_Go = CAN_Id.TopCase_GO,
                Id_Version = CAN_Id.TopCase_VERSION,
                Id_Erase = CAN_Id.TopCase_ERASE,
                Id_Write = CAN_Id.TopCase_WRITE,
                Id_Enter1 = CAN_Id.TopCase_ENTER1,
                Id_Enter2 = CAN_Id.TopCase_ENTER2
            };

            CUOBD = new ECU()
            {
                DeviceType = DeviceType.CUOBD,
                Id_Go = CAN_Id.CUOBD_GO,
                Id_Version = CAN_Id.CUOBD_VERSION,
                Id_Erase = CAN_Id.CUOBD_ERASE,
                Id_Write = CAN_Id.CUOBD_WRITE,
                Id_Enter1 = CAN_Id.CUOBD_ENTER1,
                Id_Enter2 = CAN_Id.CUOBD_ENTER2,

                Id_UDS_Read = Definitions.UDS.CAN_Id.Read_CUOBD,
                Id_UDS_Write = Definitions.UDS.CAN_Id.Write_CUOBD,
                B0_UDS_SoftwareVersion = Definitions.UDS.Byte0.Byte0_40Hex,
                B1_UDS_SoftwareVersion = Definitions.UDS.Byte1.CUOBD_Software_Version
            };

            // The battery and the battery display share one bootloader class and differ only in
            // command bytes. Each display command equals the battery command plus 0x40, for
            // example 0x22 + 0x40 = 0x62 for Start_Application.
            Accu = new Devices.Accu.Bootloader()
            {
                Cmd_Start_Application = 0x22,
                Cmd_Set_Application_Start_Address = 0x08,
                Cmd_Read_Boot_Info = 0x00,
                Cmd_Delete_FlashSite = 0x03,
                Cmd_Write_FlashSite = 0x02,
                Cmd_Read_FlashSite = 0x01
            };

            Accu_Display = new Devices.Accu.Bootloader()
            {
                Cmd_Start_Application = 0x62,
                Cmd_Set_Application_Start_Address = 0x48,
                Cmd_Read_Boot_Info = 0x40,
                Cmd_Delete_FlashSite = 0x43,
                Cmd_Write_FlashSite = 0x42,
                Cmd_Read_FlashSite = 0x41
            };

            Key_Reader = new KeyReader();
        }


        /// <summary>
        /// An interface type not matched below leaves CAN_Channel unchanged, which is null or the
        /// previous channel. Every device is then bound to that value.
        /// </summary>
        public static void InitCommunication(CAN_Bus.Interfaces.Base intf, byte canNo)
        {
            // Exact type comparison, so a subclass of a listed interface matches no branch.
            if (intf.GetType() == typeof(CAN_Bus.Interfaces.Ixxat))
            {
                CAN_Channel = new CAN_Bus.Channel.Ixxat((CAN_Bus.Interfaces.Ixxat)intf, canNo);
            }
            else if (intf.GetType() == typeof(CAN_Bus.Interfaces.Peak.Current))
            {
                CAN_Channel = new CAN_Bus.Channel.Peak((CAN_Bus.Interfaces.Peak.Current)intf);
            }
            else if (intf.GetType() == typeof(CAN_Bus.Interfaces.Virtual))
            {
                CAN_Channel = new CAN_Bus.Channel.Virtual((CAN_Bus.Interfaces.Virtual)intf);
            }

            // All devices and the static engine bootloader share the same channel instance.
            // Disposing it in CloseCommunication affects all of them at once.
            ECU_A.Init_Communication(Common.CAN_Channel);
            ECU_B.Init_Communication(Common.CAN_Channel);
            Speedometer.Init_Communication(Common.CAN_Channel);
            Tel_Mod.Init_Communication(Common.CAN_Channel);
            TopCase.Init_Communication(Common.CAN_Channel);
            CUOBD.Init_Communication(Common.CAN_Channel);
            Accu.Init_Communication(Common.CAN_Channel);
            Accu_Display.Init_Communication(Common.CAN_Channel);
            Devices.Engine.Bootloader.Init_Communication(Common.CAN_Channel);
            Key_Reader.Init_Communication(Common.CAN_Channel);
        }

        /// <summary>
        /// Safe to call more than once. The null check skips a second Dispose.
        /// </summary>
        public static void CloseCommunication()
        {
            if (Common.CAN_Channel != null)
            {
                Common.CAN_Channel.Dispose();
                Common.CAN_Channel = null;
            }
        }
    }
}
