#region using directives
using Solrovia.Attributes;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Solrovia.ResourceManagement;
#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A <see cref="TypeConverter"/> to display a dropdown list of all valid calendars for a property
    /// </summary>
    public class GenericCalendarConverter : GenericGlobalObjectConverter
    {
        /// <summary>
        /// The true argument is passed through to GenericGlobalObjectConverter, which supplies all
        /// of this converter's behaviour.
        /// </summary>
        public GenericCalendarConverter()
            : base(Solrovia.Messaging.OpenAlveVikType.Calendar, true)
        {
        }
    }
}
