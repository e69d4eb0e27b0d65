/*
 * Defines protocol-layer parameter classes that are edited in a property grid, along with the type
 * converters that present them. Each parameter class creates its child settings lazily on first
 * get, so the getters never return null. Several getters also copy their own DisplayProvider onto
 * the child on every get. GetPropertiesToSave writes a "__ClassName" row for the runtime type and
 * then recurses into each child under a dotted path. ValidateData checks the children in order and
 * copies the first failing child's ErrorMessage. The converters show these objects as expandable
 * rows with empty text, refuse string input, sort sub-properties with PropertySorter, and report
 * exceptions through the edited object's DisplayProvider instead of throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    #region SessionLevelProtocol, Layer 6
    #region UDP TCP over IP
    /// <summary>
    /// Groups a UDP/IP setting and a TCP setting under one session-level protocol entry.
    /// </summary>
    [Serializable]
    public class SessionLevelUdpIPProtocol : ProtocolLayerParameter
    {
        UdpIPParameter udpIPSetting;
        [LocDisplayName("SessionLevelUdpIPProtocol_Display_UdpIPSetting")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("SessionLevelUdpIPProtocol_Description_UdpIPSetting")]
        [RtuConfigurationBlock("RN*")]
        public UdpIPParameter UdpIPSetting
        {
            // A null assigned through the setter is replaced with a fresh default on the next get.
            // GetPropertiesToSave and ValidateData rely on this and never see null.
            get 
            {
                if (udpIPSetting == null)
                    udpIPSetting = new UdpIPParameter();
                return udpIPSetting; 
            }
            set { udpIPSetting = value; }
        }

        TcpParameter tcpSetting;

        [LocDisplayName("SessionLevelUdpIPProtocol_Display_TcpSetting")]
        [PropertyOrder(2)]
        [MainProperty(false)]
        [LocDescription("SessionLevelUdpIPProtocol_Description_TcpSetting")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public TcpParameter TcpSetting
        {
            get
            {
                if (tcpSetting == null)
                    tcpSetting = new TcpParameter();
                return tcpSetting;
            }
            set
            {
                tcpSetting = value;
            }
        }

        #region overriden functions

        /// <summary>
        /// Example: with propertyPath "P", this writes "__ClassName" at "P", then the children
        /// write under "P.UdpIPSetting" and "P.TcpSetting".
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            //UDP
            UdpIPSetting.GetPropertiesToSave(propertyPath + ".UdpIPSetting", propertiesToFill);
            //TCP
            TcpSetting.GetPropertiesToSave(propertyPath + ".TcpSetting", propertiesToFill);
        }

        /// <summary>
        /// TCP is checked only if UDP passes, so at most one child's message is copied. A passing
        /// call leaves ErrorMessage as it was.
        /// </summary>
        public override bool ValidateData()
        {
            bool validationPass = true;
            //UDP
            if (!UdpIPSetting.ValidateData())
            {
                ErrorMessage=UdpIPSetting.ErrorMessage;
                validationPass = false;
            }
            //TCP
            else if (!TcpSetting.ValidateData())
            {
                ErrorMessage=TcpSetting.ErrorMessage;
                validationPass = false;
            }
            return validationPass;
        }
        #endregion
    }
    #endregion
    #region Application Nip
    [Serializable]
    public class ApplicationLevelNipProtocol : ProtocolLayerParameter
    {
        int rspTimeToPacket;
        bool poll;
        EmcsParameter emcs;
        /// <summary>
        /// Inclusive upper bound for RspTimeToPacket, so the accepted range is 0 to 127.
        /// </summary>
        const int MaxRspTimeToPacket = 127;

        [LocDisplayName("ApplicationLevelNipProtocol_Display_RspTimeToPacket")]
        [PropertyOrder(1)]
        [LocDescription("ApplicationLevelNipProtocol_Description_RspTimeToPacket")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public int RspTimeToPacket
        {
            get{return rspTimeToPacket;}
            set{rspTimeToPacket=value;}
        }

        [LocDisplayName("ApplicationLevelNipProtocol_Display_PollToMaintainIpConnection")]
        [PropertyOrder(2)]
        [LocDescription("ApplicationLevelNipProtocol_Description_PollToMaintainIpConnection")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ip")]
        public bool PollToMaintainIpConnection
        {
            get { return poll; }
            set { poll = value; }
        }

        [LocDisplayName("ApplicationLevelNipProtocol_Display_Emcs")]
        [PropertyOrder(3)]
        [LocDescription("ApplicationLevelNipProtocol_Description_Emcs")]
        [MainProperty(false)]
        [RtuConfigurationBlock("RN*")]
        public EmcsParameter Emcs
        {
            // DisplayProvider is reassigned on every get. The child therefore always reports
            // through the parent's current provider, including after the parent's provider changes
            // or a new child is assigned through the setter.
            get 
            {
                if (emcs == null)
                    emcs = new EmcsParameter(); 
                emcs.DisplayProvider = DisplayProvider; 
                return emcs; 
            }
            set { emcs = value; }
        }

        #region override functions

        /// <summary>
        /// Scalar values are written at propertyPath itself, and only the Emcs child gets its own
        /// ".Emcs" sub-path.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "RspTimeToPacket", RspTimeToPacket);    
            AddPropertyValue(propertiesToFill, propertyPath, "PollToMaintainIpConnection", PollToMaintainIpConnection);            
            Emcs.GetPropertiesToSave(propertyPath + ".Emcs", propertiesToFill);
        }

        /// <summary>
        /// ErrorMessage is cleared first, so a passing call leaves it empty. Example: 128 or -1
        /// fails with the range message and Emcs is not checked. 127 passes the range test and
        /// moves on to Emcs.
        /// </summary>
        public override bool ValidateData()
        {
            bool validationPass = true;
            ErrorMessage = String.Empty;

            if (RspTimeToPacket < 0 || RspTimeToPacket > MaxRspTimeToPacket)
            {
                ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("ApplicationLevelNipProtocol_Error_RspTimeToPacket");
                validationPass = false;
            }
            else if (!Emcs.ValidateData())
            {
                ErrorMessage = Emcs.ErrorMessage;
                validationPass = false;
            }
            return validationPass;
        }

        #endregion
    }
    #endregion
    #endregion

    #region BaseStationLevelProtocol, Layer 4,Layer 3

    #region TypeConvertor

    /// <summary>
    /// Grid converter for SolroviaDefinedProtocol. It shows the object as an expandable row with
    /// blank text that cannot be typed into. Every failure is shown through the edited object's
    /// display provider instead of being thrown.
    /// </summary>
    public class SolroviaDefinedProtocolConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns true only when the destination is exactly SolroviaDefinedProtocol and lets the
        /// base decide for every other type. If an exception occurs, the result stays false after
        /// the error is shown. The error path needs context.Instance to implement IPropertyObject.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context,
           Type destinationType)
        {
            bool canConvert = false;
            try
            {
                if (destinationType == typeof(SolroviaDefinedProtocol))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }

            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
            }
            return canConvert;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
           "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context,
             System.Globalization.CultureInfo culture, object value,
             Type destinationType)
        {
            // A string destination with a SolroviaDefinedProtocol value yields "", which leaves
            // the grid row without text. Other cases go to the base and are cast to String, so a
            // non-string base result throws. That exception is caught and shown, and String.Empty
            // is returned.
            String returnValue = String.Empty;
            try
            {

                SolroviaDefinedProtocol solroviaDefinedProtocol = value as SolroviaDefinedProtocol;
                if (destinationType == typeof(System.String) && solroviaDefinedProtocol != null)
                {
                    returnValue = "";
                }
                else
                {
                    returnValue = (String)base.ConvertTo(context,
                      culture, value, destinationType);
                }
            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);

            }
            return returnValue;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
             "Microsoft.Design",
              "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(
            ITypeDescriptorContext context, Type sourceType)
        {
            // String sources are refused outright, so the grid does not let the user type a value
            // into the row. Other sources are left to the base.
            bool canConvert = false;
            try
            {
                if (sourceType == typeof(String))
                {
                    canConvert = false;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }

            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
            }
            return canConvert;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Design",
        "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(
             ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value)
        {
            // A string value returns null without calling the base and without reporting anything.
            // Only non-string values reach base conversion.
            Object returnValue = null;
            try
            {
                String valueAsString = value as String;

                // When valueAsString is null, base type conversion
                // should take place.
                if (valueAsString == null)
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);

            }
            return returnValue;
        }

        /// <summary>
        /// Returning true makes the grid show an expand box and call GetProperties for the
        /// sub-rows.
        /// </summary>
        public override bool GetPropertiesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
       "Microsoft.Design",
        "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(
        ITypeDescriptorContext context,
         Object value,
         Attribute[] attributes)
        {
            // PropertySorter supplies the sub-properties in their sorted order. If it throws, the
            // error is shown and null is returned.
            PropertyDescriptorCollection ps = null;
            try
            {
                ps = new PropertySorter().GetProperties(context, value, attributes);
            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
            }
            return ps;
        }
    }

    /// <summary>
    /// Same behaviour as SolroviaDefinedProtocolConverter, for any ProtocolLayerParameter.
    /// BaseStationLevelConverter builds on it.
    /// </summary>
    public class ProtocolLayerParameterConverter : ExpandableObjectConverter
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context,
           Type destinationType)
        {
            // The test is exact type equality, so a destination that is a subclass of
            // ProtocolLayerParameter falls through to the base.
            bool canConvert = false;
            try
            {
                if (destinationType == typeof(ProtocolLayerParameter))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
            }
            return canConvert;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context,
             System.Globalization.CultureInfo culture, object value,
             Type destinationType)
        {
            // Same as SolroviaDefinedProtocolConverter.ConvertTo, but it applies to any value that
            // is a ProtocolLayerParameter or a subclass, since the value test uses "as".
            String returnValue = String.Empty;
            try
            {
                ProtocolLayerParameter protocolLayerParameter = value as ProtocolLayerParameter;
                if (destinationType == typeof(System.String) && protocolLayerParameter != null)
                {
                    returnValue = "";
                }
                else
                {
                    returnValue = (String)base.ConvertTo(context,
                      culture, value, destinationType);
                }
            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
            }
            return returnValue;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(
            ITypeDescriptorContext context, Type sourceType)
        {
            // String sources are refused so the row cannot be typed into, matching
            // SolroviaDefinedProtocolConverter.
            bool canConvert = false;
            try
            {
                if (sourceType == typeof(String))
                {
                    canConvert = false;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
            }
            return canConvert;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(
             ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value)
        {
            // String input yields null silently, and any other input is converted by the base.
            Object returnValue = null;
            try
            {
                String valueAsString = value as String;

                // When valueAsString is null, base type conversion
                // should take place.
                if (valueAsString == null)
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
            }
            return returnValue;
        }

        public override bool GetPropertiesSupported(
            ITypeDescriptorContext context)
        {
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(
        ITypeDescriptorContext context,
         Object value,
         Attribute[] attributes)
        {
            // Sub-properties come from PropertySorter. If it fails, the error is reported and null
            // is returned, the same as in SolroviaDefinedProtocolConverter.
            PropertyDescriptorCollection ps = null;
            try
            {
                ps = new PropertySorter().GetProperties(context, value, attributes);
            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
            }
            return ps;
        }
    }

    /// <summary>
    /// Adds one rule to ProtocolLayerParameterConverter: whether the row can expand depends on the
    /// port priority of the object that owns the property.
    /// </summary>
    public class BaseStationLevelConverter : ProtocolLayerParameterConverter
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
       "Microsoft.Design",
        "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetPropertiesSupported(
            ITypeDescriptorContext context)
        {
            // The default is true, and it becomes false only when the owner is exactly
            // UdpTcpOverIPProtocol, UdpTcpOverPppProtocol or RtuDialupProtocol and its
            // Port.PortPriority is Mux. Example: an RtuDialupProtocol owner with a Mux port
            // returns false, so the grid shows no expand box. Subclasses of these three types keep
            // true because the test compares exact types. On an exception, true is returned after
            // the error is shown.
            bool moreProperties = true;
            try
            {
                if (context.Instance.GetType() == typeof(UdpTcpOverIPProtocol))
                {
                    UdpTcpOverIPProtocol udpTcpOverIPProtocol = context.Instance as UdpTcpOverIPProtocol;
                    if (udpTcpOverIPProtocol != null)
                        moreProperties = (udpTcpOverIPProtocol.Port.PortPriority != PortPriority.Mux) ? true : false;
                }
                else if (context.Instance.GetType() == typeof(UdpTcpOverPppProtocol))
                {
                    UdpTcpOverPppProtocol udpTcpOverPppProtocol = context.Instance as UdpTcpOverPppProtocol;
                    if (udpTcpOverPppProtocol != null)
                        moreProperties = (udpTcpOverPppProtocol.Port.PortPriority != PortPriority.Mux) ? true : false;
                }
                else if (context.Instance.GetType() == typeof(RtuDialupProtocol))
                {
                    RtuDialupProtocol rtuDialupProtocol = context.Instance as RtuDialupProtocol;
                    if (rtuDialupProtocol != null)
                        moreProperties = (rtuDialupProtocol.Port.PortPriority != PortPriority.Mux) ? true : false;
                }
            }
            catch (Exception exp)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exp);
            }
            return moreProperties;
        }
    }

    #endregion

    #region Ethernet connection

    /// <summary>
    /// Base-station settings for an Ethernet link: a linecard address and UDP/TCP base-station
    /// parameters, shown with the port-dependent expansion of BaseStationLevelConverter.
    /// </summary>
    [TypeConverter(typeof(BaseStationLevelConverter))]
    [Serializable]
    public class BaseStationLevelEthernetConnection : ProtocolLayerParameter
    {
        #region Constructor

        public BaseStationLevelEthernetConnection()
        {
        }

        /// <summary>
        /// ProtocolUsed is stored here so that LinecardSetting can later be created for that
        /// protocol.
        /// </summary>
        public BaseStationLevelEthernetConnection(SolroviaDefinedProtocol protocolUsed)
        {
            this.protocolUsed = protocolUsed;
        }

        #endregion
        LinecardAddress linecardSetting;
        BaseStationParameterForUdpTcp baseStationParameter;

        SolroviaDefinedProtocol protocolUsed;
        [LocDisplayName("BaseStationLevelEthernetConnection_Display_LinecardSetting")]
        [PropertyOrder(1)]
        [LocDescription("BaseStationLevelEthernetConnection_Description_LinecardSetting")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN18")]
        public LinecardAddress LinecardSetting
        {
            // A new linecard is built with the current ProtocolUsed. A linecard that has no
            // protocol yet, such as one assigned through the setter or created while ProtocolUsed
            // was null, has it filled in on the next get. A protocol already set on the linecard
            // is never overwritten. DisplayProvider is copied onto the linecard on every get.
            get
            {
                if (linecardSetting == null)
                    linecardSetting = new LinecardAddress(ProtocolUsed);
                if (linecardSetting.ProtocolUsed == null)
                    linecardSetting.ProtocolUsed = ProtocolUsed;
                linecardSetting.DisplayProvider = DisplayProvider;
                return linecardSetting;
            }
            set
            {
                linecardSetting = value;
            }
        }

        [RtuConfigurationBlock("RN18")]
        [LocDisplayName("BaseStationLevelEthernetConnection_Display_BaseStationParameter")]
        [PropertyOrder(2)]
        [LocDescription("BaseStationLevelEthernetConnection_Description_BaseStationParameter")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        public BaseStationParameterForUdpTcp BaseStationParameter
        {
            get
            {
                if (baseStationParameter == null)
                    baseStationParameter = new BaseStationParameterForUdpTcp();
                baseStationParameter.DisplayProvider = DisplayProvider;
                return baseStationParameter;
            }
            set { baseStationParameter = value; }
        }

        /// <summary>
        /// Hidden from the grid, and neither saved by GetPropertiesToSave nor checked by
        /// ValidateData. It only feeds the linecard.
        /// </summary>
        [Browsable(false)]
        public SolroviaDefinedProtocol ProtocolUsed
        {
            get
            {
                return protocolUsed;
            }
            set
            {
                protocolUsed = value;
            }
        }

        #region overidden functions
        /// <summary>
        /// Writes the type row, then the linecard under ".LinecardSetting" and the base-station
        /// parameters under ".BaseStationParameter".
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            //LinecardAddress
            LinecardSetting.GetPropertiesToSave(propertyPath + ".LinecardSetting", propertiesToFill);

            //BaseStationParameter
            BaseStationParameter.GetPropertiesToSave(propertyPath + ".BaseStationParameter", propertiesToFill);
        }

        /// <summary>
        /// The linecard is validated first, and the base-station parameters are checked only if the
        /// linecard passes. A passing call leaves ErrorMessage as it was.
        /// </summary>
        public override bool ValidateData()
        {
            bool validationPass = true;

            // linecard settings
            if (!LinecardSetting.ValidateData())
            {
                ErrorMessage = LinecardSetting.ErrorMessage;
                validationPass = false;
            }
            else if (!BaseStationParameter.ValidateData())
            {
                ErrorMessage = BaseStationParameter.ErrorMessage;
                validationPass = false;
            }
            return validationPass;
        }
        #endregion
    }
    #endregion

    #region Dialup connection

    /// <summary>
    /// Base-station settings for a dial-up link: a telephone number and dial-up base-station
    /// parameters, shown with the port-dependent expansion of BaseStationLevelConverter.
    /// </summary>
    [TypeConverter(typeof(BaseStationLevelConverter))]
    [Serializable]
    public class BaseStationLevelDialupConnection : ProtocolLayerParameter
    {
        TelephoneNumber telephoneNumberSetting;
        BaseStationParameterForRtuDialup baseStationParameter;

        [RtuConfigurationBlock("RN18")]
        [LocDisplayName("BaseStationLevelDialupConnection_Display_TelephoneNumberSetting")]
        [PropertyOrder(1)]
        [LocDescription("BaseStationLevelDialupConnection_Description_TelephoneNumberSetting")]
        [MainProperty(false)]
        public TelephoneNumber TelephoneNumberSetting
        {
            // Created on first use, and DisplayProvider is copied on every get, so a value
            // assigned through the setter also reports through this object's provider.
            get
            {
                if (telephoneNumberSetting == null)
                    telephoneNumberSetting = new TelephoneNumber();
                telephoneNumberSetting.DisplayProvider = DisplayProvider;
                return telephoneNumberSetting;
            }
            set
            {
                telephoneNumberSetting = value;
            }
        }

        [RtuConfigurationBlock("RN18")]
        [LocDisplayName("BaseStationLevelDialupConnection_Display_BaseStationParameter")]
        [PropertyOrder(2)]
        [LocDescription("BaseStationLevelDialupConnection_Description_BaseStationParameter")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        public BaseStationParameterForRtuDialup BaseStationParameter
        {
            // Same lazy creation and provider copying as TelephoneNumberSetting, using the dial-up
            // variant of the base-station parameters.
            get
            {
                if (baseStationParameter == null)
                    baseStationParameter = new BaseStationParameterForRtuDialup();
                baseStationParameter.DisplayProvider = DisplayProvider;
                return baseStationParameter;
            }
            set { baseStationParameter = value; }
        }

        #region override functions
        /// <summary>
        /// Example: with propertyPath "P", the child rows go under "P.TelephoneNumberSetting" and
        /// "P.BaseStationParameter", after the "__ClassName" row at "P".
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            //TelephoneNumber
            TelephoneNumberSetting.GetPropertiesToSave(propertyPath + ".TelephoneNumberSetting", propertiesToFill);

            //BaseStationParameter
            BaseStationParameter.GetPropertiesToSave(propertyPath + ".BaseStationParameter", propertiesToFill);
        }

        /// <summary>
        /// The telephone number is checked first, and the base-station parameters only if it
        /// passes, so only one message is copied into ErrorMessage.
        /// </summary>
        public override bool ValidateData()
        {
            bool validationPass = true;
            // telephone number settings
            if (!TelephoneNumberSetting.ValidateData())
            {
                ErrorMessage = TelephoneNumberSetting.ErrorMessage;
                validationPass = false;
            }
            else if (!BaseStationParameter.ValidateData())
            {
                ErrorMessage = BaseStationParameter.ErrorMessage;
                validationPass = false;
            }
            return validationPass;
        }
        #endregion
    }
    #endregion

    #endregion
}
