using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.Common {
    /// <summary>
    /// the information gathered during a upload.
    /// </summary>
    [SuppressMessage( "Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes" )]
    [Serializable()]
    public class UploadInfo {
        /// <summary>
        /// The two-argument constructor leaves this at 0 and the error message empty.
        /// </summary>
        private readonly long siteNumber;
        private readonly DataTable uploadErrors;
        private readonly Collection<object> unsavedAlveViks;
        private readonly string errorMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadInfo"/> class.
        /// </summary>
        public UploadInfo( DataTable uploadErrors, ICollection<object> unsavedAlveViks )
            : this( 0, uploadErrors, unsavedAlveViks, "" ) {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadInfo"/> class.
        /// </summary>
        public UploadInfo( long siteNumber, DataTable uploadErrors, ICollection<object> unsavedAlveViks, string errorMessage ) {
            this.siteNumber = siteNumber;
            this.uploadErrors = uploadErrors;
            // A Collection<object> or null is kept as is; a list is wrapped and any other
            // ICollection<object> is copied into a new list.
            this.unsavedAlveViks = unsavedAlveViks == null || unsavedAlveViks is Collection<object>
                ? (Collection<object>)unsavedAlveViks
                : new Collection<object>( unsavedAlveViks as IList<object> ?? new List<object>( unsavedAlveViks ) );
            this.errorMessage = errorMessage;
        }

        /// <summary>
        /// Gets the site number.
        /// </summary>
        public long SiteNumber {
            get { return this.siteNumber; }
        }

        /// <summary>
        /// Gets a collection of errors encountered during the upload
        /// </summary>
        public DataTable UploadErrors {
            get { return this.uploadErrors; }
        }

        public ReadOnlyCollection<object> UnsavedAlveViks {
            // Wraps rather than copies, so later changes to the caller's collection show through;
            // throws ArgumentNullException when the stored collection is null.
            get { return new ReadOnlyCollection<object>(this.unsavedAlveViks);}
        }

        public string ErrorMessage {
            get { return errorMessage; }
        }
    }
}
