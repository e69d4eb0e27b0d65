using System;
using System.Text;
using Solrovia.ApplicationServer.Common.TimeScheduling;
using Solrovia.ResourceManagement;
using System.Globalization;
using System.Security.Permissions;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// This DaytypeCollectionEditor used to Add/Remove item in Daytype collection editor,
    /// and used to assign the current region to newly created day types.
    /// </summary>
    public class DayTypeCollectionEditor : CollectionEditorBase
    {
        private DayType currentSelectedDayType = null;
        /// <summary>
        /// Initializes a new instance of the <see cref="DayTypeCollectionEditor"/> class.
        /// </summary>
        /// <param name="type">Type of the daytype collection instance.</param>
        public DayTypeCollectionEditor(Type type)
            : base(type)
        {
            HelpString = "Not available in user interface";
            Title = ResourceManager.GetString(@"CollectionTitle_DayTypeCollection");
        }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="itemType">Type of the item.</param>
        /// <returns></returns>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override object CreateInstance(Type itemType)
        {
            object newInstance = null;

            if (itemType == typeof(DayType))
            {
                // New day types take their region from the list being edited; Context.Instance
                // must be a DayTypeList, or the cast gives null and a NullReferenceException
                // follows.
                newInstance = new DayType();
                (newInstance as DayType).CurrentRegionScopeId = (Context.Instance as DayTypeList).RegionId;
                (newInstance as DayType).Regions = (Context.Instance as DayTypeList).RegionId.ToString
                    (CultureInfo.InvariantCulture);
            }
            else
                newInstance = base.CreateInstance(itemType);
            return newInstance;
        }


        /// <summary>
        /// Determines whether this instance [can remove instance] the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if this instance [can remove instance] the specified value;
        /// otherwise, <c>false</c>.
        /// </returns>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override bool CanRemoveInstance(object value)
        {
            bool canRemove = true;
            if (value is DayType)
            {
                // Records the last day type for which removal was queried, whether or not removal
                // is allowed.
                currentSelectedDayType = value as DayType;
                canRemove = currentSelectedDayType.CanRemove();
            }
            else
                canRemove = base.CanRemoveInstance(value);
            return canRemove;
        }

        /// <summary>
        /// Creates the type of the collection item.
        /// </summary>
        /// <returns>The appropriate type of collection item</returns>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override Type CreateCollectionItemType()
        {
            // The editor always creates DayType items, so the DayType branch of CreateInstance is
            // the one taken.
            return typeof(DayType);
        }
    }
}
