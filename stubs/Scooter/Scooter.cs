// Stand-in for the scooter's units on the CAN bus (for local runs and tests), on the bus of the
// Peak stand-in (stubs/Peak), which the Ixxat stand-in's adapter shares: the speedometer, ECU A,
// ECU B, the telemetry module, the top case, the CUOBD, the RFID key reader, the battery and its
// display, the engine controller's nodes and the state broadcasts the ScooterState page watches,
// written from the program's client code (src/Devices, src/PelroZo/Page_ScooterState.cs). It
// gets every frame the program writes (PeakBus.FrameWritten), hands it to the unit that owns the
// id and puts the answers on the bus (PeakBus.Receive). Starting memory: scooter.json in the
// program's folder; what the program writes is kept in memory for the life of the process.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Devices.Definitions;
using Newtonsoft.Json.Linq;
using Peak.Can.Basic;
using UDS_Id = Devices.Definitions.UDS.CAN_Id;

namespace ScooterStandIn
{
    /// <summary>
    /// One unit: its bootloader (none on the key reader) and its UDS server (none on the top case,
    /// which has no UDS ids in the program).
    /// </summary>
    public class Unit
    {
        public string Name { get; set; }
        public Bootloader Bootloader { get; set; }
        public UdsServer Uds { get; set; }

        public bool Running => Bootloader == null || Bootloader.Mode == Mode.Application;
    }

    /// <summary>
    /// ECU A's power state: the wake-up frame (0x600 [00]) wakes it, the switch frame (0x101)
    /// switches it on [03] or off [00]. Switched on it answers UDS and sends its mileage.
    /// </summary>
    public enum Power
    {
        Off,
        Awake,
        On
    }

    public static class Scooter
    {
        public const string DataFile = "scooter.json";

        /// <summary>
        /// Period of the frames the running units send on their own.
        /// </summary>
        private const int BroadcastPeriod = 500;

        private static readonly object _sync = new object();
        private static bool _attached;
        private static Timer _timer;
        private static byte _heartbeat_counter;

        #region Memory

        /// <summary>
        /// The units by name (as in the data file); null until the channel is first opened.
        /// </summary>
        public static Dictionary<string, Unit> Units { get; private set; }

        public static Power ECU_A_Power { get; set; }

        /// <summary>
        /// ECU A's mileage, sent little-endian in the first 4 bytes of 0x201.
        /// </summary>
        public static uint Mileage { get; set; }

        /// <summary>
        /// Ids the running telemetry module sends as its heartbeat (Telemetrie_Module.Count_Active
        /// counts each of 0x540/0x541/0x542 as one module).
        /// </summary>
        public static List<uint> TM_Heartbeat_Ids { get; private set; }

        /// <summary>
        /// The battery (parameters, heartbeat) with its and the display's flash.
        /// </summary>
        public static Battery Battery { get; private set; }

        public static BatteryBootloader Battery_Bootloader { get; private set; }

        /// <summary>
        /// The engine controller's nodes by name ("Master" on 0x608/0x588, "Slave").
        /// </summary>
        public static Dictionary<string, EngineNode> Engines { get; private set; }

        /// <summary>
        /// The node that takes the release, learning and the parameters, and sends 0x288.
        /// </summary>
        public static EngineNode Engine => Engines.Values.FirstOrDefault(e => e.Id_Write == (uint)CAN_Id.WRITE_ENGINE);

        /// <summary>
        /// State frames sent with every broadcast by id (0x61 drive control, 0x402 state A 2,
        /// 0x403 state B, 0x405 error B, 0x415 BLE key buttons); the engine's 0x288 and the
        /// battery's heartbeat come from their units. May be changed while the bus runs.
        /// </summary>
        public static ConcurrentDictionary<uint, byte[]> State { get; private set; }

        #endregion

        #region Start / Stop

        /// <summary>
        /// Joins the Peak stand-in's bus once (PeakBus calls it when an adapter opens the bus):
        /// started when the Peak channel or the Ixxat adapter's line is opened, stopped when it is
        /// closed.
        /// </summary>
        public static void Attach()
        {
            lock (_sync)
            {
                if (_attached)
                    return;
                _attached = true;
                PeakBus.Opened += Start;
                PeakBus.Closed += Stop;
                PeakBus.FrameWritten += OnFrame;
            }
        }

