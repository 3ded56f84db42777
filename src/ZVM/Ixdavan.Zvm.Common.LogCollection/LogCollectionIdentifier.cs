/*
 * Wraps one Guid as a data contract whose property only the constructor sets. ToString gives "Id="
 * followed by the Guid in its default hyphenated form.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zvm.Common.LogCollection
{
    [Serializable]
    [DataContract]
    public class LogCollectionIdentifier
    {
        [DataMember]
        public Guid Id { get; private set; }

        public LogCollectionIdentifier(Guid id)
        {
            Id = id;
        }

        public override string ToString()
        {
            return string.Format("Id={0}", Id);
        }
    }
}
