using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UtilsHelper
{
    /// <summary>
    /// A JSON object whose values are strings, numbers, booleans, JSONObject or JSONArray.
    /// </summary>
    class JSONObject : Dictionary<string, object>
    {
    }

    class JSONArray : List<object>
    {
    }

    class JSONConvert
    {
        /// <summary>
        /// Parses a server reply. An empty reply gives null; text that is not a JSON object throws.
        /// </summary>
        public JSONObject DeserializeObject(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            return (JSONObject)Convert(JObject.Parse(json));
        }

        private static object Convert(JToken token)
        {
            if (token is JObject)
            {
                JSONObject jsonObject = new JSONObject();
                foreach (JProperty property in ((JObject)token).Properties())
                {
                    jsonObject[property.Name] = Convert(property.Value);
                }
                return jsonObject;
            }
            if (token is JArray)
            {
                JSONArray jsonArray = new JSONArray();
                foreach (JToken item in (JArray)token)
                {
                    jsonArray.Add(Convert(item));
                }
                return jsonArray;
            }
            return ((JValue)token).Value;
        }
    }
}
