namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// This enum defines the various testing opportunities available in the digital
    /// modem object.
    /// </summary>
    public enum DialupTestType
    {
        /// <summary>
        /// Test all of the numbers in the number collection
        /// </summary>
        AllNumbers = 0,
        /// <summary>
        /// Test only those item in the number collection that are designated as 
        /// base station numbers
        /// </summary>
        AllBaseStationNumbers = 1,
        
        ///<summary>Use the base station line for the test</summary>
        BaseStationLine = 2,

        // Names the Zendenex translators (077) use.
        Controller = 3,
    }
}
