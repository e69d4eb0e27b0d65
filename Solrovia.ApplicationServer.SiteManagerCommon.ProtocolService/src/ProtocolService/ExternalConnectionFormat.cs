using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using Solrovia.ResourceManagement;
using Solrovia.Attributes;

using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Abstract class which forms the basis for formatted external connections.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(Solrovia.ApplicationServer.Common.PropertySorter))]
    [CLSCompliant(false)]
    public abstract class ExternalConnectionFormat : ExternalSubPropertyObject
    {
        /// <summary>
        /// Gets the properties as an XML string, ready for saving into the database.
        /// </summary>
        public abstract String GetPropertiesXml();

        /// <summary>
        /// Set the properties based on the ones read from the database.
        /// </summary>
        /// <param name="properties"></param>
        public abstract void SetProperties(DataTable properties);
      
        /// <summary>
        /// Verify the data before saving it into the database.
        /// </summary>
        /// <returns></returns>
        public abstract string VerifyData();

        protected ExternalConnectionFormat(ExternalConnection parent) : base(parent)
        {
        }

        /// <summary>
        /// Override the ToString method to return a empty string.
        /// This is so that ex-conn child objects do not return the parent object type when expanding it.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Class is used for SOLROVIA 1000 Format External Connections.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable()]
    [TypeConverter(typeof(Solrovia.ApplicationServer.Common.PropertySorter))]
    public sealed class ExternalConnectionZendenexFormat : ExternalConnectionFormat
    { 
        [LocDisplayName("ProtocolServiceProperty_Display_ControllerOffset")]
        [LocCategory("ProtocolServiceProperty_Display_PAC1000")]
        [PropertyOrder(1)]
        [LocDescription("ProtocolServiceProperty_Description_ControllerOffset")]
        public int ControllerOffset
        {
            get
            {
                return controllerOffset;
            }
            set
            {
                controllerOffset = value;
            }
        }
        private int controllerOffset = 0;
        /// <summary>
        /// public constructor.
        /// </summary>
        public ExternalConnectionZendenexFormat(ExternalConnection parent) : base (parent)
        {
        }

        /// <summary>
        /// Gets the properties as an XML string, ready for saving into the database.
        /// </summary>
        public override String GetPropertiesXml()
        {
            // MessageFormat is needed because its value is set to default as None. This in turn opens up 
            // External Connection ID picker form box.
            String xml = "<Property PropertyName=\"MessageFormat\" PropertyValue=\"" + Solrovia.Messaging.Enums.MessageFormat.Zendenex.ToString() + "\" ChildProperty=\"True\" />";
            // The offset is written with the invariant culture so that SetProperties, which also
            // parses with the invariant culture, reads it back the same in any locale. For
            // example, -250 is stored as "-250".
            xml +=  "<Property PropertyName=\"ZendenexControllerOffset\" PropertyValue=\"" + ControllerOffset.ToString(CultureInfo.InvariantCulture) + "\" ChildProperty=\"True\" />";
            return xml;
        }

        /// <summary>
        /// Set the properties based on the ones read from the database.
        /// </summary>
        /// <param name="properties"></param>
        public override void SetProperties(DataTable properties)
        {
            // properties must be non-null. Rows other than the offset, such as MessageFormat, are
            // ignored, and if no offset row exists ControllerOffset keeps its current value.
            foreach (DataRow row in properties.Rows)
            {
                 // The ordinal compare needs an exact match of the name, including case.
                 if(string.CompareOrdinal(row["PropertyName"].ToString(), "ZendenexControllerOffset") == 0)
                 {
                     // int.Parse throws FormatException for non-numeric text and OverflowException
                     // for values outside the int range. If there are duplicate rows, the last one
                     // wins.
                     ControllerOffset = int.Parse(row["PropertyValue"].ToString(),CultureInfo.InvariantCulture);
                 }
               
            }
        }
        /// <summary>
        /// Verify the data before saving it into the database.
        /// </summary>
        /// <returns></returns>
        public override string VerifyData()
        {
            // The range is inclusive: -99999 and 99999 pass, while 100000 fails. An empty result
            // means the data is valid; otherwise the localized message is filled with the two
            // limits.
            int minCkt = -99999;
            int maxCkt = 99999;
            if (ControllerOffset < minCkt || ControllerOffset > maxCkt)
                 return string.Format(ResourceManager.GetString("ProtocolServiceConfig_ExternalConnectionType_ControllerOffsetError"), minCkt, maxCkt);
            else return string.Empty;
         }
        /// <summary>
        /// Returns the display name of this format.
        /// </summary>
        /// <returns>The localized format name.</returns>
        public override string ToString()
        {
            // This replaces the base class's empty text with the localized format name.
            return ResourceManager.GetString("ProtocolServiceProperty_ZendenexFormat");
        }
    }
}
