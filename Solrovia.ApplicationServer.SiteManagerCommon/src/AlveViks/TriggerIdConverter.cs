/*
 * Configures the base database id converter for OpenAlveVikType.TriggerTimer values, adding no
 * behaviour of its own.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using Solrovia.Messaging;

    public class TriggerIdConverter : BaseDatabaseIdConverter
    {
        #region Constructors
        /// <summary>
        /// The type and flag are fixed here, so every instance converts trigger timer ids.
        /// </summary>
        public TriggerIdConverter() : base( OpenAlveVikType.TriggerTimer, true )
        {
        }
        #endregion
    }
}
