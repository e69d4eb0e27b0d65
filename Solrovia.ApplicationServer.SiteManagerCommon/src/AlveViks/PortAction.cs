/*
 * Describes an action on a dialup port as a macro rule, made of three optional steps: a port test,
 * a forced dial, and activating a listen-in device. The nested converters ask the macro's
 * controller for the selected port and enable ForceDial or ActivateListenInDevice only when its
 * protocol supports them. When the protocol does not, they clear the flag on the rule.
 * GetRuleMarkup lists the chosen steps joined by the Extra resource, and ValidateData requires a
 * port and at least one step.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using VisualHint.SmartPropertyGrid;
using System.Text;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class PortAction : MacroActionRule
    {
        #region Properties

        /// <summary>
        /// RefreshProperties.All makes the grid re-read the other properties after a port change,
        /// including the checkbox states that the converters below set from the new port's
        /// protocol.
        /// </summary>
        [LocDisplayName("CommandManagement_Port_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Port_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedPropertyAttribute(4)]
        [MainProperty(true)]
        [AlveVikType(Messaging.OpenAlveVikType.POBCDialupPort)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public override long ObjectId
        {
            get => base.ObjectId;

            set => base.ObjectId = value;
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override Messaging.OpenAlveVikType AlveVikType => Messaging.OpenAlveVikType.POBCDialupPort;

        [ReadOnly(false)]
        [LocDisplayName("MacroRule_Display_ForceDial")]
        [LocDescription("MacroRule_Description_ForceDial")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedPropertyAttribute(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(ForceDialDependent))]
        public bool ForceDial { get; set; }

        /// <summary>
        /// Has no dependent converter, so a port test is allowed whatever the port's protocol.
        /// </summary>
        [LocDisplayName("MacroRule_Display_PortTest")]
        [LocDescription("MacroRule_Description_PortTest")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedPropertyAttribute(6)]
        [MainProperty(true)]
        public bool PortTest { get; set; }

        [ReadOnly(false)]
        [LocDisplayName("MacroRule_Display_ActivateListenInDevice")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedPropertyAttribute(7)]
        [MainProperty(true)]
        [TypeConverter(typeof(ActivateListeninDeviceDependent))]
        public bool ActivateListenInDevice { get; set; }

        #endregion //Properties

        /// <summary>
        /// The Start clause and a space always come first, followed by each chosen step in a fixed
        /// order: test, force dial, then listen-in. With PortTest and ForceDial set, the output is
        /// Start, Test, Extra, then ForceDial.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder sb = new StringBuilder();
            string objectName = this.GetObjectName();

            string resourceString = "MacroRule_Text_PortAction_Start";
            string text = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup,
                objectName);
            sb.Append(text);
            sb.Append(" ");

            if(PortTest)
            {
                resourceString = "MacroRule_Text_PortAction_Test";
                // The step texts are plain resource strings; only the Start and Extra texts go
                // through the markup wrapping.
                text = ResourceManager.GetString(resourceString);
                sb.Append(text);

                // The Extra joiner goes between the test and the force-dial text only when the
                // force dial follows.
                if(ForceDial) //Extra action
                {
                    resourceString = "MacroRule_Text_Extra";
                    text = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup, (string)null);
                    sb.Append(text);
                }
            }

            if(ForceDial)
            {
                string forceDialResourceString = "MacroRule_Text_PortAction_ForceDial";
                string forceDialText = ResourceManager.GetString(forceDialResourceString);
                sb.Append(forceDialText);

                // The listen-in text follows a force dial, so the joiner goes between them.
                if (ActivateListenInDevice) //Extra action
                {
                    resourceString = "MacroRule_Text_Extra";
                    forceDialText = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup, (string)null);
                    sb.Append(forceDialText);
                }
            }

            if (ActivateListenInDevice) 
            {
                // The display-name resource doubles as the sentence text for this step.
                string listenInResourceString = "MacroRule_Display_ActivateListenInDevice";
                string listenInText = ResourceManager.GetString(listenInResourceString);
                sb.Append(listenInText);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Both checks always run, so every failing requirement adds its own line to the macro's
        /// ErrorMessage.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool ruleIsOk = true;
            string typeStr = GetPropertyString("RuleType");
            string orderStr = GetPropertyString("Order");
            string pobStr = GetPropertyString("AlveVikType");
            if (ObjectId == 0)
            {
                this.Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_ObjectIdRequired",
                        typeStr, orderStr, pobStr) +
                    Environment.NewLine;
                ruleIsOk = false;
            }

            // At least one of the three steps must be chosen.
            if (PortTest == false && ForceDial == false && ActivateListenInDevice == false)
            {
                this.Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_OneStateRequired",
                        typeStr, orderStr, pobStr) +
                    Environment.NewLine;
                ruleIsOk = false;
            }

            return ruleIsOk;
        }

        #region TypeConverters

        /// <summary>
        /// Gates ForceDial on the selected port's protocol.
        /// </summary>
        private class ForceDialDependent : NoTextBooleanConverter
        {
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                bool supported = false;
                try
                {
                    var portAction = context.Instance as PortAction;
                    // With no port chosen (id 0), the checkbox is disabled but the current
                    // ForceDial value is left unchanged.
                    if (portAction != null && portAction.ObjectId > 0)
                    {
                        // The hard cast assumes the controller returns a SolroviaPort for this id.
                        // Any failure goes to the display provider, and the result is not
                        // supported.
                        var port = (SolroviaPort)portAction.Macro.Controller.GetAlveVik(portAction.ObjectId);
                        // Only the RTU dialup and UDP/TCP-over-PPP protocols allow a forced dial.
                        // For any other protocol the flag is cleared on the rule itself, so a
                        // stale true value cannot remain after the port changes.
                        if (port.PortProtocolName == Enums.PortProtocol.RtuDialupProtocol || port.PortProtocolName == Enums.PortProtocol.UdpTcpOverPppProtocol) supported = true;
                        if (!supported) 
                            portAction.ForceDial = false;
                    }

                    // Runs even when no port is chosen, so the checkbox is disabled whenever
                    // support is false.
                    TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !supported);
                    
                }
                catch (Exception ex)
                {
                    ((MacroRule)context.Instance).Macro.DisplayProvider.DisplayError(ex);
                }
                // False on any failure, because the catch block leaves supported unchanged.
                return supported;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                // Typed or toggled input is accepted only when the port supports the step.
                return GetStandardValuesSupported(context);
            }
        }

        /// <summary>
        /// Gates ActivateListenInDevice on the selected port's protocol, in the same way as
        /// ForceDialDependent.
        /// </summary>
        private class ActivateListeninDeviceDependent : NoTextBooleanConverter
        {
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                bool supported = false;
                try
                {
                    var portAction = context.Instance as PortAction;
                    if (portAction != null && portAction.ObjectId > 0)
                    {
                        var port = (SolroviaPort)portAction.Macro.Controller.GetAlveVik(portAction.ObjectId);
                        // Only the RTU dialup protocol supports listen-in, so this set of
                        // protocols is narrower than the one for ForceDial.
                        if (port.PortProtocolName == Enums.PortProtocol.RtuDialupProtocol) supported = true;
                        if (!supported) portAction.ActivateListenInDevice = false;
                    }

                    TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !supported);
                    
                }
                catch (Exception ex)
                {
                    ((MacroRule)context.Instance).Macro.DisplayProvider.DisplayError(ex);
                }
                return supported;
            }

            /// <summary>
            /// Ties input acceptance to the same protocol check.
            /// </summary>
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return GetStandardValuesSupported(context);
            }
        }

        #endregion TypeConverters
    }
}
