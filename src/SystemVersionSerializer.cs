/*
 * Writes a System.Version as a JSON string holding the list [Major, Minor, Build, Revision]. It
 * reads that form back and chooses how many components the rebuilt Version gets.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Ixdavan.Infra;
using Ixdavan.Infra.Log;

namespace CallHomeServerAPI
{
    public class SystemVersionSerializer: JsonConverter
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            s_logger.Info((NonFormattableString)"");

            var valStr = reader.Value as string;

            // The list needs at least four entries, because the indexing below throws on fewer.
            var intList = JsonConvert.DeserializeObject<List<int>>(valStr);
            var major = intList[0];
            var minor = intList[1];
            var build = intList[2];
            var revision = intList[3];

            // Undefined components are written as -1, so 1.2 round-trips through [1,2,-1,-1] to
            // 1.2, and 1.2.3 through [1,2,3,-1] to 1.2.3. A build of 0 also yields two components,
            // so [1,2,0,0] reads as 1.2.
            if (build <= 0)
            {
                return new Version(major, minor);
            }

            return revision > 0 ? new Version(major, minor, build, revision) : new Version(major, minor, build);
        }

        public override bool CanRead => true;

        public override bool CanWrite => true;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            s_logger.Info((NonFormattableString)"");

            var version = value as Version;
            if (version == null)
            {
                throw new Exception();
            }

            var intList = new List<int>() { version.Major, version.Minor, version.Build, version.Revision};

            var data = JsonConvert.SerializeObject(intList);
            writer.WriteValue(data);
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Version);
        }
    }
}
