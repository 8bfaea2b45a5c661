using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CAN_Bus;
using CAN_Bus.ISOTP;
using CAN_Bus.ISOTP.Frame;
using Devices.Virtual;
using Xunit;

namespace PelroZo.Tests
{
    /// <summary>
    /// The CAN layer on the project's own Virtual interface, joined as frmMain's open and close
    /// buttons join it: the simulated speedometer answers on the same interface.
    /// </summary>
    public class CanTests : IDisposable
    {
        public CanTests()
        {
            Interface.Supported.Clear();
            Interface.Supported.Add(new CAN_Bus.Interfaces.Virtual());
        }

        // frmMain.button_close_Click
        public void Dispose()
        {
            if (Interface.Opended)
                Interface.Close();
            Devices.Common.CloseCommunication();
            OffTestContext(Devices.Virtual.Common.Stop_Devices);
            Interface.Supported.Clear();
        }

        // frmMain.button_open_Click on the Detect entry at index
        static void Open(int index)
        {
            Assert.True(Interface.Open((byte)index));
            Devices.Common.InitDevices();
            Devices.Common.InitCommunication(Interface.Current, Interface.Intf_Relativ_Index.ElementAt(index));
            if (Interface.Current.GetType() == typeof(CAN_Bus.Interfaces.Virtual))
                OffTestContext(() => Devices.Virtual.Common.Init_And_Start_Devices(Interface.Current));
        }

        // The simulated device starts and stops through async void methods: run them without
        // the test's synchronization context (as under frmMain's, which tracks none), or xunit
        // waits for the endless loop at the end of a void test.
        static void OffTestContext(Action action)
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                action();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        static void WaitFor(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(5);
            while (!done() && DateTime.Now < until)
                Thread.Sleep(10);
            Assert.True(done());
        }

        static CancellationToken Timeout() => new CancellationTokenSource(20000).Token;

        [Fact]
        public void Detect_lists_every_interface_and_Open_takes_the_owner_of_the_entry()
        {
            var second = new CAN_Bus.Interfaces.Virtual();
            Interface.Supported.Add(second);

            Assert.Equal(new[] { "Virtual Interface", "Virtual Interface" }, Interface.Detect());
            Assert.Equal(new byte[] { 0, 0 }, Interface.Intf_Relativ_Index);

            Open(1);
            Assert.Same(second, Interface.Current);
            Assert.Equal("LineStatus: opened", Interface.Current.LineStatus());

            Interface.Close();
            Assert.False(Interface.Opended);
            Assert.Same(second, Interface.Current);
            Assert.Equal("LineStatus: closed", second.LineStatus());
        }

        [Fact]
        public async Task Enter_then_Go_switch_the_speedometer_to_bootloader_then_operation()
        {
            Interface.Detect();
            Open(0);

            Assert.True(await Devices.Common.Speedometer.Entry());
            WaitFor(() => Devices.Virtual.Common.Speedometer.Mode == ModeType.Bootloader);

            Assert.True(Devices.Common.Speedometer.Go());
            WaitFor(() => Devices.Virtual.Common.Speedometer.Mode == ModeType.Operation);
        }

        [Fact]
        public async Task Erase_and_upload_flash_an_intel_hex_image_into_the_speedometer()
        {
            Interface.Detect();
            Open(0);
            var speedometer = Devices.Common.Speedometer;
            await speedometer.Entry();
            WaitFor(() => Devices.Virtual.Common.Speedometer.Mode == ModeType.Bootloader);

            byte[] image = Enumerable.Range(0, 44).Select(i => (byte)(i * 7)).ToArray();
            var records = IntelHexFormat.Parser.Parse(new MemoryStream(Encoding.ASCII.GetBytes(
                IntelHexFormat.Parser.CreateHexFileContent(0x0800FFF0, image))));

            Assert.True(await speedometer.Erase(new byte[] { 1, 2 }, Timeout()));
            Assert.True(await speedometer.Upload(records, Timeout()));

            var stored = Devices.Virtual.Common.Speedometer.Software_Buffer.Records;
            Assert.Equal(new[] { "0800FFF0", "08010000", "08010010" },
                stored.Select(r => BitConverter.ToString(r.Address).Replace("-", "")));
            Assert.Equal(image, stored.SelectMany(r => r.Data.Take(r.Length)));
        }

