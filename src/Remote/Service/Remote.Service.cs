/*
 * Wraps calls to a remote configurator and key service whose base address comes from
 * ProgrammConfig "Service_URL". Each public method builds a GET-style URL with the same fixed
 * project, client name, version and client password, plus the URL-encoded user name and password.
 * It then hands the URL to one of three private helpers: SendRequest for plain requests,
 * UploadRequest for PUT-style requests, and UploadLargeData for a raw byte body. Each helper does
 * the blocking WebRequest work on a thread-pool task and shows a topmost progress dialog only if
 * the call is still running after three seconds. Each returns a Response wrapping the whole
 * response body, or null after logging the error to State.
 */
using Gui.Controls;
using Gui.Notify;
using PelroZo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Security.TripleDes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Utility;

namespace Remote.Service
{
    public static class Request
    {
        /// <summary>
        /// Shared by every request URL below as the WDP_ClientName and WDP_ClientPassword query
        /// values.
        /// </summary>
        private static string _wdp_client_name = "konfigurator";
        private static string _wdp_pw = "<client-password>";

        /// <summary>
        /// User Data
        /// </summary>
        public static async Task<Response> GetUserRights(string user_name, string pw)
        {
            try
            {
                // The user name and password are URL-encoded so characters such as '&' or '='
                // cannot split the query, e.g. a password "a&b" is sent as "a%26b".
                return await SendRequest(
                    $"{ProgrammConfig.Get("Service_URL")}/EBKonf/Konf_Get_User_Right?" +
                    $"WDP_ProjectID=21.1" +
                    $"&WDP_ClientName={_wdp_client_name}" +
                    $"&WDP_ClientVersion=1.0.0.0" +
                    $"&WDP_ClientPassword={_wdp_pw}" +
                    $"&Username={WebUtility.UrlEncode(user_name)}&Password={WebUtility.UrlEncode(pw)}");
            }
            catch (Exception exc)
            {
                // SendRequest catches errors inside its own task and returns null, so this handler
                // sees exceptions raised outside that handler, such as while building the URL; the
                // caller then gets null.
                State.AddMessage(exc.Message);
            }
            return null;
        }

        /// <summary>
        /// Language Data
        /// </summary>
        public static async Task<Response> DefaultUserLocalization(string user_name, string pw)
        {
            try
            {
                return await SendRequest(
                    $"{ProgrammConfig.Get("Service_URL")}/EBKonf/Konf_Get_User_Localization?" +
                    $"WDP_ProjectID=21.1" +
                    $"&WDP_ClientName={_wdp_client_name}" +
                    $"&WDP_ClientVersion=1.0.0.0" +
                    $"&WDP_ClientPassword={_wdp_pw}" +
                    $"&Username={WebUtility.UrlEncode(user_name)}&Password={WebUtility.UrlEncode(pw)}");
            }
            catch (Exception exc)
            {
                State.AddErrLog(exc.Message);
            }
            return null;
        }

        /// <summary>
        /// Language Name
        /// </summary>
        public static async Task<string> UserDefaultLanguageName(string user_name, string pw)
        {
            try
            {
                Response res = await SendRequest(
                    $"{ProgrammConfig.Get("Service_URL")}/EBKonf/Konf_Get_Default_Language?" +
                    $"WDP_ProjectID=21.1" +
                    $"&WDP_ClientName={_wdp_client_name}" +
                    $"&WDP_ClientVersion=1.0.0.0" +
                    $"&WDP_ClientPassword={_wdp_pw}" +
                    $"&Username={WebUtility.UrlEncode(user_name)}&Password={WebUtility.UrlEncode(pw)}");
                
                // A null Response means the request failed and was already logged by SendRequest;
                // control falls through to the empty-string result.
                if (res != null)
                {
                    return JsonParser.GetDefaultLanguageName(res.Content);
                }
            }
            catch (Exception exc)
            {
                State.AddErrLog(exc.Message);
            }
            // An empty string is returned both for a failed request and for any exception caught
            // here.
            return string.Empty;
        }

