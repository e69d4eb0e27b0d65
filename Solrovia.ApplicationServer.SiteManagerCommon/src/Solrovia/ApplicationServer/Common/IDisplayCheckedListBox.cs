namespace Solrovia.ApplicationServer.Common
{
    #region Using Directives

    using System;

    #endregion

    /// <summary>
    /// Interface for displaying items in a CheckedListBox.
    /// </summary>
    public interface IDisplayCheckedListBox
    {
        /// <summary>
        /// Method for displaying items in a CheckedListBox.
        /// </summary>
        /// <param name="provider">The service provider used for hosting the CheckedListBox.</param>
        /// <param name="table">The source table for the CheckedListBox items.</param>
        void DisplayCheckedListBox( IServiceProvider provider, System.Data.DataTable table );
        /// <summary>
        /// Takes its items from the given table, the same way DisplayCheckedListBox does.
        /// </summary>
        void DisplayListBox( IServiceProvider provider, System.Data.DataTable table);
    }
}
