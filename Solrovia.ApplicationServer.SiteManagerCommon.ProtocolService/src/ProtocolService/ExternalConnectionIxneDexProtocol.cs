using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Emcs.ConfigurationContracts;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Link settings of an IxneDex connection: the system name and the two ids the receiver
    /// knows this system by.
    /// </summary>
    [Serializable, TypeConverter(typeof(Common.PropertySorter)), System.CLSCompliant(false)]
    public sealed class ExternalConnectionIxneDexProtocol : ExternalConnectionLinkProtocol
    {
        string systemName = string.Empty;
        int id1;
        int id2;

        public ExternalConnectionIxneDexProtocol(ExternalConnection parent)
            : base(parent)
        {
        }

        [LocDisplayName("ProtocolServiceProperty_Display_IxneDexSystemName"),
        LocCategory("ProtocolServiceProperty_Display_IxneDex"),
        PropertyOrder(1),
        LocDescription("ProtocolServiceProperty_Description_IxneDexSystemName")]
        public string SystemName
        {
            get { return systemName; }
            set { systemName = value ?? string.Empty; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_IxneDexId1"),
        LocCategory("ProtocolServiceProperty_Display_IxneDex"),
        PropertyOrder(2),
        LocDescription("ProtocolServiceProperty_Description_IxneDexId1")]
        public int Id1
        {
            get { return id1; }
            set { id1 = value; }
        }

        [LocDisplayName("ProtocolServiceProperty_Display_IxneDexId2"),
        LocCategory("ProtocolServiceProperty_Display_IxneDex"),
        PropertyOrder(3),
        LocDescription("ProtocolServiceProperty_Description_IxneDexId2")]
        public int Id2
        {
            get { return id2; }
            set { id2 = value; }
        }

        public override string GetPropertiesXml()
        {
            return string.Format(CultureInfo.InvariantCulture, FormatXmlString, LinkProtocolTag, LinkLayerProtocol.IxneDex) +
                string.Format(CultureInfo.InvariantCulture, FormatXmlString, "IxneDexProtocolSystemName", System.Security.SecurityElement.Escape(SystemName)) +
                string.Format(CultureInfo.InvariantCulture, FormatXmlString, "IxneDexProtocolId1", Id1) +
                string.Format(CultureInfo.InvariantCulture, FormatXmlString, "IxneDexProtocolId2", Id2);
        }

        public override void SetProperties(DataTable properties)
        {
            foreach (DataRow dr in properties.Rows)
            {
                string name = dr["PropertyName"].ToString();
                if (string.CompareOrdinal(name, "IxneDexProtocolSystemName") == 0)
                    SystemName = dr["PropertyValue"].ToString();
                else if (string.CompareOrdinal(name, "IxneDexProtocolId1") == 0)
                    Id1 = int.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                else if (string.CompareOrdinal(name, "IxneDexProtocolId2") == 0)
                    Id2 = int.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
            }
        }

        public override string VerifyData()
        {
            return string.Empty;
        }

        public override string ToString()
        {
            return Solrovia.ResourceManagement.ResourceManager.GetString("ProtocolServiceProperty_IxneDexLink");
        }
    }
}
