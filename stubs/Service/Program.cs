// Stand-in for the vendor REST service and the update file share, for local runs and tests.
// One HttpListener on 127.0.0.1 serves both: /EBKonf/* and /EBKeys/* (see Rest.cs) and
// /updates/<channel>/[<file>] from data/updates/. Every answer is computed from the request
// and the data folder; what runs add (access log, new VIN keys) goes to the log folder.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Service
{
    public static class Program
    {
        public static string DataFolder { get; private set; }
        public static string LogFolder { get; private set; }
        public static JObject Users { get; private set; }

        static readonly object _lock = new object();

        public static int Main(string[] args)
        {
            if (args.Length != 3 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: mono Service.exe <port> <dataFolder> <logFolder>");
                return 2;
            }
            DataFolder = Path.GetFullPath(args[1]);
            LogFolder = Path.GetFullPath(args[2]);
            Directory.CreateDirectory(LogFolder);
            Users = JObject.Parse(File.ReadAllText(Path.Combine(DataFolder, "users.json")));

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Service stand-in listening on http://127.0.0.1:{port}/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => { lock (_lock) { Handle(context); } });
            }
        }

        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            string path = request.Url.AbsolutePath;
            int status = 200;
            string type = "application/json";
            byte[] body;
            try
            {
                if (path.StartsWith("/updates/"))
                {
                    body = Updates(request, path.Substring("/updates/".Length), ref status, ref type);
                }
                else
                {
                    string json = Rest.Answer(request, path, ref status);
                    body = Encoding.UTF8.GetBytes(json ?? string.Empty);
                }
            }
            catch (Exception ex)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes(ex.Message);
            }
            try
            {
                response.StatusCode = status;
                response.ContentType = type;
                // One connection per request: Mono's client may reuse a kept-alive connection the
                // listener has already dropped, and the request then fails.
                response.KeepAlive = false;
                if (status == 401) { response.AddHeader("WWW-Authenticate", "Basic realm=\"updates\""); }
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
                Console.WriteLine($"{request.HttpMethod} {path} -> {status}");
            }
            catch (Exception ex) // e.g. Mono already answered 411 to a PUT/POST without a body
            {
                Console.WriteLine($"{request.HttpMethod} {path} -> not answered: {ex.Message}");
            }
        }

        /// <summary>
        /// The update file share: "<channel>/" lists the channel folder as [{"filename":..}],
        /// "<channel>/<file>" sends the file. Both need the file-share account as Basic auth.
        /// </summary>
        static byte[] Updates(HttpListenerRequest request, string rest, ref int status, ref string type)
        {
            JToken share = Users["fileshare"];
            string expected = "Basic " + Convert.ToBase64String(
                Encoding.ASCII.GetBytes($"{share["user"]}:{share["password"]}"));
            if (request.Headers["Authorization"] != expected) { status = 401; return new byte[0]; }
            if (request.HttpMethod != "GET") { status = 405; return new byte[0]; }

            string[] parts = rest.Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (parts.Length > 2 || parts.Any(p => p.Contains("..") || p.Contains("\\")))
            {
                status = 404;
                return new byte[0];
            }
            string folder = Path.Combine(DataFolder, "updates", parts[0]);
            string file = parts.Length == 2 ? parts[1] : string.Empty;
            if (parts[0] == string.Empty || !Directory.Exists(folder)) { status = 404; return new byte[0]; }
            if (file == string.Empty)
            {
                var list = new JArray(Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal)
                    .Select(n => new JObject { ["filename"] = n }));
                return Encoding.UTF8.GetBytes(list.ToString(Newtonsoft.Json.Formatting.None));
            }
            if (!File.Exists(Path.Combine(folder, file))) { status = 404; return new byte[0]; }
            type = "application/octet-stream";
            return File.ReadAllBytes(Path.Combine(folder, file));
        }
    }
}
