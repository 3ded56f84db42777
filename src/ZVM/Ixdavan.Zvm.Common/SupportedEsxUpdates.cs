/*
 * Lists host versions as a data contract, keeping the list as passed. ToString joins each entry's
 * text, so 6.7 and 7.0 give "SupportedVersions=Version=6.7, Version=7.0", and an empty list gives
 * "SupportedVersions=".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Ixdavan.Zvm.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zvm.Common
{
    [Serializable]
    [DataContract]
    public class SupportedEsxUpdates
    {
        [DataMember]
        public List<HostVersion> SupportedVersions { get; private set; }

        public SupportedEsxUpdates(List<HostVersion> supportedVersions)
        {
            SupportedVersions = supportedVersions;
        }

        public override string ToString()
        {
            return string.Format("SupportedVersions={0}", string.Join(", ", SupportedVersions));
        }
    }
}
