using System;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Unknown is 0 and the rest are numbered implicitly from 1. New templates go at the end so
    /// stored numbers keep their meaning.
    /// </summary>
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
        OpenSolroviaToDigitalReceiver8003Template
    }
}
