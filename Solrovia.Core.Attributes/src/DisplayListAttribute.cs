using System;
namespace Solrovia.Core.Attributes
{
    /// <summary>
    /// Display List Attribute class
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DisplayListAttribute : Attribute
    {
        #region Private Fields

        /// <summary>
        /// The flag is fixed when the attribute is declared. AllowMultiple is false, so one
        /// property cannot carry both true and false.
        /// </summary>
        private readonly Boolean showList;

        #endregion

        #region Constructors

        /// <summary> Creates the attribute with the list shown. </summary>
        public DisplayListAttribute() : this(true)
        {
        }

        /// <summary>
        /// Constructor for DisplayListAttribute
        /// </summary>
        /// <param name="showList">Show list or not</param>
        public DisplayListAttribute(Boolean showList)
        {
            // Stored as given. This class gives the flag no meaning of its own, so its effect
            // depends on whoever reads it.
            this.showList = showList;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the ShowList.
        /// </summary>
        public Boolean ShowList
        {
            get { return showList; }
        }

        #endregion
    }
}
