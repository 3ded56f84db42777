/*
 * Holds the log selections sent with an upload notification: four counts and one flag, all set by
 * the constructor. Equality compares all five values, and the hash combines all five, so equal
 * instances hash alike. ToString supplies the text that appears inside notification log lines.
 */
using System;
using System.Runtime.Serialization;

namespace CallHomeServerAPI
{
    [Serializable]
    [DataContract]
    public class LogSelectionsDescription : IEquatable<LogSelectionsDescription>
    {
        /// <summary>
        /// The private setters keep each value fixed after construction while still letting
        /// DataContract serialization fill them.
        /// </summary>
        [DataMember]
        public uint NumSites { get; private set; }
        [DataMember]
        public uint NumVras { get; private set; }
        [DataMember]
        public uint NumEsxLogs { get; private set; }
        [DataMember]
        public bool IncludeVcenterLogs { get; private set; }
        [DataMember]
        public uint NumVcd { get; private set; }

        public LogSelectionsDescription(uint numSites, uint numVras, uint numEsxLogs, bool includeVcenterLogs, uint numVcd)
        {
            NumSites = numSites;
            NumVras = numVras;
            NumEsxLogs = numEsxLogs;
            IncludeVcenterLogs = includeVcenterLogs;
            NumVcd = numVcd;
        }

        public override string ToString()
        {
            return string.Format("NumSites={0} NumVras={1} NumEsxLogs={2} IncludeVcenterLogs={3} NumVcd={4}",
                NumSites, NumVras, NumEsxLogs, IncludeVcenterLogs, NumVcd);
        }

        #region IEquatable<LogSelectionsDescription> Members

        public bool Equals(LogSelectionsDescription other)
        {
            if (other == null)
            {
                return false;
            }
            return NumSites.Equals(other.NumSites) &&
                   NumVras.Equals(other.NumVras) &&
                   NumEsxLogs.Equals(other.NumEsxLogs) &&
                   IncludeVcenterLogs.Equals(other.IncludeVcenterLogs) &&
                   NumVcd.Equals(other.NumVcd);
        }

        public override bool Equals(object obj)
        {
            // A null argument or an object of another type fails the is test and returns false
            // before the typed Equals runs.
            if (!(obj is LogSelectionsDescription))
            {
                return false;
            }
            return Equals(obj as LogSelectionsDescription);
        }

        public override int GetHashCode()
        {
            // Combines the field hashes with XOR, and a uint hashes to its own value. So
            // NumSites=2, NumVras=3 and the swapped pair 3, 2 both give 2^3=1; the hashes collide,
            // but Equals still tells the two apart.
            return NumSites.GetHashCode() ^ NumVras.GetHashCode() ^ NumEsxLogs.GetHashCode() ^ IncludeVcenterLogs.GetHashCode() ^ NumVcd.GetHashCode();
        }
        #endregion
    }
}
