/*
 * Keeps the process-wide registry of loaded languages, keyed by UI culture name, and manages
 * cached language files on disk. Each cached file lives at "<culture>.json" in a folder under the
 * application path. The program config holds an entry named after that file name, with an expiry
 * stamp in the "r" (RFC 1123) format. ConfigureLanguageExpire writes that stamp, MustBeRefreshed
 * reads it together with the file's presence, CacheLanguage writes a file and GetCachedLanguage
 * reads it back.
 */
using Gui.Controls;
using Gui.Notify;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Utility;
namespace Localization.TextRessources
{
    public static class Manager
    {
        /// <summary>
        /// Config key, equal to the constant's own name, whose value is a count of days.
        /// </summary>
        public const string Language_Expire_Days = nameof(Language_Expire_Days);

        #region Properties
        public static Dictionary<string, Language> Languages = new Dictionary<string, Language>();
        #endregion

        #region Methods

        /// <summary>
        /// To delete all text informations!
        /// </summary>
        public static void ClearLanguages()
        {
            // Assigns a new dictionary rather than clearing the old one, so Language objects
            // already fetched keep their texts.
            Languages = new Dictionary<string, Language>();
        }

        public static bool IsAvaliable(string ui_culture_name)
        {
            return Languages.ContainsKey(ui_culture_name);
        }

        /// <summary>
        /// A duplicate culture name returns false and keeps the Language already registered; call
        /// RemoveLanguage first to replace it.
        /// </summary>
        public static bool AddLanguage(Language lang, string ui_culture_name)
        {
            if (!Languages.ContainsKey(ui_culture_name))
            {
                Languages.Add(ui_culture_name, lang);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true whether or not the name was registered.
        /// </summary>
        public static bool RemoveLanguage(string ui_culture_name)
        {
            if (Languages.ContainsKey(ui_culture_name))
            {
                Languages.Remove(ui_culture_name);
            }
            return true;
        }

        /// <summary>
        /// Reads only the "SourceCode" Object and throws when it or the key is missing;
        /// Localization.Manager.GetText catches this and falls back to the key.
        /// </summary>
        public static string GetString(string text_name, Language lang)
        {
            var st_obj = lang.GetObject("SourceCode");
            if (st_obj != null)
            {
                if(st_obj.Texts.Keys.Contains(text_name))
                {
                    return st_obj.Texts[text_name];
                }
            }       
            throw new Exception("Text doesn't exist!");
        }

        public static Language GetLanguage(string ui_culture_name)
        {
            if (Languages.Keys.Contains(ui_culture_name))
            {
                return Languages[ui_culture_name];
            }
            return null;
        }

        /// <summary>
        /// True when the cached file is missing, when the config stamp is absent or unparsable, or
        /// when now has reached the stamp plus the configured days. The stamp from
        /// ConfigureLanguageExpire already lies days ahead, and the days are added again here.
        /// Example: a stamp written on day 0 with 7 days gives day 7; with Language_Expire_Days "7"
        /// a refresh is due from day 14, or from day 8 when the key is empty and 1 day is used.
        /// </summary>
        public static bool MustBeRefreshed(string ui_culture_name)
        {
            if(!File.Exists(Path.Combine(Language_Folder(), LanguageFilename(ui_culture_name))))
            { 
                return true;
            }

            string datetime = ProgrammConfig.Get(LanguageFilename(ui_culture_name));
            DateTime expire_datetime;
            if(datetime != string.Empty && 
                DateTime.TryParseExact(datetime, "r",CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out expire_datetime))
            {
                string expire_days = ProgrammConfig.Get(Language_Expire_Days);
                int day = 1;
                if(expire_days != string.Empty)
                {
                    // A non-numeric value also falls back to 1 day.
                    if (!int.TryParse(expire_days, out day))
                    {
                        day = 1;
                    }
                }
                if (DateTime.Now >= expire_datetime.AddDays(day))
                {
                    return true;
                }
                return false;
            }
            State.AddErrLog($"There is not a valid entry for the language file '{LanguageFilename(ui_culture_name)}' in the config. The file will be downloaded.");
            return true;
        }

        /// <summary>
        /// To cache the language file in the 'Langauages' folder of the application path
        /// </summary>
        public static bool CacheLanguage(string content, string ui_culture_name)
        {
            // Creates the folder when needed and overwrites any earlier file; on an IO error it
            // shows an error box, logs the message and returns false.
            try
            {
                State.AddMessage($"Cache language file '{LanguageFilename(ui_culture_name)}'.");
                if (!Directory.Exists(Language_Folder()))
                {
                    Directory.CreateDirectory(Language_Folder());
                }
                File.WriteAllText(Path.Combine(Language_Folder(), LanguageFilename(ui_culture_name)), content);
                return true;
            }
            catch(Exception exc)
            {
                MsgBox.Error(exc.Message);
                State.AddErrMessage(exc.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when the file is missing, after logging both the use message and
        /// the missing-file error.
        /// </summary>
        public static string GetCachedLanguage(string ui_culture_name)
        {
            State.AddMessage($"Use the cached language file '{LanguageFilename(ui_culture_name)}'.");
            if (File.Exists(Path.Combine(Language_Folder(), LanguageFilename(ui_culture_name))))
            {
                return File.ReadAllText(Path.Combine(Language_Folder(), LanguageFilename(ui_culture_name)));
            }
            State.AddErrLog($"The cached language file '{LanguageFilename(ui_culture_name)}' is missing!");
            return string.Empty;
        }

        /// <summary>
        /// Writes now plus the configured days as the expiry stamp, using 7 when the key is empty
        /// or non-numeric. It updates the entry if that has a value and adds it otherwise,
        /// returning the config call's result. Example: Language_Expire_Days "3" for "de-DE" stores
        /// now plus three days under "de-DE.json".
        /// </summary>
        public static bool ConfigureLanguageExpire(string ui_culture_name)
        {
            int day = 7;
            string days = ProgrammConfig.Get(Language_Expire_Days);
            if(days != string.Empty)
            {
                if(!int.TryParse(days, out day))
                {
                    day = 7;
                    State.AddErrLog("The expire time for language files is not valid! Assume a week.");
                }
            }
            else
            {
                State.AddErrLog("The expire time for language files is not configured! Assume a week.");
            }
            var result = DateTime.Now.AddDays(day);
            if (ProgrammConfig.Get(LanguageFilename(ui_culture_name)) != string.Empty)
            {
                return ProgrammConfig.Update(LanguageFilename(ui_culture_name), result.ToString("r", CultureInfo.InvariantCulture));
            }
            return ProgrammConfig.Add(LanguageFilename(ui_culture_name), result.ToString("r", CultureInfo.InvariantCulture));
        }

        private static string LanguageFilename(string ui_culture_name) => $"{ui_culture_name}.json";
        private static string Language_Folder() => Path.Combine(ApplicationPath.GetCurrent(), "Langauages");
        #endregion
    }
}
