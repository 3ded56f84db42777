// Calls each service of the library once on made-up data; the tweaks point the clients at the call-home server.
using System;
using System.Collections.Generic;

using CallHomeServerAPI;
using CallHomeServerAPI.Clients;
using Ixdavan.Zvm.Common;
using Ixdavan.Zvm.Common.CallHome;
using Ixdavan.Zvm.Common.LogCollection;
using Ixdavan.Zvm.Common.SiteControl;
using Ixdavan.Zvm.Common.VirtualizationManager.VCenter;

// The notifier takes three clients; in the tests, NotifyVersionInfo posts to the analytics
// submitter path and NotifyBilling posts to the billing notifier path.
var notifier = new CallHomeNotifier(new VersionAvailableCheckerClient(), new CallHomeAnalyticsSubmitterClient(), new BillingNotifierClient());
var boston = new SiteIdentifier("site-boston");
var london = new SiteIdentifier("site-london");

// This is version info for release 9.5 with host counts per ESX version for each site: Boston has
// 4 hosts on 7.0.3, and London has 2 hosts on 8.0.2.
notifier.NotifyVersionInfo(new LogCollectionVersionInfo(new IxdavanVersion(new Version(9, 5)),
    new Dictionary<SiteIdentifier, LogCollectionSiteStatisticalInfo>
    {
        { boston, new LogCollectionSiteStatisticalInfo(new Dictionary<HostVersion, int> { { new HostVersion(new Version(7, 0, 3)), 4 } }) },
        { london, new LogCollectionSiteStatisticalInfo(new Dictionary<HostVersion, int> { { new HostVersion(new Version(8, 0, 2)), 2 } }) },
    }));
notifier.NotifyBilling(new CallHomeBillingUpdate(boston, 25));
// One update per ZVM; the tests expect one request for each update, sent in list order.
notifier.NotifyZcmCloudBilling(new ZcmCallHomeBillingUpdate(new List<CallHomeBillingUpdate>
{
    new CallHomeBillingUpdate(boston, 25),
    new CallHomeBillingUpdate(london, 12),
}));
// The last argument is the hashed key. The client sends it URL-encoded in the hashedKey query
// parameter, so its '+', '/' and '=' are escaped.
new LogBundleNotifierClient().NotifyBundle(new LogUploadedNotification("zvm-boston", "Boston", "Example Org", "admin@example.com",
    "weekly logs", "2026-12-10 08:00", "2026-12-10 08:20", "00:20:00", 1234, new LogCollectionIdentifier(Guid.NewGuid()),
    LogCollectionPhase.UploadDone, 512, new LogSelectionsDescription(2, 4, 3, true, 0)), "3q2+7w/Zm9v=");

// The answer depends on the releases the server knows newer than 9.0.
Console.WriteLine($"CheckForUpdates: {notifier.CheckForUpdates(new NewVersionAvailableQuery(new IxdavanVersion(new Version(9, 0))))}");
Console.WriteLine($"GetSupportedEsxUpdates: {new SupportedEsxUpdatesProviderClient().GetSupportedEsxUpdates(new IxdavanVersion(new Version(9, 5)))}");
