/*
 * Holds one IxdavanVersion as a data contract that only the constructor sets. ToString nests its
 * text, so version 2.0 gives "CurrentVersion=Version=2.0".
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zvm.Common.CallHome
{
    [Serializable]
    [DataContract]
    public class NewVersionAvailableQuery
    {
        [DataMember]
        public IxdavanVersion CurrentVersion { get; private set; }

        public NewVersionAvailableQuery(IxdavanVersion currentVersion)
        {
            CurrentVersion = currentVersion;
        }

        public override string ToString()
        {
            return string.Format("CurrentVersion={0}", CurrentVersion);
        }
    }
}
