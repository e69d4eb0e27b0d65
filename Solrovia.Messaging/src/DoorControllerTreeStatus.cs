using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// DoorControllerTreeStatus class definition.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    public sealed class DoorControllerTreeStatus : StatusBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerTreeStatus" /> class.
        /// </summary>
        public DoorControllerTreeStatus()
        {
        }
        #endregion


        /// <summary>
        /// Both arrays may be null after the default constructor, and readers of them should allow
        /// for that.
        /// </summary>
        private int[] readers;
        private int[] doors;

        /// <summary>
        /// Gets or sets the readers.
        /// </summary>
        /// <value>The readers.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Readers
        {
            // The array reference is handed out as is, so a caller that changes its elements
            // changes this status.
            get { return readers; }
            set { readers = value; }
        }

        /// <summary>
        /// Gets or sets the doors.
        /// </summary>
        /// <value>The doors.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Doors
        {
            get { return doors; }
            set { doors = value; }
        }

    }
}
