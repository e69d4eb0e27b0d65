#region Using Directives

using System.Drawing;

#endregion

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Methods to display image on Site manager.
    /// </summary>
    public interface IImageViewer
    {
        /// <summary>
        /// Method to show a value on a DisplayImage
        /// </summary>
        /// <param name="image">Image to display</param>
        void DisplayImage( Image image );
    }
}