        /// <summary>
        /// Languages 
        /// </summary>
        public static async Task<List<string>> GetAvaliableLanguageNames(string user_name, string pw)
        {
            // There is no try block here, so an exception raised while building the URL reaches
            // the caller instead of being logged.
            Response res = await SendRequest(
                $"{ProgrammConfig.Get("Service_URL")}/EBKonf/Konf_Get_Available_Languages?" +
                $"WDP_ProjectID=21.1" +
                $"&WDP_ClientName={_wdp_client_name}" +
                $"&WDP_ClientVersion=1.0.0.0" +
                $"&WDP_ClientPassword={_wdp_pw}" +
                $"&Username={WebUtility.UrlEncode(user_name)}&Password={WebUtility.UrlEncode(pw)}");
            if(res != null)
            {
                return JsonParser.GetAvaliableLanguageNames(res.Content);
            }
            // Null when the request failed.
            return null;
        }

        /// <summary>
        /// Language Data
        /// </summary>
        public static async Task<Response> SetDefaultUserLanguage(string user_name, string pw, string language)
        {
            try
            {
                // The language is appended as an extra query parameter. UploadRequest sends
                // everything after '?' as the request body as well as in the URL, using the method
                // name passed here.
                return await UploadRequest(
                    $"{ProgrammConfig.Get("Service_URL")}/EBKonf/Konf_Set_Default_Language?" +
                    $"WDP_ProjectID=21.1" +
                    $"&WDP_ClientName={_wdp_client_name}" +
                    $"&WDP_ClientVersion=1.0.0.0" +
                    $"&WDP_ClientPassword={_wdp_pw}" +
                    $"&Username={WebUtility.UrlEncode(user_name)}&Password={WebUtility.UrlEncode(pw)}" +
                    $"&language={language}", "Put");
            }
            catch(Exception exc)
            {
                State.AddErrLog(exc.Message);
            }
            return null;
        }

        /// <summary>
        /// To store konfigurator logs at remote server
        /// </summary>
        public static async Task<Response> StoreLogs(string user_name, string pw, string log_info)
        {
            try
            {
                // The log text becomes the raw POST body; Encoding.ASCII replaces any non-ASCII
                // character in log_info with '?'.
                return await UploadLargeData(
                    $"{ProgrammConfig.Get("Service_URL")}/EBKonf/Konf_Store_Logs?" +
                    $"WDP_ProjectID=21.1" +
                    $"&WDP_ClientName={_wdp_client_name}" +
                    $"&WDP_ClientVersion=1.0.0.0" +
                    $"&WDP_ClientPassword={_wdp_pw}" +
                    $"&Username={WebUtility.UrlEncode(user_name)}&Password={WebUtility.UrlEncode(pw)}",
                    System.Text.Encoding.ASCII.GetBytes(log_info), "POST");

            }
            catch (Exception exc)
            {
                State.AddErrLog(exc.Message);
            }
            return null;
        }

        /// <summary>
        /// Fetches the key record for a VIN, parsing only the first attribute of the response. It
        /// returns null when the request fails, when no attribute came back, when parsing yields
        /// null, or when the parsed VIN differs from the requested one by exact string comparison.
        /// </summary>
        public static async Task<Key> GetTripleDesKey(string user_name, string pw, string vin)
        {
            Response res = await SendRequest(
                $"{ProgrammConfig.Get("Service_URL")}/EBKeys/Get_VINKey?" +
                $"WDP_ProjectID=21.1" +
                $"&WDP_ClientName={_wdp_client_name}" +
                $"&WDP_ClientVersion=1.0.0.0" +
                $"&WDP_ClientPassword={_wdp_pw}" +
                $"&Username={WebUtility.UrlEncode(user_name)}&Password={WebUtility.UrlEncode(pw)}" +
                $"&vin={vin}");
            // The count check keeps First() from throwing on an empty attribute list.
            if (res != null && res.Attributes.Count >= 1)
            {
                Key trip_des = JsonParser.GetTripleDesKey(res.Attributes.First());
                // Guards against the server answering with a key for a different vehicle than
                // requested.
                if (trip_des != null && trip_des.VIN == vin)
                {
                    return trip_des;
                }
            }
            return null;
        }

