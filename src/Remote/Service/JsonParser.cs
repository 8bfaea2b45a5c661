/*
 * Turns JSON documents whose payload sits in an Attributes array into localisation texts and
 * language names, and a separate JSON document into a TripleDes key. Each method parses its own
 * string with Newtonsoft.Json dynamic parsing, so a missing Attributes member or a wrong shape
 * throws to the caller. The exception is GetTripleDesKey, which reports the error and returns
 * null.
 */
using Gui.Notify;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Remote.Service
{
    public static class JsonParser
    {
        /// <summary>
        /// Shape of one Attributes entry for language texts; properties absent from the JSON keep
        /// their empty defaults.
        /// </summary>
        private class TextAttribute
        {
            public string objectname { get; set; } = string.Empty;

            public string componentname { get; set; } = string.Empty;

            public string value { set; get; } = string.Empty;
        }

        /// <summary>
        /// Adds every Attributes entry to a new Language by object name, component name and value.
        /// </summary>
        public static Localization.TextRessources.Language GetLanguageObj(string json)
        {
            Localization.TextRessources.Language language = new Localization.TextRessources.Language();

            dynamic parsedJson = JsonConvert.DeserializeObject(json);

            foreach (JObject text_attr in (JArray)parsedJson.Attributes)
            {
                TextAttribute t = text_attr.ToObject<TextAttribute>();

                language.AddText(t.objectname, t.componentname, t.value);
            }

            return language;
        }

        public static string GetDefaultLanguageName(string json)
        {
            dynamic parsedJson = JsonConvert.DeserializeObject(json);

            JArray selectedProperties = parsedJson.Attributes;

            // Only the first Attributes entry is consulted. An empty array gives an empty string,
            // and a missing Default_Language also gives an empty string after reporting an error.
            if (selectedProperties.Count > 0)
            {
                if (selectedProperties[0].Value<string>("Default_Language") == null)
                {
                    State.AddErrMessage(Localization.Manager.GetText("Default_Language_is_null"));
                    return string.Empty;
                }

                return selectedProperties[0].Value<string>("Default_Language");
            }
            return string.Empty;
        }

        public static List<string> GetAvaliableLanguageNames(string json)
        {
            dynamic parsedJson = JsonConvert.DeserializeObject(json);

            JArray names = parsedJson.Attributes;

            List<string> ret = new List<string>();

            foreach (var name in names)
            {
                // An entry without a language member adds null to the list.
                ret.Add(name.Value<string>("language"));
            }

            return ret;
        }

        public static Security.TripleDes.Key GetTripleDesKey(string json)
        {
            Security.TripleDes.Key key = null;

            try
            {
                key = JsonConvert.DeserializeObject<Security.TripleDes.Key>(json);
            }
            catch (Exception ex)
            {
                State.AddErrMessage(ex.Message);
            }

            return key;
        }
    }
}
