namespace Solrovia.ApplicationServer.Common
{
    #region Using Directives

    using System;
    using System.Diagnostics.CodeAnalysis;

    #endregion

    /// <summary>
    /// Methods to display controls which are not supported by SmartPropertygrid inbuild controls.
    /// This interface should be used whenever existing framework using SmartController, to utilise
    /// more advanced controls those are not supported by the SPG.
    /// </summary>
    public interface IControlDisplayer
    {
        /// <summary>
        /// Method to show a value on a DateTimePicker
        /// </summary>
        /// <param name="provider">Service provider for hosting</param>
        /// <param name="dateValue">Output DateTime value</param>
        [SuppressMessage( "Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#" )]
        void DisplayTimePicker(IServiceProvider provider, ref DateTime dateValue);
    }
}
