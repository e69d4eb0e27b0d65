/*
 * A status record holding one integer array per kind of item under a controller: IO devices, door
 * controllers, inputs, outputs, keypads, ports, power supplies and triggers. Its Asn1Class
 * attribute names the universal ASN.1 SET type, whose members are not bound to a fixed order.
 * Every property is a plain get/set over its own array field, with no copying and no null
 * substitution.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Serializable]
    [Asn1Class(Solrovia.Serialization.Formatters.Asn1.UniversalType.Set)]
    public sealed class ControllerTreeStatus : StatusBase
    {
        /// <summary>
        /// The backing arrays start null and nothing in this class allocates them, so readers must
        /// handle null for any kind that was never assigned.
        /// </summary>
        private int[] ioDevices;
        private int[] doorControllers;
        private int[] inputs;
        private int[] outputs;
        private int[] keypads;
        private int[] ports;
        private int[] powerSupplies;
        private int[] triggers;


        /// <summary>
        /// The getter and setter pass the array reference itself, so changing an element through
        /// either side changes this status. The CA2227 suppression permits this public setter on a
        /// collection.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] IODevices
        {
            get
            {
                return ioDevices;
            }
            set
            {
                ioDevices = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] DoorControllers
        {
            get
            {
                return doorControllers;
            }
            set
            {
                doorControllers = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Inputs
        {
            get
            {
                return inputs;
            }
            set
            {
                inputs = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Outputs
        {
            get
            {
                return outputs;
            }
            set
            {
                outputs = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Keypads
        {
            get
            {
                return keypads;
            }
            set
            {
                keypads = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Ports
        {
            get
            {
                return ports;
            }
            set
            {
                ports = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] PowerSupplies
        {
            get
            {
                return powerSupplies;
            }
            set
            {
                powerSupplies = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Triggers
        {
            get
            {
                return triggers;
            }
            set
            {
                triggers = value;
            }
        }
    }
}
