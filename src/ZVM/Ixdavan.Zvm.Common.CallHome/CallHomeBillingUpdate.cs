/*
 * Carries one site's identifier and a protected-VM count as a data contract whose properties only
 * the constructor sets. ToString nests the identifier's own text, so site "a" with 3 gives
 * "SiteIdentifier=SiteId=a NumProtectedVms=3".
 */
using System;
using System.Runtime.Serialization;

using Ixdavan.Zvm.Common.SiteControl;

namespace Ixdavan.Zvm.Common.CallHome
{
    [Serializable]
    [DataContract]
    public class CallHomeBillingUpdate
    {
        [DataMember]
        public SiteIdentifier SiteIdentifier { get; private set; }
        [DataMember]
        public uint NumProtectedVms { get; private set; }

        public CallHomeBillingUpdate(SiteIdentifier siteIdentifier, uint numProtectedVms)
        {
            SiteIdentifier = siteIdentifier;
            NumProtectedVms = numProtectedVms;
        }

        public override string ToString()
        {
            return string.Format("SiteIdentifier={0} NumProtectedVms={1}", SiteIdentifier, NumProtectedVms);
        }
    }
}
