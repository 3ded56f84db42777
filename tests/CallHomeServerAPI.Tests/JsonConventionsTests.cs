/*
 * Checks the JSON form that RestClientInfra.CallHomeJsonSerializerSetting gives call-home types.
 * In that form, the Sites dictionary of LogCollectionVersionInfo, and each site's
 * NumHostsPerVersion within it, are written as strings that hold JSON lists of Key/Value objects,
 * and both read back equal. It also checks that System.Version round-trips with two, three or four
 * parts, and that the converters throw when handed a value of a type they do not handle.
 */
using System;
using System.Collections.Generic;

using Ixdavan.Zvm.Common;
using Ixdavan.Zvm.Common.LogCollection;
using Ixdavan.Zvm.Common.SiteControl;
using Ixdavan.Zvm.Common.VirtualizationManager.VCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CallHomeServerAPI.Tests
{
    public class JsonConventionsTests
    {
        [Fact]
        public void VersionInfoGoesOutAsNestedKeyValueListsAndComesBack()
        {
            var versionInfo = new LogCollectionVersionInfo(new IxdavanVersion(new Version(9, 5, 2)),
                new Dictionary<SiteIdentifier, LogCollectionSiteStatisticalInfo>
                {
                    { new SiteIdentifier("site-a"), HostCounts(("6.7", 3), ("7.0.3", 1)) },
                    { new SiteIdentifier("site-b"), HostCounts(("8.0.2.1", 5)) },
                });

            var json = JsonConvert.SerializeObject(versionInfo, RestClientInfra.CallHomeJsonSerializerSetting);
            // Sites is a JSON string, so it is cast to string and parsed a second time. The test
            // expects site-a, the first site added, at index 0.
            var sites = JArray.Parse((string)JObject.Parse(json)["Sites"]);
            Assert.Equal("site-a", (string)sites[0]["Key"]["SiteId"]);
            // One level deeper, NumHostsPerVersion is again a string whose content parses as a
            // JSON array.
            Assert.IsType<JArray>(JToken.Parse((string)sites[0]["Value"]["NumHostsPerVersion"]));

            var back = JsonConvert.DeserializeObject<LogCollectionVersionInfo>(json, RestClientInfra.CallHomeJsonSerializerSetting);
            Assert.Equal(new Version(9, 5, 2), back.IxdavanVersion.Version);
            Assert.Equal(2, back.Sites.Count);
            Assert.Equal(versionInfo.Sites[new SiteIdentifier("site-a")].NumHostsPerVersion, back.Sites[new SiteIdentifier("site-a")].NumHostsPerVersion);
            Assert.Equal(versionInfo.Sites[new SiteIdentifier("site-b")].NumHostsPerVersion, back.Sites[new SiteIdentifier("site-b")].NumHostsPerVersion);
        }

        [Theory]
        [InlineData("10.1")]
        [InlineData("10.1.2")]
        [InlineData("10.1.2.3")]
        public void SystemVersionComesBackWithItsParts(string version)
        {
            // Version.Parse("10.1") leaves Build and Revision at -1. The round trip must keep them
            // at -1, since 10.1 and 10.1.0 are not equal Versions.
            var json = JsonConvert.SerializeObject(new IxdavanVersion(Version.Parse(version)), RestClientInfra.CallHomeJsonSerializerSetting);

            var back = JsonConvert.DeserializeObject<IxdavanVersion>(json, RestClientInfra.CallHomeJsonSerializerSetting);

            Assert.Equal(Version.Parse(version), back.Version);
        }

        [Fact]
        public void ConvertersRefuseToWriteAValueOfAnotherType()
        {
            var writer = new JTokenWriter();
            var serializer = JsonSerializer.Create(RestClientInfra.CallHomeJsonSerializerSetting);

            // The version converter is given a string, and the dictionary converters are given a
            // dictionary with another key type and a list. ThrowsAny accepts any exception type.
            Assert.ThrowsAny<Exception>(() => new SystemVersionSerializer().WriteJson(writer, "10.1", serializer));
            Assert.ThrowsAny<Exception>(() => new DictionaryAsListJsonSerializer<HostVersion, int>().WriteJson(writer, new Dictionary<string, int>(), serializer));
            Assert.ThrowsAny<Exception>(() => new DictionaryAsListJsonSerializer<SiteIdentifier, LogCollectionSiteStatisticalInfo>().WriteJson(writer, new List<int>(), serializer));
        }

        /// <summary>
        /// This builds one site's host count per version. A repeated version makes Dictionary.Add
        /// throw.
        /// </summary>
        private static LogCollectionSiteStatisticalInfo HostCounts(params (string Version, int Count)[] counts)
        {
            var numHostsPerVersion = new Dictionary<HostVersion, int>();
            foreach (var count in counts)
            {
                numHostsPerVersion.Add(new HostVersion(Version.Parse(count.Version)), count.Count);
            }
            return new LogCollectionSiteStatisticalInfo(numHostsPerVersion);
        }
    }
}
