/*
 * Groups one language's texts by object name (a form name, a control type name or "SourceCode"),
 * each mapped to an Object of component texts. AddText creates the Object on first use, so entries
 * may arrive in any order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Localization.TextRessources
{
    public class Language
    {
        public Language() { }
        public Dictionary<string, Object> Objects { get; set; } = new Dictionary<string, Object>();


        #region Methods
        
        public void AddText(string objectname, string componentname, string value)
        {
            var obj = GetObject(objectname);
            if (obj == null)
            {
                obj = new Object();
                obj.AddText(componentname, value);
                Objects.Add(objectname, obj);
            }
            else
            {
                obj.AddText(componentname, value);
            }
        }
        
        /// <summary>
        /// Returns null for an unknown key; callers use null to fall back to another Object.
        /// </summary>
        public Object GetObject(string key)
        {
            if (Objects.Keys.Contains(key))
            {
                return Objects[key];
            }
            return null;
        }

        public override string ToString()
        {
            string result = string.Empty;
            foreach (var key in Objects.Keys)
            {
                result += string.Format("\n{0}->{1}",key,Objects[key].ToString());
            }
            return result;
        }
        
        #endregion
    }
}
