using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Accepts text input only when the instance is a SolroviaAlarmUser of type Aux1 or Aux2, so
    /// user-defined text can be edited only for auxiliary users.
    /// </summary>
    public class AuxiliaryUserDefinedTextConverter : System.ComponentModel.StringConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;

            try
            {
                if (context != null && context.Instance != null)
                {
                    // If the instance is not a SolroviaAlarmUser, the next line throws, and the
                    // catch reports the error and returns false.
                    SolroviaAlarmUser user = context.Instance as SolroviaAlarmUser;
                    if (user.AlarmUserType == AlarmUserType.Aux1 || user.AlarmUserType == AlarmUserType.Aux2)
                    {
                        canConvert = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }
    }
}
