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
    /// The CAN layer: its jobs on the interfaces the main window opens (the project's Virtual
    /// interface with the simulated speedometer, the Peak stand-in's channel), the registry rule
    /// and the ISO-TP frames.
    /// </summary>
    public class CanTests : IDisposable
    {
        public void Dispose() => Ui.Close();

        // The main window's Open button on "Virtual Interface"; the empty call on the UI thread
        // waits until its handler has also started the simulated speedometer.
        static void OpenVirtual()
        {
            frmMain main = Ui.Open("Virtual Interface");
            Ui.Do(main, () => { });
            Assert.IsType<CAN_Bus.Interfaces.Virtual>(Interface.Current);
        }

        static void WaitFor(Func<bool> done) => Stands.Assert(done, 5000);

        static CancellationToken Timeout() => new CancellationTokenSource(20000).Token;

        [Fact]
        public void Detect_lists_every_interface_and_Open_takes_the_owner_of_the_entry()
        {
            Ui.Close();
            // The main window maps its combo box to this registry: it is restored as it was.
            var registered = Interface.Supported.ToList();
            var second = new CAN_Bus.Interfaces.Virtual();
            try
            {
                Interface.Supported.Clear();
                Interface.Supported.Add(new CAN_Bus.Interfaces.Virtual());
                Interface.Supported.Add(second);

                Assert.Equal(new[] { "Virtual Interface", "Virtual Interface" }, Interface.Detect());
                Assert.Equal(new byte[] { 0, 0 }, Interface.Intf_Relativ_Index);

                Assert.True(Interface.Open(1));
                Assert.Same(second, Interface.Current);
                Assert.Equal("LineStatus: opened", Interface.Current.LineStatus());

                Interface.Close();
                Assert.False(Interface.Opended);
                Assert.Same(second, Interface.Current);
                Assert.Equal("LineStatus: closed", second.LineStatus());
            }
            finally
            {
                if (Interface.Opended)
                    Interface.Close();
                Interface.Supported.Clear();
                Interface.Supported.AddRange(registered);
                Interface.Detect();
            }
        }

        [Fact]
        public async Task Enter_then_Go_switch_the_speedometer_to_bootloader_then_operation()
        {
            OpenVirtual();

            Assert.True(await Devices.Common.Speedometer.Entry());
            WaitFor(() => Devices.Virtual.Common.Speedometer.Mode == ModeType.Bootloader);

            Assert.True(Devices.Common.Speedometer.Go());
            WaitFor(() => Devices.Virtual.Common.Speedometer.Mode == ModeType.Operation);
        }

        [Fact]
        public async Task Erase_and_upload_flash_an_intel_hex_image_into_the_speedometer()
        {
            OpenVirtual();
            var speedometer = Devices.Common.Speedometer;
            await speedometer.Entry();
            WaitFor(() => Devices.Virtual.Common.Speedometer.Mode == ModeType.Bootloader);

            byte[] image = Enumerable.Range(0, 44).Select(i => (byte)(i * 7)).ToArray();
            var records = Stands.Hex_Records(0x0800FFF0, image);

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
            OpenVirtual();
            var speedometer = Devices.Common.Speedometer;
            speedometer.Go();
            WaitFor(() => Devices.Virtual.Common.Speedometer.Mode == ModeType.Operation);

            Assert.True(await speedometer.Write_ByteParameter(0x10, 0x05, (byte)7, Timeout()));
            Assert.Equal(7, await speedometer.Read_ByteParameter(0x10, 0x05, Timeout()));

            byte[] vin = Encoding.ASCII.GetBytes("WPZ00000000000001");
            Assert.True(await speedometer.Write_VIN_Number(vin, Timeout()));
            Assert.Equal(vin.Concat(new byte[] { 0 }), await speedometer.Read_VIN_Number(Timeout()));

            // 111 bytes with the service and id: after the first frame the rest fills one block
            // of 15 consecutive frames exactly, and its answer ends the write.
            byte[] text = Enumerable.Repeat((byte)'T', 107).ToArray();
            Assert.True(await speedometer.Write_Language_Text(1, 3, text, Timeout()));
            Assert.Equal(text.Concat(new byte[] { 0 }), await speedometer.Read_Language_Text(1, 3, Timeout()));

            // More than 255 bytes after the first frame, both ways.
            byte[] long_text = Enumerable.Range(0, 300).Select(i => (byte)('A' + i % 26)).ToArray();
            Assert.True(await speedometer.Write_Language_Text(1, 4, long_text, Timeout()));
            Assert.Equal(long_text.Concat(new byte[] { 0 }), await speedometer.Read_Language_Text(1, 4, Timeout()));

            // A receiver that answers the first frame with an overflow gets no consecutive frame.
            var bus = (CAN_Bus.Interfaces.Virtual)Interface.Current;
            using (var receiver = new CAN_Bus.Channel.Virtual(bus))
            using (var sender = new CAN_Bus.Channel.Virtual(bus))
            {
                var answer = Task.Run(() =>
                {
                    Assert.Equal(0x10, receiver.Wait_For_Data(0x1BC0AA01, 2000)[0] & 0xF0);
                    receiver.TransmitDataExtended(0x1BC0AA02, new ControlFrame(CAN_Bus.ISOTP.Definitions.FlowState.Overflow, 0, 0).GetBytes());
                });
                Assert.Null(new Interfaces(sender).Extended.Send(0x1BC0AA01, 0x1BC0AA02, new byte[20], Timeout()));
                await answer;
                Assert.Null(receiver.Wait_For_Data(0x1BC0AA01, 300));
            }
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
        public void Detect_lists_the_Peak_stand_ins_channel_and_the_main_window_opens_it()
        {
            var written = new System.Collections.Concurrent.ConcurrentQueue<uint>();
            Action<Peak.Can.Basic.TPCANMsg> listener = msg => written.Enqueue(msg.ID);
            Peak.Can.Basic.PeakBus.FrameWritten += listener;
            try
            {
                Ui.Open("PCAN_USB 1 (51h)");
                Assert.IsType<CAN_Bus.Interfaces.Peak.Current>(Interface.Current);
                // The driver fills the channel list with entries of its own 52-byte layout.
                Assert.Equal(52, System.Runtime.InteropServices.Marshal.SizeOf(typeof(Peak.Can.Basic.TPCANChannelInformation)));
                Assert.True(Peak.Can.Basic.PeakBus.IsOpen);
                Assert.True(Devices.Common.Speedometer.Go());
                WaitFor(() => written.Contains(0x618u));

                Ui.Close();
                Assert.False(Peak.Can.Basic.PeakBus.IsOpen);
            }
            finally
            {
                Peak.Can.Basic.PeakBus.FrameWritten -= listener;
            }
        }
    }
}
