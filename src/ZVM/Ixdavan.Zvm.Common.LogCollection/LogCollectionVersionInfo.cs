/*
 * Pairs an IxdavanVersion with per-site statistics keyed by SiteIdentifier, as a data contract.
 * Because SiteIdentifier compares by its SiteId string, each distinct string is one key. ToString
 * nests every level, for example "IxdavanVersion=Version=2.0 Sites=[SiteId=a,
 * NumHostsPerVersion=[Version=7.0, 3]]".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Ixdavan.Zvm.Common.SiteControl;

namespace Ixdavan.Zvm.Common.LogCollection
{
    [Serializable]
    [DataContract]
    public class LogCollectionVersionInfo
    {
        [DataMember]
        public IxdavanVersion IxdavanVersion { get; private set; }
        [DataMember]
        public Dictionary<SiteIdentifier, LogCollectionSiteStatisticalInfo> Sites { get; private set; }

        public LogCollectionVersionInfo(IxdavanVersion ixdavanVersion, Dictionary<SiteIdentifier, LogCollectionSiteStatisticalInfo> sites)
        {
            IxdavanVersion = ixdavanVersion;
            Sites = sites;
        }

        public override string ToString()
        {
            return string.Format("IxdavanVersion={0} Sites={1}", IxdavanVersion, string.Join(", ", Sites));
        }
    }
}
