using System;
using System.ComponentModel;
using System.Security.Permissions;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.PowerSupplies
{
    #region << Using >>
    #endregion

    /// <summary>
    /// <para>
    /// Objects of this class represent commands to restore mode for a power supply to normal mode.
    /// </para>
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class PowerSupplyRestoreModeCommand : PowerSupplyCommand
    {
        #region << Variables >>
        /// <summary>
        /// Defaults to Isolate, the same as the isolate command.
        /// </summary>
        private PowerSupplyEventType powerSupplyEventType = PowerSupplyEventType.Isolate;
        #endregion

        #region << Property(s) >>

        #region << Code >>
        /// <summary>
        /// <para>
        /// Returns the type string of the command.
        /// </para>
        /// <para>
        /// Setter of this property is not available.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override string Code
        {
            // This is the type code. It must stay distinct from PowerSupplyIsolateModeCommand's
            // code.
            get { return "PowerSupplyRestoreModeCommand"; }
        }
        #endregion

        #region << PowerSupplyEventType >>
        /// <summary>
        /// Gets or sets a value for power supply event type.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_PowerSupplyIsolateMode_PowerSupplyEventType_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_PowerSupplyIsolateMode_PowerSupplyEventType_Description")]
        [LocCategoryAttribute("CommandManagement_PowerSupplyIsolateMode_PowerSupplyEventType_Category")]
        [CLSCompliant(false)]
        [SolroviaResourceEnum("PowerSupplyEventType_Enum_{0}", AllowedValues = new object[] { PowerSupplyEventType.Latch, PowerSupplyEventType.Isolate })]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public PowerSupplyEventType PowerSupplyEventType
        {
            // This reuses the isolate command's localisation keys, so both grids show the same
            // label and description for this property.
            get { return powerSupplyEventType; }
            set { powerSupplyEventType = value; }
        }
        #endregion

        #endregion

    }
}