        /// <summary>
        /// Memory from the data file on the first start only: a scooter keeps its memory when the
        /// adapter is closed and opened again.
        /// </summary>
        private static void Start()
        {
            lock (_sync)
            {
                if (Units == null)
                    Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFile));
                _timer?.Dispose();
                _timer = new Timer(_ => Broadcast(), null, 0, BroadcastPeriod);
            }
        }

        private static void Stop()
        {
            lock (_sync)
            {
                _timer?.Dispose();
                _timer = null;
                foreach (Unit unit in Units?.Values ?? Enumerable.Empty<Unit>())
                    unit.Uds?.Reset();
                Battery_Bootloader?.Reset();
            }
        }

        /// <summary>
        /// Sets the whole memory back to the data file at path (all written values and records
        /// are dropped).
        /// </summary>
        public static void Load(string path)
        {
            lock (_sync)
            {
                JObject root = JObject.Parse(File.ReadAllText(path));
                byte[] enter_key = Bytes(root["enter_key"]);
                string updater_tag = (string)root["updater_tag"];
                var units = (JObject)root["units"];
                Units = new Dictionary<string, Unit>();

                void Add(string name, CAN_Id[] bootloader_ids, UDS_Id? request, UDS_Id? response)
                {
                    var data = (JObject)units[name] ?? new JObject();
                    var unit = new Unit { Name = name };
                    if (bootloader_ids != null)
                    {
                        unit.Bootloader = new Bootloader(bootloader_ids.Select(id => (uint)id).ToArray(), name == "Speedometer", enter_key, updater_tag, SendStandard)
                        {
                            Mode = (Mode)Enum.Parse(typeof(Mode), (string)data["mode"] ?? "Application", true),
                            Bootloader_Version = (string)data["bootloader_version"],
                            Updater_Version = (string)data["updater_version"]
                        };
                    }
                    if (request != null)
                    {
                        Func<bool> answering = name == "ECU_A" ? () => unit.Running && ECU_A_Power == Power.On : (Func<bool>)(() => unit.Running);
                        unit.Uds = new UdsServer((uint)request, (uint)response, answering, SendExtended);
                        foreach (JProperty did in ((JObject)data["dids"])?.Properties() ?? Enumerable.Empty<JProperty>())
                            unit.Uds.Dids[Convert.ToUInt16(did.Name, 16)] = Bytes(did.Value);
                        if (data["ble"] != null)
                            unit.Uds.Ble = ((JObject)data["ble"]).Properties().ToDictionary(p => Convert.ToByte(p.Name, 16), p => Bytes(p.Value));
                        // The application started after a flash reports the version its image names.
                        if (unit.Bootloader != null && data["version_did"] != null)
                        {
                            ushort version_did = Convert.ToUInt16((string)data["version_did"], 16);
                            unit.Bootloader.Application_Started = version => unit.Uds.Dids[version_did] = Encoding.ASCII.GetBytes(version);
                        }
                    }
                    Units[name] = unit;
                }

                Add("Speedometer", new[] { CAN_Id.SPEED_GO, CAN_Id.SPEED_VERSION, CAN_Id.SPEED_ERASE, CAN_Id.SPEED_WRITE, CAN_Id.SPEED_ENTER1, CAN_Id.SPEED_ENTER2 },
                    UDS_Id.Write_Speedometer, UDS_Id.Read_Speedometer);
                Add("ECU_A", new[] { CAN_Id.ECU_A_GO, CAN_Id.ECU_A_VERSION, CAN_Id.ECU_A_ERASE, CAN_Id.ECU_A_WRITE, CAN_Id.ECU_A_ENTER1, CAN_Id.ECU_A_ENTER2 },
                    UDS_Id.Write_ECU_A, UDS_Id.Read_ECU_A);
                Add("ECU_B", new[] { CAN_Id.ECU_B_GO, CAN_Id.ECU_B_VERSION, CAN_Id.ECU_B_ERASE, CAN_Id.ECU_B_WRITE, CAN_Id.ECU_B_ENTER1, CAN_Id.ECU_B_ENTER2 },
                    UDS_Id.Write_ECU_B, UDS_Id.Read_ECU_B);
                Add("TM", new[] { CAN_Id.TELEMETRIE_MODULE_GO, CAN_Id.TELEMETRIE_MODULE_VERSION, CAN_Id.TELEMETRIE_MODULE_ERASE, CAN_Id.TELEMETRIE_MODULE_WRITE, CAN_Id.TELEMETRIE_MODULE_ENTER1, CAN_Id.TELEMETRIE_MODULE_ENTER2 },
                    UDS_Id.Write_TM, UDS_Id.Read_TM);
                Add("TopCase", new[] { CAN_Id.TopCase_GO, CAN_Id.TopCase_VERSION, CAN_Id.TopCase_ERASE, CAN_Id.TopCase_WRITE, CAN_Id.TopCase_ENTER1, CAN_Id.TopCase_ENTER2 },
                    null, null);
                Add("CUOBD", new[] { CAN_Id.CUOBD_GO, CAN_Id.CUOBD_VERSION, CAN_Id.CUOBD_ERASE, CAN_Id.CUOBD_WRITE, CAN_Id.CUOBD_ENTER1, CAN_Id.CUOBD_ENTER2 },
                    UDS_Id.Write_CUOBD, UDS_Id.Read_CUOBD);
                Add("KeyReader", null, UDS_Id.Write_KeyReader, UDS_Id.Read_KeyReader);

                var ecu_a = (JObject)units["ECU_A"] ?? new JObject();
                ECU_A_Power = (bool?)ecu_a["switched_on"] == false ? Power.Off : Power.On;
                Mileage = (uint?)ecu_a["mileage"] ?? 0;
                TM_Heartbeat_Ids = (units["TM"]?["heartbeat_ids"] ?? new JArray()).Select(id => Convert.ToUInt32((string)id, 16)).ToList();

                Load_Battery((JObject)root["battery"] ?? new JObject());
                Load_Engines((JObject)root["engine"] ?? new JObject());
                State = new ConcurrentDictionary<uint, byte[]>((((JObject)root["state"])?.Properties() ?? Enumerable.Empty<JProperty>())
                    .ToDictionary(p => Convert.ToUInt32(p.Name, 16), p => Bytes(p.Value)));
            }
        }

        private static void Load_Battery(JObject data)
        {
            Battery = new Battery(SendStandard)
            {
                Heartbeat_Ids = (data["heartbeat_ids"] ?? new JArray()).Select(id => Convert.ToUInt32((string)id, 16)).ToList(),
                Base_State = Bytes(data["base_state"]).Concat(new byte[8]).Take(8).ToArray()
            };
            foreach (JProperty parameter in ((JObject)data["parameters"])?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                // "iiii.ss" or a range of subindices "iiii.ss-ee", each with its own copy.
                string[] key = parameter.Name.Split('.', '-');
                ushort index = Convert.ToUInt16(key[0], 16);
                byte first = Convert.ToByte(key[1], 16);
                byte last = key.Length > 2 ? Convert.ToByte(key[2], 16) : first;
                for (int sub = first; sub <= last; sub++)
                    Battery.Parameters[Battery.Key(index, (byte)sub)] = Bytes(parameter.Value);
            }

            FlashTarget Target(string name, byte offset, byte version_subindex, JObject flash)
            {
                flash = flash ?? new JObject();
                return new FlashTarget
                {
                    Name = name,
                    Command_Offset = offset,
                    Version_Parameter = Battery.Key(0x2080, version_subindex),
                    Mode = (Mode)Enum.Parse(typeof(Mode), (string)flash["mode"] ?? "Application", true),
                    Site_Size = (ushort?)flash["site_size"] ?? 2048,
                    Flash_Size_kB = (ushort?)flash["flash_kb"] ?? 256,
                    Bootloader_Version = Bytes(flash["bootloader_version"]),
                    Device_Id = Bytes(flash["device_id"]),
                    Revision_Id = Bytes(flash["revision_id"]),
                    Unique_Id = Bytes(flash["unique_id"]),
                    Application_Start = flash["application_start"] == null ? null : BitConverter.GetBytes(Convert.ToUInt32((string)flash["application_start"], 16)).Reverse().ToArray()
                };
            }
            Battery.Bms = Target("Battery", 0x00, 0x01, (JObject)data["flash"]);
            Battery.Display = Target("Display", 0x40, 0x04, (JObject)data["display_flash"]);
            Battery_Bootloader = new BatteryBootloader(Battery, SendStandard);
        }

        private static void Load_Engines(JObject data)
        {
            Engines = new Dictionary<string, EngineNode>();
            foreach (JProperty node in ((JObject)data["nodes"])?.Properties() ?? Enumerable.Empty<JProperty>())
            {
                var n = (JObject)node.Value;
                var engine = new EngineNode(SendStandard)
                {
                    Name = node.Name,
                    Node = (byte?)n["node"] ?? 1,
                    Id_Write = Convert.ToUInt32((string)n["id_write"], 16),
                    Id_Read = Convert.ToUInt32((string)n["id_read"], 16),
                    Page_Size = (uint?)n["page_size"] ?? 256,
                    AdrPage = Convert.ToUInt32((string)n["adr_page"] ?? "0", 16),
                    AdrPointer = Convert.ToUInt32((string)n["adr_pointer"] ?? "0", 16),
                    Signature = (string)n["signature"] ?? string.Empty,
                    Software_Version = (string)n["software_version"] ?? string.Empty,
                    Learn_Time = (int?)n["learn_time_ms"] ?? 3000,
                    Idle_State = (byte?)n["idle_state"] ?? 0
                };
                engine.Learn_State = engine.Idle_State;
                foreach (JProperty o in ((JObject)n["objects"])?.Properties() ?? Enumerable.Empty<JProperty>())
                {
                    string[] key = o.Name.Split('.');
                    engine.Objects[EngineNode.Key(Convert.ToUInt16(key[0], 16), Convert.ToByte(key[1], 16))] = Bytes(o.Value);
                }
                Engines[node.Name] = engine;
            }
        }

        #endregion

        #region Bus

        /// <summary>
        /// Every frame the program writes: extended ids go to the UDS server with that request id,
        /// standard ids to ECU A's power frames or to the bootloader that owns the id.
        /// </summary>
        private static void OnFrame(TPCANMsg msg)
        {
            byte[] data = msg.DATA.Take(msg.LEN).ToArray();
            lock (_sync)
            {
                if (Units == null)
                    return;

                if ((msg.MSGTYPE & TPCANMessageType.PCAN_MESSAGE_EXTENDED) != 0)
                {
                    Units.Values.FirstOrDefault(u => u.Uds != null && u.Uds.Request_Id == msg.ID)?.Uds.Receive(data);
                    return;
                }

                switch (msg.ID)
                {
                    case (uint)CAN_Id.ECU_A_WAKE_UP:
                        if (ECU_A_Power == Power.Off)
                            ECU_A_Power = Power.Awake;
                        return;
                    case (uint)CAN_Id.ECU_A_SWITCH_ON:
                        if (data.Length > 0 && data[0] == 0x00)
                            ECU_A_Power = Power.Off;
                        else if (data.Length > 0 && data[0] == 0x03 && ECU_A_Power != Power.Off)
                            ECU_A_Power = Power.On;
                        return;
                }

                foreach (Unit unit in Units.Values)
                {
                    if (unit.Bootloader != null && unit.Bootloader.Receive(msg.ID, data))
                        return;
                }

                switch (msg.ID)
                {
                    case Battery.Id_Request:
                        Battery.Receive(data);
                        return;
                    case BatteryBootloader.Id_Request:
                        Battery_Bootloader.Receive(data);
                        return;
                    case (uint)CAN_Id.RELEASE_ENGINE:
                        Engine?.Release(data);
                        return;
                    case (uint)CAN_Id.START_ENGINE:
                        Engine?.Start_Engine(data);
                        return;
                }

                Engines.Values.FirstOrDefault(e => e.Id_Write == msg.ID)?.Receive(data);
            }
        }

        /// <summary>
        /// What the running units send on their own: the telemetry module's heartbeat, ECU A's
        /// mileage, the battery's heartbeat (its base state), the engine's state with the learn
        /// state, and the state frames of State.
        /// </summary>
        private static void Broadcast()
        {
            lock (_sync)
            {
                if (_timer == null || !PeakBus.IsOpen)
                    return;

                _heartbeat_counter++;
                if (Units["TM"].Running)
                {
                    foreach (uint id in TM_Heartbeat_Ids)
                        SendStandard(id, new byte[] { _heartbeat_counter, 0, 0, 0, 0, 0, 0, 0 });
                }
                if (Units["ECU_A"].Running && ECU_A_Power == Power.On)
                    SendStandard((uint)CAN_Id.MILAGE, BitConverter.GetBytes(Mileage).Concat(new byte[4]).ToArray());

                Battery.Broadcast();
                if (Engine != null)
                    SendStandard(0x288, Engine.State_Frame());
                foreach (KeyValuePair<uint, byte[]> frame in State)
                    SendStandard(frame.Key, frame.Value.ToArray());
            }
        }

        private static void SendStandard(uint id, byte[] data) => Send(id, data, TPCANMessageType.PCAN_MESSAGE_STANDARD);

        private static void SendExtended(uint id, byte[] data) => Send(id, data, TPCANMessageType.PCAN_MESSAGE_EXTENDED);

        private static void Send(uint id, byte[] data, TPCANMessageType type)
        {
            PeakBus.Receive(new TPCANMsg { ID = id, MSGTYPE = type, LEN = (byte)data.Length, DATA = data });
        }

        #endregion

        /// <summary>
        /// The version a flashed image names: in its ASCII text, the digits and dots after the
        /// first "_V" that digits follow ("1.2.3.4" in "Speedometer_V1.2.3.4"); null if none.
        /// </summary>
        public static string Image_Version(IEnumerable<byte> image)
        {
            Match match = Regex.Match(Encoding.ASCII.GetString(image.ToArray()), @"_V(\d+(\.\d+)*)");
            return match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>
        /// A data-file value: a string is ASCII text, an array lists the bytes.
        /// </summary>
        private static byte[] Bytes(JToken value)
        {
            if (value == null)
                return new byte[0];
            return value.Type == JTokenType.String ? Encoding.ASCII.GetBytes((string)value) : value.Select(b => (byte)b).ToArray();
        }
    }
}
