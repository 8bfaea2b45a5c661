using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ScooterStandIn;
using UserAction.Config.EngineParam;
using Stand = ScooterStandIn.Scooter;
using Xunit;

namespace PelroZo.Tests
{
    /// <summary>
    /// The battery, its display, the engine nodes and the state broadcasts through the program's
    /// classes and pages, on the Peak channel that the main window opens (the scooter stand-in on
    /// its bus, from scooter.json).
    /// </summary>
    public class BatteryEngineAndBroadcastTests : IDisposable
    {
        readonly frmMain _main;

        public BatteryEngineAndBroadcastTests()
        {
            _main = Ui.Open();
            Ui.Clear_Boxes();
        }

        public void Dispose() => Ui.Close();

        static CancellationToken T(int ms = 5000) => new CancellationTokenSource(ms).Token;

        static byte[] Image(int length, int seed) => Enumerable.Range(0, length).Select(i => (byte)(i * seed + 1)).ToArray();

        static EngineNode Engine => Stand.Engine;

        /// <summary>
        /// The engine bootloader waits for its answers until cancelled: a job that takes longer
        /// than ms is cancelled and fails.
        /// </summary>
        static async Task<T> Within<T>(Task<T> job, int ms = 60000)
        {
            if (await Task.WhenAny(job, Task.Delay(ms)) != job)
            {
                UserAction.Common.Engine_TokenSource?.Cancel();
                throw new TimeoutException("engine job did not end");
            }
            return await job;
        }

        #region Battery

        [Fact]
        public async Task Battery_serial_number_versions_and_pack_count_are_read()
        {
            Assert.Equal("1804200001", await UserAction.Common.ReadAccuSNR());
            Assert.Equal("2.0.0.0", await UserAction.Update.Software.DeviceVersion_Accu());
            Assert.Equal("1.0.0.0", await UserAction.Update.Software.DeviceVersion_Accu_Display());

            // One battery: its heartbeat on one of 0x500-0x502.
            Devices.Common.CAN_Channel.Clear_FIFO();
            Assert.Equal(1, await Devices.Common.Accu.Count());
        }

        [Fact]
        public void Battery_answers_no_value_for_an_unknown_parameter_nor_any_in_transport_mode()
        {
            Assert.Equal(new byte[] { 100 }, Devices.Common.Accu.Read_Parameter(0x11, 0x02));
            // A parameter the battery does not have: the bare echo, no value.
            Assert.Null(Devices.Common.Accu.Read_Parameter(0x0777, 0x01, 200));

            // Transport mode: the battery sleeps.
            Assert.True(Devices.Common.Accu.Transport_Mode(T()).Result);
            Stands.Assert(() => Stand.Battery.Transport_Mode);
            Assert.Null(Devices.Common.Accu.Read_Parameter(0x11, 0x02, 300));
        }

