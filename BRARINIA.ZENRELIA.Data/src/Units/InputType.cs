/*
 * Describes one input type by name, id and SSD value. Fixed ids classify a type as a zone line, an
 * alarm point or a pre-alarm point, and other flags control which input settings are visible or
 * enabled.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class InputType
    {
        #region Fields

        private String _Name;
        private UInt32 _Id;
        private Int32 _SSDValue;

        #endregion Fields

        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public UInt32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public Int32 SSDValue
        {
            get { return _SSDValue; }
            set { _SSDValue = value; }
        }

        /// <summary>
        /// Only ids 16 and 29 count as zone-line inputs.
        /// </summary>
        public Boolean IsZoneLineInput
        {
            get { return _Id == 16u || _Id == 29u; }
        }
        
        /// <summary>
        /// Zone-line ids and ids 7 and 21 are alarm points. For example, id 7 gives true here but
        /// false for IsZoneLineInput.
        /// </summary>
        public Boolean IsAlarmPoint
        {
            get { return IsZoneLineInput || _Id == 7u || _Id == 21u; }
        }

        /// <summary>
        /// Only id 14 counts, and it is not an alarm point by IsAlarmPoint.
        /// </summary>
        public Boolean IsPreAlarmPoint
        {
            get { return _Id == 14u; }
        }

        public Boolean AlarmPointVisible { get; set; }

        public Types.AlarmPointControls VisibleAlarmPointControls { get; set; }

        public Types.TechnicalWarningControls VisibleTechnicalWarningControls { get; set; }

        public UInt32 MinAddress { get; set; }

        public Boolean AddressEnabled { get; set; }

        public Boolean ZoneEnabled { get; set; }

        public Boolean TextEnabled { get; set; }

        public InputType(String theName, uint theId, Int32 theSSDValue)
        {
            Name = theName;
            Id = theId;
            SSDValue = theSSDValue;
        }

        /// <summary>
        /// Lists and combo boxes show the type by its name.
        /// </summary>
        public override String ToString()
        {
            return _Name;
        }
    }
}
