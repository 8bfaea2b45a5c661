/*
 * Reads GUI rights from the Attributes array of a JSON document and merges the entries that share
 * a name pair.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Security.GuiPolicy
{
    public static class Parser
    {
        public static List<Right> Parse(string json)
        {
            List<Right> rights = new List<Right>();

            dynamic parsedJson = JsonConvert.DeserializeObject(json);

            // Entries with the same objectname and componentname collapse into the first one, and
            // a right stays true only if every duplicate grants it. Example: View true followed by
            // View false gives false, and false followed by true also stays false.
            foreach (JObject right in (JArray)parsedJson.Attributes)
            {
                Right r = right.ToObject<Right>();

                var exist_r = Exists(rights, r);
                if (exist_r != null)
                {
                    if (r.View_Right == false)
                        exist_r.View_Right = false;

                    if (r.Edit_Right == false)
                        exist_r.Edit_Right = false;

                    if (r.Execute_Right == false)
                        exist_r.Execute_Right = false;
                }
                else
                {
                    rights.Add(r);
                }
            }

            return rights;
        }

        /// <summary>
        /// Linear, case-sensitive search on both names. It returns the stored instance, so the
        /// caller changes that instance in place.
        /// </summary>
        private static Right Exists(List<Right> rights, Right right)
        {
            foreach (var r in rights)
            {
                if (r.objectname == right.objectname && r.componentname == right.componentname)
                    return r;
            }

            return null;
        }
    }
}
