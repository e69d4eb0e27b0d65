using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Security.Permissions;
using Solrovia.Attributes;
using System.Windows.Forms.Design;
using Solrovia.ApplicationServer.Common.Interfaces;
namespace Solrovia.ApplicationServer.Common.TimeScheduling
{
    /// <summary>
    /// TimePickerEditor class is used to create our own typed property editor
    /// </summary>
    public class TimePickerEditor : UITypeEditor
    {
        #region Constructors

        /// <summary>
        /// TimePickerEditor constructor
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public TimePickerEditor() : base()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method indicates the edit style for the <see cref="DateTimePicker"/>
        /// </summary>
        /// <param name="context">Describes the context</param>
        /// <returns>Returns dropdown style.</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // The drop-down style makes the grid show an arrow button that opens the picker.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// This method creates the control to be displayed for the edit value.
        /// </summary>
        /// <param name="context">Describes the context.</param>
        /// <param name="provider">Service provider.</param>
        /// <param name="value">Holds the value.</param>
        /// <returns>Returns object type control value.</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            TimeInterval timeInterval = null;
            // Unboxed before the try, so a null or non-DateTime value throws to the caller instead
            // of reaching the handler.
            DateTime tm = (DateTime)value;
            try
            {
                // Only a TimeInterval instance gets the picker, which writes the chosen time back
                // through ref. For any other instance, or after an error, the value returns
                // unchanged.
                if(context.Instance is TimeInterval)
                {
                    timeInterval = context.Instance as TimeInterval;
                    timeInterval.TimePickerDisplayer.DisplayTimePicker(provider, ref tm);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return tm;
        }

        #endregion
    }
}
