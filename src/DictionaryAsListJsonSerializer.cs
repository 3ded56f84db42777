/*
 * Lets Json.NET carry dictionaries whose keys are objects. On write, the dictionary is turned into
 * a list of key/value pairs, serialized with the shared call-home settings and embedded as one
 * JSON string value. On read, that string is parsed back into a list and rebuilt as a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

namespace CallHomeServerAPI
{
    public class DictionaryAsListJsonSerializer<TKey, TValue> : JsonConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            string data = reader.Value as string;
            var keyValueList = JsonConvert.DeserializeObject<List<KeyValuePair<TKey, TValue>>>(data, RestClientInfra.CallHomeJsonSerializerSetting);
            // ToDictionary throws if the decoded list contains the same key twice.
            return keyValueList.ToDictionary((keyValuePair) => keyValuePair.Key, (keyValuePair) => keyValuePair.Value);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var dictionary = value as Dictionary<TKey, TValue>;
            if (dictionary == null)
            {
                throw new Exception();
            }

            // The list is serialized with the same shared settings, so nested keys or values such
            // as Version also go through their registered converters.
            var keyValueList = dictionary.ToList();
            var data = JsonConvert.SerializeObject(keyValueList, RestClientInfra.CallHomeJsonSerializerSetting);
            writer.WriteValue(data);
        }

        public override bool CanConvert(Type objectType) => objectType == typeof(Dictionary<TKey, TValue>);

        public override bool CanRead => true;

        public override bool CanWrite => true;
    }
}
