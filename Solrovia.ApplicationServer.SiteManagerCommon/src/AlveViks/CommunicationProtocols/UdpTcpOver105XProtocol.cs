using System;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using System.Data;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    /// <summary>
    /// This overrides only GetPropertiesToSave; everything else comes from SolroviaDefinedProtocol.
    /// </summary>
    [Serializable]
    public class UdpTcpOver105XProtocol : SolroviaDefinedProtocol
    {
        /// <summary>
        /// This adds no rows to propertiesToFill, whatever propertyPath is given.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
        }

        /// <summary>
        /// The protocol has no settings of its own.
        /// </summary>
        public override void DefaultSetting()
        {
        }

        public override bool ValidateData()
        {
            return true;
        }
    }
}
