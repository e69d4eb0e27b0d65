using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Solrovia.ApplicationServer.SiteManagerCommon.UserControls;

namespace Solrovia.Client.Common.UITypeEditors
{
    /// <summary>
    /// Represents an editor that works for all types of DateTime and has to use RadDatePicker instead of MonthCalendar as drop down.
    /// </summary>
    public class DateTimeTypeRadEditor : UITypeEditor
    {
        /// <summary>
        /// Gets a value indicating whether users can resize the editor by using the mouse.
        /// </summary>
        /// <returns>True if the editor can be resized by the user; otherwise, false.</returns>
        public override bool IsDropDownResizable
        {
            // The drop-down keeps the size the date picker gives it.
            [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeTypeRadEditor"/> class.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public DateTimeTypeRadEditor()
        {
        }

        /// <summary>
        /// When overridden in a derived class, gets the editor style used by the <see cref="M:System.Drawing.Design.UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext,System.IServiceProvider,System.Object)"></see> method.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that can be used to gain additional context information.</param>
        /// <returns>
        /// A <see cref="T:System.Drawing.Design.UITypeEditorEditStyle"></see> value that indicates the style of editor used by the
        /// <see cref="M:System.Drawing.Design.UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext,System.IServiceProvider,System.Object)"></see> method. If the <see cref="T:System.Drawing.Design.UITypeEditor"></see>
        /// does not support this method, then <see cref="M:System.Drawing.Design.UITypeEditor.GetEditStyle"></see> will return
        /// <see cref="F:System.Drawing.Design.UITypeEditorEditStyle.None"></see>.
        /// </returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // The drop-down is offered for every instance, with no check on the context.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Edits the specified object's value using the editor style indicated by the <see cref="M:System.Drawing.Design.UITypeEditor.GetEditStyle"></see> method.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that can be used to gain additional context information.</param>
        /// <param name="provider">An <see cref="T:System.IServiceProvider"></see> that this editor can use to obtain services.</param>
        /// <param name="value">The object to edit.</param>
        /// <returns>
        /// The new value of the object. If the value of the object has not changed, this should return the same object it was passed.
        /// </returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust"),
            SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            try
            {
                IWindowsFormsEditorService editorService = null;

                if (provider != null)
                {
                    // Outside a Windows Forms property grid there is no editor service, and the
                    // value is returned unchanged.
                    editorService = provider.GetService(typeof (IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                }

                if (editorService != null)
                {
                    // Create a RadDatePicker to return as our drop down
                    var dateTimePicker = new PropertyRadDatePicker(value != null ? (DateTime) value : DateTime.Today, editorService, (Attributes.IPropertyObject)context.Instance);
                    // The latest date the picker accepts is 31 December 3100.
                    dateTimePicker.MaxDateRange = new DateTime(3100, 12, 31);
                    // Call our drop down control
                    editorService.DropDownControl(dateTimePicker);

                    // Set the new value of the property
                    value = dateTimePicker.Value;
                }
            }
            catch (Exception ex)
            {
                    ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // This is the picked date, or the original value if there was no editor service or an
            // error was raised.
            return value;
        }
    }
}
