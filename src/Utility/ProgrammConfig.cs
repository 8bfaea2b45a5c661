/*
 * Holds program settings in static fields, backed by a flat string-to-string JSON object in
 * init.json beside the executing assembly. Init loads the known keys into the fields and then sets
 * Accept_Values; until then every property setter ignores writes. A setter that changes a value
 * calls Start_Save, whose 250 ms DelayedAction turns a burst of changes into one Save. Save
 * rereads the file, overwrites the known keys from the fields and writes it back, leaving other
 * keys in place. Add, Update, Add_Update and Get work on the file directly and never touch the
 * fields.
 */
using Gui.Notify;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace Utility {
    public static class ProgrammConfig {

        // ---------------------------------------------------
        private static string _commissioning_basepath = string.Empty;
        /// <summary>
        /// Saved under the key Commissioning_File_Step1. A write is dropped while Accept_Values is
        /// false, and a value equal by string.Equals schedules no save.
        /// </summary>
        public static string Commissioning_Step_1_File {
            get => _commissioning_step_1_file;
            set {
                if (Accept_Values) {
                    if (!_commissioning_step_1_file.Equals(value)) {
                        _commissioning_step_1_file = value;
                        // Only the field changes now; the file is written 250 ms after the last
                        // change in any setter.
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static string _commissioning_step_1_file = string.Empty;
        /// <summary>
        /// Saved under Commissioning_File_Step2, with the same rules as Commissioning_Step_1_File.
        /// </summary>
        public static string Commissioning_Step_2_File {
            get => _commissioning_step_2_file;
            set {
                if (Accept_Values) {
                    if (!_commissioning_step_2_file.Equals(value)) {
                        _commissioning_step_2_file = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static string _commissioning_step_2_file = string.Empty;
        /// <summary>
        /// Saved under Commissioning_File_Step3, with the same rules as Commissioning_Step_1_File.
        /// </summary>
        public static string Commissioning_Step_3_File {
            get => _commissioning_step_3_file;
            set {
                if (Accept_Values) {
                    if (!_commissioning_step_3_file.Equals(value)) {
                        _commissioning_step_3_file = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static string _commissioning_step_3_file = string.Empty;
        /// <summary>
        /// Saved under Commissioning_Base_Path. The string != operator compares content, so
        /// assigning an equal string triggers no save.
        /// </summary>
        public static string Commissioning_Basepath {
            get => _commissioning_basepath;
            set {
                if (Accept_Values) {
                    if (_commissioning_basepath != value) {
                        _commissioning_basepath = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static ushort _can_bus_interface_read_buffer_size = 2048;
        /// <summary>
        /// Defaults to 2048 and is saved under CAN_Bus_Interface_Read_Buffer_Size as decimal text,
        /// which Init parses back with Convert.ToUInt16.
        /// </summary>
        public static ushort CAN_Bus_Interface_Read_Buffer_Size {
            get => _can_bus_interface_read_buffer_size;
            set {
                if (Accept_Values) {
                    if (_can_bus_interface_read_buffer_size != value) {
                        _can_bus_interface_read_buffer_size = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static ushort _can_bus_interface_write_buffer_size = 128;
        /// <summary>
        /// Defaults to 128 and is saved under CAN_Bus_Interface_Write_Buffer_Size; values are
        /// limited to the ushort range 0 to 65535.
        /// </summary>
        public static ushort CAN_Bus_Interface_Write_Buffer_Size {
            get => _can_bus_interface_write_buffer_size;
            set {
                if (Accept_Values) {
                    if (_can_bus_interface_write_buffer_size != value) {
                        _can_bus_interface_write_buffer_size = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static int _can_bus_interface_wait_time = 100;
        /// <summary>
        /// Defaults to 100 and is saved under CAN_Bus_Interface_Wait_Time. It is an int, unlike the
        /// ushort buffer sizes, so negative values are accepted.
        /// </summary>
        public static int CAN_Bus_Interface_Wait_Time {
            get => _can_bus_interface_wait_time;
            set {
                if (Accept_Values) {
                    if (_can_bus_interface_wait_time != value) {
                        _can_bus_interface_wait_time = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static ushort _can_bus_interface_msgs_threshold = 1;
        /// <summary>
        /// Defaults to 1. Its file key is CAN_Bus_Interface_Msgs_Threshold rather than the property
        /// name, so a rename must change Init and Save together.
        /// </summary>
        public static ushort CAN_Bus_Interface_Messages_Threshold {
            get => _can_bus_interface_msgs_threshold;
            set {
                if (Accept_Values) {
                    if (_can_bus_interface_msgs_threshold != value) {
                        _can_bus_interface_msgs_threshold = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static bool _can_bus_interface_accept_error_messages = true;
        /// <summary>
        /// Defaults to true. bool.ToString writes "True" or "False", which Convert.ToBoolean in
        /// Init reads back regardless of case.
        /// </summary>
        public static bool CAN_Bus_Interface_Accept_Error_Messages {
            get => _can_bus_interface_accept_error_messages;
            set {
                if (Accept_Values) {
                    if (_can_bus_interface_accept_error_messages != value) {
                        _can_bus_interface_accept_error_messages = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static bool _can_bus_interface_use_filter = true;
        /// <summary>
        /// Defaults to true and is saved under CAN_Bus_Interface_Use_Filter.
        /// </summary>
        public static bool CAN_Bus_Interface_Use_Filter {
            get => _can_bus_interface_use_filter;
            set {
                if (Accept_Values) {
                    if (_can_bus_interface_use_filter != value) {
                        _can_bus_interface_use_filter = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static bool _can_bus_interface_read_single = true;
        /// <summary>
        /// Defaults to true and is saved under CAN_Bus_Interface_Read_Single.
        /// </summary>
        public static bool CAN_Bus_Interface_Read_Single {
            get => _can_bus_interface_read_single;
            set {
                if (Accept_Values) {
                    if (_can_bus_interface_read_single != value) {
                        _can_bus_interface_read_single = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static bool _can_bus_interface_event_based_reading = true;
        /// <summary>
        /// Defaults to true and is saved under CAN_Bus_Interface_Event_Based_Reading.
        /// </summary>
        public static bool CAN_Bus_Interface_Event_Based_Reading {
            get => _can_bus_interface_event_based_reading;
            set {
                if (Accept_Values) {
                    if (_can_bus_interface_event_based_reading != value) {
                        _can_bus_interface_event_based_reading = value;
                        Start_Save();
                    }
                }
            }
        }

        // ---------------------------------------------------
        private static string _ui_language = "de";

        // ---------------------------------------------------

        public static bool Accept_Values { get; set; } = false;

        // ---------------------------------------------------

        private static DelayedAction _delayed_action = new DelayedAction(250);

        // ---------------------------------------------------

        public static bool Init() {
            // Reads init.json from the assembly folder. When the file is missing nothing is loaded
            // and Accept_Values stays false, so every setter keeps ignoring writes.
            string path = string.Format(@"{0}\init.json", Utility.ApplicationPath.GetCurrent());
            if (File.Exists(path)) {
                try {
                    // A key absent from the file leaves its field at the initializer value. Keys
                    // not listed here are ignored when loading but survive in the file, because
                    // Save only replaces the keys it manages.
                    Dictionary<string, string> _config_json = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path));
                    string value = string.Empty;

                    if (_config_json.TryGetValue("Commissioning_Base_Path", out value)) {
                        _commissioning_basepath = value;
                    }

                    if (_config_json.TryGetValue("Commissioning_File_Step1", out value)) {
                        _commissioning_step_1_file = value;
                    }

                    if (_config_json.TryGetValue("Commissioning_File_Step2", out value)) {
                        _commissioning_step_2_file = value;
                    }

                    if (_config_json.TryGetValue("Commissioning_File_Step3", out value)) {
                        _commissioning_step_3_file = value;
                    }

                    // The numeric and boolean conversions throw on malformed text, and
                    // Convert.ToUInt16 also throws above 65535. The catch then reports the
                    // message: fields loaded before the bad key keep their new values, the rest
                    // stay at their defaults, and Accept_Values is not set.
                    if (_config_json.TryGetValue("CAN_Bus_Interface_Read_Buffer_Size", out value)) {
                        _can_bus_interface_read_buffer_size = System.Convert.ToUInt16(value);
                    }

                    if (_config_json.TryGetValue("CAN_Bus_Interface_Write_Buffer_Size", out value)) {
                        _can_bus_interface_write_buffer_size = System.Convert.ToUInt16(value);
                    }

                    if (_config_json.TryGetValue("CAN_Bus_Interface_Wait_Time", out value)) {
                        _can_bus_interface_wait_time = System.Convert.ToInt32(value);
                    }

                    if (_config_json.TryGetValue("CAN_Bus_Interface_Msgs_Threshold", out value)) {
                        _can_bus_interface_msgs_threshold = System.Convert.ToUInt16(value);
                    }

                    if (_config_json.TryGetValue("CAN_Bus_Interface_Accept_Error_Messages", out value)) {
                        _can_bus_interface_accept_error_messages = System.Convert.ToBoolean(value);
                    }

                    if (_config_json.TryGetValue("CAN_Bus_Interface_Use_Filter", out value)) {
                        _can_bus_interface_use_filter = System.Convert.ToBoolean(value);
                    }

                    if (_config_json.TryGetValue("CAN_Bus_Interface_Read_Single", out value)) {
                        _can_bus_interface_read_single = System.Convert.ToBoolean(value);
                    }

                    if (_config_json.TryGetValue("CAN_Bus_Interface_Event_Based_Reading", out value)) {
                        _can_bus_interface_event_based_reading = System.Convert.ToBoolean(value);
                    }

                    // UI_Language has no property here; Save writes back the value loaded from the
                    // file, or "de" if the key was absent.
                    if (_config_json.TryGetValue("UI_Language", out value)) {
                        _ui_language = value;
                    }

                    // Reached only after every lookup and conversion above succeeded, and this is
                    // what opens the setters.
                    Accept_Values = true;
                    State.AddMessage("Config storage initialized.");

                } catch (Exception ex) {
                    State.AddErrMessage(ex.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a new key to init.json, creating the file if it does not exist; an empty file or
        /// one holding a JSON null is treated as an empty object. If the key already exists,
        /// Dictionary.Add throws ArgumentException, the error is reported, false is returned and
        /// the file is not rewritten.
        /// </summary>
        public static bool Add(string key, string value) {
            try {
                string path = string.Format(@"{0}\init.json", Utility.ApplicationPath.GetCurrent());

                Dictionary<string, string> _config_json = null;
                if (File.Exists(path)) {
                    string _temp_file_content = File.ReadAllText(path);
                    if (_temp_file_content != string.Empty) {
                        _config_json = JsonConvert.DeserializeObject<Dictionary<string, string>>(_temp_file_content);
                        if (_config_json == null) {
                            _config_json = new Dictionary<string, string>();
                        }
                    } else {
                        _config_json = new Dictionary<string, string>();
                    }
                } else {
                    _config_json = new Dictionary<string, string>();
                }

                _config_json.Add(key, value);

                // Only the file changes: the static fields are not updated, and a key that Save
                // also manages is overwritten with the field's value at the next Save.
                File.WriteAllText(string.Format(@"{0}\init.json", Utility.ApplicationPath.GetCurrent()), JsonConvert.SerializeObject(_config_json, Newtonsoft.Json.Formatting.Indented));

                return true;
            } catch (Exception ex) {
                State.AddErrMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Changes an existing key only. A missing file or missing key returns false without
        /// writing, and only a thrown exception is reported through State.AddErrMessage.
        /// </summary>
        public static bool Update(string key, string value) {
            string path = string.Format(@"{0}\init.json", Utility.ApplicationPath.GetCurrent());
            if (File.Exists(path)) {
                try {
                    Dictionary<string, string> _config_json = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path));

                    // The deserialized dictionary uses the default ordinal comparer, so keys must
                    // match exactly, including case.
                    if (_config_json.ContainsKey(key)) {
                        _config_json[key] = value;
                        File.WriteAllText(string.Format(@"{0}\init.json", Utility.ApplicationPath.GetCurrent()), JsonConvert.SerializeObject(_config_json, Newtonsoft.Json.Formatting.Indented));
                        return true;
                    }
                } catch (Exception ex) {
                    State.AddErrMessage(ex.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Inserts or replaces a key, handling a missing, empty or null-content file the same way
        /// as Add. It returns false only when reading, parsing or writing throws.
        /// </summary>
        public static bool Add_Update(string key, string value) {
            try {
                string path = string.Format(@"{0}\init.json", Utility.ApplicationPath.GetCurrent());

                Dictionary<string, string> _config_json = null;
                if (File.Exists(path)) {
                    string _temp_file_content = File.ReadAllText(path);
                    if (_temp_file_content != string.Empty) {
                        _config_json = JsonConvert.DeserializeObject<Dictionary<string, string>>(_temp_file_content);
                        if (_config_json == null) {
                            _config_json = new Dictionary<string, string>();
                        }
                    } else {
                        _config_json = new Dictionary<string, string>();
                    }
                } else {
                    _config_json = new Dictionary<string, string>();
                }

                // Replacing an existing key here avoids the duplicate-key exception that Add runs
                // into.
                if (_config_json.ContainsKey(key)) {
                    _config_json[key] = value;
                } else {
                    _config_json.Add(key, value);
                }

                File.WriteAllText(string.Format(@"{0}\init.json", Utility.ApplicationPath.GetCurrent()), JsonConvert.SerializeObject(_config_json, Newtonsoft.Json.Formatting.Indented));

                return true;
            } catch (Exception ex) {
                State.AddErrMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the file on every call and never consults the static fields, so a value set
        /// through a property shows up here only after the delayed Save has run. A missing file,
        /// missing key or parse error all return string.Empty, so an empty stored value looks the
        /// same as an absent one.
        /// </summary>
        public static string Get(string key) {
            string path = string.Format(@"{0}\init.json", Utility.ApplicationPath.GetCurrent());
            if (File.Exists(path)) {
                try {
                    Dictionary<string, string> _config_json = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path));
                    if (_config_json.ContainsKey(key)) {
                        return _config_json[key];
                    }
                } catch (Exception ex) {
                    State.AddErrMessage(ex.Message);
                }
            }

            return string.Empty;

        }

        /// <summary>
        /// Restart replaces any pending callback and restarts the 250 ms wait, so several setter
        /// calls in quick succession end in a single Save. The callback runs on a timer thread, not
        /// the caller's, and reports the outcome with texts looked up through
        /// Localization.Manager.GetText.
        /// </summary>
        private static void Start_Save() {
            _delayed_action.Restart(delegate () {
                if (Save()) {
                    State.AddMessage(Localization.Manager.GetText("Programm_configuration_updated"));
                } else {
                    State.AddErrMessage(Localization.Manager.GetText("Programm_configuration_update_failed"));
                }
            });
        }

        /// <summary>
        /// Rewrites init.json from the static fields. It reads the existing file first so that keys
        /// it does not manage survive. If the file is gone or cannot be parsed, the exception is
        /// reported and false is returned without writing.
        /// </summary>
        private static bool Save() {
            try {
                string path = string.Format(@"{0}\init.json", Utility.ApplicationPath.GetCurrent());
                Dictionary<string, string> _config_json = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path));

                // Each managed key is replaced when present and added when absent, so a file
                // lacking a key gains it with the field's current value.
                if (_config_json.ContainsKey("Commissioning_Base_Path")) {
                    _config_json["Commissioning_Base_Path"] = ProgrammConfig._commissioning_basepath;
                } else {
                    _config_json.Add("Commissioning_Base_Path", ProgrammConfig._commissioning_basepath);
                }

                if (_config_json.ContainsKey("Commissioning_File_Step1")) {
                    _config_json["Commissioning_File_Step1"] = ProgrammConfig._commissioning_step_1_file;
                } else {
                    _config_json.Add("Commissioning_File_Step1", ProgrammConfig._commissioning_step_1_file);
                }

                if (_config_json.ContainsKey("Commissioning_File_Step2")) {
                    _config_json["Commissioning_File_Step2"] = ProgrammConfig._commissioning_step_2_file;
                } else {
                    _config_json.Add("Commissioning_File_Step2", ProgrammConfig._commissioning_step_2_file);
                }

                if (_config_json.ContainsKey("Commissioning_File_Step3")) {
                    _config_json["Commissioning_File_Step3"] = ProgrammConfig._commissioning_step_3_file;
                } else {
                    _config_json.Add("Commissioning_File_Step3", ProgrammConfig._commissioning_step_3_file);
                }

                // Numbers and booleans are stored as their ToString text, matching the Convert
                // calls Init uses to read them back.
                if (_config_json.ContainsKey("CAN_Bus_Interface_Read_Buffer_Size")) {
                    _config_json["CAN_Bus_Interface_Read_Buffer_Size"] = ProgrammConfig._can_bus_interface_read_buffer_size.ToString();
                } else {
                    _config_json.Add("CAN_Bus_Interface_Read_Buffer_Size", ProgrammConfig._can_bus_interface_read_buffer_size.ToString());
                }

                if (_config_json.ContainsKey("CAN_Bus_Interface_Write_Buffer_Size")) {
                    _config_json["CAN_Bus_Interface_Write_Buffer_Size"] = ProgrammConfig._can_bus_interface_write_buffer_size.ToString();
                } else {
                    _config_json.Add("CAN_Bus_Interface_Write_Buffer_Size", ProgrammConfig._can_bus_interface_write_buffer_size.ToString());
                }

                if (_config_json.ContainsKey("CAN_Bus_Interface_Wait_Time")) {
                    _config_json["CAN_Bus_Interface_Wait_Time"] = ProgrammConfig._can_bus_interface_wait_time.ToString();
                } else {
                    _config_json.Add("CAN_Bus_Interface_Wait_Time", ProgrammConfig._can_bus_interface_wait_time.ToString());
                }

                if (_config_json.ContainsKey("CAN_Bus_Interface_Msgs_Threshold")) {
                    _config_json["CAN_Bus_Interface_Msgs_Threshold"] = ProgrammConfig._can_bus_interface_msgs_threshold.ToString();
                } else {
                    _config_json.Add("CAN_Bus_Interface_Msgs_Threshold", ProgrammConfig._can_bus_interface_msgs_threshold.ToString());
                }

                if (_config_json.ContainsKey("CAN_Bus_Interface_Accept_Error_Messages")) {
                    _config_json["CAN_Bus_Interface_Accept_Error_Messages"] = ProgrammConfig._can_bus_interface_accept_error_messages.ToString();
                } else {
                    _config_json.Add("CAN_Bus_Interface_Accept_Error_Messages", ProgrammConfig._can_bus_interface_accept_error_messages.ToString());
                }

                if (_config_json.ContainsKey("CAN_Bus_Interface_Use_Filter")) {
                    _config_json["CAN_Bus_Interface_Use_Filter"] = ProgrammConfig._can_bus_interface_use_filter.ToString();
                } else {
                    _config_json.Add("CAN_Bus_Interface_Use_Filter", ProgrammConfig._can_bus_interface_use_filter.ToString());
                }

                if (_config_json.ContainsKey("CAN_Bus_Interface_Read_Single")) {
                    _config_json["CAN_Bus_Interface_Read_Single"] = ProgrammConfig._can_bus_interface_read_single.ToString();
                } else {
                    _config_json.Add("CAN_Bus_Interface_Read_Single", ProgrammConfig._can_bus_interface_read_single.ToString());
                }

                if (_config_json.ContainsKey("CAN_Bus_Interface_Event_Based_Reading")) {
                    _config_json["CAN_Bus_Interface_Event_Based_Reading"] = ProgrammConfig._can_bus_interface_event_based_reading.ToString();
                } else {
                    _config_json.Add("CAN_Bus_Interface_Event_Based_Reading", ProgrammConfig._can_bus_interface_event_based_reading.ToString());
                }

                if (_config_json.ContainsKey("UI_Language")) {
                    _config_json["UI_Language"] = ProgrammConfig._ui_language;
                } else {
                    _config_json.Add("UI_Language", ProgrammConfig._ui_language);
                }

                // Written to the same path it was read from, indented like the output of the other
                // writers in this class.
                File.WriteAllText(path, JsonConvert.SerializeObject(_config_json, Newtonsoft.Json.Formatting.Indented));
                return true;
            } catch (Exception ex) {
                State.AddErrMessage(ex.Message);
            }
            return false;
        }
    }
}
