namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different types of of users to areas.
    /// </summary>
    public enum AreaUserType
    {
        /// <summary>
        /// Not used.
        /// </summary>
        Unused = 0,

        /// <summary>
        /// Type of user is staff one.
        /// </summary>
        StaffType1 = 1,

        /// <summary>
        /// Type of user is staff two.
        /// </summary>
        StaffType2 = 2,

        /// <summary>
        /// Type of user is staff three.
        /// </summary>
        StaffType3 = 3,

        /// <summary>
        /// Type of user is staff four.
        /// </summary>
        StaffType4 = 4,

        /// <summary>
        /// Type of user is guard.
        /// </summary>
        GuardType = 5,

        /// <summary>
        /// Type of user is engineer.
        /// </summary>
        Engineer = 6,

        /// <summary>
        /// Type of user is service.
        /// </summary>
        Service = 7,

        /// <summary>
        /// Type of user is ATM.
        /// </summary>
        Atm = 8,

        /// <summary>
        /// Type of user is cleaner.
        /// </summary>
        Cleaner = 9,

        /// <summary>
        /// Type of user is cleaner type two.
        /// </summary>
        CleanerType2 = 10,

        /// <summary>
        /// Type of user is auxiliary one.
        /// </summary>
        Auxiliary1 = 11,

        /// <summary>
        /// Type of user is auxiliary two.
        /// </summary>
        Auxiliary2 = 12,

        /// <summary>
        /// Type of user is duress.
        /// </summary>
        DuressType = 13,

        /// <summary>
        /// The area user is a remote operator.
        /// </summary>
        RemoteOperation = 14,

        /// <summary>
        /// The area user is a controller triggered operator.
        /// </summary>
        ControllerTriggered = 15,

        // Names the Zendenex translators (077) use.
        Device = 16,
        Duress = 17,
        Initial = 18,
        PowerFail = 19,
        Remote = 20,
        SimpleDuress = 21,
        System = 22,
        User = 23,
        VirtualEntry = 24,

        // Names the IxneDex and Redcare translators (069, 078) use.
        Area = 25,
    }
}
