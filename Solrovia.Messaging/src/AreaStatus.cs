using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Area short status class.
    /// </summary>
    [Serializable]
    public class AreaShortStatus : PointStatus<AreaEventType>
    {
    }

    /// <summary>
    /// Area status class.
    /// </summary>
    [Serializable]
    public sealed class AreaStatus : AreaShortStatus
    {
        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Wraps the base text in braces, e.g. base "a" gives "{a}".
            sb.Append("{");
            sb.Append(base.ToString());
            sb.Append("}");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Area tree status class.
    /// </summary>
    [Serializable]
    [Solrovia.Serialization.Formatters.Asn1.Asn1Class(Solrovia.Serialization.Formatters.Asn1.UniversalType.Set)]
    public sealed class AreaTreeStatus : StatusBase
    {
        /// <summary>
        /// Inputs.
        /// </summary>
        private int[] inputs;

        /// <summary>
        /// Outputs.
        /// </summary>
        private int[] outputs;

        /// <summary>
        /// Readers.
        /// </summary>
        private int[] readers;
        
        /// <summary>
        /// Doors.
        /// </summary>
        private int[] doors;
        
        /// <summary>
        /// Egresses.
        /// </summary>
        private int[] egresses;
        
        /// <summary>
        /// Keypads.
        /// </summary>
        private int[] keypads;

        /// <summary>
        /// Gets or sets the inputs.
        /// </summary>
        /// <value>The inputs.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Inputs
        {
            get
            {
                return this.inputs;
            }
            set
            {
                this.inputs = value;
            }
        }

        /// <summary>
        /// Gets or sets the outputs.
        /// </summary>
        /// <value>The outputs.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Outputs
        {
            get
            {
                return this.outputs;
            }
            set
            {
                this.outputs = value;
            }
        }

        /// <summary>
        /// Gets or sets the readers.
        /// </summary>
        /// <value>The readers.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Readers
        {
            get
            {
                return this.readers;
            }
            set
            {
                this.readers = value;
            }
        }

        /// <summary>
        /// Gets or sets the doors.
        /// </summary>
        /// <value>The doors.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Doors
        {
            get
            {
                return this.doors;
            }
            set
            {
                this.doors = value;
            }
        }

        /// <summary>
        /// Gets or sets the egresses.
        /// </summary>
        /// <value>The egresses.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        [Obsolete("Egress object has been removed, and merged with the door object.")]
        public int[] Egresses
        {
            get
            {
                return this.egresses;
            }
            set
            {
                this.egresses = value;
            }
        }

        /// <summary>
        /// Gets or sets the keypads.
        /// </summary>
        /// <value>The keypads.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Keypads
        {
            get
            {
                return this.keypads;
            }
            set
            {
                this.keypads = value;
            }
        }
    }
}
