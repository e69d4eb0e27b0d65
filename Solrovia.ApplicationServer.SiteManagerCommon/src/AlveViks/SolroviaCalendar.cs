/*
 * Calendar object holding three one-off and three recurring holiday strings. The property editor
 * shows them, GetPropertiesToSave writes them as named rows, and ValidateData requires at least
 * one of them to be set. GetAlveVikSaveParameters returns fixed save values apart from the two
 * identifiers.
 */
using System;
using System.Data;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using System.ComponentModel;
using Solrovia.ResourceManagement;
using System.Drawing.Design;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// The recurring properties reuse the resource keys and PropertyOrder numbers of HolidayOne to
    /// HolidayThree, so each pair shares its display name, category, description and order value.
    /// </summary>
    [Serializable]
    [DefaultProperty("ObjectName")]
    [TypeConverter(typeof(PropertySorter))]
    public class SolroviaCalendar : AlveVik
    {

        /// <summary>
        /// Default constructor
        /// </summary>
        public SolroviaCalendar()
            : base(OpenAlveVikType.Calendar)
        {
        }

        #region Properties

        /// <summary>
        /// HoldidayOne 
        /// </summary>
        [LocDisplayName("Calendar_Display_HolidayOne")]
        [LocCategory("Calendar_Category_HolidayOne")]
        [MainProperty(true)]
        [LocDescription("Calendar_Description_HolidayOne")]
        [PropertyOrder(1)]
        public string HolidayOne { get; set; }

        /// <summary>
        /// HoldidayTwo 
        /// </summary>
        [LocDisplayName("Calendar_Display_HolidayTwo")]
        [LocCategory("Calendar_Category_HolidayTwo")]
        [MainProperty(true)]
        [LocDescription("Calendar_Description_HolidayTwo")]
        [PropertyOrder(2)]
        public string HolidayTwo { get; set; }

        /// <summary>
        /// HoldidayThree 
        /// </summary>
        [LocDisplayName("Calendar_Display_HolidayThree")]
        [LocCategory("Calendar_Category_HolidayThree")]
        [MainProperty(true)]
        [LocDescription("Calendar_Description_HolidayThree")]
        [PropertyOrder(3)]
        public string HolidayThree { get; set; }

        /// <summary>
        /// RecurringHolidayOne 
        /// </summary>
        [LocDisplayName("Calendar_Display_HolidayOne")]
        [LocCategory("Calendar_Category_HolidayOne")]
        [MainProperty(true)]
        [LocDescription("Calendar_Description_HolidayOne")]
        [PropertyOrder(1)]
        public string RecurringHolidayOne { get; set; }

        /// <summary>
        /// RecurringHolidayTwo 
        /// </summary>
        [LocDisplayName("Calendar_Display_HolidayTwo")]
        [LocCategory("Calendar_Category_HolidayTwo")]
        [MainProperty(true)]
        [LocDescription("Calendar_Description_HolidayTwo")]
        [PropertyOrder(2)]
        public string RecurringHolidayTwo { get; set; }

        /// <summary>
        /// RecurringHolidayThree 
        /// </summary>
        [LocDisplayName("Calendar_Display_HolidayThree")]
        [LocCategory("Calendar_Category_HolidayThree")]
        [MainProperty(true)]
        [LocDescription("Calendar_Description_HolidayThree")]
        [PropertyOrder(3)]
        public string RecurringHolidayThree { get; set; }

        /// <summary>
        /// Indicates if the calendar is new or already exists in the database
        /// </summary>
        [Browsable(false)]
        public bool NewCalendar { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a list of the packaged properties in sending sequence
        /// </summary>
        /// <param name="propertiesToFill">DataTable to store values</param>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            if (addClassProperty)
            {
                // The class-name row is written first, and only when the caller asks for it.
                AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
            }

            // Base rows come before the calendar's own. False is passed because the class-name row
            // was handled above.
            base.GetPropertiesToSave(propertiesToFill, false);

            // Row names match the property names. Values are passed as they are, including null or
            // empty for holidays that are not set.
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "HolidayOne", HolidayOne);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "HolidayTwo", HolidayTwo);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "HolidayThree", HolidayThree);

            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "RecurringHolidayOne", this.RecurringHolidayOne);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "RecurringHolidayTwo", this.RecurringHolidayTwo);
            AlveVik.AddPropertyValue(propertiesToFill, string.Empty, "RecurringHolidayThree", this.RecurringHolidayThree);

            // Custom properties are added last, after all fixed rows.
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Returns the parameters used to save this object
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId
                , out string name, out long? idOfParent, out int id, out int? regionId)
        {
            // Only the two identifiers come from the object: Id and LogicalId. The rest are fixed:
            // node type "None", node id 0, name "Calendar", and no parent or region.
            alveVikId = Id;
            nodeType = "None";
            nodeId = 0;
            name = "Calendar";
            idOfParent = null;
            id = LogicalId;
            regionId = null;
        }
        
        /// <summary>
        /// Validate object properties
        /// </summary>
        public override bool ValidateData()
        {
            bool validated = true;

            // Cleared first, so a message from an earlier failed check does not survive a passing
            // one.
            ErrorMessage = string.Empty;

            // Fails only when all six holidays are null or empty. For example, setting only
            // RecurringHolidayTwo is enough to pass.
            if (string.IsNullOrEmpty(this.HolidayOne) && string.IsNullOrEmpty(this.HolidayTwo) && 
                string.IsNullOrEmpty(this.HolidayThree) && string.IsNullOrEmpty(this.RecurringHolidayOne) && 
                string.IsNullOrEmpty(this.RecurringHolidayTwo) && string.IsNullOrEmpty(this.RecurringHolidayThree))
            {
                ErrorMessage = ResourceManager.GetString("Calendar_Error_NoHolidays");
                validated = false;
            }

            return validated;
        }
        #endregion
    }
}
