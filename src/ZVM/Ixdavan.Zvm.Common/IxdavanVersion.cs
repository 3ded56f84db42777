/*
 * Wraps a System.Version as a data contract. It does not override Equals, so two instances compare
 * by reference.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zvm.Common
{
    [Serializable]
    [DataContract]
    public class IxdavanVersion
    {
        [DataMember]
        public Version Version { get; private set; }

        public IxdavanVersion(Version version)
        {
            Version = version;
        }

        public override string ToString()
        {
            return string.Format("Version={0}", Version);
        }
    }
}
