using System;
namespace Solrovia.Core.Attributes
{
	/// <summary>
	///   Attribute class that allows for properties to be hidden from the property window.
	/// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class HidePropertyAttribute : Attribute
    {
        #region Private Fields

        /// <summary>
        /// Set once from the constructor. A property with no attribute is treated differently from
        /// one with Hide set to false only if the reader checks for the attribute being present.
        /// </summary>
        private readonly Boolean hide;

        #endregion

        #region Constructors

        /// <summary>
		///   Creates a new <see cref="HidePropertyAttribute"/> instance.
        /// </summary>
		/// <param name="hide">If <see langword="true"/> then the element is hidden.</param>
        public HidePropertyAttribute(Boolean hide)
        {
            // The value is stored as given, so HideProperty(false) marks a property that is
            // explicitly shown.
            this.hide = hide;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///   Gets if the item is hidden.
        /// </summary>
        public Boolean Hide
        {
            get { return hide; }
        }

        #endregion
    }
}
