using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.PowerSupplies
{
    #region << Using >>
    #endregion

    /// <summary>
    /// <para>
    /// Objects of this class represent commands to isolate mode for a power supply.
    /// </para>
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class PowerSupplyIsolateModeCommand : PowerSupplyCommand
    {
        #region << Variables >>
        /// <summary>
        /// Defaults to Isolate. The grid offers only Latch and Isolate.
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
            // This is the type code. It must stay distinct from PowerSupplyRestoreModeCommand's
            // code.
            get { return "PowerSupplyIsolateModeCommand"; }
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
            // The setter accepts any enum value. The AllowedValues restriction applies only to the
            // type converter's choices in the grid.
            get { return powerSupplyEventType; }
            set { powerSupplyEventType = value; }
        }
        #endregion

        #endregion

    }
}
