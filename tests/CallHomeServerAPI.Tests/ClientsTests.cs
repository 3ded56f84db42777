using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Web;

using CallHomeServer;
using CallHomeServerAPI.Clients;
using Ixdavan.Infra;
using Ixdavan.Zvm.Common;
using Ixdavan.Zvm.Common.CallHome;
using Ixdavan.Zvm.Common.LogCollection;
using Ixdavan.Zvm.Common.SiteControl;
using Ixdavan.Zvm.Common.VirtualizationManager.VCenter;
using Newtonsoft.Json;
using Xunit;

namespace CallHomeServerAPI.Tests
{
    /// <summary>
    /// Starts the call-home server stand-in once, on a free loopback port, and points the tweaks of every service at it.
    /// </summary>
    public class CallHomeServerFixture
    {
        public CallHomeServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Server = new CallHomeServerStandIn(port, new Dictionary<Version, List<Version>>
            {
                { new Version(9, 0), new List<Version> { new Version(6, 7) } },
                { new Version(10, 1), new List<Version> { new Version(7, 0, 3), new Version(8, 0, 2) } },
                { new Version(9, 5), new List<Version> { new Version(7, 0, 3) } },
            });
            Server.Start();
            foreach (var service in new[] { "versionAvailableChecker", "logBundleNotifier", "billingNotifier", "supportedEsxUpdatesProvider", "callHomeAnalyticsSubmitter" })
            {
                Environment.SetEnvironmentVariable($"t_{service}Host", "localhost");
                Environment.SetEnvironmentVariable($"t_{service}Port", port.ToString());
                // The tweaks store converts this with Convert.ChangeType, and "false" parses to a
                // bool false.
                Environment.SetEnvironmentVariable($"t_{service}UseHttps", "false");
            }
        }

