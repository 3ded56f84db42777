/*
 * Wraps a System.Version as a data contract with value equality, so it can key host-count
 * dictionaries.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zvm.Common.VirtualizationManager.VCenter
{
    [Serializable]
    [DataContract]
    public class HostVersion
    {
        [DataMember]
        public Version Version { get; private set; }

        public HostVersion(Version version)
        {
            Version = version;
        }

        public override string ToString()
        {
            return string.Format("Version={0}", Version);
        }

        public override bool Equals(object obj)
        {
            var other = obj as HostVersion;
            // Version equality compares every component, so new Version(7,0) and new
            // Version(7,0,0) differ because an unset Build is -1.
            return other != null && Equals(Version, other.Version);
        }

        public override int GetHashCode()
        {
            return Version == null ? 0 : Version.GetHashCode();
        }
    }
}
