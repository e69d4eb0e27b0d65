using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Licensing
{
    /// <summary>
    /// One entry in a license's server list; a machine matches when SignatureString equals its
    /// computed signature exactly, so both must use the same hashing and encoding.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "Can't change without changing in Unison also.")]
    [DataContract]
    public class ComputerID
    {
        public ComputerID()
        {
        }

        /// <summary>
        /// Gets or sets the signature string.
        /// </summary>
        /// <value>The signature string.</value>
        [DataMember]
        public string SignatureString { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        [DataMember]
        public string Comment { get; set; }
    }
}
