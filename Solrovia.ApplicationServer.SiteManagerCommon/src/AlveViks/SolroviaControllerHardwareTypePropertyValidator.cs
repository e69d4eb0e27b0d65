/*
 * Asks the user to confirm a controller hardware type change in the property grid. The warning can
 * only appear after the base check passes and the property has a previous value. It is then shown
 * only if the controller has not already been warned and its hardware type is nonzero. The change
 * stands only when the user answers Yes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Warn the user about hardware type change in the Pacomcontroller.
    /// </summary>
    public class SolroviaControllerHardwareTypePropertyValidator : PropertyValidatorBase
    {
        private string message;
        private string caption;

        public SolroviaControllerHardwareTypePropertyValidator(string message, string caption)
        {
            this.caption = caption;
            this.message = message;            
        }

        public override bool Check(object value, bool modify)
        {
            bool valid = base.Check(value, modify);
            if (Enumerator.Property.Value.PreviousValue != null)
            {
                // The selected object is cast both to Controller here and to AlveVik below, so it
                // must be both.
                Controller selectedControllerObject = (Controller)Enumerator.Property.ParentGrid.SelectedObject;
                if (valid && !selectedControllerObject.IsHardwareTypeChangedWarned && (int)selectedControllerObject.HardwareType != 0)
                {
                    valid =(((AlveVik)(Enumerator.Property.ParentGrid.SelectedObject)).DisplayProvider.DisplayWarning(message, caption) == DialogResult.Yes);
                }
            }
            return valid;
        }
    }
}
