using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// warn the user about device inovonic controller port changing
    /// </summary>
    public class DeviceInovonicControllerPortUsedPropertyValidator : PropertyValidatorBase
    {
        string message;
        string caption;

        public DeviceInovonicControllerPortUsedPropertyValidator(string message, string caption)
        {
            this.caption = caption;
            this.message = message;
        }

        /// <summary>
        /// When an existing value changes while the Inovonic hardware has a non-zero
        /// ControllerPortUsed, the user must confirm with Yes, otherwise the change is refused.
        /// </summary>
        public override bool Check(object value, bool modify)
        {
            bool valid = base.Check(value, modify);
            if (Enumerator.Property.Value.PreviousValue != null)
            {
                // The selected object must be a Device whose DeviceHardware is a
                // DeviceSolroviaInovonic. Otherwise the cast throws.
                if (valid && ((DeviceSolroviaInovonic)((Device)(Enumerator.Property.ParentGrid.SelectedObject)).DeviceHardware).ControllerPortUsed != 0)
                {
                    valid = (((AlveVik)(Enumerator.Property.ParentGrid.SelectedObject)).DisplayProvider.DisplayWarning(message, caption) == DialogResult.Yes);
                }
            }
            return valid;
        }
    }
}
