using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Solrovia.Emcs.Translation.Redcare
{
    public sealed partial class RedcareConfiguration
    {
        /// <summary>
        /// Writes the values the deserialization constructor reads back, under the same tags; the
        /// radix and PIN encoding go by name.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            info.AddValue(AddressMappingTemplateTag, this.addressMappingTemplateId);
            info.AddValue(RedcareToOpenSolroviaConversionTemplateTag, this.redcareToOpenSolroviaConversionTemplateId);
            info.AddValue(OpenSolroviaToRedcareConversionTemplateTag, this.openSolroviaToRedcareConversionTemplateId);
            info.AddValue(AddressMappingTemplateXMLTag, this.addressMappingTemplateXML);
            info.AddValue(RedcareToOpenSolroviaConversionTemplateXMLTag, this.redcareToOpenSolroviaConversionTemplateXML);
            info.AddValue(OpenSolroviaToRedcareConversionTemplateXMLTag, this.openSolroviaToRedcareConversionTemplateXML);
            info.AddValue(MessageFieldDelimiterTag, this.messageFieldDelimiter);
            info.AddValue(PinStatusDelimiterTag, this.pinStatusDelimiter);
            info.AddValue(RadixTag, this.radix.ToString());
            info.AddValue(PinEncodingTag, this.pinEncoding.ToString());
        }
    }
}