        /// <summary>
        /// Private
        /// </summary>
        /// <param name="url">"url?service_id&amp;wdp_clientname&amp;payload"</param>
        private static Task<Response> SendRequest(string url)
        {
            // The blocking WebRequest calls run on a thread-pool task so awaiting callers are not
            // blocked while the request is in progress.
            return Task.Run(() =>
            {
                WebRequest request;
                frmRequestInfo info_frm = null;
                // Cancelled in the finally block once the request ends, so the delayed progress
                // dialog is skipped for fast requests.
                var cancellationTokenSource = new CancellationTokenSource();
                var cancel = cancellationTokenSource.Token;

                try
                {
                    request = WebRequest.Create(url);
                    // This task is not awaited. If the token is cancelled during the three-second
                    // delay, Task.Delay throws inside this task and no dialog is created. The flag
                    // check below covers a cancel that lands just after the delay ends.
                    Task.Run(async () =>
                    {
                        await Task.Delay(3000, cancel);
                        if (cancel.IsCancellationRequested)
                        {
                            return;
                        }
                        // info_frm is a captured variable shared with the request code below,
                        // which sees it as null until this line has run. ShowDialog then blocks
                        // this pool thread until the dialog is closed.
                        info_frm = new frmRequestInfo();
                        info_frm.CurrentRequest = (HttpWebRequest)request;
                        info_frm.TopMost = true;
                        var s = "Connecting to {0} ...";
                        if (Localization.TextRessources.Manager.IsAvaliable(Localization.Manager.Last_Used_Language))
                        {
                            s = Localization.Manager.GetText("Connecting_to_0");
                        }
                        // Split('?') always yields at least one element, so the dialog shows only
                        // the part before the query. For example
                        // "{Service_URL}/EBKonf/Konf_Get_User_Right?WDP_..." shows
                        // "{Service_URL}/EBKonf/Konf_Get_User_Right", keeping the credentials out
                        // of view.
                        info_frm.InfoText = string.Format(s, url.Split('?').Count() > 0 ? url.Split('?')[0] : "???");
                        info_frm.ShowDialog();
                    });
                    ((HttpWebRequest)request).ContentType = "application/json";
                    // Blocks until the server answers. For HttpWebRequest, a non-success HTTP
                    // status throws a WebException, which the catch below turns into a null
                    // result.
                    var response = request.GetResponse();
                    // Updates the dialog text only if the three-second timer has already shown it.
                    info_frm?.ThreadsafeSetInfoText(Localization.Manager.GetText("Download_response_from_remote_server"));
                    if (response != null)
                    {
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            // The entire body is read as one string and handed to Response for
                            // parsing.
                            return new Response(reader.ReadToEnd());
                        }
                    }
                }
                catch (Exception exc)
                {
                    State.AddErrMessage(exc.Message);
                }
                finally
                {
                    // Runs on success and failure alike: it stops a pending dialog timer and
                    // closes a dialog that is already open.
                    cancellationTokenSource?.Cancel();
                    info_frm?.ThreadsafeClose();
                }
                return null;
            });
        }

