using System;
using System.Collections.Generic;
using System.IO;
using Gui;
using Xunit;

namespace PelroZo.Tests
{
    public class CoreTests
    {
        [Fact]
        public void Layout_release_restores_the_state_below()
        {
            var mgr = new Layout_Mgr();
            var seen = new List<LayoutState>();
            mgr.Changed += s => seen.Add(s);

            mgr.Set(LayoutState.Initialised);
            mgr.Set(LayoutState.Interface_Initialised);
            mgr.Set(LayoutState.Device_Busy);
            mgr.Release(LayoutState.Interface_Initialised);
            mgr.Release(LayoutState.Device_Busy);

            Assert.Equal("Initialised Interface_Initialised Device_Busy Device_Busy Initialised", string.Join(" ", seen));
        }

        [Fact]
        public void Config_keeps_free_keys_and_typed_settings_in_init_json()
        {
            string path = Path.Combine(Utility.ApplicationPath.GetCurrent(), "init.json");
            string before = File.Exists(path) ? File.ReadAllText(path) : "{}";
            File.WriteAllText(path, "{\"CAN_Bus_Interface_Wait_Time\": \"250\"}");
            try
            {
                Utility.ProgrammConfig.Init();
                Assert.Equal(250, Utility.ProgrammConfig.CAN_Bus_Interface_Wait_Time);

                Assert.True(Utility.ProgrammConfig.Add_Update("Login_Name", "service"));
                Assert.True(Utility.ProgrammConfig.Add_Update("Login_Name", "dealer"));
                Assert.Equal("dealer", Utility.ProgrammConfig.Get("Login_Name"));
                Assert.Equal(string.Empty, Utility.ProgrammConfig.Get("No_Such_Key"));

                Utility.ProgrammConfig.CAN_Bus_Interface_Wait_Time = 300;
                System.Threading.Thread.Sleep(1000);
                Assert.Equal("300", Utility.ProgrammConfig.Get("CAN_Bus_Interface_Wait_Time"));
                Assert.Equal("dealer", Utility.ProgrammConfig.Get("Login_Name"));
            }
            finally
            {
                // The other tests' service stand-in stays set.
                File.WriteAllText(path, before);
                Utility.ProgrammConfig.Init();
            }
        }

        [Fact]
        public void TripleDes_encrypts_ecb_blocks_and_decrypts_them_back()
        {
            Security.TripleDes.Transform.Init(new Security.TripleDes.Key()
            {
                VIN = "WPZ00000000000001",
                TripleDesKey = "01 23 45 67 89 AB CD EF-FE DC BA 98 76 54 32 10-89 AB CD EF 01 23 45 67"
            });
            byte[] plain = Utility.HexConverter.TextToBytes("112233445566778899AABBCCDDEEFF00");

            byte[] secure = Security.TripleDes.Transform.Encrypt(plain);

            Assert.Equal(Utility.HexConverter.TextToBytes("971EDB3894B28663D716B31A88209CC6"), secure);
            Assert.Equal(plain, Security.TripleDes.Transform.Decrypt(secure));
        }

        [Fact]
        public void FileVersion_picks_the_higher_version()
        {
            var older = new Utility.FileVersion("Speedometer_V1.2.9.9.hex");
            var newer = new Utility.FileVersion("Speedometer_V1.10.0.0.hex");

            Assert.Equal("Speedometer_V1.10.0.0.hex", older.Latest(newer));
            Assert.Same(newer, newer.LatestObj(older));
            Assert.Throws<ArgumentException>(() => new Utility.FileVersion("Speedometer_V1.hex"));
        }
    }
}