        public CallHomeServerStandIn Server { get; }
    }

    public class ClientsTests : IClassFixture<CallHomeServerFixture>
    {
        public ClientsTests(CallHomeServerFixture fixture)
        {
            m_server = fixture.Server;
        }

        /// <summary>
        /// The fixture knows 9.0, 10.1 and 9.5. The releases newer than 9.0 are 10.1 and 9.5, and
        /// Max picks 10.1 by comparing versions, not by dictionary order.
        /// </summary>
        [Fact]
        public void CheckForUpdatesOfAnOlderVersionGetsTheNewestRelease()
        {
            var notification = m_notifier.CheckForUpdates(new NewVersionAvailableQuery(new IxdavanVersion(new Version(9, 0))));

            Assert.True(notification.IsNewVersionAvailable);
            Assert.Equal(new Version(10, 1), notification.NewVersion.Version);
        }

        [Fact]
        public void NotifyVersionInfoSendsTheSitesGzipped()
        {
            var numHostsPerVersion = new Dictionary<HostVersion, int> { { new HostVersion(new Version(7, 0, 3)), 4 } };
            m_notifier.NotifyVersionInfo(new LogCollectionVersionInfo(new IxdavanVersion(new Version(9, 5)),
                new Dictionary<SiteIdentifier, LogCollectionSiteStatisticalInfo>
                {
                    { new SiteIdentifier("site-a"), new LogCollectionSiteStatisticalInfo(numHostsPerVersion) },
                    { new SiteIdentifier("site-b"), new LogCollectionSiteStatisticalInfo(new Dictionary<HostVersion, int>()) },
                }));

            // Last() is enough here because xUnit runs the tests of one class one after another.
            var request = m_server.Requests.Last();
            Assert.Equal("/" + CallHomeCommonParameters.CallHomeAnalyticsSubmitterPath, request.PathAndQuery);
            Assert.True(request.Gzipped);
            var received = JsonConvert.DeserializeObject<LogCollectionVersionInfo>(request.Body, RestClientInfra.CallHomeJsonSerializerSetting);
            Assert.Equal(numHostsPerVersion, received.Sites[new SiteIdentifier("site-a")].NumHostsPerVersion);
            // site-b's empty dictionary must come back empty through the dictionary-as-list JSON
            // form.
            Assert.Empty(received.Sites[new SiteIdentifier("site-b")].NumHostsPerVersion);
        }

        [Fact]
        public void NotifyBillingSendsTheUpdate()
        {
            m_notifier.NotifyBilling(new CallHomeBillingUpdate(new SiteIdentifier("site-a"), 25));

            var request = m_server.Requests.Last();
            Assert.Equal("/" + CallHomeCommonParameters.BillingNotifierPath, request.PathAndQuery);
            Assert.Equal(25u, JsonConvert.DeserializeObject<CallHomeBillingUpdate>(request.Body).NumProtectedVms);
        }

        [Fact]
        public void NotifyZcmCloudBillingPostsEachZvmsUpdateInOrder()
        {
            var before = m_server.Requests.Count;

            m_notifier.NotifyZcmCloudBilling(new ZcmCallHomeBillingUpdate(new List<CallHomeBillingUpdate>
            {
                new CallHomeBillingUpdate(new SiteIdentifier("zvm-1"), 3),
                new CallHomeBillingUpdate(new SiteIdentifier("zvm-2"), 7),
            }));

            var siteIds = m_server.Requests.Skip(before)
                .Select(request => JsonConvert.DeserializeObject<CallHomeBillingUpdate>(request.Body).SiteIdentifier.SiteId);
            Assert.Equal(new[] { "zvm-1", "zvm-2" }, siteIds);
        }

        [Fact]
        public void NotifyBundleSendsTheHashedKeyUrlEncoded()
        {
            // The key holds '+', '/' and '=', which HttpUtility.UrlEncode turns into %2b, %2f and
            // %3d. The assertion therefore shows the client escaped them in the query string.
            const string hashedKey = "ab+cd/ef==";

            new LogBundleNotifierClient().NotifyBundle(new LogUploadedNotification("zvm", "here", "org", "a@b.example", "logs",
                "start", "end", "1m", 7, new LogCollectionIdentifier(Guid.NewGuid()), LogCollectionPhase.UploadDone, 10,
                new LogSelectionsDescription(1, 1, 1, false, 0)), hashedKey);

            var request = m_server.Requests.Last();
            Assert.Equal("/" + CallHomeCommonParameters.LogBundleNotifierPath + "?hashedKey=" + HttpUtility.UrlEncode(hashedKey), request.PathAndQuery);
        }

        [Fact]
        public void GetSupportedEsxUpdatesGetsTheEsxVersionsOfTheRelease()
        {
            var updates = new SupportedEsxUpdatesProviderClient().GetSupportedEsxUpdates(new IxdavanVersion(new Version(10, 1)));

            Assert.Equal(new[] { new HostVersion(new Version(7, 0, 3)), new HostVersion(new Version(8, 0, 2)) }, updates.SupportedVersions);
        }

        [Fact]
        public void PathTweakFallsBackToItsDefaultAndMayStartWithASlash()
        {
            // While t_billingNotifierPath is unset, the tweak yields its default, which equals the
            // constant.
            Assert.Equal(CallHomeCommonParameters.BillingNotifierPath, Tweaks.Get<CallHomeTweaksRepository>().BillingNotifierPath.Value);

            // With a leading slash on the path, the request must still arrive with a single slash,
            // as the assertion below checks.
            Environment.SetEnvironmentVariable("t_billingNotifierPath", "/" + CallHomeCommonParameters.BillingNotifierPath);
            try
            {
                m_notifier.NotifyBilling(new CallHomeBillingUpdate(new SiteIdentifier("site-a"), 1));
            }
            finally
            {
                // Setting null removes the variable, so the path falls back to its default for
                // later tests even if the call threw.
                Environment.SetEnvironmentVariable("t_billingNotifierPath", null);
            }

            Assert.Equal("/" + CallHomeCommonParameters.BillingNotifierPath, m_server.Requests.Last().PathAndQuery);
        }

        [Fact]
        public void APathThatTheServerDoesNotServeIsRethrown()
        {
            Environment.SetEnvironmentVariable("t_callHomeAnalyticsSubmitterPath", "Nowhere");
            try
            {
                // Assert.Throws needs exactly System.Exception, not a subclass.
                var exception = Assert.Throws<Exception>(() => m_notifier.NotifyVersionInfo(new LogCollectionVersionInfo(
                    new IxdavanVersion(new Version(9, 5)), new Dictionary<SiteIdentifier, LogCollectionSiteStatisticalInfo>())));

                // The port is random, so the message is checked only before and after it.
                Assert.StartsWith("POST failed to url http://localhost:", exception.Message);
                Assert.EndsWith("/Nowhere with status code NotFound", exception.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("t_callHomeAnalyticsSubmitterPath", null);
            }
        }

        private readonly CallHomeServerStandIn m_server;
        /// <summary>
        /// xUnit builds a new test class instance for each test, so every test gets its own
        /// notifier and clients.
        /// </summary>
        private readonly CallHomeNotifier m_notifier = new CallHomeNotifier(new VersionAvailableCheckerClient(),
            new CallHomeAnalyticsSubmitterClient(), new BillingNotifierClient());
    }
}
