/*
 * Kinds of digital receiver template, with Unknown = 0 as the default. The first fourteen members
 * take implicit values 0 to 13, the five aliases reuse earlier values, and the last block resumes
 * at an explicit 14.
 */
using System;

namespace Solrovia.Messaging.Enums
{
    [CLSCompliant(true)]
    public enum DigitalReceiverTemplateType
    {
        Unknown = 0,
        AddressMappingTemplate,
        DigitalReceiverProtocolTemplate,
        DigitalReceiverToOpenSolroviaConversionTemplate,
        OpenSolroviaToDigitalReceiverConversionTemplate,
        RedcareAddressMappingTemplate,
        RedcareToOpenSolroviaConversionTemplate,
        OpenSolroviaToRedcareConversionTemplate,
        IxneDexAddressMappingTemplate,
        IxneDexToOpenSolroviaTemplate,
        OpenSolroviaToIxneDexTemplate,
        CustomSubscriptionTemplate,
        OpenSolroviaToDigitalReceiver8003Template,

        // Named by the site configuration objects (039).
        Zendenex,

        // Other names the translators (067, 069, 078) use for the templates above.
        OpenSolroviaTranslatorTemplate = OpenSolroviaToDigitalReceiverConversionTemplate,
        /// <summary>
        /// Each alias shares its target's value, so IxneDexToOpenSolroviaConversionTemplate equals
        /// 9. Enum.ToString on a shared value may return either name, so compare values rather than
        /// strings.
        /// </summary>
        IxneDexToOpenSolroviaConversionTemplate = IxneDexToOpenSolroviaTemplate,
        OpenSOLROVIAToMonitoringTechTemplates = OpenSolroviaToIxneDexTemplate,
        RedcareConversion = OpenSolroviaToRedcareConversionTemplate,
        /// <summary>
        /// This alias has the value 6. Without the explicit 14 on AddressMapping, the next member
        /// would take 7 and silently duplicate RedcareConversion.
        /// </summary>
        RedcareOverride = RedcareToOpenSolroviaConversionTemplate,

        // Names the protocol-service settings (040) use.
        AddressMapping = 14,
        CustomSubscription = 15,
        ApplicationProtocol = 16,
        DigitalReceiverConversion = 17,
        OpenSolroviaConversion = 18,
        Redcare = 19,
        DigitalProtocolToRedcareConversion = 20,
        IxneDex = 21,
        MonitoringTechnologyConversion = 22,
        OpenSolroviaToMonitoringTechnologyConversion = 23,
    }
}
