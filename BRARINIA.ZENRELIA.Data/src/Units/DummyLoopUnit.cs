using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Implementation of a default unit e.g. for meas electronics
    /// </summary>
    public class DummyLoopUnit : LoopUnit
    {
        /// <summary>
        /// Only set by the named constructor; the default constructor leaves it 0, so such units
        /// get the generic icon.
        /// </summary>
        private byte _TypeCode;

        /// <summary>
        /// Default constructor for a dummy loop unit
        /// </summary>
        public DummyLoopUnit()
            : base ("", 0, null, 0, 0, 0)
        {
        }

        /// <summary>
        /// Constructor with name and typ code
        /// </summary>
        /// <param name="name">name of unit</param>
        /// <param name="typecode">tyep code</param>
        public DummyLoopUnit(string name, byte typecode)
            : base(name, 0, null, 0, 0, 0)
        {
            _TypeCode = typecode;
        }

        /// <summary>
        /// Index of loop list icon
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get
            {
                // check for meas unit
                if (_TypeCode == 254)
                {
                    // Type code 254 marks a measuring unit and selects its own icon.
                    return 45;
                }
                else
                {
                    // Every other type code, including 0, falls back to the general placeholder
                    // icon.
                    return 37;
                }
            }
        }
    }
}
