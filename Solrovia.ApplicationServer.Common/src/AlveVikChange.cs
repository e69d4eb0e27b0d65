using System;
using System.Runtime.Serialization;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// This class stores the solrovia object change event information
    /// </summary>
    [Serializable]
    [DataContract]
    public class AlveVikChange
    {
        /// <summary>
        /// Both values are null here, which lets a receiver tell an empty notice from one naming a
        /// command or a site.
        /// </summary>
        public AlveVikChange()
        {
            CommandName = null;
            SiteId = null;
        }

        /// <summary>
        /// Initializes a new instance of the AlveVikChange class.
        /// </summary>
        /// <param name="commandName"> The command name. </param>
        /// <param name="siteId"> The site id. </param>
        public AlveVikChange(SyncCommand? commandName, long? siteId)
        {
            // Either argument may be null; no combination is rejected.
            this.CommandName = commandName;
            this.SiteId = siteId;
        }

        /// <summary>
        /// Gets the command name.
        /// </summary>
        [DataMember]
        public SyncCommand? CommandName { get; private set; }

        /// <summary>
        /// Gets the site ID.
        /// </summary>
        [DataMember]
        public long? SiteId { get; private set; }
    }
}
