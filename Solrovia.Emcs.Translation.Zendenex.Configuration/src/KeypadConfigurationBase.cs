/*
 * Abstract per-keypad record, one instance per logical id under ConfigurationType.Keypad; the
 * System.ComponentModel attributes give property-grid editors a category, label and help text for
 * the members that carry them.
 */
using System.Collections;
using System.ComponentModel;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class KeypadConfigurationBase : ObjectBase
    {
        /// <summary>
        /// These are public bounds for the keypad index and PhysicalId, and the abstract setters do
        /// not enforce them.
        /// </summary>
        public const int MaxKeypads = 16;
        public const int MaxPhysicalId = 128;

        protected KeypadConfigurationBase(int logicalId, byte[] configurationData)
            : base(ConfigurationType.Keypad, logicalId, configurationData)
        {
        }

        [Category("General")]
        [DisplayName("Keypad Model")]
        [Description("Model of the Keypad")]
        public abstract KeypadModelType Model { get; set; }

        [Category("General")]
        [DisplayName("Physical ID")]
        [Description("Physical ID of the Keypad")]
        public abstract int PhysicalId { get; set; }
        public abstract bool MainKeypad { get; }

        /// <summary>
        /// This property is get-only, so area access is changed through SetAreaAccess for one area
        /// or ResetAllAreaAccess for all of them.
        /// </summary>
        [Category("General")]
        [DisplayName("Area Access")]
        [Description("Area Access of the Keypad")]
        public abstract BitArray AreaAccess { get; }
        public abstract void ResetAllAreaAccess();
        public abstract void SetAreaAccess(int area, bool value);

        /// <summary>
        /// This member has no ComponentModel attributes, so a property grid shows it under its
        /// member name in its default category.
        /// </summary>
        public abstract bool EnableCardAccess { get; set; }
        
        [Category("General")]
        [DisplayName("Disable During Day")]
        [Description("Disable During Day")]
        public abstract bool DisableDuringDay { get; set; }
        
        [Category("General")]
        [DisplayName("Return To Idle")]
        [Description("Return To Idle")]
        public abstract bool ReturnToIdle { get; set; }
        
        [Category("General")]
        [DisplayName("Update LEDs")]
        [Description("Update LEDs")]
        public abstract bool UpdateLeds { get; set; }
    }
}
