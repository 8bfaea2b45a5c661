/*
 * Drives a bootloader over CAN across the flash range 0x08000000 to 0x0803FFFF, which is split
 * into sites. Bootloader Info has to run first: it reads the site size from the device, builds the
 * site list from Records and switches the layout to Flash_Initialised, which enables Delete, Read
 * and (when there are records) Upload. Every command sets Device_Busy, creates a new token source
 * for the shared Cancel button, awaits the Device, reports the outcome and releases Device_Busy.
 * Site numbers from the spin boxes become flash addresses through Site_Address.
 */
using Gui;
using Gui.Notify;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Devices;
using Devices.Accu;
using IntelHexFormat;
using Localization;

namespace PelroZo
{
    public partial class frmSingleCommands_Accu : Form
    {
        /// <summary>
        /// Together with FlashEnd this spans 0x40000 bytes (256 KiB), inclusive.
        /// </summary>
        const uint FlashStart = 0x08000000;

        const uint FlashEnd = 0x0803FFFF;

        public Bootloader Device { get; set; }

        CancellationTokenSource _cancel;

        Layout_Mgr _layout_mgr = new Layout_Mgr();

        public List<Record> Records { get; set; }

        /// <summary>
        /// Sites built from Records by Bootloader Info; Upload picks one by index.
        /// </summary>
        List<FlashSite> _sites;

        public frmSingleCommands_Accu()
        {
            InitializeComponent();
            Manager.Set_Control_Language(this, GetType());
        }
        
        private void frmSingleCommands_Accu_Load(object sender, EventArgs e)
        {
            _layout_mgr.Changed += Layout_Changed;

            _layout_mgr.Set(LayoutState.Initialised);
        }

        private void Layout_Changed(LayoutState state)
        {
            // Invoke runs the handler synchronously on the UI thread, because WinForms controls
            // may only be changed from the thread that created them.
            if (InvokeRequired)
            {
                Invoke(new Action<LayoutState>(Layout_Changed), state);
                return;
            }
            switch (state)
            {
                case LayoutState.Unknown:
                    button_bootloader_mode.Enabled = false;
                    button_start_application.Enabled = false;
                    button_delete_site.Enabled = false;
                    button_upload_site.Enabled = false;
                    button_bootloader_info.Enabled = false;
                    button_cancel_action.Enabled = false;
                    button_read_site.Enabled = false;
                    break;
                // Only commands that work without a known site size are enabled; Delete, Read and
                // Upload wait for Flash_Initialised.
                case LayoutState.Initialised:
                    button_bootloader_mode.Enabled = true;
                    button_start_application.Enabled = true;
                    button_delete_site.Enabled = false;
                    button_upload_site.Enabled = false;
                    button_bootloader_info.Enabled = true;
                    button_cancel_action.Enabled = false;
                    button_read_site.Enabled = false;
                    break;
                case LayoutState.Flash_Initialised:
                    button_bootloader_mode.Enabled = true;
                    button_start_application.Enabled = true;
                    button_delete_site.Enabled = true;
                    // Upload also needs records to write.
                    button_upload_site.Enabled = (Records != null && Records.Count() > 0);
                    button_bootloader_info.Enabled = true;
                    button_cancel_action.Enabled = false;
                    button_read_site.Enabled = true;
                    break;
                // While busy, only Cancel can be pressed.
                case LayoutState.Device_Busy:
                    button_bootloader_mode.Enabled = false;
                    button_start_application.Enabled = false;
                    button_delete_site.Enabled = false;
                    button_upload_site.Enabled = false;
                    button_bootloader_info.Enabled = false;
                    button_cancel_action.Enabled = true;
                    button_read_site.Enabled = false;
                    break;
            }
        }

        private async void button_delete_site_Click(object sender, EventArgs e)
        {
            // Busy is set before the address check, so the error path below has to release it
            // itself.
            _layout_mgr.Set(LayoutState.Device_Busy);
            _cancel = new CancellationTokenSource();

            byte[] site_address;
            try
            {
                // The cast to byte cannot truncate because the spin box maximum is 127.
                site_address = Site_Address((byte)numericUpDown_delete_site.Value);
            }
            catch (ArgumentException ex)
            {
                _layout_mgr.Release(LayoutState.Device_Busy);
                MsgBox.Error(ex.Message);
                return;
            }
            // Site_Address returns big-endian bytes; reversing them restores the machine order so
            // ToUInt32 gives the numeric address, and GetSite looks it up among all sites of the
            // range, not only those built from Records.
            var flashSite = Flash.GetSite(BitConverter.ToUInt32(site_address.Reverse().ToArray(), 0), Flash.Divide_Into_Sites(FlashStart, FlashEnd));

            if (await Device.Delete_FlashSite(flashSite, _cancel.Token))
                MsgBox.Info(Manager.GetText("Command_successful"));
            else
                MsgBox.Error(Manager.GetText("Command_failed"));

            _layout_mgr.Release(LayoutState.Device_Busy);
        }

        private async void button_bootloader_mode_Click(object sender, EventArgs e)
        {
            _layout_mgr.Set(LayoutState.Device_Busy);
            _cancel = new CancellationTokenSource();

            if (await Device.Bootloader_Mode(_cancel.Token, 30000))
                MsgBox.Info(Manager.GetText("Command_successful"));
            else
                MsgBox.Error(Manager.GetText("Command_failed"));

            _layout_mgr.Release(LayoutState.Device_Busy);
        }

