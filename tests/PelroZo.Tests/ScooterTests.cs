using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ScooterStandIn;
using Stand = ScooterStandIn.Scooter;
using Xunit;

namespace PelroZo.Tests
{
    /// <summary>
    /// The scooter's units through the program's device classes, on the Peak channel that the
    /// main window opens (the scooter stand-in on its bus, from scooter.json).
    /// </summary>
    public class ScooterTests : IDisposable
    {
        const string StartVin = "WPZSTANDIN0000001";

        public ScooterTests() => Ui.Open();

        public void Dispose() => Ui.Close();

        static CancellationToken T(int ms = 5000) => new CancellationTokenSource(ms).Token;

        static string Text(byte[] bytes) => Encoding.ASCII.GetString(bytes).TrimEnd('\0');

        [Fact]
        public async Task Vin_of_ecu_a_is_read_and_a_vin_written_to_the_cuobd_reads_back()
        {
            Assert.Equal(StartVin, await global::Scooter.VIN.Refresh());
            Assert.Equal(StartVin, global::Scooter.VIN.Last);

            byte[] vin = Encoding.ASCII.GetBytes("WPZNEWVIN00000002");
            Assert.True(await Devices.Common.CUOBD.Write_VIN_Number(vin, T()));
            Assert.Equal(vin, await Devices.Common.CUOBD.Read_VIN_Number(T()));
            Assert.Equal(vin, Stand.Units["CUOBD"].Uds.Dids[0x4001]);
        }

        [Fact]
        public async Task Unknown_did_is_refused_and_a_switched_off_ecu_a_does_not_answer()
        {
            var ex = await Assert.ThrowsAsync<Exception>(() => Devices.Common.ECU_A.Read_SegmentedParameter(0x77, 0x77, T()));
            Assert.Contains("Request_Out_Of_Range", ex.Message);

            Assert.True(Devices.Common.ECU_A.Switch_Off());
            Stands.Assert(() => Stand.ECU_A_Power == Power.Off);
            Assert.Null(await Devices.Common.ECU_A.Read_VIN_Number(T(500)));
            Assert.True(Devices.Common.ECU_A.Wake_Up());
            Stands.Assert(() => Stand.ECU_A_Power == Power.On);
            Assert.Equal(StartVin, Text(await Devices.Common.ECU_A.Read_VIN_Number(T())));
        }

        [Fact]
        public async Task Each_unit_reports_its_software_and_bootloader_version()
        {
            Assert.Equal("2.0.0.0", Text(await Devices.Common.ECU_A.Read_Software_Version(T())));
            Assert.Equal("2.0.0.0", Text(await Devices.Common.ECU_B.Read_Software_Version(T())));
            Assert.Equal("2.0.0.0", Text(await Devices.Common.Tel_Mod.Read_Software_Version(T())));
            Assert.Equal("1.0.0.0", Text(await Devices.Common.CUOBD.Read_Software_Version(T())));
            Assert.Equal("1.2.3.3", Text(await Devices.Common.Speedometer.Try_Read_Software_Version(T())));

            var units = new (Devices.Device device, string name, string version)[]
            {
                (Devices.Common.Speedometer, "Speedometer", "BL_V1.0.0.0"),
                (Devices.Common.ECU_A, "ECU_A", "BL_V1.0.0.1"),
                (Devices.Common.ECU_B, "ECU_B", "BL_V1.0.0.1"),
                (Devices.Common.Tel_Mod, "TM", "BL_V1.0.0.1"),
                (Devices.Common.TopCase, "TopCase", "BL_V1.0.0.0"),
                (Devices.Common.CUOBD, "CUOBD", "BL_V1.0.0.0"),
            };
            foreach (var unit in units)
            {
                // a running application does not answer VERSION
                Assert.False(await unit.device.Is_In_Bootloader_Mode(T(300)), unit.name);
                Assert.True(unit.device is Devices.Telemetrie_Module tm ? await tm.Entry(T()) : await unit.device.Entry(), unit.name);
                Stands.Assert(() => Stand.Units[unit.name].Bootloader.Mode == Mode.Bootloader);
                Assert.Equal(unit.version, (await unit.device.Bootloader_Version(T())).TrimEnd('\0'));
                Assert.True(unit.device.Go(), unit.name);
                Stands.Assert(() => Stand.Units[unit.name].Bootloader.Mode == Mode.Application);
            }

            // the bootloader updater's form, as the update job recognises it
            Stand.Units["ECU_A"].Bootloader.Mode = Mode.Updater;
            string updater = await Devices.Common.ECU_A.Bootloader_Version(T());
            Assert.Equal("BL_U1.0.0.0", updater.TrimEnd('\0'));
            Assert.True(UserAction.Update.Bootloader_Updater.IsActive(updater));
        }

        [Fact]
        public async Task Ecu_b_is_erased_and_flashed_with_an_intel_hex_image()
        {
            byte[] image = Enumerable.Range(0, 44).Select(i => (byte)(i * 7 + 3)).ToArray();
            var records = Stands.Hex_Records(0x0000FFF0, image);
            var ecu_b = Devices.Common.ECU_B;

            Assert.True(await ecu_b.Entry());
            Assert.True(await ecu_b.Erase(new byte[] { 1 }, T()));
            Assert.Equal(new byte[] { 1 }, Stand.Units["ECU_B"].Bootloader.Erased_Sectors);
            Assert.True(await ecu_b.Upload(IntelHexFormat.Records.Reorder(records), T(20000)));
            Assert.True(ecu_b.Go());

            var stored = Stand.Units["ECU_B"].Bootloader.Records;
            Assert.Equal(new uint[] { 0x0000FFF0, 0x00010000, 0x00010010 }, stored.Select(r => r.Address));
            Assert.Equal(image, stored.SelectMany(r => r.Data));
            Stands.Assert(() => Stand.Units["ECU_B"].Bootloader.Mode == Mode.Application);
        }

        [Fact]
        public async Task Key_reader_value_written_encrypted_reads_back_decrypted()
        {
            var key = new Security.TripleDes.Key { TripleDesKey = "0123456789ABCDEFFEDCBA987654321089ABCDEF01234567", VIN = StartVin };
            Assert.True(key.IsValid());
            Security.TripleDes.Transform.Init(key);
            try
            {
                byte[] flags = { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
                byte[] secret = Security.TripleDes.Transform.Encrypt(flags, 0);
                Assert.NotEqual(flags, secret);

                var reader = Devices.Common.Key_Reader;
                Assert.True(await reader.SetAppAccessInfo_Flags(secret, T()));
                Assert.Equal(secret, Stand.Units["KeyReader"].Uds.Dids[0x6001]);
                Assert.Equal(flags, Security.TripleDes.Transform.Decrypt(await reader.ReadAppAccessInfo_Flags(T()), 0));
            }
            finally
            {
                // the key of this VIN comes from the service again for later jobs
                Security.TripleDes.Transform.Init(null);
            }
        }

        [Fact]
        public async Task Telemetry_modules_are_counted_running_and_in_bootloader()
        {
            var tm = Devices.Common.Tel_Mod;
            Devices.Common.CAN_Channel.Clear_FIFO();
            Assert.Equal(1, await tm.Count_Active());
            Assert.Equal(0, await tm.Count_BL());

            Assert.True(await tm.Entry(T()));
            Devices.Common.CAN_Channel.Clear_FIFO();
            Assert.Equal(0, await tm.Count_Active());
            Assert.Equal(1, await tm.Count_BL());
            Assert.True(tm.Go());
        }
    }
}
