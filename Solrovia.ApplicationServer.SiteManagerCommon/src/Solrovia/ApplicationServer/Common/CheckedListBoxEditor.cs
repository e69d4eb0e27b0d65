using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Defines a property grid control style editor based upon a CheckedListBox control.
    /// </summary>
    /// <typeparam name="T">Type of the conrol values.</typeparam>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class CheckedListBoxEditor<T> : UITypeEditor
    {
        /// <summary>
        /// Gets the editing style of the <see cref="M:System.Drawing.Design.UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext,System.IServiceProvider,System.Object)"/> method.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
        /// <returns>A <see cref="T:System.Drawing.Design.UITypeEditorEditStyle"/> value that indicates the style of editor used by the <see cref="M:System.Drawing.Design.UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext,System.IServiceProvider,System.Object)"/> method. If the <see cref="T:System.Drawing.Design.UITypeEditor"/> does not support this method, then <see cref="M:System.Drawing.Design.UITypeEditor.GetEditStyle(System.ComponentModel.ITypeDescriptorContext)"/> will return <see cref="F:System.Drawing.Design.UITypeEditorEditStyle.None"/>.
        /// </returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Edits the specified object's value using the editor style indicated by the <see cref="M:System.Drawing.Design.UITypeEditor.GetEditStyle"/> method.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
        /// <param name="provider">An <see cref="T:System.IServiceProvider"/> that this editor can use to obtain services.</param>
        /// <param name="value">The object to edit.</param>
        /// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edit value dialog requires the service provider
            if (provider == null)
                return null;

            // We need an IWindowsFormsEditorService instance
            IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (editorService == null)
                return null;

            // Make sure the context is available
            if (context == null || context.PropertyDescriptor == null || context.PropertyDescriptor.Converter == null)
                return null;

            // We need a TypeConverter with standard values
            TypeConverter converter = context.PropertyDescriptor.Converter;
            // The converter must both list the candidate values and render them as text for the
            // list box.
            if (!converter.GetStandardValuesSupported(context) || !converter.CanConvertTo(context, typeof(String)))
                return null;

            // Get the standard values
            ICollection standardValues = converter.GetStandardValues(context);
            if (standardValues == null)
                return null;

            // Make sure the value is a collection of the correct type
            ICollection<T> selectedValues = (ICollection<T>)value;
            if (selectedValues == null)
                return null;

            // Create a list box and a list to hold the standard values
            CheckedListBox checkedListBox = new CheckedListBox();
            // This keeps, for each list box index, the value at that position, because the list
            // box holds only display strings.
            List<T> copyStandardValues = new List<T>();

            // Populate both lists
            foreach (object stdValue in standardValues)
            {
                // Standard values that are not of type T are skipped, so the indexes of the two
                // lists stay aligned.
                if (stdValue is T)
                {
                    T testValue = (T)stdValue;
                    string displayValue = converter.ConvertToInvariantString(context, testValue);
                    bool checkedItem = selectedValues.Contains(testValue);
                    checkedListBox.Items.Add(displayValue, checkedItem);
                    copyStandardValues.Add(testValue);
                }
            }

            // Check any changes
            checkedListBox.CheckOnClick = true;

            // Display the dialog
            editorService.DropDownControl(checkedListBox);
            // The caller's collection is changed in place and returned; when the drop-down closes,
            // its contents are replaced by the checked items.
            selectedValues.Clear();

            // Add the checked values to the selected values collection
            foreach (int index in checkedListBox.CheckedIndices)
            {
                selectedValues.Add(copyStandardValues[index]);
            }

            // And return it
            return selectedValues;
        }
    }
}
