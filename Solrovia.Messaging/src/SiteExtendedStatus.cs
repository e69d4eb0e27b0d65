/*
 * ASN.1 Sequence snapshot of site status: options plus eleven per-kind status arrays, covering
 * controllers, inputs, outputs, I/O devices, readers, doors, door controllers, egresses, keypads,
 * areas and ports. Each list property is typed IList<T> but backed by an array. Every setter
 * converts its input through StatusBase.ConvertList<T> and stores the resulting array. Every
 * getter returns the stored array directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class SiteExtendedStatus
    {
        private SiteStatusOptions statusOptions;

        /// <summary>
        /// The serialized form is arrays, while the public surface uses IList&lt;T&gt;. The setters
        /// bridge the two.
        /// </summary>
        private ControllerStatus[] controllers;
        private InputStatus[] inputs;
        private OutputStatus[] outputs;
        private IODeviceStatus[] ioDevices;
        private ReaderStatus[] readers;
        private DoorStatus[] doors;
        private DoorControllerStatus[] doorControllers;
        private EgressStatus[] egresses;
        private KeypadStatus[] keypads;
        private AreaStatus[] areas;
        private PortStatus[] ports;

        public SiteStatusOptions StatusOptions
        {
            get
            {
                return this.statusOptions;
            }

            set
            {
                this.statusOptions = value;
            }
        }

        public IList<ControllerStatus> Controllers
        {
            get
            {
                // Returns the array itself as IList<T>. Callers can overwrite elements in place,
                // but Add or Remove throw NotSupportedException because arrays are fixed-size.
                return this.controllers;
            }

            set
            {
                // The list is not stored as given: the converted array from StatusBase.ConvertList
                // replaces any previous array.
                this.controllers = StatusBase.ConvertList<ControllerStatus>(value);
            }
        }

        public IList<InputStatus> Inputs
        {
            get
            {
                return this.inputs;
            }

            set
            {
                // Inputs follow the same convert-on-set rule as Controllers.
                this.inputs = StatusBase.ConvertList<InputStatus>(value);
            }
        }

        public IList<OutputStatus> Outputs
        {
            get
            {
                return this.outputs;
            }

            set
            {
                this.outputs = StatusBase.ConvertList<OutputStatus>(value);
            }
        }

        public IList<IODeviceStatus> IODevices
        {
            get
            {
                return this.ioDevices;
            }

            set
            {
                // The same conversion applies to I/O devices. Reading the property back yields the
                // converted array, not the list that was assigned.
                this.ioDevices = StatusBase.ConvertList<IODeviceStatus>(value);
            }
        }

        public IList<ReaderStatus> Readers
        {
            get
            {
                return this.readers;
            }

            set
            {
                this.readers = StatusBase.ConvertList<ReaderStatus>(value);
            }
        }

        public IList<DoorStatus> Doors
        {
            get
            {
                return this.doors;
            }

            set
            {
                // Doors use the same conversion as every other list property.
                this.doors = StatusBase.ConvertList<DoorStatus>(value);
            }
        }

        public IList<DoorControllerStatus> DoorControllers
        {
            get
            {
                return this.doorControllers;
            }

            set
            {
                this.doorControllers = StatusBase.ConvertList<DoorControllerStatus>(value);
            }
        }

        public IList<EgressStatus> Egresses
        {
            get
            {
                return this.egresses;
            }

            set
            {
                this.egresses = StatusBase.ConvertList<EgressStatus>(value);
            }
        }

        public IList<KeypadStatus> Keypads
        {
            get
            {
                return this.keypads;
            }

            set
            {
                this.keypads = StatusBase.ConvertList<KeypadStatus>(value);
            }
        }

        public IList<AreaStatus> Areas
        {
            get
            {
                return this.areas;
            }

            set
            {
                // Areas here are full AreaStatus entries, unlike the AreaTreeStatus arrays in
                // SiteDeviceTreeStatus, and are converted on set.
                this.areas = StatusBase.ConvertList<AreaStatus>(value);
            }
        }


        public IList<PortStatus> Ports
        {
            get
            {
                return this.ports;
            }

            set
            {
                // Ports are the last of the eleven arrays and are converted like the rest.
                this.ports = StatusBase.ConvertList<PortStatus>(value);
            }
        }

    }
}
