/*
 * Provides a Windows Forms page for reading and writing parameters of a key reader device, with
 * each parameter shown as a hex text field that has a read button and a write button. Most write
 * handlers turn the field text into bytes with GetBytes and check the byte count. They then pad
 * the bytes to a multiple of eight with FillUpBlock and encrypt them with a triple-DES key that
 * Get3DesKey builds from the 3DesKey field. The matching read handlers decrypt the device answer
 * with that same key and put the hex back into the field. The firmware versions, the bootloader
 * enter key and the 3DesKey itself are sent and shown as plain bytes. Every device call happens
 * between setting and releasing LayoutState.Device_Busy on Layout_Mgr.Current, and Layout_Changed
 * enables the page's buttons only in the Interface_Initialised state.
 */
using Gui;
using Gui.Controls;
using Gui.Notify;
using Notify = Gui.Notify;
using Security;
using System.Linq;
using System.Text;
using Utility;

namespace PelroZo
{
    /// <summary>
    /// A PageControl that holds both the handlers and the designer layout in one class.
    /// InitializeComponent wires each handler to its button. Every handler is async void, so its
    /// own try/catch is where its errors are caught and shown to the user.
    /// </summary>
    public class Page_KeyReader : PageControl
    {
        #region Members

        /// <summary>
        /// Fixed 17-character value that Get3DesKey copies into the VIN of every key it builds. No
        /// control on this page edits it, so every encryption and decryption here pairs this same
        /// VIN with whatever key text is in the 3DesKey field.
        /// </summary>
        private string _test_vin = "12345678901234567";

        #endregion



        #region Ctor

        /// <summary>
        /// Only builds the controls and hooks up the Click handlers. Enabling and disabling the
        /// buttons is left to Layout_Changed, and no device access happens here.
        /// </summary>
        public Page_KeyReader()
        {
            InitializeComponent();
        }

        #endregion



        #region Implementations

        /// <summary>
        /// Reacts to a change of the shared layout state. In Interface_Initialised every read and
        /// write button on the page is enabled. Any other state disables all of them, so that while
        /// another operation holds the layout, no button here can start a new device exchange.
        /// </summary>
        public void Layout_Changed(LayoutState state)
        {
            // The state change may be raised on a worker thread. WinForms controls may only be
            // touched on the thread that created them, so the call is run again on that thread.
            if (InvokeRequired)
            {
                // Invoke blocks until the UI-thread run of this same method has finished. The
                // return below keeps the rest of the method from running a second time on the
                // wrong thread.
                Invoke(new System.Action<LayoutState>(Layout_Changed), new object[] { state });
                return;
            }

            // Only this exact state enables the buttons. Any other LayoutState value, including
            // one added later, falls into the disabling branch.
            if (state == LayoutState.Interface_Initialised)
            {
                // Enable controls if your operations on/with your hardware were ended
                button_write_AppAccessInfo_Flags.Enabled = true;
                button_read_AppAccessInfo_Flags.Enabled = true;
                button_write_AppAccessInfo_AppNr.Enabled = true;
                button_read_AppAccessInfo_AppNr.Enabled = true;
                button_write_AppAccessInfo_KeyNr.Enabled = true;
                button_read_AppAccessInfo_KeyNr.Enabled = true;
                button_write_AppAccessInfo_Key.Enabled = true;
                button_read_AppAccessInfo_Key.Enabled = true;
                button_write_FileAccessInfo_Flags.Enabled = true;
                button_read_FileAccessInfo_Flags.Enabled = true;
                button_write_FileAccessInfo_FileNr.Enabled = true;
                button_read_FileAccessInfo_FileNr.Enabled = true;
                button_write_FileAccessInfo_KeyNr.Enabled = true;
                button_read_FileAccessInfo_KeyNr.Enabled = true;
                button_write_FileAccessInfo_Key.Enabled = true;
                button_read_FileAccessInfo_Key.Enabled = true;
                button_write_File.Enabled = true;
                button_read_File.Enabled = true;
                button_write_3DesKey.Enabled = true;
                button_read_3DesKey.Enabled = true;

                // The firmware, file, key information and bootloader buttons follow. A button
                // added to this page has to be listed in both branches, or its enabled state will
                // not follow the layout state.
                button_read_FirmwareVersion_Microcontroller.Enabled = true;
                button_write_FirmwareVersion_Microcontroller.Enabled = true;
                button_read_FirmwareVersion_RFID_IC.Enabled = true;
                button_write_FirmwareVersion_RFID_IC.Enabled = true;
                button_read_File2.Enabled = true;
                button_write_File2.Enabled = true;
                button_read_KeyInformation.Enabled = true;
                button_write_KeyInformation.Enabled = true;
                button_read_BootloaderEnterKey.Enabled = true;
                button_write_BootloaderEnterKey.Enabled = true;
            }
            else
            {
                /* Disable all controls when layout state is not 
                 * initialised. The layout state was overtaken by other
                 * operation, so all buttons need to wait until current
                 * operation is released to execute its jobs.
                 * To execute custom callback functionality remember
                 * the Windows.Forms Call-Convention for Invok/InvokeRequired.
                 * Controls are only modifiyable in the application/main thread.
                 */
                button_write_AppAccessInfo_Flags.Enabled = false;
                button_read_AppAccessInfo_Flags.Enabled = false;
                button_write_AppAccessInfo_AppNr.Enabled = false;
                button_read_AppAccessInfo_AppNr.Enabled = false;
                button_write_AppAccessInfo_KeyNr.Enabled = false;
                button_read_AppAccessInfo_KeyNr.Enabled = false;
                button_write_AppAccessInfo_Key.Enabled = false;
                button_read_AppAccessInfo_Key.Enabled = false;
                button_write_FileAccessInfo_Flags.Enabled = false;
                button_read_FileAccessInfo_Flags.Enabled = false;
                button_write_FileAccessInfo_FileNr.Enabled = false;
                button_read_FileAccessInfo_FileNr.Enabled = false;
                button_write_FileAccessInfo_KeyNr.Enabled = false;
                button_read_FileAccessInfo_KeyNr.Enabled = false;
                button_write_FileAccessInfo_Key.Enabled = false;
                button_read_FileAccessInfo_Key.Enabled = false;
                button_write_File.Enabled = false;
                button_read_File.Enabled = false;
                button_write_3DesKey.Enabled = false;
                button_read_3DesKey.Enabled = false;

                // Same buttons as the enabling branch and in the same order, so both lists can be
                // compared line by line when buttons are added or removed.
                button_read_FirmwareVersion_Microcontroller.Enabled = false;
                button_write_FirmwareVersion_Microcontroller.Enabled = false;
                button_read_FirmwareVersion_RFID_IC.Enabled = false;
                button_write_FirmwareVersion_RFID_IC.Enabled = false;
                button_read_File2.Enabled = false;
                button_write_File2.Enabled = false;
                button_read_KeyInformation.Enabled = false;
                button_write_KeyInformation.Enabled = false;
                button_read_BootloaderEnterKey.Enabled = false;
                button_write_BootloaderEnterKey.Enabled = false;
            }
        }