        /// <summary>
        /// Works like SendRequest, but sets the HTTP method and writes the URL's query text as the
        /// request body before reading the response.
        /// </summary>
        private static Task<Response> UploadRequest(string url, string method = "PUT")
        {
            return Task.Run(() =>
            {
                WebRequest request;

                // Without a '?' there is no query text to send, so null is returned before any
                // request is made. For example "x?a=1" splits into two parts and goes ahead, while
                // "x" returns null.
                if(url.Split('?').Count() <= 1)
                {
                    return null;
                }
                frmRequestInfo info_frm = null;
                var cancellationTokenSource = new CancellationTokenSource();
                var cancel = cancellationTokenSource.Token;

                try
                {
                    request = WebRequest.Create(url);
                    Task.Run(async () =>
                    {
                        await Task.Delay(3000, cancel);
                        if (cancel.IsCancellationRequested)
                        {
                            return;
                        }
                        info_frm = new frmRequestInfo();
                        info_frm.CurrentRequest = (HttpWebRequest)request;
                        info_frm.TopMost = true;
                        var s = "Connecting to {0} ...";
                        if (Localization.TextRessources.Manager.IsAvaliable(Localization.Manager.Last_Used_Language))
                        {
                            s = Localization.Manager.GetText("Connecting_to_0");
                        }
                        info_frm.InfoText = string.Format(s, url.Split('?').Count() > 0 ? url.Split('?')[0] : "???");
                        info_frm.ShowDialog();
                    });
                    ((HttpWebRequest)request).ContentType = "application/json";
                    // The method has to be set before GetRequestStream is called, which is why it
                    // comes first.
                    request.Method = method;
                    using (var stream = request.GetRequestStream())
                    {
                        // Only the text between the first and second '?' is sent. For example
                        // "u?a=1&b=2" sends the 7 ASCII bytes "a=1&b=2".
                        var bytes = Encoding.ASCII.GetBytes(url.Split('?')[1]);
                        stream.Write(bytes, 0, bytes.Length);
                    }                  
                    var response = request.GetResponse();
                    info_frm?.ThreadsafeSetInfoText(Localization.Manager.GetText("Download_response_from_remote_server"));
                    if (response != null)
                    {
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            return new Response(reader.ReadToEnd());
                        }
                    }
                }
                catch (Exception exc)
                {
                    State.AddErrMessage(exc.Message);
                }
                finally
                {
                    cancellationTokenSource?.Cancel();
                    info_frm?.ThreadsafeClose();
                }
                return null;
            });
        }

        /// <summary>
        /// Works like UploadRequest, but the body is the caller's byte array rather than text taken
        /// from the URL.
        /// </summary>
        private static Task<Response> UploadLargeData(string url, byte[] data, string method = "PUT")
        {
            return Task.Run(() =>
            {
                WebRequest request;

                frmRequestInfo info_frm = null;
                var cancellationTokenSource = new CancellationTokenSource();
                var cancel = cancellationTokenSource.Token;

                try
                {
                    request = WebRequest.Create(url);
                    Task.Run(async () =>
                    {
                        await Task.Delay(3000, cancel);
                        if (cancel.IsCancellationRequested)
                        {
                            return;
                        }
                        info_frm = new frmRequestInfo();
                        info_frm.CurrentRequest = (HttpWebRequest)request;
                        info_frm.TopMost = true;
                        var s = "Connecting to {0} ...";
                        if (Localization.TextRessources.Manager.IsAvaliable(Localization.Manager.Last_Used_Language))
                        {
                            s = Localization.Manager.GetText("Connecting_to_0");
                        }
                        info_frm.InfoText = string.Format(s, url.Split('?').Count() > 0 ? url.Split('?')[0] : "???");
                        info_frm.ShowDialog();
                    });
                    ((HttpWebRequest)request).ContentType = "application/json";
                    request.Method = method;
                    // ContentLength is set to the exact array size before the stream is opened,
                    // e.g. 1024 for a 1024-byte log. A null array throws here and ends up as a
                    // logged error with a null result.
                    request.ContentLength = data.Length;
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                    // The response is read only after the using block has closed the request
                    // stream, which finishes the upload.
                    var response = request.GetResponse();
                    info_frm?.ThreadsafeSetInfoText(Localization.Manager.GetText("Download_response_from_remote_server"));
                    if (response != null)
                    {
                        using (var reader = new StreamReader(response.GetResponseStream()))
                        {
                            return new Response(reader.ReadToEnd());
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Errors from URL parsing, writing the body or reading the response all end
                    // here, and the caller gets null.
                    State.AddErrMessage(exc.Message);
                }
                finally
                {
                    cancellationTokenSource?.Cancel();
                    info_frm?.ThreadsafeClose();
                }
                return null;
            });
        }
    }
}
