namespace DataWriterLib
{
    /// <summary>
    /// This interface is used to describe atomic data value
    /// </summary>
    public interface IDataField
    {
        //- - - - - - - PROPERTIES - - - - -

        /// <summary>
        /// This property is used to get/set the name of the field
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// This property is used to know if the value is read only
        /// </summary>
        /// <returns>return true if the field is read only</returns>
        bool IsReadOnly { get; }

        //- - - - - - - METHODS - - - - -

        /// <summary>
        /// this method is used to set the value
        /// </summary>
        /// <param name="value">contains the new value</param>
        void SetValue(object value);

        /// <summary>
        /// this method is used to get the value
        /// </summary>
        /// <returns>return the current value</returns>
        object GetValue();
    }
}
