using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Where the protocol service reaches an external connection: one port, one port group, or a
    /// list of port groups. Each kind writes its own XML property rows.
    /// </summary>
    [Serializable, TypeConverter(typeof(Common.PropertySorter)), System.CLSCompliant(false)]
    public abstract class ExternalConnectionProtocolServiceLink : ExternalSubPropertyObject
    {
        protected ExternalConnectionProtocolServiceLink(ExternalConnection parent)
            : base(parent)
        {
        }

        public abstract string GetPropertiesXml();

        public abstract void SetProperties(DataTable properties);

        public override string ToString()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// A serial (or TCP/IP) port of the protocol service.
    /// </summary>
    [Serializable, TypeConverter(typeof(Common.PropertySorter)), System.CLSCompliant(false)]
    public sealed class ExternalConnectionProtocolServicePortLink : ExternalConnectionProtocolServiceLink
    {
        public ExternalConnectionProtocolServicePortLink(ExternalConnection parent)
            : base(parent)
        {
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_PortId"),
        PropertyOrder(1),
        MainProperty(true),
        TypeConverter(typeof(PortSerialLogicalIdConverter)),
        LocDescription("ProtocolServicePropertyEA_Description_PortId")]
        public int PortId { get; set; }

        public override string GetPropertiesXml()
        {
            return string.Format(CultureInfo.InvariantCulture, FormatXmlString, "PortId", PortId);
        }

        public override void SetProperties(DataTable properties)
        {
            foreach (DataRow dr in properties.Rows)
            {
                if (string.CompareOrdinal(dr["PropertyName"].ToString(), "PortId") == 0)
                    PortId = int.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// One TCP/IP port group of the protocol services.
    /// </summary>
    [Serializable, TypeConverter(typeof(Common.PropertySorter)), System.CLSCompliant(false)]
    public sealed class ExternalConnectionProtocolServicePortGroupLink : ExternalConnectionProtocolServiceLink
    {
        public ExternalConnectionProtocolServicePortGroupLink(ExternalConnection parent)
            : base(parent)
        {
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_PortGroupId"),
        PropertyOrder(1),
        MainProperty(true),
        TypeConverter(typeof(PortGroupTcpIPLogicalIdConverter)),
        LocDescription("ProtocolServicePropertyEA_Description_PortGroupId")]
        public int PortGroupId { get; set; }

        public override string GetPropertiesXml()
        {
            return string.Format(CultureInfo.InvariantCulture, FormatXmlString, "PortGroupId", PortGroupId);
        }

        public override void SetProperties(DataTable properties)
        {
            foreach (DataRow dr in properties.Rows)
            {
                if (string.CompareOrdinal(dr["PropertyName"].ToString(), "PortGroupId") == 0)
                    PortGroupId = int.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// Several port groups, as an open connection listens on; written as comma separated ids.
    /// </summary>
    [Serializable, TypeConverter(typeof(Common.PropertySorter)), System.CLSCompliant(false)]
    public sealed class ExternalConnectionProtocolServicePortGroupListLink : ExternalConnectionProtocolServiceLink
    {
        private List<int> portGroupIds = new List<int>();

        public ExternalConnectionProtocolServicePortGroupListLink(ExternalConnection parent)
            : base(parent)
        {
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_PortGroupId"),
        PropertyOrder(1),
        MainProperty(true),
        TypeConverter(typeof(PortGroupCollectionConverter)),
        Editor(typeof(PortGroupCollectionEditor), typeof(UITypeEditor)),
        LocDescription("ProtocolServicePropertyEA_Description_PortGroupId")]
        public List<int> PortGroupIds
        {
            get { return portGroupIds; }
            set { portGroupIds = value ?? new List<int>(); }
        }

        public override string GetPropertiesXml()
        {
            return string.Format(CultureInfo.InvariantCulture, FormatXmlString, "PortGroupIds",
                string.Join(",", portGroupIds.Select(id => id.ToString(CultureInfo.InvariantCulture))));
        }

        public override void SetProperties(DataTable properties)
        {
            foreach (DataRow dr in properties.Rows)
            {
                if (string.CompareOrdinal(dr["PropertyName"].ToString(), "PortGroupIds") == 0)
                {
                    string ids = dr["PropertyValue"].ToString();
                    portGroupIds = string.IsNullOrEmpty(ids)
                        ? new List<int>()
                        : ids.Split(',').Select(id => int.Parse(id, CultureInfo.InvariantCulture)).ToList();
                }
            }
        }
    }
}
