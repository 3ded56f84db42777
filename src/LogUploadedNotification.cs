/*
 * Describes a log bundle collection for the bundle-upload endpoint: contact and location strings,
 * start and end times, the case number, the collection identifier and phase, the bundle size, the
 * selections and a failure reason. One of two constructors builds it, and the longer one also
 * takes a failure reason. RestClientInfra serializes it to JSON, and its ToString appears in the
 * client's log line.
 */
using System;
using System.Runtime.Serialization;

using Ixdavan.Zvm.Common.LogCollection;

namespace CallHomeServerAPI
{
    [Serializable]
    [DataContract]
    public class LogUploadedNotification
    {
        [DataMember]
        public string ServerName { get; private set; }
        [DataMember]
        public string Location { get; private set; }
        [DataMember]
        public string Organization { get; private set; }
        [DataMember]
        public string EmailContact { get; private set; }
        [DataMember]
        public string Description { get; private set; }
        [DataMember]
        public string StartTime { get; private set; }
        [DataMember]
        public string EndTime { get; private set; }
        [DataMember]
        public string Duration { get; private set; }
        /// <summary>
        /// DataContract places members without an Order first, then the rest by ascending Order,
        /// with ties broken alphabetically. So CaseNumber follows the eight string fields, and
        /// Origin comes last.
        /// </summary>
        [DataMember(Order = 2)]
        public uint CaseNumber { get; private set; }
        [DataMember(Order = 3)]
        public LogCollectionIdentifier LogCollectionIdentifier { get; private set; }
        /// <summary>
        /// The phase has a public setter, unlike most fields, so it can change after construction.
        /// </summary>
        [DataMember(Order = 3)]
        public LogCollectionPhase LogCollectionPhase { get; set; }
        /// <summary>
        /// This value is nullable, and a null size prints as empty in ToString.
        /// </summary>
        [DataMember(Order = 4)]
        public uint? BundleSizeInMB { get; private set; }
        [DataMember(Order = 4)]
        public LogSelectionsDescription Selections { get; private set; }
        [DataMember(Order = 5)]
        public string FailureReason { get; private set; }
        /// <summary>
        /// Neither constructor sets Origin, so it keeps its type's default until a caller assigns
        /// it through the public setter.
        /// </summary>
        [DataMember(Order = 6)]
        public LogCollectionOrigin Origin { get; set; }

        public LogUploadedNotification(string serverName, string location, string organization, string emailContact,
            string description, string startTime, string endTime, string duration, uint caseNumber, LogCollectionIdentifier logCollectionIdentifier,
            LogCollectionPhase logCollectionPhase, uint? bundleSizeInMB, LogSelectionsDescription selections)
        {
            ServerName = serverName;
            Location = location;
            Organization = organization;
            EmailContact = emailContact;
            Description = description;
            StartTime = startTime;
            EndTime = endTime;
            Duration = duration;
            CaseNumber = caseNumber;
            LogCollectionIdentifier = logCollectionIdentifier;
            LogCollectionPhase = logCollectionPhase;
            BundleSizeInMB = bundleSizeInMB;
            Selections = selections;
            // Defaults to an empty string rather than null, so a notification without a failure
            // reason serializes and prints an empty value.
            FailureReason = "";
        }

        public LogUploadedNotification(string serverName, string location, string organization, string emailContact,
            string description, string startTime, string endTime, string duration, uint caseNumber, LogCollectionIdentifier logCollectionIdentifier,
            LogCollectionPhase logCollectionPhase, uint? bundleSizeInMB, LogSelectionsDescription selections, string failureReason) :
            this(serverName, location, organization, emailContact, description, startTime, endTime, duration, caseNumber, logCollectionIdentifier,
                    logCollectionPhase, bundleSizeInMB, selections)
        {
            // Runs after the chained constructor and overwrites its empty default.
            FailureReason = failureReason;
        }

        public override string ToString()
        {
            return "ServerName=" + ServerName + " Location=" + Location +
                " Organization=" + Organization + " EmailContact=" + EmailContact +
                " Description=" + Description + " StartTime=" + StartTime +
                " EndTime=" + EndTime + " Duration=" + Duration + " " +
                string.Format("CaseNumber={0} LogCollectionIdentifier={1} LogCollectionPhase={2} BundleSizeInMB={3}",
                    CaseNumber, LogCollectionIdentifier, LogCollectionPhase, BundleSizeInMB) +
                string.Format(" Selections={0} Failure Reason={1}", Selections, FailureReason);
        }
    }
}