        [Fact]
        public async Task Uds_write_then_read_of_a_did_in_single_and_multi_frames()
        {
            Interface.Detect();
            Open(0);
            var speedometer = Devices.Common.Speedometer;
            speedometer.Go();
            WaitFor(() => Devices.Virtual.Common.Speedometer.Mode == ModeType.Operation);

            Assert.True(await speedometer.Write_ByteParameter(0x10, 0x05, (byte)7, Timeout()));
            Assert.Equal(7, await speedometer.Read_ByteParameter(0x10, 0x05, Timeout()));

            byte[] vin = Encoding.ASCII.GetBytes("WPZ00000000000001");
            Assert.True(await speedometer.Write_VIN_Number(vin, Timeout()));
            Assert.Equal(vin.Concat(new byte[] { 0 }), await speedometer.Read_VIN_Number(Timeout()));
        }

        [Fact]
        public void Isotp_frames_are_built_and_parsed_back()
        {
            var single = new SingleFrame(new byte[] { 0x22, 0x40, 0x01 });
            Assert.Equal(new byte[] { 0x03, 0x22, 0x40, 0x01, 0xAA, 0xAA, 0xAA, 0xAA }, single.GetBytes());
            var parsed_single = (SingleFrame)Parser.Parse(single.GetBytes());
            Assert.Equal(3, parsed_single.DataLength);
            Assert.Equal(new byte[] { 0x22, 0x40, 0x01, 0xAA, 0xAA, 0xAA, 0xAA }, parsed_single.Data);

            var first = (FirstFrame)Parser.Parse(new FirstFrame(new byte[] { 1, 2, 3, 4, 5, 6 }, 300).GetBytes());
            Assert.Equal(300, first.MessageLength);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, first.Data);

            Assert.Equal(0x20, new ConsecutiveFrame(new byte[] { 9 }, 16).GetBytes()[0]);
            var consecutive = (ConsecutiveFrame)Parser.Parse(new ConsecutiveFrame(new byte[] { 9 }, 5).GetBytes());
            Assert.Equal(5, consecutive.Sequenznumber);
            Assert.Equal(new byte[] { 9, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA }, consecutive.Data);

            var control = (ControlFrame)Parser.Parse(new ControlFrame(CAN_Bus.ISOTP.Definitions.FlowState.Wait, 15, 10).GetBytes());
            Assert.Equal(new object[] { CAN_Bus.ISOTP.Definitions.FlowState.Wait, (byte)15, (byte)10 },
                new object[] { control.FlowState, control.BlockSize, control.ST_Min });
        }

        [Fact]
        public void Detect_lists_the_Peak_stand_ins_channel_and_opens_it()
        {
            // Mono's wait handles are no Win32 handles, so Channel.Peak cannot hand its receive
            // event to the driver (the narrowing to 32 bits may overflow): read by polling, as
            // init.json allows.
            Utility.ProgrammConfig.Add_Update("CAN_Bus_Interface_Event_Based_Reading", "false");
            Utility.ProgrammConfig.Init();
            Interface.Supported.Insert(0, new CAN_Bus.Interfaces.Peak.Current());
            var written = new System.Collections.Concurrent.ConcurrentQueue<uint>();
            Action<Peak.Can.Basic.TPCANMsg> listener = msg => written.Enqueue(msg.ID);
            Peak.Can.Basic.PeakBus.FrameWritten += listener;
            try
            {
                var names = Interface.Detect();
                Assert.Equal(2, names.Count);
                Assert.StartsWith("PCAN_USB", names[0]);

                Open(0);
                Assert.True(Peak.Can.Basic.PeakBus.IsOpen);
                Assert.True(Devices.Common.Speedometer.Go());
                WaitFor(() => written.Contains(0x618u));

                Interface.Close();
                Assert.False(Peak.Can.Basic.PeakBus.IsOpen);
            }
            finally
            {
                Peak.Can.Basic.PeakBus.FrameWritten -= listener;
            }
        }
    }
}
