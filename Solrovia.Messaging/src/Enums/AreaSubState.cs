namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different sub states of an area.
    /// </summary>
    public enum AreaSubState
    {
        /// <summary>
        /// No substate.
        /// </summary>
        None = 0,

        /// <summary>
        /// Engineering state.
        /// </summary>
        Engineering = 1,

        /// <summary>
        /// Maintenance state.
        /// </summary>
        Maintenance = 2,

        /// <summary>
        /// Cleaner state.
        /// </summary>
        Cleaner = 3,

        /// <summary>
        /// Atm state.
        /// </summary>
        Atm = 4,

        /// <summary>
        /// Duress state.
        /// </summary>
        Duress = 5,

        /// <summary>
        /// Management state.
        /// </summary>
        Management = 6,

        /// <summary>
        /// Courier state.
        /// </summary>
        Courier = 7,

        /// <summary>
        /// Guard state.
        /// </summary>
        Guard = 8,

        /// <summary>
        /// Aux1 state.
        /// </summary>
        Aux1 = 9,

        /// <summary>
        /// Aux2 state.
        /// </summary>
        Aux2 = 10,

        // Names the Zendenex translators (077) use.
        Exit = 11,
        NightArmed = 12,
        Normal = 13,
        Part = 14,
        Perimeter = 15,
        Sleep = 16,
        Speed = 17,
        Stay = 18,
        StayArmed = 19,
        Take = 20,
        UnlockedSensitiveSet = 21,
    }
}