        /// <summary>
        /// Turns hex text, as typed into the parameter fields, into bytes. Spaces and dashes are
        /// dropped first, and the rest must be an even number of hex digits before
        /// HexConverter.TextToBytes converts it. Example: "0A-1b 2C" becomes "0A1b2C", passes the
        /// check and gives three bytes. On empty input, on invalid hex, or on any other exception
        /// it returns null, and every caller treats null as wrong input.
        /// </summary>
        public byte[] GetBytes(string value)
        {
            // Removes every space and '-' character and keeps all others. Tabs or other separators
            // therefore stay in the string and make CheckHex throw. Example: "12 34-56" becomes
            // "123456".
            string RemoveWhitespaces(string str)
            {
                char[] chars = str.ToCharArray();
                System.Collections.Generic.List<char> valid_chars = new System.Collections.Generic.List<char>();
                foreach (var i in chars)
                {
                    switch (i)
                    {
                        // Inside a switch, continue applies to the enclosing foreach, so a
                        // separator skips the Add below instead of just leaving the switch.
                        case ' ': continue;
                        case '-': continue;
                    }
                    valid_chars.Add(i);
                }
                return new string(valid_chars.ToArray());
            }
            // Throws unless the string has an even length and contains only hex digits. It returns
            // its argument unchanged, so the original letter case is passed on to the converter.
            string CheckHex(string hex_str)
            {
                // Two hex digits make one byte. A string such as "ABC", with three digits, is
                // rejected here before any conversion.
                if (hex_str.Length % 2 != 0)
                    throw new System.Exception("Wrong parameter hex string!");

                // Lower-casing is used only for the comparison, so both "ab" and "AB" pass.
                foreach (char c in hex_str.ToLower().ToCharArray())
                {
                    if (!"0123456789abcdef".Contains(c))
                        throw new System.Exception("Wrong parameter hex string!");
                }

                return hex_str;
            }


            // The whitespace removal, the hex check and the conversion all run inside this try. A
            // bad string therefore never escapes as an exception into the click handler.
            try
            {
                // An empty string skips the conversion and falls through to return null. That is
                // the same result as invalid hex, but no error is reported.
                if (value.Length > 0)
                {
                    return HexConverter.TextToBytes(CheckHex(RemoveWhitespaces(value)));
                }
            }
            catch (System.Exception ex)
            {
                // The reason goes to the notification state, not to a message box. The calling
                // handler then sees null and shows its own "Wrong input." box, so the user gets
                // both.
                Notify.State.AddErrMessage(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Pads a byte array with random bytes until its length is a multiple of eight, which is
        /// the triple-DES block size. Examples: 1 byte gives 8, 3 bytes give 8 with 5 random bytes
        /// added, 4 give 8, 9 give 16, and 16 stay 16. An empty array stays empty, because zero is
        /// already a multiple of eight. The original bytes keep their positions at the start of the
        /// result.
        /// </summary>
        public byte[] FillUpBlock(byte[] value)
        {
            // A new Random is created on every call and used only for the pad bytes.
            var rnd = new System.Random();
            byte GetRandomValue() { return (byte)rnd.Next(0, 255); }

            // The bytes are copied into a list, so the caller's array is not changed and a new
            // array is returned.
            var result = System.Linq.Enumerable.ToList(value);
            // Runs zero times when the length is already a multiple of eight, so full blocks are
            // sent without extra bytes.
            while (Enumerable.Count(result) % 8 != 0)
                result.Add(GetRandomValue());
            return result.ToArray();
        }

        /// <summary>
        /// Builds the key object used for every encrypted exchange, from the current text of the
        /// 3DesKey field plus the fixed VIN. The text is passed on as typed. Whether it is usable
        /// is decided by the key's IsValid, which each caller checks before using the key.
        /// </summary>
        private Security.TripleDes.Key Get3DesKey()
        {
            // Read on every call, so editing the field changes the key for the very next read or
            // write without any other step.
            var encoding_3des = this.strParameterInput_3DesKey._Text;
            return new Security.TripleDes.Key { TripleDesKey = encoding_3des, VIN = _test_vin };
        }

        /// <summary>
        /// Sends the key typed into the 3DesKey field to the device. The bytes come from the key
        /// object's GetBytes, not from this page's hex parser, and they are sent without
        /// encryption. If the key is not valid, nothing is sent and no message is shown, but the
        /// busy state is still released.
        /// </summary>
        private async void button_write_3DesKey_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The busy state is set before anything else here, so a failure while building the
                // key is also covered by the release in finally.
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    // The token cancels after 5000 ms. A cancellation or device error that throws
                    // ends in the catch below and is shown as a message.
                    var result = await Devices.Common.Key_Reader.Send_3DesKey(tds_key.GetBytes(), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("3DesKey successfully writen.");
                    else
                        MsgBox.Error("Error writting 3DesKey.");
                }
            }
            catch (System.Exception ex)
            {
                // Catches every exception, so this async void handler never lets one reach the
                // message loop.
                MsgBox.Error(ex.Message);
            }
            finally
            {
                // Runs on every exit path, including the silent one for an invalid key, so the
                // page is not left in the busy state.
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the stored key from the device and shows it. The answer is displayed as plain hex,
        /// without decryption, and is written into the 3DesKey field. Every later encrypted read or
        /// write on this page therefore uses the key just read.
        /// </summary>
        private async void button_read_3DesKey_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The field is put into its no-value state before the request. A failed read
                // leaves it that way and does not restore the earlier text.
                strParameterInput_3DesKey.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                // Reads use a 10000 ms token, which is twice the time given to writes.
                var response = await Devices.Common.Key_Reader.Read_3DesKey(new System.Threading.CancellationTokenSource(10000).Token);
                // Both a null result and an empty array count as a failed read.
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    var str_value = HexConverter.BytesToShortText(response);
                    MsgBox.Info(str_value);
                    strParameterInput_3DesKey._Text = str_value;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the AppAccessInfo flags. Any non-empty hex input is accepted. The bytes are
        /// padded to a multiple of eight with random bytes, encrypted with the key from the 3DesKey
        /// field and sent with a 5000 ms timeout. Example: "01 02" gives 2 bytes, which are padded
        /// to 8 and then encrypted.
        /// </summary>
        private async void button_write_AppAccessInfo_Flags_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_AppAccessInfo_Flags._Text;
                // An empty field is rejected before parsing. GetBytes would also return null for
                // it, without reporting anything.
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                // For flags any length from one byte up is allowed. Several other parameters below
                // require an exact byte count.
                if (value == null || value.Length == 0)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                // Input failures return before this point, so the device is only marked busy once
                // there is something to send.
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                // With an invalid key the handler does nothing further and shows no message. When
                // a write seems to have no effect, check the 3DesKey field first.
                if (tds_key.IsValid())
                {
                    // Init must run before Encrypt. It is called again in each handler, so the key
                    // always comes from the field's current text.
                    Security.TripleDes.Transform.Init(tds_key);
                    // FillUpBlock runs before Encrypt so that the plaintext is made of whole
                    // 8-byte blocks. Only the encrypted buffer is passed on, so the random pad
                    // bytes reach the device as part of the value and the original length is not
                    // sent separately.
                    var result = await Devices.Common.Key_Reader.SetAppAccessInfo_Flags(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the AppAccessInfo flags. The raw answer is logged as hex and decrypted with the
        /// key from the 3DesKey field, and the decrypted hex is shown and put into the field. A
        /// null or empty answer, an invalid key or an empty decryption result each stop before the
        /// field is filled.
        /// </summary>
        private async void button_read_AppAccessInfo_Flags_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reset first, so that after a failed read the field does not show a value from an
                // earlier read as if it were current.
                strParameterInput_AppAccessInfo_Flags.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.ReadAppAccessInfo_Flags(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    // The encrypted bytes are logged before decryption, so they can be inspected
                    // even if the key turns out to be wrong.
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");


                    var text = "";
                    var tds_key = Get3DesKey();
                    // An invalid key returns without any message, and only the logged raw value
                    // shows that the device answered. The finally block still releases the busy
                    // state.
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        // The whole answer is decrypted as one buffer. This handler shows the
                        // decrypted bytes in full and does not cut them to any expected length.
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);
                        if (decrypted_value != null && Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    // The value is shown in a box and also written into the field, so it can be
                    // edited and written back with the write button.
                    MsgBox.Info(text);
                    strParameterInput_AppAccessInfo_Flags._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the AppAccessInfo application number, which must be exactly 3 bytes. The field
        /// allows 8 characters, which fits "AA BB CC": three hex pairs with two separators.
        /// FillUpBlock turns the 3 bytes into 8 by adding 5 random bytes before encryption.
        /// </summary>
        private async void button_write_AppAccessInfo_AppNr_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_AppAccessInfo_AppNr._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                // Any count other than 3 shows the same message, and so does a parse failure that
                // gives null.
                if (value == null || value.Length != 3)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    // Same pad-then-encrypt order as the other encrypted writes; only the device
                    // call differs.
                    var result = await Devices.Common.Key_Reader.SetAppAccessInfo_AppNr(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the application number with the same log, decrypt and display steps as the other
        /// encrypted reads. The decrypted bytes go into the field as returned and are not checked
        /// against the 3-byte rule that the write applies.
        /// </summary>
        private async void button_read_AppAccessInfo_AppNr_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_AppAccessInfo_AppNr.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.ReadAppAccessInfo_AppNr(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");


                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);
                        if (decrypted_value != null && Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    // Reached only after a successful decryption. Every failure path above returns
                    // or branches away before this assignment.
                    strParameterInput_AppAccessInfo_AppNr._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the AppAccessInfo key number as exactly one byte, and the field holds 2
        /// characters, one hex pair. The byte is padded with 7 random bytes to one 8-byte block and
        /// then encrypted.
        /// </summary>
        private async void button_write_AppAccessInfo_KeyNr_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_AppAccessInfo_KeyNr._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                // A value such as "1" is an odd-length hex string and makes GetBytes return null,
                // so a single digit needs a leading zero, as in "01".
                if (value == null || value.Length != 1)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    var result = await Devices.Common.Key_Reader.SetAppAccessInfo_KeyNr(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the key number. Apart from the device call and the target field, it matches the
        /// other encrypted reads.
        /// </summary>
        private async void button_read_AppAccessInfo_KeyNr_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_AppAccessInfo_KeyNr.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.ReadAppAccessInfo_KeyNr(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");


                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);
                        if (decrypted_value != null && Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    strParameterInput_AppAccessInfo_KeyNr._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the AppAccessInfo key, which must be exactly 16 bytes. The field's 47 characters
        /// fit 16 hex pairs with 15 separators. Sixteen bytes are already two full 8-byte blocks,
        /// so FillUpBlock adds nothing and the encrypted buffer holds only the entered key.
        /// </summary>
        private async void button_write_AppAccessInfo_Key_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_AppAccessInfo_Key._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                // Exactly 16 bytes, which is 32 hex digits once the separators are removed.
                if (value == null || value.Length != 16)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    var result = await Devices.Common.Key_Reader.SetAppAccessInfo_Key(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    // The device's boolean answer decides the message. False is reported as an
                    // error without further detail.
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the AppAccessInfo key and shows its decrypted hex. The key text comes only from
        /// the 3DesKey field, not from this field.
        /// </summary>
        private async void button_read_AppAccessInfo_Key_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_AppAccessInfo_Key.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.ReadAppAccessInfo_Key(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");


                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);
                        if (decrypted_value != null && Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    strParameterInput_AppAccessInfo_Key._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the FileAccessInfo flags. As with the AppAccessInfo flags, any non-empty length
        /// is allowed, up to what fits in the field's 100 characters. Example: 5 bytes are padded
        /// to 8, and 9 bytes to 16.
        /// </summary>
        private async void button_write_FileAccessInfo_Flags_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_FileAccessInfo_Flags._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                if (value == null || value.Length == 0)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    var result = await Devices.Common.Key_Reader.SetFileAccessInfo_Flags(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the FileAccessInfo flags with the same log, decrypt and display steps as the other
        /// encrypted reads.
        /// </summary>
        private async void button_read_FileAccessInfo_Flags_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_FileAccessInfo_Flags.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.ReadFileAccessInfo_Flags(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");


                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);
                        if (decrypted_value != null && Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    strParameterInput_FileAccessInfo_Flags._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the FileAccessInfo file number as exactly one byte, padded to one 8-byte block
        /// and encrypted.
        /// </summary>
        private async void button_write_FileAccessInfo_FileNr_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_FileAccessInfo_FileNr._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                if (value == null || value.Length != 1)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    var result = await Devices.Common.Key_Reader.SetFileAccessInfo_FileNr(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the file number and shows the decrypted bytes as returned.
        /// </summary>
        private async void button_read_FileAccessInfo_FileNr_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_FileAccessInfo_FileNr.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.ReadFileAccessInfo_FileNr(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");


                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);
                        if (decrypted_value != null && Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    strParameterInput_FileAccessInfo_FileNr._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the FileAccessInfo key number, with the same one-byte rule and padding as the
        /// file number.
        /// </summary>
        private async void button_write_FileAccessInfo_KeyNr_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_FileAccessInfo_KeyNr._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                if (value == null || value.Length != 1)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    var result = await Devices.Common.Key_Reader.SetFileAccessInfo_KeyNr(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the FileAccessInfo key number through the shared decrypt steps.
        /// </summary>
        private async void button_read_FileAccessInfo_KeyNr_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_FileAccessInfo_KeyNr.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.ReadFileAccessInfo_KeyNr(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");


                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);
                        if (decrypted_value != null && Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    strParameterInput_FileAccessInfo_KeyNr._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the FileAccessInfo key. It is 16 bytes like the AppAccessInfo key, so no padding
        /// is added.
        /// </summary>
        private async void button_write_FileAccessInfo_Key_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_FileAccessInfo_Key._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                if (value == null || value.Length != 16)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    var result = await Devices.Common.Key_Reader.SetFileAccessInfo_Key(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the FileAccessInfo key and decrypts it with the key from the 3DesKey field.
        /// </summary>
        private async void button_read_FileAccessInfo_Key_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_FileAccessInfo_Key.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.ReadFileAccessInfo_Key(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");


                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);

                        if (decrypted_value != null && System.Linq.Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    strParameterInput_FileAccessInfo_Key._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the file value, which must be exactly 4 bytes. The field's 11 characters fit four
        /// hex pairs with three separators. The four bytes are padded with four random bytes to a
        /// single 8-byte block before encryption.
        /// </summary>
        private async void button_write_File_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_File._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                // Exactly four bytes, so "01 02 03", with three bytes, is rejected.
                if (value == null || value.Length != 4)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    var result = await Devices.Common.Key_Reader.Write_File(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the file value through Read_File and decrypts it. The File2 handlers below use a
        /// different device call and a different field.
        /// </summary>
        private async void button_read_File_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_File.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.Read_File(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");


                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        // Decryption uses the key as the field holds it now. A key changed since
                        // the value was written gives different bytes, and those are still shown
                        // as long as they are not empty.
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);

                        if (decrypted_value != null && System.Linq.Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    strParameterInput_File._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the microcontroller firmware version. No key is involved: the answer is shown as
        /// plain hex and stored in the field, which the designer disables so that it is filled from
        /// code.
        /// </summary>
        private async void button_read_FirmwareVersion_Microcontroller_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_FirmwareVersion_Microcontroller.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.Read_FirmwareVersion_Microcontroller(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    var text = HexConverter.BytesToShortText(response);
                    MsgBox.Info(text);
                    strParameterInput_FirmwareVersion_Microcontroller._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the field's bytes as they are, without padding or encryption, so the 3DesKey
        /// field does not matter here. The field is disabled in the designer, so its text is what a
        /// previous read put there.
        /// </summary>
        private async void button_write_FirmwareVersion_Microcontroller_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_FirmwareVersion_Microcontroller._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                if (value == null || value.Length == 0)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                // The raw bytes and a 5000 ms token go straight to the device, with no key check
                // on this path.
                var result = await Devices.Common.Key_Reader.Write_FirmwareVersion_Microcontroller(value, new System.Threading.CancellationTokenSource(5000).Token);
                if (result)
                    MsgBox.Info("Parameter successfully writen.");
                else
                    MsgBox.Error("Error writting parameter.");
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the RFID IC firmware version as plain hex. There is nothing to decrypt, so the key
        /// field is not consulted.
        /// </summary>
        private async void button_read_FirmwareVersion_RFID_IC_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput_FirmwareVersion_RFID_IC.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.Read_FirmwareVersion_RFID_IC(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    var text = HexConverter.BytesToShortText(response);
                    MsgBox.Info(text);
                    strParameterInput_FirmwareVersion_RFID_IC._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the RFID IC firmware version as raw bytes, with the same rules as the
        /// microcontroller version: any non-empty length, no padding and no encryption.
        /// </summary>
        private async void button_write_FirmwareVersion_RFID_IC_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_FirmwareVersion_RFID_IC._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                if (value == null || value.Length == 0)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var result = await Devices.Common.Key_Reader.Write_FirmwareVersion_RFID_IC(value, new System.Threading.CancellationTokenSource(5000).Token);
                if (result)
                    MsgBox.Info("Parameter successfully writen.");
                else
                    MsgBox.Error("Error writting parameter.");
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads through Read_File2 into the Read File field and decrypts the answer with the same
        /// key as the other encrypted reads. The field is disabled in the designer, so this read is
        /// how it gets its text.
        /// </summary>
        private async void button_read_File2_Click(object sender, System.EventArgs e)
        {
            try
            {
                strParameterInput1_Read_File.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.Read_File2(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");
                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        // If decryption gives no bytes, an error box is shown and the return skips
                        // the field update. The finally block still releases the busy state.
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);
                        if (decrypted_value != null && System.Linq.Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    strParameterInput1_Read_File._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the Read File field back through Write_File2, padded and encrypted. Unlike the
        /// 4-byte File write, any non-empty length is accepted here.
        /// </summary>
        private async void button_write_File2_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Uses the same field that the File2 read fills, so a read followed by a write
                // sends back the value just shown.
                var input = this.strParameterInput1_Read_File._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                if (value == null || value.Length == 0)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    // Same Init, pad and encrypt sequence as the other encrypted writes.
                    var result = await Devices.Common.Key_Reader.Write_File2(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the key information and decrypts it like the other encrypted reads. The result
        /// fills a field that the designer disables.
        /// </summary>
        private async void button_read_KeyInformation_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.strParameterInput_KeyInformation.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.Read_KeyInfo(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    State.AddMessage("Got value: '" + HexConverter.BytesToShortText(response) + "'.");
                    var text = "";
                    var tds_key = Get3DesKey();
                    if (tds_key.IsValid())
                    {
                        Security.TripleDes.Transform.Init(tds_key);
                        var decrypted_value = Security.TripleDes.Transform.Decrypt(response, 0);
                        if (decrypted_value != null && System.Linq.Enumerable.Count(decrypted_value) > 0)
                        {
                            text = HexConverter.BytesToShortText(decrypted_value);
                        }
                        else
                        {
                            MsgBox.Error("The decrypted value is null or empty.");
                            return;
                        }
                    }
                    else
                        return;

                    MsgBox.Info(text);
                    this.strParameterInput_KeyInformation._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the key information field, padded and encrypted. Any non-empty length is
        /// accepted.
        /// </summary>
        private async void button_write_KeyInformation_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_KeyInformation._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                if (value == null || value.Length == 0)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var tds_key = Get3DesKey();
                if (tds_key.IsValid())
                {
                    Security.TripleDes.Transform.Init(tds_key);
                    var result = await Devices.Common.Key_Reader.Write_KeyInfo(Security.TripleDes.Transform.Encrypt(FillUpBlock(value), 0), new System.Threading.CancellationTokenSource(5000).Token);
                    if (result)
                        MsgBox.Info("Parameter successfully writen.");
                    else
                        MsgBox.Error("Error writting parameter.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Reads the bootloader enter key and shows it as plain hex, without decryption.
        /// </summary>
        private async void button_read_BootloaderEnterKey_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.strParameterInput_BootloaderEnterKey.Set_NoValue();
                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                var response = await Devices.Common.Key_Reader.Read_Bootloader_Enter_Key(new System.Threading.CancellationTokenSource(10000).Token);
                if (response != null && System.Linq.Enumerable.Count(response) > 0)
                {
                    var text = HexConverter.BytesToShortText(response);
                    MsgBox.Info(text);
                    this.strParameterInput_BootloaderEnterKey._Text = text;
                }
                else
                {
                    MsgBox.Error("The read value is null or empty.");
                }
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        /// <summary>
        /// Writes the bootloader enter key as raw bytes, without padding or encryption. The
        /// designer presets the field with a four-byte hex value, so this write works without a
        /// prior read.
        /// </summary>
        private async void button_write_BootloaderEnterKey_Click(object sender, System.EventArgs e)
        {
            try
            {
                var input = this.strParameterInput_BootloaderEnterKey._Text;
                if (input == string.Empty)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }
                var value = GetBytes(input);
                if (value == null || value.Length == 0)
                {
                    MsgBox.Error("Wrong input.");
                    return;
                }

                Layout_Mgr.Current.Set(LayoutState.Device_Busy);
                // Any non-empty byte count is passed through. The length is not checked here
                // against the four bytes that the preset holds.
                var result = await Devices.Common.Key_Reader.Write_Bootloader_Enter_Key(value, new System.Threading.CancellationTokenSource(5000).Token);
                if (result)
                    MsgBox.Info("Parameter successfully writen.");
                else
                    MsgBox.Error("Error writting parameter.");
            }
            catch (System.Exception ex)
            {
                MsgBox.Error(ex.Message);
            }
            finally
            {
                Layout_Mgr.Current.Release(LayoutState.Device_Busy);
            }
        }

        #endregion



        #region Control

        /// <summary>
        /// Designer container for components that need disposal; Dispose releases it when it is not
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Three group boxes hold the rows. Each row is a panel with one StrParameterInput and the
        /// read and write buttons for it.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_WriteParam1;
        private System.Windows.Forms.Panel panel_AppAccessInfo_Flags;
        /// <summary>
        /// The handlers read and set the _Text of these inputs, and InitializeComponent sets each
        /// one's _Max_Length to fit the byte count its write handler expects.
        /// </summary>
        private StrParameterInput strParameterInput_AppAccessInfo_Flags;
        private System.Windows.Forms.Button button_write_AppAccessInfo_Flags;
        private System.Windows.Forms.Panel panel_FileAccessInfo_FileNr;
        private StrParameterInput strParameterInput_FileAccessInfo_FileNr;
        private System.Windows.Forms.Button button_write_FileAccessInfo_FileNr;
        private System.Windows.Forms.Panel panel_FileAccessInfo_Flags;
        private StrParameterInput strParameterInput_FileAccessInfo_Flags;
        private System.Windows.Forms.Button button_write_FileAccessInfo_Flags;
        private System.Windows.Forms.Panel panel_AppAccessInfo_Key;
        private StrParameterInput strParameterInput_AppAccessInfo_Key;
        private System.Windows.Forms.Button button_write_AppAccessInfo_Key;
        private System.Windows.Forms.Panel panel_AppAccessInfo_KeyNr;
        private StrParameterInput strParameterInput_AppAccessInfo_KeyNr;
        private System.Windows.Forms.Button button_write_AppAccessInfo_KeyNr;
        private System.Windows.Forms.Panel panel_AppAccessInfo_AppNr;
        private StrParameterInput strParameterInput_AppAccessInfo_AppNr;
        private System.Windows.Forms.Button button_write_AppAccessInfo_AppNr;
        private System.Windows.Forms.GroupBox groupBox_WriteParam2;
        private System.Windows.Forms.Panel panel_File;
        private StrParameterInput strParameterInput_File;
        private System.Windows.Forms.Button button_write_File;
        private System.Windows.Forms.Panel panel_FileAccessInfo_Key;
        private StrParameterInput strParameterInput_FileAccessInfo_Key;
        private System.Windows.Forms.Button button_write_FileAccessInfo_Key;
        private System.Windows.Forms.Panel panel_3DesKey;
        /// <summary>
        /// Holds the key text that Get3DesKey reads for every encrypted operation; the 3DesKey read
        /// fills it.
        /// </summary>
        private StrParameterInput strParameterInput_3DesKey;
        private System.Windows.Forms.Button button_write_3DesKey;
        private System.Windows.Forms.GroupBox groupBox_ReadParam;
        private System.Windows.Forms.Panel panel_Read_File;
        /// <summary>
        /// Shared by the File2 read, which fills it, and the File2 write, which sends its text.
        /// </summary>
        private StrParameterInput strParameterInput1_Read_File;
        private System.Windows.Forms.Button button_read_File2;
        private System.Windows.Forms.Panel panel_FirmwareVersion_RFID_IC;
        private StrParameterInput strParameterInput_FirmwareVersion_RFID_IC;
        private System.Windows.Forms.Button button_read_FirmwareVersion_RFID_IC;
        private System.Windows.Forms.Panel panel_FirmwareVersion_Microcontroller;
        private StrParameterInput strParameterInput_FirmwareVersion_Microcontroller;
        private System.Windows.Forms.Button button_read_FirmwareVersion_Microcontroller;
        private System.Windows.Forms.Button button_read_FileAccessInfo_FileNr;
        private System.Windows.Forms.Button button_read_FileAccessInfo_Flags;
        private System.Windows.Forms.Button button_read_AppAccessInfo_Key;
        private System.Windows.Forms.Button button_read_AppAccessInfo_KeyNr;
        private System.Windows.Forms.Button button_read_AppAccessInfo_AppNr;
        private System.Windows.Forms.Button button_read_AppAccessInfo_Flags;
        private System.Windows.Forms.Button button_read_3DesKey;
        private System.Windows.Forms.Button button_read_File;
        private System.Windows.Forms.Button button_read_FileAccessInfo_Key;
        private System.Windows.Forms.Button button_write_File2;
        private System.Windows.Forms.Button button_write_FirmwareVersion_RFID_IC;
        private System.Windows.Forms.Button button_write_FirmwareVersion_Microcontroller;
        private System.Windows.Forms.Panel panel_FileAccessInfo_KeyNr;
        private StrParameterInput strParameterInput_FileAccessInfo_KeyNr;
        private System.Windows.Forms.Button button_read_FileAccessInfo_KeyNr;
        private System.Windows.Forms.Button button_write_FileAccessInfo_KeyNr;
        private System.Windows.Forms.Panel panel_BootloaderEnterKey;
        private StrParameterInput strParameterInput_BootloaderEnterKey;
        private System.Windows.Forms.Button button_read_BootloaderEnterKey;
        private System.Windows.Forms.Button button_write_BootloaderEnterKey;
        private System.Windows.Forms.Panel panel__KeyInformation;
        private StrParameterInput strParameterInput_KeyInformation;
        private System.Windows.Forms.Button button_read_KeyInformation;
        private System.Windows.Forms.Button button_write_KeyInformation;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true, that is on an explicit Dispose
            // and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-built layout. Each panel docks to the top of its group box and holds an input
        /// docked to fill plus read and write buttons docked right. Docking is applied in reverse
        /// of the add order, so the last-added panel, 3DesKey, ends up at the top of the first
        /// group. Every button's Click is wired to the matching handler and its image comes from
        /// the class resources. Layout is suspended while controls are added and resumed at the
        /// end, so the dock layout is worked out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_KeyReader));
            this.groupBox_WriteParam1 = new System.Windows.Forms.GroupBox();
            this.panel_FileAccessInfo_KeyNr = new System.Windows.Forms.Panel();
            this.strParameterInput_FileAccessInfo_KeyNr = new PelroZo.StrParameterInput();
            this.button_read_FileAccessInfo_KeyNr = new System.Windows.Forms.Button();
            this.button_write_FileAccessInfo_KeyNr = new System.Windows.Forms.Button();
            this.panel_FileAccessInfo_FileNr = new System.Windows.Forms.Panel();
            this.strParameterInput_FileAccessInfo_FileNr = new PelroZo.StrParameterInput();
            this.button_read_FileAccessInfo_FileNr = new System.Windows.Forms.Button();
            this.button_write_FileAccessInfo_FileNr = new System.Windows.Forms.Button();
            this.panel_FileAccessInfo_Flags = new System.Windows.Forms.Panel();
            this.strParameterInput_FileAccessInfo_Flags = new PelroZo.StrParameterInput();
            this.button_read_FileAccessInfo_Flags = new System.Windows.Forms.Button();
            this.button_write_FileAccessInfo_Flags = new System.Windows.Forms.Button();
            this.panel_AppAccessInfo_Key = new System.Windows.Forms.Panel();
            this.strParameterInput_AppAccessInfo_Key = new PelroZo.StrParameterInput();
            this.button_read_AppAccessInfo_Key = new System.Windows.Forms.Button();
            this.button_write_AppAccessInfo_Key = new System.Windows.Forms.Button();
            this.panel_AppAccessInfo_KeyNr = new System.Windows.Forms.Panel();
            this.strParameterInput_AppAccessInfo_KeyNr = new PelroZo.StrParameterInput();
            this.button_read_AppAccessInfo_KeyNr = new System.Windows.Forms.Button();
            this.button_write_AppAccessInfo_KeyNr = new System.Windows.Forms.Button();
            this.panel_AppAccessInfo_AppNr = new System.Windows.Forms.Panel();
            this.strParameterInput_AppAccessInfo_AppNr = new PelroZo.StrParameterInput();
            this.button_read_AppAccessInfo_AppNr = new System.Windows.Forms.Button();
            this.button_write_AppAccessInfo_AppNr = new System.Windows.Forms.Button();
            this.panel_AppAccessInfo_Flags = new System.Windows.Forms.Panel();
            this.strParameterInput_AppAccessInfo_Flags = new PelroZo.StrParameterInput();
            this.button_read_AppAccessInfo_Flags = new System.Windows.Forms.Button();
            this.button_write_AppAccessInfo_Flags = new System.Windows.Forms.Button();
            this.panel_3DesKey = new System.Windows.Forms.Panel();
            this.strParameterInput_3DesKey = new PelroZo.StrParameterInput();
            this.button_read_3DesKey = new System.Windows.Forms.Button();
            this.button_write_3DesKey = new System.Windows.Forms.Button();
            this.groupBox_WriteParam2 = new System.Windows.Forms.GroupBox();
            this.panel_File = new System.Windows.Forms.Panel();
            this.strParameterInput_File = new PelroZo.StrParameterInput();
            this.button_read_File = new System.Windows.Forms.Button();
            this.button_write_File = new System.Windows.Forms.Button();
            this.panel_FileAccessInfo_Key = new System.Windows.Forms.Panel();
            this.strParameterInput_FileAccessInfo_Key = new PelroZo.StrParameterInput();
            this.button_read_FileAccessInfo_Key = new System.Windows.Forms.Button();
            this.button_write_FileAccessInfo_Key = new System.Windows.Forms.Button();
            this.groupBox_ReadParam = new System.Windows.Forms.GroupBox();
            this.panel_Read_File = new System.Windows.Forms.Panel();
            this.strParameterInput1_Read_File = new PelroZo.StrParameterInput();
            this.button_read_File2 = new System.Windows.Forms.Button();
            this.button_write_File2 = new System.Windows.Forms.Button();
            this.panel_FirmwareVersion_RFID_IC = new System.Windows.Forms.Panel();
            this.strParameterInput_FirmwareVersion_RFID_IC = new PelroZo.StrParameterInput();
            this.button_read_FirmwareVersion_RFID_IC = new System.Windows.Forms.Button();
            this.button_write_FirmwareVersion_RFID_IC = new System.Windows.Forms.Button();
            this.panel_FirmwareVersion_Microcontroller = new System.Windows.Forms.Panel();
            this.strParameterInput_FirmwareVersion_Microcontroller = new PelroZo.StrParameterInput();
            this.button_read_FirmwareVersion_Microcontroller = new System.Windows.Forms.Button();
            this.button_write_FirmwareVersion_Microcontroller = new System.Windows.Forms.Button();
            this.panel__KeyInformation = new System.Windows.Forms.Panel();
            this.strParameterInput_KeyInformation = new PelroZo.StrParameterInput();
            this.button_read_KeyInformation = new System.Windows.Forms.Button();
            this.button_write_KeyInformation = new System.Windows.Forms.Button();
            this.panel_BootloaderEnterKey = new System.Windows.Forms.Panel();
            this.strParameterInput_BootloaderEnterKey = new PelroZo.StrParameterInput();
            this.button_read_BootloaderEnterKey = new System.Windows.Forms.Button();
            this.button_write_BootloaderEnterKey = new System.Windows.Forms.Button();
            this.groupBox_WriteParam1.SuspendLayout();
            this.panel_FileAccessInfo_KeyNr.SuspendLayout();
            this.panel_FileAccessInfo_FileNr.SuspendLayout();
            this.panel_FileAccessInfo_Flags.SuspendLayout();
            this.panel_AppAccessInfo_Key.SuspendLayout();
            this.panel_AppAccessInfo_KeyNr.SuspendLayout();
            this.panel_AppAccessInfo_AppNr.SuspendLayout();
            this.panel_AppAccessInfo_Flags.SuspendLayout();
            this.panel_3DesKey.SuspendLayout();
            this.groupBox_WriteParam2.SuspendLayout();
            this.panel_File.SuspendLayout();
            this.panel_FileAccessInfo_Key.SuspendLayout();
            this.groupBox_ReadParam.SuspendLayout();
            this.panel_Read_File.SuspendLayout();
            this.panel_FirmwareVersion_RFID_IC.SuspendLayout();
            this.panel_FirmwareVersion_Microcontroller.SuspendLayout();
            this.panel__KeyInformation.SuspendLayout();
            this.panel_BootloaderEnterKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_WriteParam1
            // 
            this.groupBox_WriteParam1.Controls.Add(this.panel_FileAccessInfo_KeyNr);
            this.groupBox_WriteParam1.Controls.Add(this.panel_FileAccessInfo_FileNr);
            this.groupBox_WriteParam1.Controls.Add(this.panel_FileAccessInfo_Flags);
            this.groupBox_WriteParam1.Controls.Add(this.panel_AppAccessInfo_Key);
            this.groupBox_WriteParam1.Controls.Add(this.panel_AppAccessInfo_KeyNr);
            this.groupBox_WriteParam1.Controls.Add(this.panel_AppAccessInfo_AppNr);
            this.groupBox_WriteParam1.Controls.Add(this.panel_AppAccessInfo_Flags);
            this.groupBox_WriteParam1.Controls.Add(this.panel_3DesKey);
            this.groupBox_WriteParam1.Location = new System.Drawing.Point(3, 3);
            this.groupBox_WriteParam1.Name = "groupBox_WriteParam1";
            this.groupBox_WriteParam1.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_WriteParam1.Size = new System.Drawing.Size(443, 428);
            this.groupBox_WriteParam1.TabIndex = 0;
            this.groupBox_WriteParam1.TabStop = false;
            this.groupBox_WriteParam1.Text = "Write Parameter";
            // 
            // panel_FileAccessInfo_KeyNr
            // 
            this.panel_FileAccessInfo_KeyNr.Controls.Add(this.strParameterInput_FileAccessInfo_KeyNr);
            this.panel_FileAccessInfo_KeyNr.Controls.Add(this.button_read_FileAccessInfo_KeyNr);
            this.panel_FileAccessInfo_KeyNr.Controls.Add(this.button_write_FileAccessInfo_KeyNr);
            this.panel_FileAccessInfo_KeyNr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_FileAccessInfo_KeyNr.Location = new System.Drawing.Point(3, 375);
            this.panel_FileAccessInfo_KeyNr.Name = "panel_FileAccessInfo_KeyNr";
            this.panel_FileAccessInfo_KeyNr.Padding = new System.Windows.Forms.Padding(3);
            this.panel_FileAccessInfo_KeyNr.Size = new System.Drawing.Size(437, 50);
            this.panel_FileAccessInfo_KeyNr.TabIndex = 8;
            // 
            // strParameterInput_FileAccessInfo_KeyNr
            // 
            this.strParameterInput_FileAccessInfo_KeyNr._Max_Length = 2;
            this.strParameterInput_FileAccessInfo_KeyNr._Name = "FileAccessInfo KeyNr";
            this.strParameterInput_FileAccessInfo_KeyNr._Text = "";
            this.strParameterInput_FileAccessInfo_KeyNr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_FileAccessInfo_KeyNr.IgnoreChildren = false;
            this.strParameterInput_FileAccessInfo_KeyNr.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_FileAccessInfo_KeyNr.Name = "strParameterInput_FileAccessInfo_KeyNr";
            this.strParameterInput_FileAccessInfo_KeyNr.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_FileAccessInfo_KeyNr.TabIndex = 53;
            // 
            // button_read_FileAccessInfo_KeyNr
            // 
            this.button_read_FileAccessInfo_KeyNr.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_FileAccessInfo_KeyNr.Image = ((System.Drawing.Image)(resources.GetObject("button_read_FileAccessInfo_KeyNr.Image")));
            this.button_read_FileAccessInfo_KeyNr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_FileAccessInfo_KeyNr.Location = new System.Drawing.Point(374, 3);
            this.button_read_FileAccessInfo_KeyNr.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_FileAccessInfo_KeyNr.Name = "button_read_FileAccessInfo_KeyNr";
            this.button_read_FileAccessInfo_KeyNr.Size = new System.Drawing.Size(30, 44);
            this.button_read_FileAccessInfo_KeyNr.TabIndex = 56;
            this.button_read_FileAccessInfo_KeyNr.UseVisualStyleBackColor = true;
            this.button_read_FileAccessInfo_KeyNr.Click += new System.EventHandler(this.button_read_FileAccessInfo_KeyNr_Click);
            // 
            // button_write_FileAccessInfo_KeyNr
            // 
            this.button_write_FileAccessInfo_KeyNr.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_FileAccessInfo_KeyNr.Image = ((System.Drawing.Image)(resources.GetObject("button_write_FileAccessInfo_KeyNr.Image")));
            this.button_write_FileAccessInfo_KeyNr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_FileAccessInfo_KeyNr.Location = new System.Drawing.Point(404, 3);
            this.button_write_FileAccessInfo_KeyNr.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_FileAccessInfo_KeyNr.Name = "button_write_FileAccessInfo_KeyNr";
            this.button_write_FileAccessInfo_KeyNr.Size = new System.Drawing.Size(30, 44);
            this.button_write_FileAccessInfo_KeyNr.TabIndex = 54;
            this.button_write_FileAccessInfo_KeyNr.UseVisualStyleBackColor = true;
            this.button_write_FileAccessInfo_KeyNr.Click += new System.EventHandler(this.button_write_FileAccessInfo_KeyNr_Click);
            // 
            // panel_FileAccessInfo_FileNr
            // 
            this.panel_FileAccessInfo_FileNr.Controls.Add(this.strParameterInput_FileAccessInfo_FileNr);
            this.panel_FileAccessInfo_FileNr.Controls.Add(this.button_read_FileAccessInfo_FileNr);
            this.panel_FileAccessInfo_FileNr.Controls.Add(this.button_write_FileAccessInfo_FileNr);
            this.panel_FileAccessInfo_FileNr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_FileAccessInfo_FileNr.Location = new System.Drawing.Point(3, 325);
            this.panel_FileAccessInfo_FileNr.Name = "panel_FileAccessInfo_FileNr";
            this.panel_FileAccessInfo_FileNr.Padding = new System.Windows.Forms.Padding(3);
            this.panel_FileAccessInfo_FileNr.Size = new System.Drawing.Size(437, 50);
            this.panel_FileAccessInfo_FileNr.TabIndex = 5;
            // 
            // strParameterInput_FileAccessInfo_FileNr
            // 
            this.strParameterInput_FileAccessInfo_FileNr._Max_Length = 2;
            this.strParameterInput_FileAccessInfo_FileNr._Name = "FileAccessInfo FileNr";
            this.strParameterInput_FileAccessInfo_FileNr._Text = "";
            this.strParameterInput_FileAccessInfo_FileNr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_FileAccessInfo_FileNr.IgnoreChildren = false;
            this.strParameterInput_FileAccessInfo_FileNr.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_FileAccessInfo_FileNr.Name = "strParameterInput_FileAccessInfo_FileNr";
            this.strParameterInput_FileAccessInfo_FileNr.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_FileAccessInfo_FileNr.TabIndex = 53;
            // 
            // button_read_FileAccessInfo_FileNr
            // 
            this.button_read_FileAccessInfo_FileNr.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_FileAccessInfo_FileNr.Image = ((System.Drawing.Image)(resources.GetObject("button_read_FileAccessInfo_FileNr.Image")));
            this.button_read_FileAccessInfo_FileNr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_FileAccessInfo_FileNr.Location = new System.Drawing.Point(374, 3);
            this.button_read_FileAccessInfo_FileNr.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_FileAccessInfo_FileNr.Name = "button_read_FileAccessInfo_FileNr";
            this.button_read_FileAccessInfo_FileNr.Size = new System.Drawing.Size(30, 44);
            this.button_read_FileAccessInfo_FileNr.TabIndex = 56;
            this.button_read_FileAccessInfo_FileNr.UseVisualStyleBackColor = true;
            this.button_read_FileAccessInfo_FileNr.Click += new System.EventHandler(this.button_read_FileAccessInfo_FileNr_Click);
            // 
            // button_write_FileAccessInfo_FileNr
            // 
            this.button_write_FileAccessInfo_FileNr.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_FileAccessInfo_FileNr.Image = ((System.Drawing.Image)(resources.GetObject("button_write_FileAccessInfo_FileNr.Image")));
            this.button_write_FileAccessInfo_FileNr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_FileAccessInfo_FileNr.Location = new System.Drawing.Point(404, 3);
            this.button_write_FileAccessInfo_FileNr.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_FileAccessInfo_FileNr.Name = "button_write_FileAccessInfo_FileNr";
            this.button_write_FileAccessInfo_FileNr.Size = new System.Drawing.Size(30, 44);
            this.button_write_FileAccessInfo_FileNr.TabIndex = 54;
            this.button_write_FileAccessInfo_FileNr.UseVisualStyleBackColor = true;
            this.button_write_FileAccessInfo_FileNr.Click += new System.EventHandler(this.button_write_FileAccessInfo_FileNr_Click);
            // 
            // panel_FileAccessInfo_Flags
            // 
            this.panel_FileAccessInfo_Flags.Controls.Add(this.strParameterInput_FileAccessInfo_Flags);
            this.panel_FileAccessInfo_Flags.Controls.Add(this.button_read_FileAccessInfo_Flags);
            this.panel_FileAccessInfo_Flags.Controls.Add(this.button_write_FileAccessInfo_Flags);
            this.panel_FileAccessInfo_Flags.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_FileAccessInfo_Flags.Location = new System.Drawing.Point(3, 275);
            this.panel_FileAccessInfo_Flags.Name = "panel_FileAccessInfo_Flags";
            this.panel_FileAccessInfo_Flags.Padding = new System.Windows.Forms.Padding(3);
            this.panel_FileAccessInfo_Flags.Size = new System.Drawing.Size(437, 50);
            this.panel_FileAccessInfo_Flags.TabIndex = 4;
            // 
            // strParameterInput_FileAccessInfo_Flags
            // 
            this.strParameterInput_FileAccessInfo_Flags._Max_Length = 100;
            this.strParameterInput_FileAccessInfo_Flags._Name = "FileAccessInfo Flags";
            this.strParameterInput_FileAccessInfo_Flags._Text = "";
            this.strParameterInput_FileAccessInfo_Flags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_FileAccessInfo_Flags.IgnoreChildren = false;
            this.strParameterInput_FileAccessInfo_Flags.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_FileAccessInfo_Flags.Name = "strParameterInput_FileAccessInfo_Flags";
            this.strParameterInput_FileAccessInfo_Flags.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_FileAccessInfo_Flags.TabIndex = 53;
            // 
            // button_read_FileAccessInfo_Flags
            // 
            this.button_read_FileAccessInfo_Flags.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_FileAccessInfo_Flags.Image = ((System.Drawing.Image)(resources.GetObject("button_read_FileAccessInfo_Flags.Image")));
            this.button_read_FileAccessInfo_Flags.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_FileAccessInfo_Flags.Location = new System.Drawing.Point(374, 3);
            this.button_read_FileAccessInfo_Flags.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_FileAccessInfo_Flags.Name = "button_read_FileAccessInfo_Flags";
            this.button_read_FileAccessInfo_Flags.Size = new System.Drawing.Size(30, 44);
            this.button_read_FileAccessInfo_Flags.TabIndex = 56;
            this.button_read_FileAccessInfo_Flags.UseVisualStyleBackColor = true;
            this.button_read_FileAccessInfo_Flags.Click += new System.EventHandler(this.button_read_FileAccessInfo_Flags_Click);
            // 
            // button_write_FileAccessInfo_Flags
            // 
            this.button_write_FileAccessInfo_Flags.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_FileAccessInfo_Flags.Image = ((System.Drawing.Image)(resources.GetObject("button_write_FileAccessInfo_Flags.Image")));
            this.button_write_FileAccessInfo_Flags.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_FileAccessInfo_Flags.Location = new System.Drawing.Point(404, 3);
            this.button_write_FileAccessInfo_Flags.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_FileAccessInfo_Flags.Name = "button_write_FileAccessInfo_Flags";
            this.button_write_FileAccessInfo_Flags.Size = new System.Drawing.Size(30, 44);
            this.button_write_FileAccessInfo_Flags.TabIndex = 54;
            this.button_write_FileAccessInfo_Flags.UseVisualStyleBackColor = true;
            this.button_write_FileAccessInfo_Flags.Click += new System.EventHandler(this.button_write_FileAccessInfo_Flags_Click);
            // 
            // panel_AppAccessInfo_Key
            // 
            this.panel_AppAccessInfo_Key.Controls.Add(this.strParameterInput_AppAccessInfo_Key);
            this.panel_AppAccessInfo_Key.Controls.Add(this.button_read_AppAccessInfo_Key);
            this.panel_AppAccessInfo_Key.Controls.Add(this.button_write_AppAccessInfo_Key);
            this.panel_AppAccessInfo_Key.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_AppAccessInfo_Key.Location = new System.Drawing.Point(3, 225);
            this.panel_AppAccessInfo_Key.Name = "panel_AppAccessInfo_Key";
            this.panel_AppAccessInfo_Key.Padding = new System.Windows.Forms.Padding(3);
            this.panel_AppAccessInfo_Key.Size = new System.Drawing.Size(437, 50);
            this.panel_AppAccessInfo_Key.TabIndex = 3;
            // 
            // strParameterInput_AppAccessInfo_Key
            // 
            this.strParameterInput_AppAccessInfo_Key._Max_Length = 47;
            this.strParameterInput_AppAccessInfo_Key._Name = "AppAccessInfo Key";
            this.strParameterInput_AppAccessInfo_Key._Text = "";
            this.strParameterInput_AppAccessInfo_Key.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_AppAccessInfo_Key.IgnoreChildren = false;
            this.strParameterInput_AppAccessInfo_Key.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_AppAccessInfo_Key.Name = "strParameterInput_AppAccessInfo_Key";
            this.strParameterInput_AppAccessInfo_Key.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_AppAccessInfo_Key.TabIndex = 53;
            // 
            // button_read_AppAccessInfo_Key
            // 
            this.button_read_AppAccessInfo_Key.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_AppAccessInfo_Key.Image = ((System.Drawing.Image)(resources.GetObject("button_read_AppAccessInfo_Key.Image")));
            this.button_read_AppAccessInfo_Key.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_AppAccessInfo_Key.Location = new System.Drawing.Point(374, 3);
            this.button_read_AppAccessInfo_Key.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_AppAccessInfo_Key.Name = "button_read_AppAccessInfo_Key";
            this.button_read_AppAccessInfo_Key.Size = new System.Drawing.Size(30, 44);
            this.button_read_AppAccessInfo_Key.TabIndex = 56;
            this.button_read_AppAccessInfo_Key.UseVisualStyleBackColor = true;
            this.button_read_AppAccessInfo_Key.Click += new System.EventHandler(this.button_read_AppAccessInfo_Key_Click);
            // 
            // button_write_AppAccessInfo_Key
            // 
            this.button_write_AppAccessInfo_Key.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_AppAccessInfo_Key.Image = ((System.Drawing.Image)(resources.GetObject("button_write_AppAccessInfo_Key.Image")));
            this.button_write_AppAccessInfo_Key.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_AppAccessInfo_Key.Location = new System.Drawing.Point(404, 3);
            this.button_write_AppAccessInfo_Key.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_AppAccessInfo_Key.Name = "button_write_AppAccessInfo_Key";
            this.button_write_AppAccessInfo_Key.Size = new System.Drawing.Size(30, 44);
            this.button_write_AppAccessInfo_Key.TabIndex = 54;
            this.button_write_AppAccessInfo_Key.UseVisualStyleBackColor = true;
            this.button_write_AppAccessInfo_Key.Click += new System.EventHandler(this.button_write_AppAccessInfo_Key_Click);
            // 
            // panel_AppAccessInfo_KeyNr
            // 
            this.panel_AppAccessInfo_KeyNr.Controls.Add(this.strParameterInput_AppAccessInfo_KeyNr);
            this.panel_AppAccessInfo_KeyNr.Controls.Add(this.button_read_AppAccessInfo_KeyNr);
            this.panel_AppAccessInfo_KeyNr.Controls.Add(this.button_write_AppAccessInfo_KeyNr);
            this.panel_AppAccessInfo_KeyNr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_AppAccessInfo_KeyNr.Location = new System.Drawing.Point(3, 175);
            this.panel_AppAccessInfo_KeyNr.Name = "panel_AppAccessInfo_KeyNr";
            this.panel_AppAccessInfo_KeyNr.Padding = new System.Windows.Forms.Padding(3);
            this.panel_AppAccessInfo_KeyNr.Size = new System.Drawing.Size(437, 50);
            this.panel_AppAccessInfo_KeyNr.TabIndex = 2;
            // 
            // strParameterInput_AppAccessInfo_KeyNr
            // 
            this.strParameterInput_AppAccessInfo_KeyNr._Max_Length = 2;
            this.strParameterInput_AppAccessInfo_KeyNr._Name = "AppAccessInfo KeyNr";
            this.strParameterInput_AppAccessInfo_KeyNr._Text = "";
            this.strParameterInput_AppAccessInfo_KeyNr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_AppAccessInfo_KeyNr.IgnoreChildren = false;
            this.strParameterInput_AppAccessInfo_KeyNr.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_AppAccessInfo_KeyNr.Name = "strParameterInput_AppAccessInfo_KeyNr";
            this.strParameterInput_AppAccessInfo_KeyNr.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_AppAccessInfo_KeyNr.TabIndex = 53;
            // 
            // button_read_AppAccessInfo_KeyNr
            // 
            this.button_read_AppAccessInfo_KeyNr.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_AppAccessInfo_KeyNr.Image = ((System.Drawing.Image)(resources.GetObject("button_read_AppAccessInfo_KeyNr.Image")));
            this.button_read_AppAccessInfo_KeyNr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_AppAccessInfo_KeyNr.Location = new System.Drawing.Point(374, 3);
            this.button_read_AppAccessInfo_KeyNr.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_AppAccessInfo_KeyNr.Name = "button_read_AppAccessInfo_KeyNr";
            this.button_read_AppAccessInfo_KeyNr.Size = new System.Drawing.Size(30, 44);
            this.button_read_AppAccessInfo_KeyNr.TabIndex = 56;
            this.button_read_AppAccessInfo_KeyNr.UseVisualStyleBackColor = true;
            this.button_read_AppAccessInfo_KeyNr.Click += new System.EventHandler(this.button_read_AppAccessInfo_KeyNr_Click);
            // 
            // button_write_AppAccessInfo_KeyNr
            // 
            this.button_write_AppAccessInfo_KeyNr.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_AppAccessInfo_KeyNr.Image = ((System.Drawing.Image)(resources.GetObject("button_write_AppAccessInfo_KeyNr.Image")));
            this.button_write_AppAccessInfo_KeyNr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_AppAccessInfo_KeyNr.Location = new System.Drawing.Point(404, 3);
            this.button_write_AppAccessInfo_KeyNr.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_AppAccessInfo_KeyNr.Name = "button_write_AppAccessInfo_KeyNr";
            this.button_write_AppAccessInfo_KeyNr.Size = new System.Drawing.Size(30, 44);
            this.button_write_AppAccessInfo_KeyNr.TabIndex = 54;
            this.button_write_AppAccessInfo_KeyNr.UseVisualStyleBackColor = true;
            this.button_write_AppAccessInfo_KeyNr.Click += new System.EventHandler(this.button_write_AppAccessInfo_KeyNr_Click);
            // 
            // panel_AppAccessInfo_AppNr
            // 
            this.panel_AppAccessInfo_AppNr.Controls.Add(this.strParameterInput_AppAccessInfo_AppNr);
            this.panel_AppAccessInfo_AppNr.Controls.Add(this.button_read_AppAccessInfo_AppNr);
            this.panel_AppAccessInfo_AppNr.Controls.Add(this.button_write_AppAccessInfo_AppNr);
            this.panel_AppAccessInfo_AppNr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_AppAccessInfo_AppNr.Location = new System.Drawing.Point(3, 125);
            this.panel_AppAccessInfo_AppNr.Name = "panel_AppAccessInfo_AppNr";
            this.panel_AppAccessInfo_AppNr.Padding = new System.Windows.Forms.Padding(3);
            this.panel_AppAccessInfo_AppNr.Size = new System.Drawing.Size(437, 50);
            this.panel_AppAccessInfo_AppNr.TabIndex = 1;
            // 
            // strParameterInput_AppAccessInfo_AppNr
            // 
            this.strParameterInput_AppAccessInfo_AppNr._Max_Length = 8;
            this.strParameterInput_AppAccessInfo_AppNr._Name = "AppAccessInfo AppNr";
            this.strParameterInput_AppAccessInfo_AppNr._Text = "";
            this.strParameterInput_AppAccessInfo_AppNr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_AppAccessInfo_AppNr.IgnoreChildren = false;
            this.strParameterInput_AppAccessInfo_AppNr.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_AppAccessInfo_AppNr.Name = "strParameterInput_AppAccessInfo_AppNr";
            this.strParameterInput_AppAccessInfo_AppNr.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_AppAccessInfo_AppNr.TabIndex = 53;
            // 
            // button_read_AppAccessInfo_AppNr
            // 
            this.button_read_AppAccessInfo_AppNr.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_AppAccessInfo_AppNr.Image = ((System.Drawing.Image)(resources.GetObject("button_read_AppAccessInfo_AppNr.Image")));
            this.button_read_AppAccessInfo_AppNr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_AppAccessInfo_AppNr.Location = new System.Drawing.Point(374, 3);
            this.button_read_AppAccessInfo_AppNr.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_AppAccessInfo_AppNr.Name = "button_read_AppAccessInfo_AppNr";
            this.button_read_AppAccessInfo_AppNr.Size = new System.Drawing.Size(30, 44);
            this.button_read_AppAccessInfo_AppNr.TabIndex = 56;
            this.button_read_AppAccessInfo_AppNr.UseVisualStyleBackColor = true;
            this.button_read_AppAccessInfo_AppNr.Click += new System.EventHandler(this.button_read_AppAccessInfo_AppNr_Click);
            // 
            // button_write_AppAccessInfo_AppNr
            // 
            this.button_write_AppAccessInfo_AppNr.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_AppAccessInfo_AppNr.Image = ((System.Drawing.Image)(resources.GetObject("button_write_AppAccessInfo_AppNr.Image")));
            this.button_write_AppAccessInfo_AppNr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_AppAccessInfo_AppNr.Location = new System.Drawing.Point(404, 3);
            this.button_write_AppAccessInfo_AppNr.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_AppAccessInfo_AppNr.Name = "button_write_AppAccessInfo_AppNr";
            this.button_write_AppAccessInfo_AppNr.Size = new System.Drawing.Size(30, 44);
            this.button_write_AppAccessInfo_AppNr.TabIndex = 54;
            this.button_write_AppAccessInfo_AppNr.UseVisualStyleBackColor = true;
            this.button_write_AppAccessInfo_AppNr.Click += new System.EventHandler(this.button_write_AppAccessInfo_AppNr_Click);
            // 
            // panel_AppAccessInfo_Flags
            // 
            this.panel_AppAccessInfo_Flags.Controls.Add(this.strParameterInput_AppAccessInfo_Flags);
            this.panel_AppAccessInfo_Flags.Controls.Add(this.button_read_AppAccessInfo_Flags);
            this.panel_AppAccessInfo_Flags.Controls.Add(this.button_write_AppAccessInfo_Flags);
            this.panel_AppAccessInfo_Flags.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_AppAccessInfo_Flags.Location = new System.Drawing.Point(3, 75);
            this.panel_AppAccessInfo_Flags.Name = "panel_AppAccessInfo_Flags";
            this.panel_AppAccessInfo_Flags.Padding = new System.Windows.Forms.Padding(3);
            this.panel_AppAccessInfo_Flags.Size = new System.Drawing.Size(437, 50);
            this.panel_AppAccessInfo_Flags.TabIndex = 0;
            // 
            // strParameterInput_AppAccessInfo_Flags
            // 
            this.strParameterInput_AppAccessInfo_Flags._Max_Length = 100;
            this.strParameterInput_AppAccessInfo_Flags._Name = "AppAccessInfo Flags";
            this.strParameterInput_AppAccessInfo_Flags._Text = "";
            this.strParameterInput_AppAccessInfo_Flags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_AppAccessInfo_Flags.IgnoreChildren = false;
            this.strParameterInput_AppAccessInfo_Flags.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_AppAccessInfo_Flags.Name = "strParameterInput_AppAccessInfo_Flags";
            this.strParameterInput_AppAccessInfo_Flags.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_AppAccessInfo_Flags.TabIndex = 53;
            // 
            // button_read_AppAccessInfo_Flags
            // 
            this.button_read_AppAccessInfo_Flags.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_AppAccessInfo_Flags.Image = ((System.Drawing.Image)(resources.GetObject("button_read_AppAccessInfo_Flags.Image")));
            this.button_read_AppAccessInfo_Flags.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_AppAccessInfo_Flags.Location = new System.Drawing.Point(374, 3);
            this.button_read_AppAccessInfo_Flags.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_AppAccessInfo_Flags.Name = "button_read_AppAccessInfo_Flags";
            this.button_read_AppAccessInfo_Flags.Size = new System.Drawing.Size(30, 44);
            this.button_read_AppAccessInfo_Flags.TabIndex = 56;
            this.button_read_AppAccessInfo_Flags.UseVisualStyleBackColor = true;
            this.button_read_AppAccessInfo_Flags.Click += new System.EventHandler(this.button_read_AppAccessInfo_Flags_Click);
            // 
            // button_write_AppAccessInfo_Flags
            // 
            this.button_write_AppAccessInfo_Flags.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_AppAccessInfo_Flags.Image = ((System.Drawing.Image)(resources.GetObject("button_write_AppAccessInfo_Flags.Image")));
            this.button_write_AppAccessInfo_Flags.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_AppAccessInfo_Flags.Location = new System.Drawing.Point(404, 3);
            this.button_write_AppAccessInfo_Flags.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_AppAccessInfo_Flags.Name = "button_write_AppAccessInfo_Flags";
            this.button_write_AppAccessInfo_Flags.Size = new System.Drawing.Size(30, 44);
            this.button_write_AppAccessInfo_Flags.TabIndex = 54;
            this.button_write_AppAccessInfo_Flags.UseVisualStyleBackColor = true;
            this.button_write_AppAccessInfo_Flags.Click += new System.EventHandler(this.button_write_AppAccessInfo_Flags_Click);
            // 
            // panel_3DesKey
            // 
            this.panel_3DesKey.Controls.Add(this.strParameterInput_3DesKey);
            this.panel_3DesKey.Controls.Add(this.button_read_3DesKey);
            this.panel_3DesKey.Controls.Add(this.button_write_3DesKey);
            this.panel_3DesKey.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_3DesKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel_3DesKey.Location = new System.Drawing.Point(3, 25);
            this.panel_3DesKey.Name = "panel_3DesKey";
            this.panel_3DesKey.Padding = new System.Windows.Forms.Padding(3);
            this.panel_3DesKey.Size = new System.Drawing.Size(437, 50);
            this.panel_3DesKey.TabIndex = 6;
            // 
            // strParameterInput_3DesKey
            // 
            this.strParameterInput_3DesKey._Max_Length = 71;
            this.strParameterInput_3DesKey._Name = "3DesKey";
            this.strParameterInput_3DesKey._Text = "";
            this.strParameterInput_3DesKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_3DesKey.IgnoreChildren = false;
            this.strParameterInput_3DesKey.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_3DesKey.Name = "strParameterInput_3DesKey";
            this.strParameterInput_3DesKey.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_3DesKey.TabIndex = 53;
            // 
            // button_read_3DesKey
            // 
            this.button_read_3DesKey.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_3DesKey.Image = ((System.Drawing.Image)(resources.GetObject("button_read_3DesKey.Image")));
            this.button_read_3DesKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_3DesKey.Location = new System.Drawing.Point(374, 3);
            this.button_read_3DesKey.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_3DesKey.Name = "button_read_3DesKey";
            this.button_read_3DesKey.Size = new System.Drawing.Size(30, 44);
            this.button_read_3DesKey.TabIndex = 55;
            this.button_read_3DesKey.UseVisualStyleBackColor = true;
            this.button_read_3DesKey.Click += new System.EventHandler(this.button_read_3DesKey_Click);
            // 
            // button_write_3DesKey
            // 
            this.button_write_3DesKey.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_3DesKey.Image = ((System.Drawing.Image)(resources.GetObject("button_write_3DesKey.Image")));
            this.button_write_3DesKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_3DesKey.Location = new System.Drawing.Point(404, 3);
            this.button_write_3DesKey.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_3DesKey.Name = "button_write_3DesKey";
            this.button_write_3DesKey.Size = new System.Drawing.Size(30, 44);
            this.button_write_3DesKey.TabIndex = 54;
            this.button_write_3DesKey.UseVisualStyleBackColor = true;
            this.button_write_3DesKey.Click += new System.EventHandler(this.button_write_3DesKey_Click);
            // 
            // groupBox_WriteParam2
            // 
            this.groupBox_WriteParam2.Controls.Add(this.panel_File);
            this.groupBox_WriteParam2.Controls.Add(this.panel_FileAccessInfo_Key);
            this.groupBox_WriteParam2.Location = new System.Drawing.Point(449, 3);
            this.groupBox_WriteParam2.Name = "groupBox_WriteParam2";
            this.groupBox_WriteParam2.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_WriteParam2.Size = new System.Drawing.Size(443, 135);
            this.groupBox_WriteParam2.TabIndex = 1;
            this.groupBox_WriteParam2.TabStop = false;
            this.groupBox_WriteParam2.Text = "Write Parameter";
            // 
            // panel_File
            // 
            this.panel_File.Controls.Add(this.strParameterInput_File);
            this.panel_File.Controls.Add(this.button_read_File);
            this.panel_File.Controls.Add(this.button_write_File);
            this.panel_File.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_File.Location = new System.Drawing.Point(3, 75);
            this.panel_File.Name = "panel_File";
            this.panel_File.Padding = new System.Windows.Forms.Padding(3);
            this.panel_File.Size = new System.Drawing.Size(437, 50);
            this.panel_File.TabIndex = 1;
            // 
            // strParameterInput_File
            // 
            this.strParameterInput_File._Max_Length = 11;
            this.strParameterInput_File._Name = "Write File";
            this.strParameterInput_File._Text = "";
            this.strParameterInput_File.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_File.IgnoreChildren = false;
            this.strParameterInput_File.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_File.Name = "strParameterInput_File";
            this.strParameterInput_File.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_File.TabIndex = 53;
            // 
            // button_read_File
            // 
            this.button_read_File.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_File.Image = ((System.Drawing.Image)(resources.GetObject("button_read_File.Image")));
            this.button_read_File.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_File.Location = new System.Drawing.Point(374, 3);
            this.button_read_File.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_File.Name = "button_read_File";
            this.button_read_File.Size = new System.Drawing.Size(30, 44);
            this.button_read_File.TabIndex = 56;
            this.button_read_File.UseVisualStyleBackColor = true;
            this.button_read_File.Click += new System.EventHandler(this.button_read_File_Click);
            // 
            // button_write_File
            // 
            this.button_write_File.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_File.Image = ((System.Drawing.Image)(resources.GetObject("button_write_File.Image")));
            this.button_write_File.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_File.Location = new System.Drawing.Point(404, 3);
            this.button_write_File.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_File.Name = "button_write_File";
            this.button_write_File.Size = new System.Drawing.Size(30, 44);
            this.button_write_File.TabIndex = 54;
            this.button_write_File.UseVisualStyleBackColor = true;
            this.button_write_File.Click += new System.EventHandler(this.button_write_File_Click);
            // 
            // panel_FileAccessInfo_Key
            // 
            this.panel_FileAccessInfo_Key.Controls.Add(this.strParameterInput_FileAccessInfo_Key);
            this.panel_FileAccessInfo_Key.Controls.Add(this.button_read_FileAccessInfo_Key);
            this.panel_FileAccessInfo_Key.Controls.Add(this.button_write_FileAccessInfo_Key);
            this.panel_FileAccessInfo_Key.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_FileAccessInfo_Key.Location = new System.Drawing.Point(3, 25);
            this.panel_FileAccessInfo_Key.Name = "panel_FileAccessInfo_Key";
            this.panel_FileAccessInfo_Key.Padding = new System.Windows.Forms.Padding(3);
            this.panel_FileAccessInfo_Key.Size = new System.Drawing.Size(437, 50);
            this.panel_FileAccessInfo_Key.TabIndex = 0;
            // 
            // strParameterInput_FileAccessInfo_Key
            // 
            this.strParameterInput_FileAccessInfo_Key._Max_Length = 47;
            this.strParameterInput_FileAccessInfo_Key._Name = "FileAccessInfo Key";
            this.strParameterInput_FileAccessInfo_Key._Text = "";
            this.strParameterInput_FileAccessInfo_Key.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_FileAccessInfo_Key.IgnoreChildren = false;
            this.strParameterInput_FileAccessInfo_Key.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_FileAccessInfo_Key.Name = "strParameterInput_FileAccessInfo_Key";
            this.strParameterInput_FileAccessInfo_Key.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_FileAccessInfo_Key.TabIndex = 53;
            // 
            // button_read_FileAccessInfo_Key
            // 
            this.button_read_FileAccessInfo_Key.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_FileAccessInfo_Key.Image = ((System.Drawing.Image)(resources.GetObject("button_read_FileAccessInfo_Key.Image")));
            this.button_read_FileAccessInfo_Key.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_FileAccessInfo_Key.Location = new System.Drawing.Point(374, 3);
            this.button_read_FileAccessInfo_Key.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_FileAccessInfo_Key.Name = "button_read_FileAccessInfo_Key";
            this.button_read_FileAccessInfo_Key.Size = new System.Drawing.Size(30, 44);
            this.button_read_FileAccessInfo_Key.TabIndex = 56;
            this.button_read_FileAccessInfo_Key.UseVisualStyleBackColor = true;
            this.button_read_FileAccessInfo_Key.Click += new System.EventHandler(this.button_read_FileAccessInfo_Key_Click);
            // 
            // button_write_FileAccessInfo_Key
            // 
            this.button_write_FileAccessInfo_Key.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_FileAccessInfo_Key.Image = ((System.Drawing.Image)(resources.GetObject("button_write_FileAccessInfo_Key.Image")));
            this.button_write_FileAccessInfo_Key.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_FileAccessInfo_Key.Location = new System.Drawing.Point(404, 3);
            this.button_write_FileAccessInfo_Key.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_FileAccessInfo_Key.Name = "button_write_FileAccessInfo_Key";
            this.button_write_FileAccessInfo_Key.Size = new System.Drawing.Size(30, 44);
            this.button_write_FileAccessInfo_Key.TabIndex = 54;
            this.button_write_FileAccessInfo_Key.UseVisualStyleBackColor = true;
            this.button_write_FileAccessInfo_Key.Click += new System.EventHandler(this.button_write_FileAccessInfo_Key_Click);
            // 
            // groupBox_ReadParam
            // 
            this.groupBox_ReadParam.Controls.Add(this.panel_BootloaderEnterKey);
            this.groupBox_ReadParam.Controls.Add(this.panel__KeyInformation);
            this.groupBox_ReadParam.Controls.Add(this.panel_Read_File);
            this.groupBox_ReadParam.Controls.Add(this.panel_FirmwareVersion_RFID_IC);
            this.groupBox_ReadParam.Controls.Add(this.panel_FirmwareVersion_Microcontroller);
            this.groupBox_ReadParam.Location = new System.Drawing.Point(452, 152);
            this.groupBox_ReadParam.Name = "groupBox_ReadParam";
            this.groupBox_ReadParam.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBox_ReadParam.Size = new System.Drawing.Size(443, 279);
            this.groupBox_ReadParam.TabIndex = 2;
            this.groupBox_ReadParam.TabStop = false;
            this.groupBox_ReadParam.Text = "Read Parameter";
            // 
            // panel_Read_File
            // 
            this.panel_Read_File.Controls.Add(this.strParameterInput1_Read_File);
            this.panel_Read_File.Controls.Add(this.button_read_File2);
            this.panel_Read_File.Controls.Add(this.button_write_File2);
            this.panel_Read_File.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Read_File.Location = new System.Drawing.Point(3, 125);
            this.panel_Read_File.Name = "panel_Read_File";
            this.panel_Read_File.Padding = new System.Windows.Forms.Padding(3);
            this.panel_Read_File.Size = new System.Drawing.Size(437, 50);
            this.panel_Read_File.TabIndex = 1;
            // 
            // strParameterInput1_Read_File
            // 
            this.strParameterInput1_Read_File._Max_Length = 11;
            this.strParameterInput1_Read_File._Name = "Read File";
            this.strParameterInput1_Read_File._Text = "";
            this.strParameterInput1_Read_File.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput1_Read_File.Enabled = false;
            this.strParameterInput1_Read_File.IgnoreChildren = false;
            this.strParameterInput1_Read_File.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput1_Read_File.Name = "strParameterInput1_Read_File";
            this.strParameterInput1_Read_File.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput1_Read_File.TabIndex = 53;
            // 
            // button_read_File2
            // 
            this.button_read_File2.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_File2.Image = ((System.Drawing.Image)(resources.GetObject("button_read_File2.Image")));
            this.button_read_File2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_File2.Location = new System.Drawing.Point(374, 3);
            this.button_read_File2.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_File2.Name = "button_read_File2";
            this.button_read_File2.Size = new System.Drawing.Size(30, 44);
            this.button_read_File2.TabIndex = 54;
            this.button_read_File2.UseVisualStyleBackColor = true;
            this.button_read_File2.Click += new System.EventHandler(this.button_read_File2_Click);
            // 
            // button_write_File2
            // 
            this.button_write_File2.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_File2.Image = ((System.Drawing.Image)(resources.GetObject("button_write_File2.Image")));
            this.button_write_File2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_File2.Location = new System.Drawing.Point(404, 3);
            this.button_write_File2.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_File2.Name = "button_write_File2";
            this.button_write_File2.Size = new System.Drawing.Size(30, 44);
            this.button_write_File2.TabIndex = 55;
            this.button_write_File2.UseVisualStyleBackColor = true;
            this.button_write_File2.Click += new System.EventHandler(this.button_write_File2_Click);
            // 
            // panel_FirmwareVersion_RFID_IC
            // 
            this.panel_FirmwareVersion_RFID_IC.Controls.Add(this.strParameterInput_FirmwareVersion_RFID_IC);
            this.panel_FirmwareVersion_RFID_IC.Controls.Add(this.button_read_FirmwareVersion_RFID_IC);
            this.panel_FirmwareVersion_RFID_IC.Controls.Add(this.button_write_FirmwareVersion_RFID_IC);
            this.panel_FirmwareVersion_RFID_IC.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_FirmwareVersion_RFID_IC.Location = new System.Drawing.Point(3, 75);
            this.panel_FirmwareVersion_RFID_IC.Name = "panel_FirmwareVersion_RFID_IC";
            this.panel_FirmwareVersion_RFID_IC.Padding = new System.Windows.Forms.Padding(3);
            this.panel_FirmwareVersion_RFID_IC.Size = new System.Drawing.Size(437, 50);
            this.panel_FirmwareVersion_RFID_IC.TabIndex = 0;
            // 
            // strParameterInput_FirmwareVersion_RFID_IC
            // 
            this.strParameterInput_FirmwareVersion_RFID_IC._Max_Length = 255;
            this.strParameterInput_FirmwareVersion_RFID_IC._Name = "RFID IC Firmware Version";
            this.strParameterInput_FirmwareVersion_RFID_IC._Text = "";
            this.strParameterInput_FirmwareVersion_RFID_IC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_FirmwareVersion_RFID_IC.Enabled = false;
            this.strParameterInput_FirmwareVersion_RFID_IC.IgnoreChildren = false;
            this.strParameterInput_FirmwareVersion_RFID_IC.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_FirmwareVersion_RFID_IC.Name = "strParameterInput_FirmwareVersion_RFID_IC";
            this.strParameterInput_FirmwareVersion_RFID_IC.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_FirmwareVersion_RFID_IC.TabIndex = 53;
            // 
            // button_read_FirmwareVersion_RFID_IC
            // 
            this.button_read_FirmwareVersion_RFID_IC.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_FirmwareVersion_RFID_IC.Image = ((System.Drawing.Image)(resources.GetObject("button_read_FirmwareVersion_RFID_IC.Image")));
            this.button_read_FirmwareVersion_RFID_IC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_FirmwareVersion_RFID_IC.Location = new System.Drawing.Point(374, 3);
            this.button_read_FirmwareVersion_RFID_IC.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_FirmwareVersion_RFID_IC.Name = "button_read_FirmwareVersion_RFID_IC";
            this.button_read_FirmwareVersion_RFID_IC.Size = new System.Drawing.Size(30, 44);
            this.button_read_FirmwareVersion_RFID_IC.TabIndex = 54;
            this.button_read_FirmwareVersion_RFID_IC.UseVisualStyleBackColor = true;
            this.button_read_FirmwareVersion_RFID_IC.Click += new System.EventHandler(this.button_read_FirmwareVersion_RFID_IC_Click);
            // 
            // button_write_FirmwareVersion_RFID_IC
            // 
            this.button_write_FirmwareVersion_RFID_IC.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_FirmwareVersion_RFID_IC.Image = ((System.Drawing.Image)(resources.GetObject("button_write_FirmwareVersion_RFID_IC.Image")));
            this.button_write_FirmwareVersion_RFID_IC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_FirmwareVersion_RFID_IC.Location = new System.Drawing.Point(404, 3);
            this.button_write_FirmwareVersion_RFID_IC.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_FirmwareVersion_RFID_IC.Name = "button_write_FirmwareVersion_RFID_IC";
            this.button_write_FirmwareVersion_RFID_IC.Size = new System.Drawing.Size(30, 44);
            this.button_write_FirmwareVersion_RFID_IC.TabIndex = 55;
            this.button_write_FirmwareVersion_RFID_IC.UseVisualStyleBackColor = true;
            this.button_write_FirmwareVersion_RFID_IC.Click += new System.EventHandler(this.button_write_FirmwareVersion_RFID_IC_Click);
            // 
            // panel_FirmwareVersion_Microcontroller
            // 
            this.panel_FirmwareVersion_Microcontroller.Controls.Add(this.strParameterInput_FirmwareVersion_Microcontroller);
            this.panel_FirmwareVersion_Microcontroller.Controls.Add(this.button_read_FirmwareVersion_Microcontroller);
            this.panel_FirmwareVersion_Microcontroller.Controls.Add(this.button_write_FirmwareVersion_Microcontroller);
            this.panel_FirmwareVersion_Microcontroller.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_FirmwareVersion_Microcontroller.Location = new System.Drawing.Point(3, 25);
            this.panel_FirmwareVersion_Microcontroller.Name = "panel_FirmwareVersion_Microcontroller";
            this.panel_FirmwareVersion_Microcontroller.Padding = new System.Windows.Forms.Padding(3);
            this.panel_FirmwareVersion_Microcontroller.Size = new System.Drawing.Size(437, 50);
            this.panel_FirmwareVersion_Microcontroller.TabIndex = 7;
            // 
            // strParameterInput_FirmwareVersion_Microcontroller
            // 
            this.strParameterInput_FirmwareVersion_Microcontroller._Max_Length = 255;
            this.strParameterInput_FirmwareVersion_Microcontroller._Name = "Microcontroller Firmware Version";
            this.strParameterInput_FirmwareVersion_Microcontroller._Text = "";
            this.strParameterInput_FirmwareVersion_Microcontroller.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_FirmwareVersion_Microcontroller.Enabled = false;
            this.strParameterInput_FirmwareVersion_Microcontroller.IgnoreChildren = false;
            this.strParameterInput_FirmwareVersion_Microcontroller.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_FirmwareVersion_Microcontroller.Name = "strParameterInput_FirmwareVersion_Microcontroller";
            this.strParameterInput_FirmwareVersion_Microcontroller.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_FirmwareVersion_Microcontroller.TabIndex = 53;
            // 
            // button_read_FirmwareVersion_Microcontroller
            // 
            this.button_read_FirmwareVersion_Microcontroller.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_FirmwareVersion_Microcontroller.Image = ((System.Drawing.Image)(resources.GetObject("button_read_FirmwareVersion_Microcontroller.Image")));
            this.button_read_FirmwareVersion_Microcontroller.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_FirmwareVersion_Microcontroller.Location = new System.Drawing.Point(374, 3);
            this.button_read_FirmwareVersion_Microcontroller.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_FirmwareVersion_Microcontroller.Name = "button_read_FirmwareVersion_Microcontroller";
            this.button_read_FirmwareVersion_Microcontroller.Size = new System.Drawing.Size(30, 44);
            this.button_read_FirmwareVersion_Microcontroller.TabIndex = 54;
            this.button_read_FirmwareVersion_Microcontroller.UseVisualStyleBackColor = true;
            this.button_read_FirmwareVersion_Microcontroller.Click += new System.EventHandler(this.button_read_FirmwareVersion_Microcontroller_Click);
            // 
            // button_write_FirmwareVersion_Microcontroller
            // 
            this.button_write_FirmwareVersion_Microcontroller.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_FirmwareVersion_Microcontroller.Image = ((System.Drawing.Image)(resources.GetObject("button_write_FirmwareVersion_Microcontroller.Image")));
            this.button_write_FirmwareVersion_Microcontroller.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_FirmwareVersion_Microcontroller.Location = new System.Drawing.Point(404, 3);
            this.button_write_FirmwareVersion_Microcontroller.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_FirmwareVersion_Microcontroller.Name = "button_write_FirmwareVersion_Microcontroller";
            this.button_write_FirmwareVersion_Microcontroller.Size = new System.Drawing.Size(30, 44);
            this.button_write_FirmwareVersion_Microcontroller.TabIndex = 55;
            this.button_write_FirmwareVersion_Microcontroller.UseVisualStyleBackColor = true;
            this.button_write_FirmwareVersion_Microcontroller.Click += new System.EventHandler(this.button_write_FirmwareVersion_Microcontroller_Click);
            // 
            // panel__KeyInformation
            // 
            this.panel__KeyInformation.Controls.Add(this.strParameterInput_KeyInformation);
            this.panel__KeyInformation.Controls.Add(this.button_read_KeyInformation);
            this.panel__KeyInformation.Controls.Add(this.button_write_KeyInformation);
            this.panel__KeyInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel__KeyInformation.Location = new System.Drawing.Point(3, 175);
            this.panel__KeyInformation.Name = "panel__KeyInformation";
            this.panel__KeyInformation.Padding = new System.Windows.Forms.Padding(3);
            this.panel__KeyInformation.Size = new System.Drawing.Size(437, 50);
            this.panel__KeyInformation.TabIndex = 8;
            // 
            // strParameterInput_KeyInformation
            // 
            this.strParameterInput_KeyInformation._Max_Length = 11;
            this.strParameterInput_KeyInformation._Name = "Key Information";
            this.strParameterInput_KeyInformation._Text = "";
            this.strParameterInput_KeyInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_KeyInformation.Enabled = false;
            this.strParameterInput_KeyInformation.IgnoreChildren = false;
            this.strParameterInput_KeyInformation.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_KeyInformation.Name = "strParameterInput_KeyInformation";
            this.strParameterInput_KeyInformation.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_KeyInformation.TabIndex = 53;
            // 
            // button_read_KeyInformation
            // 
            this.button_read_KeyInformation.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_KeyInformation.Image = ((System.Drawing.Image)(resources.GetObject("button_read_KeyInformation.Image")));
            this.button_read_KeyInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_KeyInformation.Location = new System.Drawing.Point(374, 3);
            this.button_read_KeyInformation.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_KeyInformation.Name = "button_read_KeyInformation";
            this.button_read_KeyInformation.Size = new System.Drawing.Size(30, 44);
            this.button_read_KeyInformation.TabIndex = 54;
            this.button_read_KeyInformation.UseVisualStyleBackColor = true;
            this.button_read_KeyInformation.Click += new System.EventHandler(this.button_read_KeyInformation_Click);
            // 
            // button_write_KeyInformation
            // 
            this.button_write_KeyInformation.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_KeyInformation.Image = ((System.Drawing.Image)(resources.GetObject("button_write_KeyInformation.Image")));
            this.button_write_KeyInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_KeyInformation.Location = new System.Drawing.Point(404, 3);
            this.button_write_KeyInformation.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_KeyInformation.Name = "button_write_KeyInformation";
            this.button_write_KeyInformation.Size = new System.Drawing.Size(30, 44);
            this.button_write_KeyInformation.TabIndex = 55;
            this.button_write_KeyInformation.UseVisualStyleBackColor = true;
            this.button_write_KeyInformation.Click += new System.EventHandler(this.button_write_KeyInformation_Click);
            // 
            // panel_BootloaderEnterKey
            // 
            this.panel_BootloaderEnterKey.Controls.Add(this.strParameterInput_BootloaderEnterKey);
            this.panel_BootloaderEnterKey.Controls.Add(this.button_read_BootloaderEnterKey);
            this.panel_BootloaderEnterKey.Controls.Add(this.button_write_BootloaderEnterKey);
            this.panel_BootloaderEnterKey.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_BootloaderEnterKey.Location = new System.Drawing.Point(3, 225);
            this.panel_BootloaderEnterKey.Name = "panel_BootloaderEnterKey";
            this.panel_BootloaderEnterKey.Padding = new System.Windows.Forms.Padding(3);
            this.panel_BootloaderEnterKey.Size = new System.Drawing.Size(437, 50);
            this.panel_BootloaderEnterKey.TabIndex = 9;
            // 
            // strParameterInput_BootloaderEnterKey
            // 
            this.strParameterInput_BootloaderEnterKey._Max_Length = 11;
            this.strParameterInput_BootloaderEnterKey._Name = "Bootloader Enter Key";
            this.strParameterInput_BootloaderEnterKey._Text = "42 6F 6F 74";
            this.strParameterInput_BootloaderEnterKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strParameterInput_BootloaderEnterKey.Enabled = false;
            this.strParameterInput_BootloaderEnterKey.IgnoreChildren = false;
            this.strParameterInput_BootloaderEnterKey.Location = new System.Drawing.Point(3, 3);
            this.strParameterInput_BootloaderEnterKey.Name = "strParameterInput_BootloaderEnterKey";
            this.strParameterInput_BootloaderEnterKey.Size = new System.Drawing.Size(371, 44);
            this.strParameterInput_BootloaderEnterKey.TabIndex = 53;
            // 
            // button_read_BootloaderEnterKey
            // 
            this.button_read_BootloaderEnterKey.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_read_BootloaderEnterKey.Image = ((System.Drawing.Image)(resources.GetObject("button_read_BootloaderEnterKey.Image")));
            this.button_read_BootloaderEnterKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_read_BootloaderEnterKey.Location = new System.Drawing.Point(374, 3);
            this.button_read_BootloaderEnterKey.Margin = new System.Windows.Forms.Padding(4);
            this.button_read_BootloaderEnterKey.Name = "button_read_BootloaderEnterKey";
            this.button_read_BootloaderEnterKey.Size = new System.Drawing.Size(30, 44);
            this.button_read_BootloaderEnterKey.TabIndex = 54;
            this.button_read_BootloaderEnterKey.UseVisualStyleBackColor = true;
            this.button_read_BootloaderEnterKey.Click += new System.EventHandler(this.button_read_BootloaderEnterKey_Click);
            // 
            // button_write_BootloaderEnterKey
            // 
            this.button_write_BootloaderEnterKey.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_write_BootloaderEnterKey.Image = ((System.Drawing.Image)(resources.GetObject("button_write_BootloaderEnterKey.Image")));
            this.button_write_BootloaderEnterKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_write_BootloaderEnterKey.Location = new System.Drawing.Point(404, 3);
            this.button_write_BootloaderEnterKey.Margin = new System.Windows.Forms.Padding(4);
            this.button_write_BootloaderEnterKey.Name = "button_write_BootloaderEnterKey";
            this.button_write_BootloaderEnterKey.Size = new System.Drawing.Size(30, 44);
            this.button_write_BootloaderEnterKey.TabIndex = 55;
            this.button_write_BootloaderEnterKey.UseVisualStyleBackColor = true;
            this.button_write_BootloaderEnterKey.Click += new System.EventHandler(this.button_write_BootloaderEnterKey_Click);
            // 
            // Page_KeyReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_ReadParam);
            this.Controls.Add(this.groupBox_WriteParam2);
            this.Controls.Add(this.groupBox_WriteParam1);
            this.Name = "Page_KeyReader";
            this.Size = new System.Drawing.Size(909, 443);
            this.groupBox_WriteParam1.ResumeLayout(false);
            this.panel_FileAccessInfo_KeyNr.ResumeLayout(false);
            this.panel_FileAccessInfo_FileNr.ResumeLayout(false);
            this.panel_FileAccessInfo_Flags.ResumeLayout(false);
            this.panel_AppAccessInfo_Key.ResumeLayout(false);
            this.panel_AppAccessInfo_KeyNr.ResumeLayout(false);
            this.panel_AppAccessInfo_AppNr.ResumeLayout(false);
            this.panel_AppAccessInfo_Flags.ResumeLayout(false);
            this.panel_3DesKey.ResumeLayout(false);
            this.groupBox_WriteParam2.ResumeLayout(false);
            this.panel_File.ResumeLayout(false);
            this.panel_FileAccessInfo_Key.ResumeLayout(false);
            this.groupBox_ReadParam.ResumeLayout(false);
            this.panel_Read_File.ResumeLayout(false);
            this.panel_FirmwareVersion_RFID_IC.ResumeLayout(false);
            this.panel_FirmwareVersion_Microcontroller.ResumeLayout(false);
            this.panel__KeyInformation.ResumeLayout(false);
            this.panel_BootloaderEnterKey.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
