/*
 * Finds and downloads update files from an HTTP file share. Each download entry point runs on a
 * worker task. It lists the selected update channel's folder as JSON through ListDirectory, picks
 * the newest matching filename by its parsed version, then fetches that file through DownloadFile
 * into a memory stream. The folder comes from UpdateChannel.List.Selected, so a channel must be
 * selected before any listing or channel download can succeed. Download state lives in static
 * fields shared by DownloadFile, its completion handler and CancelDownload, so only one download
 * can be tracked at a time.
 */
using PelroZo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Remote
{
    public static class Files
    {
        /// <summary>
        /// Full URL of the last file that downloaded completely; it stays empty until then and is
        /// not changed by a failed or aborted download.
        /// </summary>
        public static string Last_Downloaded { set; get; } = string.Empty;

        /// <summary>
        /// The update file share: init.json "Update_URL", else the vendor's share.
        /// </summary>
        static string BaseUrl
        {
            get
            {
                // Channel folders and filenames are appended to this value with no separator, so a
                // configured Update_URL has to end with a slash.
                string url = Utility.ProgrammConfig.Get("Update_URL");
                return url != string.Empty ? url : "https://updates.example/195xRI/";
            }
        }

        /// <summary>
        /// Resolves the newest listed file whose name contains the device type's name, checking
        /// that names parse as versions. The task's result is null when nothing matches, when the
        /// listing fails, or when no channel is selected. A failed download surfaces as an
        /// exception when the task is awaited.
        /// </summary>
        public static Task<Stream> GetFileStream(Devices.Definitions.DeviceType device_type)
        {
            return Task.Run(() =>
            {
                string filename = GetLatestFilename(device_type.ToString());
                if (filename != string.Empty)
                    return DownloadFile($"{UpdateUrl()}{filename}");
                else
                    return null;
            });
        }

        /// <summary>
        /// Follows the same flow but picks the file by the numeric kp version rule of
        /// GetLatestFilename_Engine instead of by Utility.FileVersion.
        /// </summary>
        public static Task<Stream> GetFileStream_Engine(string filename_prefix)
        {
            return Task.Run(() =>
            {
                string filename = GetLatestFilename_Engine(filename_prefix);
                if (filename != string.Empty)
                    return DownloadFile($"{UpdateUrl()}{filename}");
                else
                    return null;
            });
        }

        /// <summary>
        ///     download a file from file shares root directory
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static Task<Stream> GetBaseUrlFileStream(string filename)
        {
            // Reads from the share root, bypassing the channel folder and the listing, so no
            // channel selection is needed here.
            return Task.Run(() =>
            {
                return DownloadFile($"{BaseUrl}{filename}");
            });
        }

        /// <summary>
        /// Matches names containing the device name followed by _BL_V. Because check is off, an
        /// unparsable first match is still taken, and it is replaced only once GetNewerVersion
        /// meets a name that parses.
        /// </summary>
        public static Task<Stream> GetFileStream_BL(Devices.Definitions.DeviceType device_type)
        {
            return Task.Run(() =>
            {
                string filename = GetLatestFilename($"{device_type.ToString()}_BL_V", false);
                if (filename != string.Empty)
                    return DownloadFile($"{UpdateUrl()}{filename}");
                else
                    return null;
            });
        }

        /// <summary>
        /// Works like GetFileStream_BL but matches names containing the device name followed by
        /// _BL_Updater.
        /// </summary>
        public static Task<Stream> GetFileStream_BL_Updater(Devices.Definitions.DeviceType device_type)
        {
            return Task.Run(() =>
            {
                string filename = GetLatestFilename($"{device_type.ToString()}_BL_Updater", false);
                if (filename != string.Empty)
                    return DownloadFile($"{UpdateUrl()}{filename}");
                else
                    return null;
            });
        }

        /// <summary>
        /// Requests cancellation of the WebClient of the running DownloadFile; the completion
        /// handler then marks the download as cancelled, and DownloadFile throws Download_aborted.
        /// </summary>
        public static void CancelDownload()
        {
            _webClient?.CancelAsync();
        }

        /// <summary>
        /// Scans the listing with a plain substring test on device_name and keeps the newest match.
        /// The first match becomes the candidate; with check on, a name Utility.FileVersion cannot
        /// parse is reported and dropped, which leaves the candidate empty so the next match takes
        /// its place. Later matches are compared through GetNewerVersion. Returns empty when the
        /// listing is empty or nothing matches.
        /// </summary>
        public static string GetLatestFilename(string device_name, bool check = true)
        {
            List<FileInfo> files = ListDirectory();
            string latest_file = string.Empty;

            foreach (var fileInfo in files)
            {
                if (fileInfo.filename.Contains(device_name))
                {
                    if (latest_file == string.Empty)
                    {
                        latest_file = fileInfo.filename;

                        if (check)
                        {
                            try
                            {
                                // check for valid filename
                                new Utility.FileVersion(latest_file);
                            }
                            catch
                            {
                                Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Remote_file_0_seems_to_be_not_valid"), latest_file));
                                latest_file = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        string get_file = GetNewerVersion(latest_file, fileInfo.filename);
                        // Empty means neither name parsed, so the current candidate is kept.
                        if (get_file != string.Empty)
                            latest_file = get_file;
                    }
                }
            }

            return latest_file;
        }

        /// <summary>
        /// Picks the newest file containing filename_prefix by the number in its kp segment.
        /// Example: for engine_kp12.bin and engine_kp105.bin the versions are 12 and 105, so the
        /// second file wins.
        /// </summary>
        public static string GetLatestFilename_Engine(string filename_prefix)
        {
            // Keeps only the decimal digits of s in their order, so kp1a2 gives 12.
            string GetNumbers(string s)
            {
                string ret = string.Empty;

                foreach (char c in s.ToArray())
                {
                    if ("1234567890".Contains(c))
                    {
                        ret += c.ToString();
                    }
                }

                return ret;
            }

            // Takes the first underscore-separated segment that contains kp and returns its
            // digits, or empty when no segment contains kp.
            string GetVersion(string f_name)
            {
                var s = f_name.Split('_');
                foreach (var element in s)
                {
                    if (element.Contains("kp"))
                    {
                        return GetNumbers(element);
                    }
                }
                return string.Empty;
            }

            List<FileInfo> files = ListDirectory();
            string latest_file = string.Empty;

            foreach (var fileInfo in files)
            {
                if (fileInfo.filename.Contains(filename_prefix))
                {
                    if (latest_file == string.Empty)
                    {
                        // The first prefix match becomes the candidate whether or not it has a _kp
                        // part; the check below decides whether later files replace it.
                        latest_file = fileInfo.filename;
                    }

                    if (fileInfo.filename.Contains("_kp"))
                    {
                        string get_file = string.Empty;

                        if (fileInfo.filename != latest_file)
                        {
                            string latest_version = GetVersion(latest_file);
                            string other_file_version = GetVersion(fileInfo.filename);

                            // Both versions must be non-empty and fit an int; otherwise the
                            // candidate stays unchanged.
                            if (latest_version != string.Empty && other_file_version != string.Empty)
                            {
                                int latest_version_num = 0, other_file_version_num = 0;

                                if (int.TryParse(latest_version, out latest_version_num) &&
                                    int.TryParse(other_file_version, out other_file_version_num))
                                {
                                    // The comparison is strictly greater, so among equal versions
                                    // the file listed first is kept.
                                    if (other_file_version_num > latest_version_num)
                                    {
                                        get_file = fileInfo.filename;
                                    }
                                }

                            }
                        }
                        if (get_file != string.Empty)
                            latest_file = get_file;
                    }
                }
            }

            return latest_file;
        }

        /// <summary>
        /// Fetches the channel folder listing as a JSON array of objects with a filename field. Any
        /// failure is reported as a message and yields an empty list, which callers treat as no
        /// matching file. This includes UpdateUrl throwing when no channel is selected.
        /// </summary>
        private static List<FileInfo> ListDirectory()
        {
            Gui.Notify.State.AddMessage(Localization.Manager.GetText("List_server_directory_TimeOut_100_s"));

            // create a request
            WebRequest request;
            frmRequestInfo info_frm = null;
            CancellationTokenSource info_frm_delay = new CancellationTokenSource();
            CancellationToken cancel = info_frm_delay.Token;

            try
            {
                request = WebRequest.Create(UpdateUrl());

                // Shows a modal info window holding the request only if the call is still running
                // after 3 seconds. Cancelling the token ends the delay early, and then the window
                // is not created.
                Task info_frm_task = Task.Run(async () =>
                {
                    await Task.Delay(3000, cancel);
                    // Covers a cancellation that arrives just as the delay completes.
                    if (cancel.IsCancellationRequested)
                        return;

                    info_frm = new frmRequestInfo();
                    info_frm.CurrentRequest = (HttpWebRequest)request;
                    info_frm.TopMost = true;
                    // Shows only the part of the channel URL before any query string.
                    info_frm.InfoText = $"Connecting to {(UpdateUrl().Split('?').Count() > 0 ? UpdateUrl().Split('?')[0] : "???")} ...";
                    info_frm.ShowDialog();
                    return;
                });


                // set credentials if you want pass it as token 
                string username = "<username>";
                string password = "<password>";
                // Basic authentication sends the ASCII bytes of username:password in base64;
                // DownloadFile builds the same header for its requests.
                string encoded = Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + password));
                request.Headers.Add("Authorization", "Basic " + encoded);

                // set the content type to json
                ((HttpWebRequest)request).ContentType = "application/json";

                // get the response from the HTTP request
                WebResponse response = request.GetResponse();

                // is there an HTTP response?
                if (response != null)
                {
                    // get a readable stream from the web response
                    using (var stream = new StreamReader(response.GetResponseStream()))
                    {
                        // Blocks until the whole body is read. A body that is not a JSON array
                        // throws and falls to the catch, while a literal null gives a null list
                        // and the empty result below.
                        var list = JsonConvert.DeserializeObject<List<FileInfo>>(stream.ReadToEnd());

                        if (list != null)
                        {
                            // Cancels the pending info window, or closes it if it is already
                            // shown, before returning.
                            info_frm_delay?.Cancel();
                            info_frm?.ThreadsafeClose();
                            return list;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Gui.Notify.State.AddMessage(err.Message);
            }
            // Performs the same info window cleanup for the failure paths.
            info_frm_delay?.Cancel();
            info_frm?.ThreadsafeClose();

            return new List<FileInfo>();
        }

        /// <summary>
        /// Shape of one listing entry; only filename is read from the JSON.
        /// </summary>
        private class FileInfo
        {
            public string filename = string.Empty;
        }

        // returns the latest filename
        private static string GetNewerVersion(string filename1, string filename2)
        {
            // Parses both names and reports each one that fails. If neither parses the result is
            // empty, if one parses that name is returned, and if both parse the choice is left to
            // FileVersion.Latest.
            Utility.FileVersion filever1 = null, filever2 = null;

            try
            {
                filever1 = new Utility.FileVersion(filename1);
            }
            catch
            {
                Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Remote_file_0_seems_to_be_not_valid"), filename1));
            }

            try
            {
                filever2 = new Utility.FileVersion(filename2);
            }
            catch
            {
                Gui.Notify.State.AddErrMessage(string.Format(Localization.Manager.GetText("Remote_file_0_seems_to_be_not_valid"), filename2));
            }

            if (filever1 == null && filever2 == null)
                return string.Empty;

            if (filever1 == null)
                return filename2;

            if (filever2 == null)
                return filename1;

            return filever1.Latest(filever2);
        }

        /// <summary>
        /// Kept static so that CancelDownload can reach the client of the download in progress.
        /// </summary>
        static private WebClient _webClient;
        /// <summary>
        /// Written by DownloadDataCompleted and read by DownloadFile once _download_finished is
        /// set.
        /// </summary>
        static byte[] _downloaded_bytes = null;
        static bool _download_finished = false;
        static bool _download_cancelled = false;

        private static Stream DownloadFile(string url)
        {
            // Downloads url into memory and blocks the calling thread until it completes, pumping
            // Windows Forms messages meanwhile so progress updates can be shown. Returns a
            // MemoryStream over the whole file at position 0. Throws Download_aborted when the
            // download failed or was cancelled. Last_Downloaded is set only on success.
            Gui.Notify.State.AddMessage(string.Format(Localization.Manager.GetText("Start_download_0"), url));

            // give progress info a chance to be shown
            Task.Delay(500).Wait();

            MemoryStream ms = null;

            using (_webClient = new WebClient())
            {
                // set credentials if you want pass it as token 
                string username = "<username>";
                string password = "<password>";
                string encoded = Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + password));
                _webClient.Headers.Add("Authorization", "Basic " + encoded);

                _webClient.DownloadProgressChanged += (object s, System.Net.DownloadProgressChangedEventArgs e) =>
                {
                    Gui.Notify.State.SetProgress(e.ProgressPercentage, 100);
                };

                _webClient.DownloadDataCompleted += DownloadDataCompleted;
                // The shared flags are reset before starting, because they are still set from the
                // previous download.
                _download_finished = false;
                _download_cancelled = false;
                _downloaded_bytes = null;

                _webClient.DownloadDataAsync(new Uri(url));

                // Keeps the message queue running until the completion handler sets the flag.
                while (_download_finished == false)
                {
                    System.Windows.Forms.Application.DoEvents();
                }

                if (_download_cancelled)
                {
                    throw new Exception(Localization.Manager.GetText("Download_aborted"));
                }

                ms = new MemoryStream(_downloaded_bytes);
            }

            Last_Downloaded = url;

            return ms;
        }

        /// <summary>
        /// Reading e.Result throws when the download ended with an error or was cancelled, so both
        /// cases are recorded as cancelled. The finished flag is set last, so DownloadFile only
        /// sees a settled outcome.
        /// </summary>
        private static void DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            try
            {
                // get downloaded data
                _downloaded_bytes = e.Result;
            }
            catch
            {
                _download_cancelled = true;
            }
            _download_finished = true;
        }

        /// <summary>
        /// Builds the selected channel's folder URL from BaseUrl; for example, folder beta gives
        /// BaseUrl followed by beta/. Throws Not_able_to_download_files when no channel is selected
        /// or when its folder is empty.
        /// </summary>
        private static string UpdateUrl()
        {
            if (UpdateChannel.List.Selected != null && UpdateChannel.List.Selected.Folder != string.Empty)
            {
                return $"{BaseUrl}{UpdateChannel.List.Selected.Folder}/";
            }
            else
            {
                throw new Exception(Localization.Manager.GetText("Not_able_to_download_files"));
            }
        }
    }
}
