using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// IODeviceTreeStatus class definition.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    public sealed class IODeviceTreeStatus : StatusBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IODeviceTreeStatus" /> class.
        /// </summary>
        public IODeviceTreeStatus()
        {
        }
        #endregion

        /// <summary>
        /// Both arrays are null until they are assigned, because the constructor does not create
        /// them.
        /// </summary>
        private int[] inputs;
        private int[] outputs;

        /// <summary>
        /// Gets or sets the inputs.
        /// </summary>
        /// <value>The inputs.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Inputs
        {
            // The array reference is returned without a copy, so changes to its elements are seen
            // through this status.
            get { return inputs; }
            set { inputs = value; }
        }

        /// <summary>
        /// Gets or sets the outputs.
        /// </summary>
        /// <value>The outputs.</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public int[] Outputs
        {
            get { return outputs; }
            set { outputs = value; }
        }

    }
}
