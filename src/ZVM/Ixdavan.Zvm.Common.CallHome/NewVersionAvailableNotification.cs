/*
 * Holds a flag and an IxdavanVersion as a data contract whose properties only the constructor
 * sets. ToString nests the version's text, so true with 2.1 gives "IsNewVersionAvailable=True
 * NewVersion=Version=2.1".
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zvm.Common.CallHome
{
    [Serializable]
    [DataContract]
    public class NewVersionAvailableNotification
    {
        [DataMember]
        public bool IsNewVersionAvailable { get; private set; }
        [DataMember]
        public IxdavanVersion NewVersion { get; private set; }

        public NewVersionAvailableNotification(bool isNewVersionAvailable, IxdavanVersion newVersion)
        {
            IsNewVersionAvailable = isNewVersionAvailable;
            NewVersion = newVersion;
        }

        public override string ToString()
        {
            return string.Format("IsNewVersionAvailable={0} NewVersion={1}", IsNewVersionAvailable, NewVersion);
        }
    }
}