        [Fact]
        public async Task Battery_image_is_flashed_into_its_sites_and_a_site_reads_back()
        {
            byte[] image = Image(2500, 7);
            var records = Stands.Hex_Records(0x08004000, image);

            Assert.True(await UserAction.Update.Software.Update_Accu_Flash_Sites(Devices.Common.Accu, new CancellationTokenSource(120000), records));

            FlashTarget bms = Stand.Battery.Bms;
            Assert.Equal(Mode.Application, bms.Mode);
            Assert.Equal(new byte[] { 0x08, 0x00, 0x40, 0x00 }, bms.Application_Start);
            Assert.Equal(new uint[] { 0x08004000, 0x08004800 }, bms.Sites.Keys.OrderBy(a => a));
            Assert.Equal(image.Take(2048), bms.Sites[0x08004000]);
            Assert.Equal(image.Skip(2048).Concat(Enumerable.Repeat((byte)0xFF, 2048 - 452)), bms.Sites[0x08004800]);
            Assert.Empty(Stand.Battery.Display.Sites);

            // Read back the second site in the bootloader; the display's boot info on its own
            // command bytes.
            var accu = Devices.Common.Accu;
            Assert.True(await accu.Bootloader_Mode(T(), 5000));
            Devices.Accu.ReadSiteBuffer.Init();
            Assert.Equal(bms.Sites[0x08004800], await accu.Read_FlashSite(new Devices.Accu.FlashSite { Address = 0x08004800, Data = new byte[0] }, T(), 4));
            Assert.Contains("Device Id: 4.17", await Devices.Common.Accu_Display.Read_Boot_Info(T()));
            Assert.Equal(2048u, Devices.Common.Accu_Display.Flashsitesize);

            // A site outside the flash is refused; the application starts again.
            Assert.False(await accu.Delete_FlashSite(new Devices.Accu.FlashSite { Address = 0x09000000, Data = new byte[0] }, T()));
            Assert.True(await accu.Start_Application(T()));
            Assert.True(await Devices.Common.Accu_Display.Start_Application(T()));
            Stands.Assert(() => bms.Mode == Mode.Application && Stand.Battery.Display.Mode == Mode.Application);

            // Two records 4 KB apart, the first 16 bytes into its site: the gap is filled with
            // 0xFF over the site between, and each record keeps its offset in its site.
            byte[] gapped = Image(0x1020, 3);
            var two = Stands.Hex_Records(0x08004000, gapped).Where(r => r.Record_Type != IntelHexFormat.RecordType.Data
                || r.Address[1] == 0x10 && (r.Address[0] == 0x40 || r.Address[0] == 0x50)).ToList();
            Assert.True(await UserAction.Update.Software.Update_Accu_Flash_Sites(Devices.Common.Accu, new CancellationTokenSource(120000), two));
            byte[] Site(int offset, byte[] data) => Enumerable.Repeat((byte)0xFF, offset).Concat(data).Concat(Enumerable.Repeat((byte)0xFF, 2048 - offset - data.Length)).ToArray();
            Assert.Equal(Site(16, gapped.Skip(16).Take(16).ToArray()), bms.Sites[0x08004000]);
            Assert.Equal(Site(0, new byte[0]), bms.Sites[0x08004800]);
            Assert.Equal(Site(16, gapped.Skip(0x1010).Take(16).ToArray()), bms.Sites[0x08005000]);
        }

        #endregion

        #region Engine

        [Fact]
        public async Task Engine_parameters_are_read_then_written_with_open_release_and_save()
        {
            Base speed = List.GetItemByName("MAX SPEED FORW");
            Assert.NotNull(await List.ReadItems(T(60000)));
            Assert.True(speed.Initialized);
            Assert.Equal((byte)50, speed.GetValue());

            Assert.True(await UserAction.Config.Parameter.Write_Engine_Parameters(new Dictionary<string, object> { { "MAX SPEED FORW", 75 } }));
            Assert.Equal(new byte[] { 75 }, Engine.Objects[EngineNode.Key(0x201E, 1)]);
            Assert.Equal(new byte[] { 75 }, Engine.Saved[EngineNode.Key(0x201E, 1)]);
            Assert.True(AccessHistory.Catche.Parameter_Results.All(r => r.Value));

            speed.Reset();
            Assert.True(await List.ReadItem(speed, T()));
            Assert.Equal((byte)75, speed.GetValue());
        }

        [Fact]
        public async Task Engine_takes_a_write_only_after_a_release_and_aborts_an_unknown_object()
        {
            Base speed = List.GetItemByName("MAX SPEED BACK");
            Assert.True(await List.ReadItem(speed, T()));

            // The release of the read is over: the write is aborted and nothing changes.
            Engine.Last_Release = DateTime.MinValue;
            speed.SetValue("10");
            Assert.False(await List.WriteItem(speed, T()));
            Assert.Equal(new byte[] { 50 }, Engine.Objects[EngineNode.Key(0x201F, 1)]);

            Assert.True(Devices.Engine.Release.Release_Engine());
            Stands.Assert(() => Engine.Released);
            Assert.True(await List.WriteItem(speed, T()));
            Assert.Equal(new byte[] { 10 }, Engine.Objects[EngineNode.Key(0x201F, 1)]);

            Assert.Null(UserAction.Config.Parameter.Read_Engine_Parameter(0x7777, 1, T()));
            // The index table: parameter number 11 is object 0x201E.
            Assert.Equal(new byte[] { 0x1E, 0x20 }, UserAction.Config.Parameter.Read_Engine_Parameter_Index(11, T()).Skip(4).Take(2));
        }