        private async void button_start_application_Click(object sender, EventArgs e)
        {
            _layout_mgr.Set(LayoutState.Device_Busy);
            _cancel = new CancellationTokenSource();

            if (await Device.Start_Application(_cancel.Token))
                MsgBox.Info(Manager.GetText("Command_successful"));
            else
                MsgBox.Error(Manager.GetText("Command_failed"));

            _layout_mgr.Release(LayoutState.Device_Busy);
        }

        private async void button_upload_site_Click(object sender, EventArgs e)
        {
            if (this._sites != null)
            {
                // The index is bounded by the Maximum that Bootloader Info sets to _sites.Count -
                // 1; while _sites is null the click does nothing.
                FlashSite flashSite = this._sites.ElementAt((int)numericUpDown_upload_site.Value);

                _layout_mgr.Set(LayoutState.Device_Busy);
                _cancel = new CancellationTokenSource();

                if (await Device.Write_FlashSite(flashSite, _cancel.Token))
                    MsgBox.Info(Manager.GetText("Command_successful"));
                else
                    MsgBox.Error(Manager.GetText("Command_failed"));

                _layout_mgr.Release(LayoutState.Device_Busy);
            }
        }

        private async void button_bootloader_info_Click(object sender, EventArgs e)
        {
            // Empties the CAN channel FIFO before reading the boot info.
            Common.CAN_Channel.Clear_FIFO();

            _layout_mgr.Set(LayoutState.Device_Busy);
            _cancel = new CancellationTokenSource();

            try
            {
                MsgBox.Info(await Device.Read_Boot_Info(_cancel.Token));
                // Busy is released right after the info is read, before the site setup below.
                _layout_mgr.Release(LayoutState.Device_Busy);

                // The device's site size feeds Site_Address and Divide_Into_Sites for all later
                // commands.
                Flash.Site_Size = Device.Flashsitesize;

                // Stays 0 without records; with, for example, 5 sites the maximum becomes 4.
                numericUpDown_upload_site.Maximum = 0;
                if (this.Records != null && this.Records.Count > 0)
                {
                    this._sites = Flash.CreateSites(this.Records, FlashStart, FlashEnd);
                    numericUpDown_upload_site.Maximum = this._sites.Count - 1;
                }

                MsgBox.Info(string.Format(Manager.GetText("actual_flash_site_size_is_0"), Flash.Site_Size));

                // Enables the site commands.
                _layout_mgr.Set(LayoutState.Flash_Initialised);
            }
            catch (Exception ex)
            {
                // Any exception, from the read or from site creation, releases Busy and shows its
                // message.
                _layout_mgr.Release(LayoutState.Device_Busy);
                MsgBox.Error(ex.Message);
            }
        }

        private void button_cancel_action_Click(object sender, EventArgs e)
        {
            // Signals the token of whichever command started last; that command's handler releases
            // the layout.
            _cancel.Cancel();
        }

        private async void button_read_site_Click(object sender, EventArgs e)
        {
            _layout_mgr.Set(LayoutState.Device_Busy);
            _cancel = new CancellationTokenSource();

            byte[] address;
            try
            {
                address = Site_Address((byte)numericUpDown_read_site.Value);
            }
            catch (ArgumentException ex)
            {
                _layout_mgr.Release(LayoutState.Device_Busy);
                MsgBox.Error(ex.Message);
                return;
            }
            // Same address round trip as in Delete.
            var flashSite = Flash.GetSite(BitConverter.ToUInt32(address.Reverse().ToArray(), 0), Flash.Divide_Into_Sites(FlashStart, FlashEnd));
            // Called once before the loop, so retries do not reinitialise the buffer.
            Devices.Accu.ReadSiteBuffer.Init();
            while (true)
            {
                // Repeats until a read returns data or the user cancels; a null result counts as a
                // failed attempt.
                var read_bytes = await Device.Read_FlashSite(flashSite, _cancel.Token, 4);

                if (read_bytes != null)
                {
                    // Shown modally and on top; closing it ends the loop.
                    frmLargeData frmLargeData = new frmLargeData()
                    {
                        Data = read_bytes,
                        TopMost = true,
                    };
                    frmLargeData.ShowDialog();

                    break;
                }
                else
                {
                    State.AddErrMessage(Manager.GetText("Command_failed"));
                    try
                    {
                        // Used as a check: if no cancel was requested, the exception is not thrown
                        // and the loop retries at once.
                        _cancel.Token.ThrowIfCancellationRequested();
                    }
                    catch
                    {
                        MsgBox.Error(Manager.GetText("Action_canceled"));
                        break;
                    }
                }
            }

            _layout_mgr.Release(LayoutState.Device_Busy);
        }

        private byte[] Site_Address(byte site_number)
        {
            // Site number times site size from FlashStart; with a site size of 0x800, site 3 gives
            // 0x08001800, while with 0x1000 site 64 gives 0x08040000, which is above FlashEnd and
            // is rejected.
            uint address = (uint)(FlashStart + site_number * Flash.Site_Size);

            //Kontrolle ob der Anwender mehr Speicherzellen anfordert als verfügbar sind
            if (address > FlashEnd)
                throw new ArgumentException("Site number to hight!");

            byte[] destination;
            byte[] temp;

            temp = BitConverter.GetBytes(address);

            // Reverses the bytes from BitConverter, so on a little-endian machine 0x08001800
            // becomes 08 00 18 00, most significant byte first.
            destination = temp.Reverse().ToArray();

            return destination;
        }
    }
}
