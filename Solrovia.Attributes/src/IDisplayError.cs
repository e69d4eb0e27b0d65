using System;
using System.Windows.Forms;

namespace Solrovia.Attributes
{
    /// <summary>
    /// Shows errors, information and warnings to the user of a property object. The program that
    /// shows the object (the property grid's host) hands it in through
    /// <see cref="IPropertyObject.DisplayProvider"/>. A text is a resource key, except in the
    /// Generated methods, which take text built at run time.
    /// </summary>
    public interface IDisplayError
    {
        /// <summary>Shows an error.</summary>
        void DisplayError(Exception exception);

        /// <summary>Shows information, given by resource keys for the text and the caption.</summary>
        void DisplayInfo(string message, string caption);

        /// <summary>Shows a warning, given by resource keys, and returns the user's answer.</summary>
        DialogResult DisplayWarning(string message, string caption);

        /// <summary>Shows information whose text was built at run time.</summary>
        void DisplayGeneratedInfo(string message, string caption);

        /// <summary>Shows a warning whose text was built at run time and returns the user's answer.</summary>
        DialogResult DisplayGeneratedWarning(string message, string caption);
    }
}