        [Fact]
        public void Engine_learning_started_on_the_page_runs_finishes_and_ends()
        {
            var page = (Control)Ui.Field(_main, "page_Engine1");
            var start = (Button)Ui.Field(page, "button_start_learn_engine");
            Ui.Press(page, "button_start_learn_engine");

            Stands.Assert(() => Engine.Learn_State == EngineNode.Learn_Running && Engine.Learn_Open);
            // The display's Finished ends learning: learn switch off, 'CLOS'.
            Stands.Assert(() => Engine.Learn_State == Engine.Idle_State && !Engine.Learn_Open, 20000);
            Assert.Equal(new byte[] { 0 }, Engine.Objects[EngineNode.Key(EngineNode.Learn_Object, 1)]);
            Stands.Assert(() => Ui.Read(start, () => start.Enabled));
            Assert.DoesNotContain(Ui.Boxes, b => b.StartsWith("Error"));
        }

        [Fact]
        public void Engine_learning_without_release_is_aborted()
        {
            Assert.True(Devices.Engine.Learning.Start_Learn_Engine());
            Devices.Engine.Release.Stop();
            Stands.Assert(() => Devices.Engine.Learning.Get_Engine_Learn_State() == EngineNode.Learn_Aborted, 8000);
            Assert.True(Devices.Engine.Learning.End_Learn_Engine());
            Assert.Equal(Engine.Idle_State, Engine.Learn_State);
        }

        [Fact]
        public async Task Engine_node_bootloader_info_and_update_from_the_channels_config_file()
        {
            // Wake-up, login, signature and version of the slave (its text is the language's).
            Assert.NotEqual(string.Empty, await Within(UserAction.Update.Software.Get_Engine_Bootloader_Info("ae3s_")));
            var slave = new Devices.Engine.Cfi_Config(await Remote.Files.GetFileStream_Engine("ae3s_"));
            Assert.Equal("AXS 0V12", (await Within(UserAction.Update.Software.Get_Engine_Bootloader_Signature(slave))).Trim());
            Assert.Equal("0V12", await Within(Devices.Engine.Bootloader.ReadLevel0SoftwareVersion(T(), slave)));

            var config = new Devices.Engine.Cfi_Config(await Remote.Files.GetFileStream_Engine("ae3mt_"));
            Assert.Equal(0x608u, config.Id_Write);
            byte[] image = Image(600, 5);
            IntelHexFormat.Records.Engine_SW = Stands.Hex_Records(0x4000, image);
            Assert.True(await Within(UserAction.Update.Software.Update_And_Validate_Engine_Node(config, IntelHexFormat.Records.Engine_SW)));

            EngineNode master = Stand.Engines["Master"];
            Assert.Equal(new uint[] { 0x4000, 0x4100, 0x4200 }, master.Flash.Keys.OrderBy(a => a));
            Assert.Equal(image, master.Flash.OrderBy(p => p.Key).SelectMany(p => p.Value).Take(600));
            Assert.Equal(0, master.Flash_Checksum);
            Assert.Empty(Stand.Engines["Slave"].Flash);
        }

        #endregion

        #region State broadcasts

        [Fact]
        public async Task State_broadcasts_are_collected_from_the_bus()
        {
            uint[] ids = { 0x61, 0x402, 0x403, 0x405, 0x288, 0x415, 0x500, 0x501, 0x502 };
            Stand.State[0x403] = new byte[] { 0x82, 0, 0, 0, 0, 0, 0, 0 };
            Devices.Common.CAN_Channel.Clear_FIFO();
            var messages = await Devices.Common.CAN_Channel.Collect_Data_Async(ids, 1200);

            Assert.Equal(new uint[] { 0x61, 0x288, 0x402, 0x403, 0x405, 0x415, 0x500 }, messages.Select(m => m.Identifier).Distinct().OrderBy(i => i));
            Assert.Equal(0x82, messages.Last(m => m.Identifier == 0x403).Data[0]);
            Assert.Equal(0x18, messages.Last(m => m.Identifier == 0x500).Data[7]);
        }

        #endregion
    }
}
