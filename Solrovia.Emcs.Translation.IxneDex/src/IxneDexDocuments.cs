/*
 * Defines the XML messages exchanged with IxneDex as XmlSerializer-mapped classes, whose scalar
 * fields become attributes and whose nested documents become child elements. Every message derives
 * from IxneDexDocumentBase, which renders any instance to a declaration-free string or to ASCII
 * bytes and keeps attributes that no property claims. A received UserRequest is first read as
 * UserRequestDocument; its Operation value then picks a more specific subclass, and
 * DerivedDocument re-serializes the base object and reads it back as that subclass. Optional
 * integer attributes use nullable fields with -1 as both the unset value and the serializer
 * default, so unset values stay off the wire.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.Translation.IxneDex
{
    #region Documents

    /// <summary>
    /// Adds no attributes to the base request; the constructor only fixes Operation to the value
    /// that GetDerivedType maps back to this class.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "UserRequest", Namespace = "Derived")]
    public class DecommissionRemoteUnitUserRequest : UserRequestDocument
    {
        public DecommissionRemoteUnitUserRequest()
            : base("DecommissionRemote")
        { }
    }

    [Serializable]
    [XmlType(TypeName = "Acknowledgement")]
    public class AcknowledgementDocument : IxneDexDocumentBase
    {
        private string dataSequence;

        public AcknowledgementDocument()
        { }
        public AcknowledgementDocument(string dataSequence)
        {
            this.dataSequence = dataSequence;
        }

        /// <summary>
        /// A null DataSequence is left out when serializing, which gives a bare Acknowledgement
        /// element.
        /// </summary>
        [XmlAttribute]
        public string DataSequence
        {
            get { return dataSequence; }
            set { dataSequence = value; }
        }
    }

    [Serializable]
    [XmlType(TypeName = "Alarm")]
    public class AlarmDocument : IxneDexDocumentBase
    {
        private string serial;
        /// <summary>
        /// These int fields start at 0 and have no DefaultValue, so SiteID, Conduit and Format are
        /// always written, even when never set.
        /// </summary>
        private int site;
        private int conduit;
        private string reportingID;
        private string dataSequence;
        private string eventID;
        private int format;
        private string data;

        #region Attributes

        [XmlAttribute]
        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        /// <summary>
        /// The attribute is named SiteID on the wire but reads and writes the site field.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID")]
        [XmlAttribute]
        public int SiteID
        {
            get { return site; }
            set { site = value; }
        }

        [XmlAttribute]
        public int Conduit
        {
            get { return conduit; }
            set { conduit = value; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID")]
        [XmlAttribute]
        public string ReportingID
        {
            get { return reportingID; }
            set { reportingID = value; }
        }

        [XmlAttribute]
        public string DataSequence
        {
            get { return dataSequence; }
            set { dataSequence = value; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID")]
        [XmlAttribute]
        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        [XmlAttribute]
        public int Format
        {
            get { return format; }
            set { format = value; }
        }

        [XmlAttribute]
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        #endregion

        public AlarmDocument()
        {

        }
    }

    /// <summary>
    /// With no XmlType, the element takes the class name; PanelEntry is written as a PanelEntry
    /// wrapper element holding one Panel element per item.
    /// </summary>
    [Serializable]
    public class SetClockRequest : IxneDexDocumentBase
    {
        public List<PanelSerialNumberAndOffset> PanelEntry
        {
            get { return this.panelEntry; }
            set { this.panelEntry = value; }
        }
        /// <summary>
        /// Starts as an empty list so panels can be added without a null check; an empty list still
        /// writes an empty PanelEntry wrapper.
        /// </summary>
        private List<PanelSerialNumberAndOffset> panelEntry = new List<PanelSerialNumberAndOffset>();
    }

    [Serializable]
    [XmlType(TypeName = "Panel")]
    public class PanelSerialNumberAndOffset
    {
        private string serial;
        private int offset;


        public PanelSerialNumberAndOffset()
        { }
        public PanelSerialNumberAndOffset(string serial, int offset)
        {
            this.serial = serial;
            this.offset = offset;
        }

        [XmlAttribute]
        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        [XmlAttribute]
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

    }


    [Serializable]
    public abstract class IxneDexDocumentBase
    {
        /// <summary>
        /// When reading, XmlSerializer puts any attribute that no property claims into this array,
        /// and when writing it puts the array back out; DerivedDocument relies on this round trip.
        /// </summary>
        [XmlAnyAttribute]
        public XmlAttribute[] XmlAttributes { get; set; }

        public override string ToString()
        {
            XmlSerializerNamespaces Namespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from adding its
            // default xmlns:xsi and xmlns:xsd declarations to the root element.
            Namespaces.Add("", "");
            StringWriter stringWriter = new StringWriter();
            XmlWriterSettings settings = new XmlWriterSettings();
            // Without this, the output would start with an XML declaration naming UTF-16, the
            // StringWriter's encoding.
            settings.OmitXmlDeclaration = true;
            XmlWriter writer = XmlWriter.Create(stringWriter, settings);
            // The serializer is built for the runtime type, so a subclass is written with its own
            // element name and attributes rather than the base's.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(writer, this, Namespaces);

            return stringWriter.ToString();
        }

        public byte[] GetBytes()
        {
            // ASCII encoding turns any non-ASCII character, such as an accented letter in Data,
            // into a question-mark byte.
            return System.Text.Encoding.ASCII.GetBytes(ToString());
        }
    }

    #endregion

    #region Remote Device Documents
    [Serializable]
    [XmlType(TypeName = "UserRequest", Namespace = "Derived")]
    public class ExchangeDataWithRemoteUnitUserRequest : UserRequestDocument
    {
        private int? conduit;
        private int code;
        private string data;

        public ExchangeDataWithRemoteUnitUserRequest()
            : base("ExchangeRemote")
        { }

        /// <summary>
        /// Backed by int?, so the getter reports -1 until a value is set; because -1 is also the
        /// DefaultValue, the serializer omits Conduit whenever it is -1, whether it was set or not.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(-1)]
        public int Conduit
        {
            get
            {
                if (conduit.HasValue)
                    return conduit.Value;
                else
                    return -1;
            }
            set
            {
                conduit = value;
            }
        }

        /// <summary>
        /// Unlike Conduit, Code is a plain int that starts at 0, so an unset Code is written as
        /// Code="0"; only an explicit -1 is omitted.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(-1)]
        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        [XmlAttribute]
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

    }

    [Serializable]
    [XmlType(TypeName = "UserRequest", Namespace = "Derived")]
    public class CommissionRemoteUnitUserRequest : UserRequestDocument
    {
        private int? mode;
        private int? timeout;

        public CommissionRemoteUnitUserRequest()
            : base("CommissionRemote")
        { }

        /// <summary>
        /// Mode and Timeout follow the Conduit pattern: they read -1 when unset and are dropped
        /// from the output at -1.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(-1)]
        public int Mode
        {
            get
            {
                if (mode.HasValue)
                    return mode.Value;
                else
                    return -1;
            }
            set
            {
                mode = value;
            }
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(-1)]
        public int Timeout
        {
            get
            {
                if (timeout.HasValue)
                    return timeout.Value;
                else
                    return -1;
            }
            set
            {
                timeout = value;
            }
        }
    }

    /// <summary>
    /// Base form of every UserRequest; incoming requests are read as this type first, and
    /// attributes specific to an operation wait in XmlAttributes until DerivedDocument binds them.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "UserRequest", Namespace = "Base")]
    public class UserRequestDocument : IxneDexDocumentBase
    {
        private string operation;
        private string serial;
        private int? site;

        public UserRequestDocument()
        { }

        public UserRequestDocument(string operation)
        {
            this.operation = operation;
        }

        #region Attributes

        [XmlAttribute]
        public string Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        [XmlAttribute]
        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        /// <summary>
        /// Site follows the same -1 convention: unset reads as -1, and -1 is omitted when
        /// serializing.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(-1)]
        public int Site
        {
            get
            {
                if (site.HasValue)
                    return site.Value;
                else
                    return -1;
            }
            set
            {
                site = value;
            }
        }
        #endregion

        // Determine relevant Derived Document returned in the UserRequest
        public Type GetDerivedType()
        {
            // Uses exact, case-sensitive comparison; a null or unrecognised Operation falls
            // through to the base type, so DerivedDocument then just returns a copy.
            if (operation == "CommissionRemote")
                return typeof(CommissionRemoteUnitUserRequest);
            else if (operation == "ExchangeRemote")
                return typeof(ExchangeDataWithRemoteUnitUserRequest);
            else if (operation == "DecommissionRemote")
                return typeof(DecommissionRemoteUnitUserRequest);
            else
                return typeof(UserRequestDocument);
        }

        /// <summary>
        /// Serializes this object as the base type, which writes Operation, Serial, Site and every
        /// attribute held in XmlAttributes, then deserializes that text with the type from
        /// GetDerivedType, so those extra attributes bind to the subclass's properties. Example: a
        /// request read with Operation="CommissionRemote" and Mode="2" holds Mode in XmlAttributes,
        /// and the result is a CommissionRemoteUnitUserRequest whose Mode is 2. Each call builds a
        /// new object, so changes to the result do not affect this one.
        /// </summary>
        public UserRequestDocument DerivedDocument
        {
            get
            {
                StringWriter writer = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(UserRequestDocument));
                serializer.Serialize(writer, this);
                StringReader reader = new StringReader(writer.ToString());
                serializer = new XmlSerializer(this.GetDerivedType());
                return (UserRequestDocument)serializer.Deserialize(reader);
            }
        }
    }

    /// <summary>
    /// Has no properties of its own; it serializes to a bare WantAlarms element plus any attributes
    /// held in XmlAttributes.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "WantAlarms")]
    public class WantAlarmsDocument : IxneDexDocumentBase
    {
    }

    #endregion

    #region Connection Documents

    /// <summary>
    /// Attribute names are given explicitly as ID1 and ID2 rather than taken from the property
    /// names Id1 and Id2.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "MNetUser")]
    public class ConnectionIdentificationDocument : IxneDexDocumentBase
    {
        private string systemName;
        private string id1;
        private string id2;

        public ConnectionIdentificationDocument()
        { }

        public ConnectionIdentificationDocument(string systemName, string id1, string id2)
        {
            this.systemName = systemName;
            this.id1 = id1;
            this.id2 = id2;
        }

        [XmlAttribute]
        public string SystemName
        {
            get { return systemName; }
            set { systemName = value; }
        }

        [XmlAttribute("ID1")]
        public string Id1
        {
            get { return id1; }
            set { id1 = value; }
        }

        [XmlAttribute("ID2")]
        public string Id2
        {
            get { return id2; }
            set { id2 = value; }
        }
    }

    /// <summary>
    /// Has no properties of its own; it is written as a bare KA element unless XmlAttributes holds
    /// some attributes.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "KA")]
    public class KeepAliveDocument : IxneDexDocumentBase
    { }
    #endregion

    #region Device Documents

    [Serializable]
    [XmlType(TypeName = "FromDevice")]
    public class FromDeviceDocument : IxneDexDocumentBase
    {
        private int responseCode;
        private string responseData;

        #region Attributes

        /// <summary>
        /// ResponseCode is always written, as 0 when unset; a null ResponseData is omitted.
        /// </summary>
        [XmlAttribute]
        public int ResponseCode
        {
            get { return responseCode; }
            set { responseCode = value; }
        }

        [XmlAttribute]
        public string ResponseData
        {
            get { return responseData; }
            set { responseData = value; }
        }
        #endregion
    }

    /// <summary>
    /// Carries scalar results as attributes and up to two child elements; a null UserRequest or
    /// FromDevice is simply not written. The nested request is read as the base
    /// UserRequestDocument, so callers use its DerivedDocument to reach values specific to the
    /// operation.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "UserResponse")]
    public class UserResponseDocument : IxneDexDocumentBase
    {
        private int error;
        private string textInfo;
        private string field;
        private UserRequestDocument userRequest;
        private FromDeviceDocument fromDevice;

        #region Attributes

        [XmlAttribute]
        public int Error
        {
            get { return error; }
            set { error = value; }
        }

        [XmlAttribute]
        public string TextInfo
        {
            get { return textInfo; }
            set { textInfo = value; }
        }

        [XmlAttribute]
        public string Field
        {
            get { return field; }
            set { field = value; }
        }

        public UserRequestDocument UserRequest
        {
            get { return userRequest; }
            set { userRequest = value; }
        }

        public FromDeviceDocument FromDevice
        {
            get { return fromDevice; }
            set { fromDevice = value; }
        }
        #endregion
    }

    #endregion
}
