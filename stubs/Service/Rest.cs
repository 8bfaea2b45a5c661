// Stand-in for the vendor REST service (/EBKonf/*, /EBKeys/*), for local runs and tests.
// Answers {"ErrorID": n, "Attributes": [..]} as Remote/Service/Remote.Service.Response.cs reads it.
// ErrorID: 0 ok, 1 unknown user or wrong password, 2 wrong WDP client name or password,
// 3 bad request data, 241 user not activated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Service
{
    public static class Rest
    {
        // Default languages chosen during this run (user -> iso3 name); users.json has the start value.
        static readonly Dictionary<string, string> _languages = new Dictionary<string, string>();

        static readonly string[] _log_fields = { "User", "SNR", "Date_Time", "Task_Type", "Device", "Task_Info", "State", "Log_Id" };
        static readonly string[] _task_types = { "Unknown", "Update", "Configure", "Learn", "SavePermanent" };
        static readonly string[] _devices = { "Unknown", "Speedometer", "ECU_A", "ECU_B", "TM", "Akku", "Akku_Display", "Engine", "TopCase", "CUOBD" };

        /// <summary>The JSON answer, or null with status set (404 unknown path, 405 wrong method).</summary>
        public static string Answer(HttpListenerRequest request, string path, ref int status)
        {
            string method;
            switch (path)
            {
                case "/EBKonf/Konf_Get_User_Right":
                case "/EBKonf/Konf_Get_Default_Language":
                case "/EBKonf/Konf_Get_Available_Languages":
                case "/EBKonf/Konf_Get_User_Localization":
                case "/EBKeys/Get_VINKey": method = "GET"; break;
                case "/EBKonf/Konf_Set_Default_Language": method = "PUT"; break;
                case "/EBKonf/Konf_Store_Logs": method = "POST"; break;
                default: status = 404; return null;
            }
            // The client sends "Put" as it is written in Remote.Service.cs.
            if (!request.HttpMethod.Equals(method, StringComparison.OrdinalIgnoreCase)) { status = 405; return null; }

            var q = request.QueryString;
            JToken client = Program.Users["client"];
            JToken user = Program.Users["users"][q["Username"] ?? string.Empty];
            var attributes = new JArray();
            int error;
            if (q["WDP_ClientName"] != (string)client["name"] || q["WDP_ClientPassword"] != (string)client["password"]) error = 2;
            else if (user == null || q["Password"] != (string)user["password"]) error = 1;
            else if (!(bool)user["activated"]) error = 241;
            else error = Serve(request, path, q["Username"], user, attributes);
            return new JObject { ["ErrorID"] = error, ["Attributes"] = attributes }.ToString(Formatting.None);
        }

        static int Serve(HttpListenerRequest request, string path, string name, JToken user, JArray attributes)
        {
            string language = _languages.TryGetValue(name, out string l) ? l : (string)user["language"];
            string language_folder = Path.Combine(Program.DataFolder, "languages");
            switch (path)
            {
                case "/EBKonf/Konf_Get_User_Right":
                    JObject controls = JObject.Parse(File.ReadAllText(Path.Combine(Program.DataFolder, "controls.json")));
                    foreach (JProperty obj in ((JObject)user["rights"]).Properties())
                    {
                        var given = (JObject)obj.Value;
                        // "*" stands for every control that controls.json lists for the object.
                        var names = given["*"] != null && controls[obj.Name] != null ? controls[obj.Name].Values<string>().ToList() : new List<string>();
                        names.AddRange(given.Properties().Select(p => p.Name).Where(n => n != "*" && !names.Contains(n)));
                        foreach (string component in names)
                        {
                            string flags = (string)(given[component] ?? given["*"]);
                            attributes.Add(new JObject
                            {
                                ["objectname"] = obj.Name, ["componentname"] = component,
                                ["View_Right"] = flags.Contains("V"), ["Edit_Right"] = flags.Contains("E"), ["Execute_Right"] = flags.Contains("X")
                            });
                        }
                    }
                    return 0;
                case "/EBKonf/Konf_Get_Default_Language":
                    attributes.Add(new JObject { ["Default_Language"] = language });
                    return 0;
                case "/EBKonf/Konf_Get_Available_Languages":
                    foreach (string file in Directory.GetFiles(language_folder, "*.json").OrderBy(f => f, StringComparer.Ordinal))
                    {
                        attributes.Add(new JObject { ["language"] = Path.GetFileNameWithoutExtension(file) });
                    }
                    return 0;
                case "/EBKonf/Konf_Set_Default_Language":
                    string wanted = request.QueryString["language"] ?? string.Empty;
                    if (!LanguageExists(language_folder, wanted)) return 3;
                    _languages[name] = wanted;
                    return 0;
                case "/EBKonf/Konf_Get_User_Localization":
                    if (!LanguageExists(language_folder, language)) return 3;
                    JObject texts = JObject.Parse(File.ReadAllText(Path.Combine(language_folder, language + ".json")));
                    foreach (JProperty obj in texts.Properties())
                    {
                        foreach (JProperty text in ((JObject)obj.Value).Properties())
                        {
                            attributes.Add(new JObject { ["objectname"] = obj.Name, ["componentname"] = text.Name, ["value"] = text.Value });
                        }
                    }
                    return 0;
                case "/EBKonf/Konf_Store_Logs":
                    return StoreLog(request);
                default: // "/EBKeys/Get_VINKey"
                    return VinKey(request.QueryString["vin"] ?? string.Empty, attributes);
            }
        }

        static bool LanguageExists(string folder, string language)
        {
            return language.Length > 0 && language.All(char.IsLetterOrDigit) && File.Exists(Path.Combine(folder, language + ".json"));
        }

        /// <summary>Appends the LogEntry (AccessHistory/LogEntry.cs) as one line to access_log.jsonl.</summary>
        static int StoreLog(HttpListenerRequest request)
        {
            string body;
            using (var reader = new StreamReader(request.InputStream, System.Text.Encoding.UTF8)) { body = reader.ReadToEnd(); }
            JObject entry;
            try
            {
                entry = JsonConvert.DeserializeObject<JObject>(body, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            }
            catch (JsonException) { return 3; }
            if (entry == null || _log_fields.Any(f => entry[f] == null)
                || !_task_types.Contains((string)entry["Task_Type"]) || !_devices.Contains((string)entry["Device"])) return 3;
            File.AppendAllText(Path.Combine(Program.LogFolder, "access_log.jsonl"), entry.ToString(Formatting.None) + "\n");
            return 0;
        }

        /// <summary>
        /// The key of a VIN from data/keys.json or, above it, the log folder's keys.json; a VIN in
        /// neither gets a new random key, kept in the log folder's file and answered with New = true.
        /// </summary>
        static int VinKey(string vin, JArray attributes)
        {
            // As Scooter/VIN.cs checks: 17 characters, digits and ASCII letters.
            if (vin.Length != 17 || !vin.All(c => c < 128 && char.IsLetterOrDigit(c))) return 3;
            string run_file = Path.Combine(Program.LogFolder, "keys.json");
            JObject known = JObject.Parse(File.ReadAllText(Path.Combine(Program.DataFolder, "keys.json")));
            JObject added = File.Exists(run_file) ? JObject.Parse(File.ReadAllText(run_file)) : new JObject();
            string key = (string)(added[vin] ?? known[vin]);
            bool is_new = key == null;
            if (is_new)
            {
                var bytes = new byte[24];
                using (var rng = RandomNumberGenerator.Create()) { rng.GetBytes(bytes); }
                key = BitConverter.ToString(bytes).Replace("-", string.Empty);
                added[vin] = key;
                File.WriteAllText(run_file, added.ToString(Formatting.Indented));
            }
            attributes.Add(new JObject { ["VIN"] = vin, ["TripleDesKey"] = key, ["New"] = is_new });
            return 0;
        }
    }
}
