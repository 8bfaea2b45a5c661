using Gui.Notify;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UserAction.Config
{
    /// <summary>
    /// Display texts for the speedometer and ECU_A, as read from an .xls text table by the
    /// TextsSpeedometer dialog. A text list holds one dictionary per language: list index 0 is
    /// device language 1, and each key is the text number of the table. Numbers 0 to 255 are
    /// speedometer texts; 256 to 511 are ECU_A texts, written to ECU_A as number - 256.
    /// </summary>
    public static class Texts
    {
        #region Properties

        /// <summary>
        /// Text numbers from this value up belong to ECU_A.
        /// </summary>
        public const int ECU_A_Offset = 0x100;

        /// <summary>
        /// The texts of the text file last read, one dictionary per language.
        /// </summary>
        public static List<Dictionary<Int32, string>> TextList { get; } = new List<Dictionary<Int32, string>>();

        #endregion

        #region Methods

        /// <summary>
        /// Forgets the texts of the previous text file.
        /// </summary>
        public static void ClearTextList()
        {
            TextList.Clear();
        }

        /// <summary>
        /// Takes the speedometer texts (numbers 0 to 255) of every language. The list keeps one
        /// entry per language, so its index still gives the language.
        /// </summary>
        public static List<Dictionary<Byte, string>> Extract_Speedometer_Texts(List<Dictionary<Int32, string>> texts)
        {
            return Extract_Texts(texts, 0);
        }

        /// <summary>
        /// Takes the ECU_A texts (numbers 256 to 511) of every language, numbered from 0.
        /// </summary>
        public static List<Dictionary<Byte, string>> Extract_ECU_A_Texts(List<Dictionary<Int32, string>> texts)
        {
            return Extract_Texts(texts, ECU_A_Offset);
        }

        /// <summary>
        /// Writes the texts to the speedometer. Cancel through Common.Speedometer_TokenSource.
        /// With verify, each text is read back and compared.
        /// </summary>
        public static async Task<bool> Speedometer(List<Dictionary<Byte, string>> texts, bool verify)
        {
            Common.Speedometer_TokenSource = new CancellationTokenSource();
            return await Write_Texts(Devices.Common.Speedometer, texts, verify, Common.Speedometer_TokenSource.Token);
        }

        /// <summary>
        /// Writes the texts to ECU_A. Cancel through Common.ECU_A_TokenSource. With verify, each
        /// text is read back and compared.
        /// </summary>
        public static async Task<bool> ECU_A(List<Dictionary<Byte, string>> texts, bool verify)
        {
            Common.ECU_A_TokenSource = new CancellationTokenSource();
            return await Write_Texts(Devices.Common.ECU_A, texts, verify, Common.ECU_A_TokenSource.Token);
        }

        #endregion

        #region Private Member

        private static List<Dictionary<Byte, string>> Extract_Texts(List<Dictionary<Int32, string>> texts, int offset)
        {
            List<Dictionary<Byte, string>> result = new List<Dictionary<Byte, string>>();
            foreach (Dictionary<Int32, string> language in texts)
            {
                Dictionary<Byte, string> device_texts = new Dictionary<Byte, string>();
                foreach (KeyValuePair<Int32, string> text in language)
                {
                    if (text.Key >= offset && text.Key < offset + 0x100)
                    {
                        device_texts.Add((Byte)(text.Key - offset), text.Value);
                    }
                }
                result.Add(device_texts);
            }
            return result;
        }

        /// <summary>
        /// Writes every text with UDS 0x2E (language, number) and stops at the first text that
        /// fails or on cancel. Texts are sent as Latin-1 bytes; the device call adds the zero
        /// terminator.
        /// </summary>
        private static async Task<bool> Write_Texts(Devices.Device device, List<Dictionary<Byte, string>> texts, bool verify, CancellationToken cancellationToken)
        {
            Encoding encoding = Encoding.GetEncoding("iso-8859-1");
            int count = texts.Sum(language => language.Count);
            int done = 0;

            try
            {
                for (int index = 0; index < texts.Count; index++)
                {
                    Byte language = (Byte)(index + 1);
                    foreach (KeyValuePair<Byte, string> text in texts[index])
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            State.AddErrMessage(Localization.Manager.GetText("Action_canceled"));
                            return false;
                        }

                        State.AddMessage(string.Format(Localization.Manager.GetText("Write_text_0_language_1_to_2"), text.Key, language, device.DeviceType));
                        Byte[] bytes = encoding.GetBytes(text.Value);

                        // Each text gets 3 s; the user's cancel ends the wait at once.
                        using (CancellationTokenSource timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                        {
                            timeout.CancelAfter(3000);
                            if (!await device.Write_Language_Text(language, text.Key, bytes, timeout.Token))
                            {
                                State.AddErrMessage(string.Format(Localization.Manager.GetText("Error_writing_text_0_language_1_to_2"), text.Key, language, device.DeviceType));
                                AccessHistory.Log.Error(string.Format("Writing text {0} of language {1} to {2} fails!", text.Key, language, device.DeviceType));
                                return false;
                            }
                        }

                        if (verify)
                        {
                            using (CancellationTokenSource timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                            {
                                timeout.CancelAfter(3000);
                                Byte[] read = await device.Read_Language_Text(language, text.Key, timeout.Token);
                                // The device keeps the zero terminator; the text ends before it.
                                if (read == null || !read.TakeWhile(b => b != 0x00).SequenceEqual(bytes))
                                {
                                    State.AddErrMessage(string.Format(Localization.Manager.GetText("Text_0_language_1_of_2_differs"), text.Key, language, device.DeviceType));
                                    AccessHistory.Log.Error(string.Format("Text {0} of language {1} read back from {2} differs!", text.Key, language, device.DeviceType));
                                    return false;
                                }
                            }
                        }

                        done++;
                        State.SetProgress(done, count);
                    }
                }
                return true;
            }
            finally
            {
                State.SetProgress(0, 100);
            }
        }

        #endregion
    }
}
