using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    /// <summary>
    /// Dialog contract for picking an input activation for a site.
    /// </summary>
    public interface IInputActivationViewer
    {
        /// <summary>
        /// Displays the input activations.
        /// </summary>
        /// <param name="activationId">The activation id.</param>
        /// <param name="siteDatabaseId">The site database id.</param>
        /// <param name="objectController">The object controller.</param>
        /// <param name="isolatedInDisarmed">if set to <c>true</c> [isolated in disarmed].</param>
        /// <param name="isolatedInArmed">if set to <c>true</c> [isolated in armed].</param>
        /// <param name="isolatedInRestricted">if set to <c>true</c> [isolated in restricted].</param>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        void DisplayInputActivations(
            ref long activationId,
            long siteDatabaseId,
            IAlveVikController objectController,
            bool isolatedInDisarmed,
            bool isolatedInArmed,
            bool isolatedInRestricted
            );
    }
}
