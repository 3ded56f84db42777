/*
 * Wraps a site id string as a data contract with value equality, which lets it key dictionaries
 * such as the per-site statistics map.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zvm.Common.SiteControl
{
    [Serializable]
    [DataContract]
    public class SiteIdentifier
    {
        [DataMember]
        public string SiteId { get; private set; }

        public SiteIdentifier(string siteId)
        {
            SiteId = siteId;
        }

        public override string ToString()
        {
            return string.Format("SiteId={0}", SiteId);
        }

        public override bool Equals(object obj)
        {
            var other = obj as SiteIdentifier;
            // The static object.Equals compares the strings ordinally and counts two null SiteIds
            // as equal.
            return other != null && Equals(SiteId, other.SiteId);
        }

        public override int GetHashCode()
        {
            // A null SiteId hashes to 0, which stays consistent with Equals matching two nulls.
            return SiteId == null ? 0 : SiteId.GetHashCode();
        }
    }
}
