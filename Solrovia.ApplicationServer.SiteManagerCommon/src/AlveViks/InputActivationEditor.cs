using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Opens the input's activation viewer, which lets the user pick or build the activation; the
    /// id it hands back becomes the value.
    /// </summary>
    public class InputActivationEditor : UITypeEditor
    {
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Input input = context == null ? null : context.Instance as Input;
            if (input == null || input.InputActivationsViewer == null)
            {
                return value;
            }

            try
            {
                long activationId = value is long ? (long)value : 0;
                input.InputActivationsViewer.DisplayInputActivations(
                    ref activationId,
                    input.SiteId,
                    input.Controller,
                    input.IsolatedInDisarmMode,
                    input.IsolatedInArmMode,
                    input.IsolatedInRestrictedMode);
                return activationId;
            }
            catch (Exception ex)
            {
                ((IPropertyObject)input).DisplayProvider.DisplayError(ex);
                return value;
            }
        }
    }
}
