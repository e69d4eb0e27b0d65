using System;
using System.ComponentModel;
using System.Drawing.Design;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using System.Security.Permissions;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// This class defines the OperationalHours Editor class. This class will display the time schedule selector 
    /// dialog when the cell is clicked.
    /// </summary>
    public class OperationalHoursEditor : UITypeEditor
    {
        #region Constructors
        /// <summary>
        /// Constructor for OperationalHoursEditor class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public OperationalHoursEditor()
        {

        }

        #endregion

        #region Overrides of UITypeEditor

        /// <summary>
        /// To get the editor status.
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <returns>the modal edit style</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal style makes the grid show a button that opens the dialog from EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Definition of EditorValue method, used to edit the parent value
        /// </summary>
        /// <param name="context">contextual identifiers for serialization and object data deserialization</param>
        /// <param name="provider">service provider, refer to System.IServiceProvider</param>
        /// <param name="value">old value for this field</param>
        /// <returns>value of new value entered by user</returns>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            AlveVik alveVik = null ;

            // Unboxed outside the try, so a value that is not a boxed int throws to the caller
            // instead of being reported.
            int intIdSelected = (int)value; 

            try
            {                
                alveVik = context.Instance as AlveVik;
                // The selector writes the chosen id back through the ref argument.
                alveVik.TimeScheduleSelectorViewer.DisplayTimeScheduleSelector(ref intIdSelected, alveVik.SiteId);
            }
            catch (Exception ex)
            {
                ((IPropertyObject) context.Instance).DisplayProvider.DisplayError(ex);
            }

            // If the dialog call throws, the id passed in is returned, so the property keeps its
            // old value.
            return intIdSelected;
        }

        #endregion
    }
}
