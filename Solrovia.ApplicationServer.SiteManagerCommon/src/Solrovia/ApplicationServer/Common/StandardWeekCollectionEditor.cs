using System;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// This class represents for StandardWeekDayList collection editor form to customize.
    /// </summary>
    public class StandardWeekCollectionEditor : CollectionEditorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StandardWeekCollectionEditor"/> class.
        /// </summary>
        /// <param name="type">Type of the collection editor.</param>
        public StandardWeekCollectionEditor(Type type)
            : base(type)
        {
            Title = ResourceManager.GetString("TimeScheduling_Display_StandardWeekDayList");
            // Title and HelpString are read when the form is created, so they must be set before
            // that, here in the constructor.
            HelpString = "Not available in user interface";
        }

    }
}
