/*
 * Defines the base for port-type settings that serialize to and from Property elements, along with
 * its TCP/IP form, which holds an address and a port. Subclasses must supply GetPropertiesXml and
 * SetProperties, the same pair the link-protocol classes override. The TCP/IP class writes its two
 * values under ExternalConnection-prefixed names and reads them back by the same names. Neither
 * class validates its values.
 */
using System;
using System.Data;

using Solrovia.ApplicationServer.Common;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Core.Contracts;
using System.ComponentModel;
using System.Globalization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    [Serializable, TypeConverter(typeof(Common.PropertySorter)), System.CLSCompliant(false)]
    public abstract class ExternalConnectionPortTypeSettings : ExternalSubPropertyObject
    {
        protected ExternalConnectionPortTypeSettings(ExternalConnection parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Returns an empty string instead of the type name, so a subclass that does not override
        /// it shows as blank text.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }

        public abstract string GetPropertiesXml();
        public abstract void SetProperties(DataTable properties);
    }

    [Serializable, TypeConverter(typeof(Common.PropertySorter)), System.CLSCompliant(false)]
    public sealed class ExternalConnectionTcpIPSettings : ExternalConnectionPortTypeSettings
    {
        /// <summary>
        /// ipAddress starts as null and ipPort as 0 until they are set through the properties or
        /// SetProperties.
        /// </summary>
        string ipAddress;
        int ipPort;

        public ExternalConnectionTcpIPSettings(ExternalConnection parent) : base(parent)
        {
        }

        #region CONFIGURATION PROPERTIES

        [LocDisplayName("ProtocolServicePropertyEA_Display_ApplicationAddress"),
        LocCategory("ProtocolServiceProperty_Display_DigitalReceiverConversion"),
        PropertyOrder(1),        
        MainProperty(true),
        LocDescription("ProtocolServicePropertyEA_Description_ApplicationAddress")]
        public string IPAddress
        {
            get
            {
                return this.ipAddress;
            }
            set
            {
                this.ipAddress = value;
            }
        }

        [LocDisplayName("ProtocolServicePropertyEA_Display_IPPort"),
        LocCategory("ProtocolServiceProperty_Display_DigitalReceiverConversion"),
        PropertyOrder(2),        
        MainProperty(true),
        LocDescription("ProtocolServicePropertyEA_Description_IPPort")]
        public int IPPort
        {
            get
            {
                return this.ipPort;
            }
            set
            {
                this.ipPort = value;
            }
        }

        #endregion CONFIGURATION PROPERTIES

        /// <summary>
        /// Replaces a null IPAddress with an empty string on the object itself before writing, so
        /// the property reads as empty rather than null after any call. An unset object writes an
        /// empty address and port 0.
        /// </summary>
        public override string GetPropertiesXml()
        {
            if (string.IsNullOrEmpty(IPAddress))
            {
                IPAddress = "";
            }

            return "<Property PropertyName=\"ExternalConnectionIPAddress\""
                        + " PropertyValue=\"" + IPAddress.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />" +
            "<Property PropertyName=\"ExternalConnectionIPPort\""
                        + " PropertyValue=\"" + IPPort.ToString(CultureInfo.InvariantCulture) + "\""
                            + " ChildProperty=\"True\" />";
        }

        /// <summary>
        /// Stores the address text as given. The port goes through invariant Int32.Parse, which
        /// throws on text that is not a whole number in Int32 range. Rows with other names are
        /// skipped.
        /// </summary>
        public override void SetProperties(DataTable properties)
        {
            foreach(DataRow dr in properties.Rows)
            {
                if(string.CompareOrdinal(dr["PropertyName"].ToString(), "ExternalConnectionIPAddress") == 0)
                {
                    IPAddress = dr["PropertyValue"].ToString();         
                }
                else if(string.CompareOrdinal(dr["PropertyName"].ToString(), "ExternalConnectionIPPort") == 0)
                {
                    IPPort = Int32.Parse(dr["PropertyValue"].ToString(), CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
