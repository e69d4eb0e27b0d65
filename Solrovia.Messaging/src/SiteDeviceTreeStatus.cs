/*
 * ASN.1 Sequence holding site status options and tree-status arrays for controllers, I/O devices,
 * door controllers and areas. Every property is a plain pass-through to its field. The setters
 * store whatever array reference is given, including null, without copying or converting it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class SiteDeviceTreeStatus
    {
        private SiteStatusOptions statusOptions;

        private ControllerTreeStatus[] controllers;
        private IODeviceTreeStatus[] ioDevices;
        private DoorControllerTreeStatus[] doorControllers;
        private AreaTreeStatus[] areas;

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

        /// <summary>
        /// Suppresses CA2227 so the array properties can keep public setters.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public ControllerTreeStatus[] Controllers
        {
            get
            {
                return this.controllers;
            }

            set
            {
                // Holds the caller's array itself, so later changes to that array's elements show
                // through this property.
                this.controllers = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IODeviceTreeStatus[] IODevices
        {
            get
            {
                return this.ioDevices;
            }

            set
            {
                this.ioDevices = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public DoorControllerTreeStatus[] DoorControllers
        {
            get
            {
                return this.doorControllers;
            }

            set
            {
                this.doorControllers = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public AreaTreeStatus[] Areas
        {
            get
            {
                return this.areas;
            }

            set
            {
                this.areas = value;
            }
        }

    }
}
