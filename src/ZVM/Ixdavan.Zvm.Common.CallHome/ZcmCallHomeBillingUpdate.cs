/*
 * Bundles per-site billing updates as a data contract, keeping the list reference as passed rather
 * than a copy. ToString joins each entry's text with ", ", and an empty list gives
 * "UpdatesFromZvms=".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdavan.Zvm.Common.CallHome
{
    [Serializable]
    [DataContract]
    public class ZcmCallHomeBillingUpdate
    {
        [DataMember]
        public List<CallHomeBillingUpdate> UpdatesFromZvms { get; private set; }

        public ZcmCallHomeBillingUpdate(List<CallHomeBillingUpdate> updatesFromZvms)
        {
            UpdatesFromZvms = updatesFromZvms;
        }

        public override string ToString()
        {
            return string.Format("UpdatesFromZvms={0}", string.Join(", ", UpdatesFromZvms));
        }
    }
}
