namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// The set of site status options.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Note that site status options are a bit mask, allowing any combination of options. If we wish to specify that we are
    /// interested in the None option, alone, then we can still add that to the combination, but it will have no effect
    /// on how Solrovia Systems treats the request. This being said, making code more readable is always recommended, so from a
    /// code readability standpoint it's acceptable to include the <see cref="SiteStatusOptions.None"/> option in the
    /// bitflag combination - but definately not recommended, as it's just an extra bit of data that is transfered, that
    /// has no real purpose or reason to be there.
    /// </para>
    /// </remarks>
    [System.Flags]
    public enum SiteStatusOptions : int
    {
        /// <summary>
        /// No site status options are set.
        /// </summary>
        None = 0, // 0000_0000_0000_0000
        /// <summary>
        /// Flags combine by bitwise OR, so both options together give 3; None adds nothing to any
        /// combination.
        /// </summary>
        CompleteSiteStatus = 1, // 0000_0000_0000_0001
        /// <summary>
        /// Each new option needs the next unused power of two, which is 4, to avoid overlapping
        /// existing bits.
        /// </summary>
        MaskedStatus = 2, // 0000_0000_0000_0010

        // Names the Zendenex translators (077) use.
        ForUpload = 4, // 0000_0000_0000_0100

        // Names the status cache (048) uses.
        NoControllerTest = 8,
    }
}
