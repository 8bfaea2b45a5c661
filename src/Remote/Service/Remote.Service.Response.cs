/*
 * Wraps a JSON reply from the remote service: the constructor parses the text twice, once for the
 * integer "ErrorID" and once for the "Attributes" array, and keeps the raw text in Content. A
 * reply missing either field, or whose root isn't a JSON object, throws, so every Response built
 * from JSON carries both.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Remote.Service
{
    public class Response
    {
        public List<string> Attributes { get; private set; } = new List<string>();
        public string Content { get; set; } = string.Empty;
        public int ErrorId { get; set; }

        public Response() { }
        public Response(string json)
        {
            ErrorId = GetErrorId(json);
            Attributes = GetAttributes(json);
            Content = json;
        }

        public override string ToString()
        {
            return string.Format("Content: {0}, ErrorId: {1}", Content, ErrorId);
        }

        private int GetErrorId(string json)
        {
            JObject obj = (JObject)JsonConvert.DeserializeObject(json);
            JToken errorId = obj?.GetValue("ErrorID");
            if(errorId != null)
            {
                int value = 0;
                // Accepts a number or a numeric string, such as 0 or "0"; anything else throws
                // below.
                if(int.TryParse((string)errorId,out value))
                {
                    return value;
                }
            }
            throw new Exception("Wrong response!");
        }

        private List<string> GetAttributes(string json)
        {
            JObject obj = (JObject)JsonConvert.DeserializeObject(json);
            JToken token = obj?.GetValue("Attributes");
            List<string> attributes = new List<string>();
            if (token != null)
            {
                // Each element is kept as its ToString text; a string element comes without
                // quotes.
                foreach (var t in token.Children())
                {
                    attributes.Add(t.ToString());
                }
                return attributes;
            }
            throw new Exception("Wrong response!");
        }
    }
}
