/*
 * Maps host versions to counts as a data contract. Lookups use HostVersion's value equality, so
 * separate HostVersion objects holding equal Versions hit the same key. ToString joins the pairs
 * in KeyValuePair form, for example "NumHostsPerVersion=[Version=7.0, 3]".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Ixdavan.Zvm.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zvm.Common.LogCollection
{
    [Serializable]
    [DataContract]
    public class LogCollectionSiteStatisticalInfo
    {
        [DataMember]
        public Dictionary<HostVersion, int> NumHostsPerVersion { get; private set; }

        public LogCollectionSiteStatisticalInfo(Dictionary<HostVersion, int> numHostsPerVersion)
        {
            NumHostsPerVersion = numHostsPerVersion;
        }

        public override string ToString()
        {
            return string.Format("NumHostsPerVersion={0}", string.Join(", ", NumHostsPerVersion));
        }
    }
}
