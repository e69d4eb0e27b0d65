using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The short (state mask only) status of each object of a site, as a controller reports it in its
    /// "SHORT.STS" status file; the short form of <see cref="SiteExtendedStatus"/>, held the same way.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class SiteShortStatus
    {
        private ControllerShortStatus[] controllers;
        private InputShortStatus[] inputs;
        private OutputShortStatus[] outputs;
        private IODeviceShortStatus[] ioDevices;
        private ReaderShortStatus[] readers;
        private DoorShortStatus[] doors;
        private DoorControllerShortStatus[] doorControllers;
        private KeypadShortStatus[] keypads;
        private AreaShortStatus[] areas;
        private PortShortStatus[] ports;

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<ControllerShortStatus> Controllers
        {
            get { return this.controllers; }
            set { this.controllers = StatusBase.ConvertList<ControllerShortStatus>(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<InputShortStatus> Inputs
        {
            get { return this.inputs; }
            set { this.inputs = StatusBase.ConvertList<InputShortStatus>(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<OutputShortStatus> Outputs
        {
            get { return this.outputs; }
            set { this.outputs = StatusBase.ConvertList<OutputShortStatus>(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<IODeviceShortStatus> IODevices
        {
            get { return this.ioDevices; }
            set { this.ioDevices = StatusBase.ConvertList<IODeviceShortStatus>(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<ReaderShortStatus> Readers
        {
            get { return this.readers; }
            set { this.readers = StatusBase.ConvertList<ReaderShortStatus>(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<DoorShortStatus> Doors
        {
            get { return this.doors; }
            set { this.doors = StatusBase.ConvertList<DoorShortStatus>(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<DoorControllerShortStatus> DoorControllers
        {
            get { return this.doorControllers; }
            set { this.doorControllers = StatusBase.ConvertList<DoorControllerShortStatus>(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<KeypadShortStatus> Keypads
        {
            get { return this.keypads; }
            set { this.keypads = StatusBase.ConvertList<KeypadShortStatus>(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<AreaShortStatus> Areas
        {
            get { return this.areas; }
            set { this.areas = StatusBase.ConvertList<AreaShortStatus>(value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<PortShortStatus> Ports
        {
            get { return this.ports; }
            set { this.ports = StatusBase.ConvertList<PortShortStatus>(value); }
        }
    }
}
