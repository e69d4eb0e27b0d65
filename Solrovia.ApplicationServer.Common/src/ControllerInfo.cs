/*
 * Holds an immutable description of one controller: serial number, logical id, hardware type, site
 * number and an optional site id. The == and != operators and Equals share a single rule: they
 * compare only logical id, site number and hardware type, so instances that differ in serial
 * number or site id still count as equal.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common {
    [SuppressMessage( "Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes" ), Serializable()]
    public class ControllerInfo {
        private readonly long siteId;
        private readonly long siteNumber;
        private readonly int logicalControllerId;
        private readonly string serialNumber;
        private readonly ControllerType hardwareType;

        //note: the controller site is not set in controller
        public ControllerInfo( string serialNumber, int logicalControllerId, ControllerType hardwareType, long siteNumber ) {
            this.logicalControllerId = logicalControllerId;
            this.siteNumber = siteNumber;
            this.serialNumber = serialNumber;
            this.hardwareType = hardwareType;
        }

        /// <summary>
        /// The constructor chains to the four-argument one and then sets siteId, which the
        /// four-argument form leaves at the long default of 0.
        /// </summary>
        public ControllerInfo(string serialNumber, int logicalControllerId, ControllerType hardwareType, long siteNumber, long siteId)
            : this(serialNumber, logicalControllerId, hardwareType, siteNumber) {
            this.siteId = siteId;
        }

        public long SiteId {
            get { return this.siteId; }
        }

        public long SiteNumber {
            get { return this.siteNumber; }
        }

        public int LogicalControllerId {
            get { return logicalControllerId; }
        }

        public ControllerType HardwareType {
            get { return this.hardwareType; }
        }

        public string SerialNumber {
            get { return this.serialNumber; }
        }

        public static bool operator ==( ControllerInfo controllerInfo1, ControllerInfo controllerInfo2 ) {
            // Two null references count as equal, so a == null works without dereferencing.
            if(ReferenceEquals(controllerInfo1, null) && ReferenceEquals(controllerInfo2, null))
                return true;

            // Exactly one null reference makes the pair unequal.
            if(ReferenceEquals(controllerInfo1, null) || ReferenceEquals(controllerInfo2, null))
                return false;

            // For example, serial numbers "A" and "B" with the same logical id, site number and
            // hardware type compare equal.
            return controllerInfo1.LogicalControllerId == controllerInfo2.LogicalControllerId && controllerInfo1.SiteNumber == controllerInfo2.SiteNumber && controllerInfo1.HardwareType == controllerInfo2.HardwareType;
        }

        public static bool operator !=( ControllerInfo controllerInfo1, ControllerInfo controllerInfo2 ) {
            return !( controllerInfo1 == controllerInfo2 );
        }

        public override bool Equals( object obj ) {
            // A null obj or one that is not a ControllerInfo becomes null here and yields false.
            var p = obj as ControllerInfo;
            if(ReferenceEquals(p, null))
                return false;

            return this == p;
        }

        public override int GetHashCode() {
            // All five fields feed the hash, including serial number and site id, which equality
            // ignores.
            return Solrovia.Utilities.Utilities.AggregateHashCodeFor( this.SiteId, this.SiteNumber, this.LogicalControllerId, this.HardwareType, this.SerialNumber );
        }
    }
}
