/*
 * Models one site for a property-grid editor and for saving: its identity, address, contact data,
 * region and time zone, coordinates and option flags. Attributes on each property set its
 * localized label, category, order and editor; GetPropertiesToSave flattens the whole object into
 * DataTable rows, putting latitude and longitude under their own group names. Setting Region, or
 * asking for save parameters, looks the region up through TimeScheduleController and copies its
 * time-zone name into TimeZone. Each coordinate is a GeographicalLocation whose setters reject
 * out-of-range parts. GeographicalConverter shows a coordinate as one line of text and parses
 * edited text back, and CountryConverter fills the Country drop-down from the installed cultures.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Solrovia.Core.Contracts;
using Solrovia.Core.Attributes;
using Solrovia.Attributes;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.TimeScheduling;
using Solrovia.ResourceManagement;
using Solrovia.Emcs.MessageBus;
using System.ComponentModel;
using System.Data;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    #region Site

    /// <summary>
    /// PropertySorter orders the grid rows by the PropertyOrder and LocCategory attributes below,
    /// and SiteNumber is the row the grid selects first.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    [DefaultProperty("SiteNumber")]
    [Serializable]
    public class Site : AlveVik
    {
        #region Fields

        /// <summary>
        /// Stored as long, but ValidateData casts it to int before passing it to
        /// SolroviaGlobals.ValidateSiteNumber.
        /// </summary>
        long siteNumber;
        string siteName;

        string street;
        string city;
        string state;
        string zipcode; 
        string country;

        string phone;
        string fax;
        string emailAddress;
        string websiteAddress;

        /// <summary>
        /// Changed through the Region setter, which refreshes timeZone before storing the new id,
        /// so the two fields stay paired.
        /// </summary>
        int region;
        /// <summary>
        /// Written straight by updateTimeZone, bypassing the TimeZone setter; it stays null or
        /// empty until a region lookup succeeds or a caller sets it.
        /// </summary>
        string timeZone;

        /// <summary>
        /// Both coordinates may be null here; the Latitude and Longitude getters create them on
        /// first read.
        /// </summary>
        GeographicalLocation latitude;
        GeographicalLocation longitude;

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Site()
            : base(Messaging.OpenAlveVikType.Site)
        {
        }

        /// <summary>
        /// Constructor with an id.
        /// </summary>
        /// <param name="siteId">An ID to assign to this object.</param>
        public Site(long siteId)
            : base(Messaging.OpenAlveVikType.Site)
        {
            // SiteId is a base-class member; this constructor sets it and nothing else.
            SiteId = siteId;
        }

        #endregion

        #region Properties

        #region Identification Properties

        /// <summary>
        /// DefaultValue(0L) matches the field's initial value, so a new Site shows this row as
        /// unchanged in the grid.
        /// </summary>
        [LocDisplayName("Site_Display_SiteNumber")]
        [LocCategory("Site_Category_Identification", 1)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(0L)]
        [LocDescription("Site_Description_SiteNumber")]
        public long SiteNumber
        {
            get { return siteNumber; }
            set { siteNumber = value; }
        }

        [LocDisplayName("Site_Display_SiteName")]
        [LocCategory("Site_Category_Identification", 1)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Site_Description_SiteName")]
        public string SiteName
        {
            get { return siteName; }
            set { siteName = value; }
        }

        #endregion

        #region Address Properties

        [LocDisplayName("Site_Display_Street")]
        [LocCategory("Site_Category_Address", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Site_Description_Street")]
        public string Street
        {
            get { return street; }
            set { street = value; }
        }

        [LocDisplayName("Site_Display_City")]
        [LocCategory("Site_Category_Address", 3)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Site_Description_City")]
        public string City
        {
            get { return city; }
            set { city = value; }
        }

        [LocDisplayName("Site_Display_State")]
        [LocCategory("Site_Category_Address", 3)]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [LocDescription("Site_Description_State")]
        public string State
        {
            get { return state; }
            set { state = value; }
        }

        [LocDisplayName("Site_Display_Zipcode")]
        [LocCategory("Site_Category_Address", 3)]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Site_Description_Zipcode")]
        public string ZipCode
        {
            get { return zipcode; }
            set { zipcode = value; }
        }

        [TypeConverter(typeof(CountryConverter))]
        [LocDisplayName("Site_Display_Country")]
        [LocCategory("Site_Category_Address", 3)]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("Site_Description_Country")]
        public string Country
        {
            get { return country; }
            set { country = value;  }
        }

        #endregion

        #region Contact Properties

        [LocDisplayName("Site_Display_Phone")]
        [LocCategory("Site_Category_Contact", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Site_Description_Phone")]
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        [LocDisplayName("Site_Display_Fax")]
        [LocCategory("Site_Category_Contact", 3)]
        [PropertyOrder(2)]
        [LocDescription("Site_Description_Fax")]
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        [LocDisplayName("Site_Display_EmailAddress")]
        [LocCategory("Site_Category_Contact", 3)]
        [PropertyOrder(3)]
        [LocDescription("Site_Description_EmailAddress")]
        public string EmailAddress
        {
            get { return emailAddress; }
            set { emailAddress = value; }
        }

        [LocDisplayName("Site_Display_WebsiteAddress")]
        [LocCategory("Site_Category_Contact", 3)]
        [PropertyOrder(4)]
        [LocDescription("Site_Description_WebsiteAddress")]
        public string WebsiteAddress
        {
            get { return websiteAddress; }
            set { websiteAddress = value; }
        }

        #endregion

        #region Geographical location

        /// <summary>
        /// ReadOnly only locks the row in the grid; the value normally comes from the Region
        /// setter, and code can still assign it through the public setter.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Site_Display_TimeZone")]
        [LocCategory("Site_Category_GeographicalLocation", 2)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Site_Description_TimeZone")]
        public string TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        /// <summary>
        /// RefreshProperties.All makes the grid re-read every row after an edit, so the TimeZone
        /// row shows the value the setter just derived. The field starts at 0, not the DefaultValue
        /// of 1, so a new Site fails ValidateData until a region is chosen.
        /// </summary>
        [LocDisplayName("Site_Display_Region")]
        [LocCategory("Site_Category_GeographicalLocation", 2)]
        [PropertyOrder(1)]
        [DefaultValue(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(RegionIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Site_Description_Region")]
        public int Region
        {
            get { return region; }
            set 
            {   
                // Runs before the field is stored; if no controller is attached or the id is
                // unknown, timeZone keeps its previous value while region still changes.
                updateTimeZone(value);    
                region = value;  
            }
        }

        /// <summary>
        /// MainProperty(false) and the separate category number keep the coordinates apart from the
        /// address and contact rows.
        /// </summary>
        [LocDisplayName("Site_Display_Latitude")]
        [LocCategory("Site_Category_GeographicalLocation", 4)]
        [PropertyOrder(3)]
        [MainProperty(false)]
        [LocDescription("Site_Description_Latitude")]
        public GeographicalLocation Latitude
        {
            get 
            { 
                // Created lazily with useAsLatitude true, so Degrees on this object accepts 0 to
                // 90.
                if (latitude == null)
                    latitude = new GeographicalLocation(true);
                return latitude; 
            }
            set { latitude = value; }
        }

        [LocDisplayName("Site_Display_Longitude")]
        [LocCategory("Site_Category_GeographicalLocation", 4)]
        [PropertyOrder(4)]
        [MainProperty(false)]
        [LocDescription("Site_Description_Longitude")]
        public GeographicalLocation Longitude
        {
            get 
            { 
                // Created lazily with useAsLatitude false, so Degrees on this object accepts 0 to
                // 180.
                if (longitude == null)
                    longitude = new GeographicalLocation(false);
                return longitude; 
            }
            set { longitude = value; }
        }

        #endregion

        #region Hidden Properties

        /// <summary>
        /// This override and the ones after it only forward to the base; their purpose is
        /// Browsable(false), which hides the inherited members from the grid.
        /// </summary>
        [Browsable(false)]
        public override int LogicalId
        {
            get
            {
                return base.LogicalId;
            }
            set
            {
                base.LogicalId = value;
            }
        }

        [Browsable(false)]
        public override int PhysicalId
        {
            get
            {
                return base.PhysicalId;
            }
            set
            {
                base.PhysicalId = value;
            }
        }

        [Browsable(false)]
        public override string ObjectName
        {
            get
            {
                return base.ObjectName;
            }
            set
            {
                base.ObjectName = value;
            }
        }

        /// <summary>
        /// Returns null and has no setter, so assigning Areas on a Site is not possible through
        /// this override.
        /// </summary>
        [Browsable(false)]
        public override string Areas
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The getter reads only the base value; the setter also pushes the flag into both
        /// coordinates so their nested rows sort the same way.
        /// </summary>
        [Browsable(false)]
        public override bool SortByImportance
        {
            get
            {
                return base.SortByImportance;
            }
            set
            {
                // A chained assignment runs right to left: the base is set first, then Latitude,
                // then Longitude, and reading each one creates it if it is null.
                Longitude.SortByImportance =
                    Latitude.SortByImportance =
                    base.SortByImportance = value;
            }
        }

        #endregion

        #region Miscellaneous Properties
        /// <summary>
        /// Auto-properties start false, matching DefaultValue(false), so the grid shows them as
        /// unchanged until toggled.
        /// </summary>
        [LocDisplayName("Site_Display_EnableSavePendingConfigBlock")]
        [LocCategory("Site_Category_Miscellaneous", 5)]
        [PropertyOrder(1)]
        [DefaultValue(false)]
        [MainProperty(false)]
        [LocDescription("Site_Description_EnableSavePendingConfigBlock")]
        public bool EnableSavePendingConfigBlock
        {
            get;
            set;
        }
        [LocDisplayName("Site_Display_EnableAutomaticDownloadApproval")]
        [LocCategory("Site_Category_Miscellaneous", 5)]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [MainProperty(false)]
        [LocDescription("Site_Description_EnableAutomaticDownloadApproval")]
        public bool EnableAutomaticDownloadApproval
        {
            get;
            set;
        }

        /// <summary>
        /// Hidden from the grid by Browsable(false), yet GetPropertiesToSave still writes it, so
        /// its stored value is kept across saves.
        /// </summary>
        [Browsable(false)]
        [LocDisplayName("Site_Display_EnableAutomaticLicensing")]
        [LocCategory("Site_Category_Miscellaneous")]
        [PropertyOrder(2)]
        [DefaultValue(false)]
        [MainProperty(false)]
        [LocDescription("Site_Description_EnableAutomaticLicensing")]
        public bool EnableAutomaticLicensing
        {
            get;
            set;
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Writes one row per property. The class-name row comes only when addClassProperty is
        /// true, and the base is called with false so that row is not added twice. Site-level rows
        /// use an empty group name, and the coordinate rows use "Latitude" or "Longitude" as the
        /// group so both can reuse the same property names. Custom properties from derived types
        /// are added last.
        /// </summary>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            // Make sure propertiesToFill is not null.
            if (propertiesToFill == null)
            {
                throw new ArgumentNullException("propertiesToFill");
            }

            // Add the class name property.
            if (addClassProperty)
            {
                // The full type name under "__ClassName" gives whoever reads these rows the
                // concrete type to rebuild.
                AddPropertyValue(propertiesToFill, string.Empty,
                    "__ClassName", GetType().FullName);
            }

            // Base Properties
            base.GetPropertiesToSave(propertiesToFill, false);

            // Rows are added in this order and read from the current property values, so Region
            // and TimeZone are saved as they stand, without a fresh lookup.
            AddPropertyValue(propertiesToFill, string.Empty, "SiteNumber", SiteNumber);
            AddPropertyValue(propertiesToFill, string.Empty, "SiteName", SiteName);

            AddPropertyValue(propertiesToFill, string.Empty, "Street", Street);
            AddPropertyValue(propertiesToFill, string.Empty, "City", City);
            AddPropertyValue(propertiesToFill, string.Empty, "State", State);
            AddPropertyValue(propertiesToFill, string.Empty, "ZipCode", ZipCode);
            AddPropertyValue(propertiesToFill, string.Empty, "Country", Country);

            AddPropertyValue(propertiesToFill, string.Empty, "Phone", Phone);
            AddPropertyValue(propertiesToFill, string.Empty, "Fax", Fax);
            AddPropertyValue(propertiesToFill, string.Empty, "EmailAddress", EmailAddress);
            AddPropertyValue(propertiesToFill, string.Empty, "WebsiteAddress", WebsiteAddress);

            AddPropertyValue(propertiesToFill, string.Empty, "TimeZone", TimeZone);
            AddPropertyValue(propertiesToFill, string.Empty, "Region", Region);
            AddPropertyValue(propertiesToFill, string.Empty, "SortByImportance", SortByImportance);

            // Reading Latitude and Longitude creates them if null, so both groups of seven rows
            // are written on every call, even for a site with no coordinates entered.
            AddPropertyValue(propertiesToFill, "Latitude", "__ClassName", Latitude.GetType().FullName);
            AddPropertyValue(propertiesToFill, "Latitude", "UseAsLatitude", Latitude.UseAsLatitude);
            AddPropertyValue(propertiesToFill, "Latitude", "Direction", Latitude.Direction);
            AddPropertyValue(propertiesToFill, "Latitude", "Degrees", Latitude.Degrees);
            AddPropertyValue(propertiesToFill, "Latitude", "Minutes", Latitude.Minutes);
            AddPropertyValue(propertiesToFill, "Latitude", "Seconds", Latitude.Seconds);
            AddPropertyValue(propertiesToFill, "Latitude", "SortByImportance", Latitude.SortByImportance);

            AddPropertyValue(propertiesToFill, "Longitude", "__ClassName", Longitude.GetType().FullName);
            AddPropertyValue(propertiesToFill, "Longitude", "UseAsLatitude", Longitude.UseAsLatitude);
            AddPropertyValue(propertiesToFill, "Longitude", "Direction", Longitude.Direction);
            AddPropertyValue(propertiesToFill, "Longitude", "Degrees", Longitude.Degrees);
            AddPropertyValue(propertiesToFill, "Longitude", "Minutes", Longitude.Minutes);
            AddPropertyValue(propertiesToFill, "Longitude", "Seconds", Longitude.Seconds);
            AddPropertyValue(propertiesToFill, "Longitude", "SortByImportance", Longitude.SortByImportance);

            AddPropertyValue(propertiesToFill, string.Empty, "EnableSavePendingConfigBlock", EnableSavePendingConfigBlock);

            AddPropertyValue(propertiesToFill, string.Empty, "EnableAutomaticDownloadApproval", EnableAutomaticDownloadApproval);

            AddPropertyValue(propertiesToFill, string.Empty, "EnableAutomaticLicensing", EnableAutomaticLicensing);

            // Derived Custom Properties
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Fills the save parameters: the base Id, the fixed node type "Site", SiteNumber as node
        /// id, the fixed name "None", no parent, an id of 0 and the current Region.
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType,
            out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = this.Id;
            nodeType = "Site";
            nodeId = this.SiteNumber;
            name = "None";
            idOfParent = null;
            id = 0;
            regionId = this.Region;

            // regionId comes from a non-nullable int, so HasValue is true here and each call
            // refreshes timeZone from the current region as a side effect.
            if (regionId.HasValue)
                updateTimeZone(regionId.Value);

        }

        /// <summary>
        /// Checks run in order and only the first failure is reported; ErrorMessage is cleared
        /// first, so a passing site leaves it empty.
        /// </summary>
        public override bool ValidateData()
        {
            bool ret = true;
            
            ErrorMessage = string.Empty;

            // The range rule lives in SolroviaGlobals.ValidateSiteNumber; 1 and 100000 are only
            // the arguments formatted into the message text.
            if (!SolroviaGlobals.ValidateSiteNumber((int)siteNumber))
            {
                ErrorMessage = string.Format(ResourceManager.GetString("Site_Error_NoSiteNumber"),
                    1, 100000);
                ret = false;
            }
            else if (Region == 0)
            {
                // 0 is the field's initial value, so this catches a site whose region was never
                // set.
                ErrorMessage = ResourceManager.GetString("Site_Error_NoRegion");
                ret = false;
            }
            else if (string.IsNullOrEmpty(TimeZone))
            {
                // An empty TimeZone means no region lookup has succeeded yet, for example because
                // no TimeScheduleController was attached when Region was set.
                ErrorMessage = ResourceManager.GetString("Site_Error_NoTimeZone");
                ret = false;
            }
  
            return ret;
        }
        
        #endregion

        #region Helper Methods

        /// <summary>
        /// Make sure that the timezone property is set to the correct value.
        /// </summary>
        private void updateTimeZone(int regionId)
        {
            // Without a controller this does nothing, so the time zone can only be derived once
            // TimeScheduleController is available.
            if (this.TimeScheduleController != null)
            {
                Region region = this.TimeScheduleController.GetRegion(regionId);
                if (region != null)
                {
                    // Assigns the field, not the property; a region whose name lookup gives back
                    // an empty string leaves TimeZone empty, which ValidateData then rejects.
                    timeZone = region.TimeZoneName;
                }
            }
        }

        #endregion     
    }

    #endregion

    #region Geographical Location

    /// <summary>
    /// This class represents a geographical location, 
    /// and it is used to represent Latitude and Longiutude attributes.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(GeographicalConverter))]
    public class GeographicalLocation
    {
        #region Fields

        /// <summary>
        /// Chooses the degree limit in the Degrees setter: 90 when true, 180 when false.
        /// </summary>
        bool useAsLatitude;
        string direction;

        /// <summary>
        /// Each part fits in a byte; the setters below ignore values outside their range instead of
        /// throwing.
        /// </summary>
        byte degrees;
        byte minutes;
        byte seconds;

        bool sortByImportance;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves useAsLatitude false, so an instance built this way uses the 0 to 180 degree limit
        /// until UseAsLatitude is set.
        /// </summary>
        public GeographicalLocation()
        {
        }

        public GeographicalLocation(bool useAsLatitude)
        {
            this.useAsLatitude = useAsLatitude;
        }

        #endregion

        #region Properties

        [LocDisplayName("Site_Display_Degrees")]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue((byte)0)]
        [LocDescription("Site_Description_Degrees")]
        public byte Degrees
        {
            get { return degrees; }
            set 
            {
                // An out-of-range value is silently dropped and the old value remains; for
                // example, setting 95 on a latitude keeps whatever degrees held before.
                if (UseAsLatitude)
                {
                    if ( (value>=0) && (value<=90) )
                        degrees = value;
                }
                else
                {
                    if ((value >= 0) && (value <= 180))
                        degrees = value;
                }
            }
        }

        [LocDisplayName("Site_Display_Minutes")]
        [PropertyOrder(2)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue((byte)0)]
        [LocDescription("Site_Description_Minutes")]
        public byte Minutes
        {
            get { return minutes; }
            set 
            {
                // Accepts 0 through 60 inclusive; 61 or more is ignored and the previous minutes
                // remain.
                if ( (value >= 0) &&
                    (value <= 60) )
                {
                    minutes = value;
                }
            }
        }

        [LocDisplayName("Site_Display_Seconds")]
        [PropertyOrder(3)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue((byte)0)]
        [LocDescription("Site_Description_Seconds")]
        public byte Seconds
        {
            get { return seconds; }
            set 
            {
                if ((value >= 0) && (value <= 60))
                    seconds = value;
            }
        }

        /// <summary>
        /// Any string is stored here; the allowed direction letters are enforced only when the
        /// converter parses edited text.
        /// </summary>
        [LocDisplayName("Site_Display_Direction")]
        [PropertyOrder(4)]
        [TypeConverter(typeof(GeographicalDirectionConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [LocDescription("Site_Description_Direction")]
        public string Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        [Browsable(false)]
        public bool SortByImportance
        {
            get { return sortByImportance; }
            set { sortByImportance = value; }
        }

        /// <summary>
        /// The degree limit is applied only when Degrees is set, so changing this flag later does
        /// not re-check a degree value already stored.
        /// </summary>
        [Browsable(false)]
        public bool UseAsLatitude
        {
            get { return useAsLatitude; }
            set { useAsLatitude = value; }
        }

        #endregion
    }

    /// <summary>
    /// Lets the grid show a coordinate both as expandable child rows and as one editable line of
    /// text. Each method catches its own exceptions and reports them through the edited object's
    /// DisplayProvider instead of throwing.
    /// </summary>
    public class GeographicalConverter : ExpandableObjectConverter
    {
        #region Methods

        /// <summary>
        /// Adds GeographicalLocation as a target type on top of whatever ExpandableObjectConverter
        /// already supports.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {            
            bool canConvertTo = false;

            try
            {
                if (destinationType == typeof(GeographicalLocation))
                {
                    canConvertTo = true;
                }
                else
                {
                    canConvertTo = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            
            return canConvertTo;            
        }

        /// <summary>
        /// Builds the text form degrees, minutes marked with two apostrophes, seconds marked with
        /// one, then the direction; for example 45, 30, 15 and "N" give "45° 30'' 15' N". This
        /// layout is the one that validString and ConvertFrom parse back.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value, Type destinationType)
        {            
            // Stays empty if an exception is caught, so a failed conversion shows as blank text.
            string convertedValue = string.Empty;

            try
            {
                GeographicalLocation geographicalLocation = value as GeographicalLocation;
                if ((destinationType == typeof(string)) && (geographicalLocation != null))
                {
                    convertedValue = geographicalLocation.Degrees.ToString() + @"° " +
                        geographicalLocation.Minutes.ToString() + "'' " + geographicalLocation.Seconds.ToString() +
                        "' " + geographicalLocation.Direction;
                }
                else
                {
                    // Any other target type or value goes to the base converter, and its result is
                    // cast to string.
                    convertedValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return convertedValue;
        }

        /// <summary>
        /// Strings are accepted so the user can type a coordinate directly into the parent row.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvertFrom = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    canConvertFrom = true;
                }
                else
                {
                    canConvertFrom = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvertFrom;
        }

        /// <summary>
        /// For string input, the edited property's current object is the fallback result and a new
        /// GeographicalLocation replaces it only when the text passes both the pattern check and
        /// the range check. Without a context, or when the edited instance is not a Site, a string
        /// gives back null. Non-string input goes to the base converter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,
            object value)
        {            
            object returnedValue = null;

            try
            {
                string coordinates = value as string;

                if (coordinates != null)
                {
                    GeographicalLocation geographicalLocation = null;

                    if (context != null)
                    {
                        Site site = context.Instance as Site;
                        bool isLatitude = true;

                        if (site != null)
                        {
                            // Any property name other than "Latitude" is handled as the longitude.
                            if (context.PropertyDescriptor.Name == "Latitude")
                            {
                                geographicalLocation = site.Latitude;
                                isLatitude = true;
                            }
                            else
                            {
                                geographicalLocation = site.Longitude;
                                isLatitude = false;
                            }

                            // Text that fails the pattern leaves the existing object as the
                            // result, so the grid keeps its old value.
                            if (validString(coordinates, isLatitude))
                            {
                                // Trimming and splitting on single spaces yields four tokens for
                                // well-formed text; "45° 30'' 15' N" becomes "45°", "30''", "15'"
                                // and "N".
                                string[] coordinatesSepareted = coordinates.Trim().Split(' ');

                                if (checkCoordinates(coordinatesSepareted, isLatitude))
                                {
                                    // The flag is passed to the constructor so the Degrees setter
                                    // below applies the right limit for this axis.
                                    geographicalLocation = new GeographicalLocation(isLatitude);

                                    // Direction is set only when the fourth token is non-empty;
                                    // otherwise the new object's direction stays null.
                                    if (!string.IsNullOrEmpty(coordinatesSepareted[3]))
                                        geographicalLocation.Direction = coordinatesSepareted[3];

                                    // Each part is the digits before its marker: before '°' for
                                    // degrees and before the first apostrophe for minutes and
                                    // seconds, so "30''" gives 30.
                                    geographicalLocation.Degrees = Convert.ToByte(coordinatesSepareted[0].Substring(
                                        0, coordinatesSepareted[0].IndexOf('°')), System.Globalization.CultureInfo.InvariantCulture);

                                    geographicalLocation.Minutes = Convert.ToByte(coordinatesSepareted[1].Substring(
                                        0, coordinatesSepareted[1].IndexOf('\'')), System.Globalization.CultureInfo.InvariantCulture);

                                    geographicalLocation.Seconds = Convert.ToByte(coordinatesSepareted[2].Substring(
                                        0, coordinatesSepareted[2].IndexOf('\'')), System.Globalization.CultureInfo.InvariantCulture);
                                }
                            }
                        }
                    }

                    // Either the freshly parsed object or the unchanged current one; the grid
                    // assigns it back to the property.
                    returnedValue = geographicalLocation;
                }
                else
                {
                    returnedValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnedValue;
        }

        /// <summary>
        /// True tells the grid to offer the child rows built by GetProperties below.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Copies the Site's sort mode onto the coordinate before building its child rows, so
        /// Degrees, Minutes, Seconds and Direction follow the same ordering as the parent grid.
        /// Returns null if an exception is caught.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value,
            Attribute[] attributes)
        {            
            PropertyDescriptorCollection props = null;

            try
            {
                Site site = null;
                if (context != null)
                    site = context.Instance as Site;

                GeographicalLocation o = value as GeographicalLocation;

                if ((site != null) && (o != null))
                {
                    o.SortByImportance = site.SortByImportance;
                }

                // A new PropertySorter builds the child rows, ordered by the PropertyOrder
                // attributes on GeographicalLocation.
                props = new PropertySorter().GetProperties(context, value, attributes);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            
            return props;
        }

        /// <summary>
        /// Builds the pattern for the text form that ConvertTo writes: one or two digits with '°',
        /// whitespace, one or two digits with two apostrophes, whitespace, one or two digits with
        /// one apostrophe, whitespace, then one direction character.
        /// </summary>
        private static bool validString(string coordinates, bool useAsLatitude)
        {
            System.Text.StringBuilder regularExpression = new System.Text.StringBuilder();
            regularExpression.Append(@"\d{1,2}°\s\d{1,2}''\s\d{1,2}'\s");

            if (useAsLatitude)
            {
                // The localized strings are placed inside a character class, so each character
                // they contain becomes one allowed direction character; the set depends on the
                // current resources.
                regularExpression.Append("[");
                regularExpression.Append(ResourceManager.GetString("Site_String_North"));
                regularExpression.Append(ResourceManager.GetString("Site_String_South"));
                regularExpression.Append("]");
            }
            else
            {
                regularExpression.Append("[");
                regularExpression.Append(ResourceManager.GetString("Site_String_East"));
                regularExpression.Append(ResourceManager.GetString("Site_String_West"));
                regularExpression.Append("]");            
            }

            // Built on every call, since the allowed direction characters come from the resources
            // at that moment.
            System.Text.RegularExpressions.Regex regex = RegexWrapper.CreateRegex(regularExpression.ToString());

            return regex.IsMatch(coordinates.Trim());
        }

        /// <summary>
        /// Parses the same three tokens as ConvertFrom and checks their ranges, returning false
        /// instead of letting the setters silently drop a value. The pattern allows at most two
        /// digits per part, so each number fits in a byte; a latitude typed as 95° passes the
        /// pattern but fails here.
        /// </summary>
        private static bool checkCoordinates(string[] coordinates, bool useAsLatitude)
        {
            bool ok = true;

            byte degrees = Convert.ToByte(coordinates[0].Substring(0, coordinates[0].IndexOf('°')), System.Globalization.CultureInfo.InvariantCulture);
            byte minutes = Convert.ToByte(coordinates[1].Substring(0, coordinates[1].IndexOf('\'')), System.Globalization.CultureInfo.InvariantCulture);
            byte seconds = Convert.ToByte(coordinates[2].Substring(0, coordinates[2].IndexOf('\'')), System.Globalization.CultureInfo.InvariantCulture);

            // The same limits as the Degrees setter: 90 for latitude and 180 for longitude.
            if (useAsLatitude && 
                ( (degrees < 0) || (degrees > 90) ) )
            {
                ok = false;
            }
            else if (!useAsLatitude &&
                ((degrees < 0) || (degrees > 180)) )
            {
                ok = false;
            }
            else if ( (minutes<0) || (minutes>60) )
            {
                ok = false;
            }
            else if ((seconds < 0) || (seconds > 60))
            {
                ok = false;
            }

            return ok;
        }

        #endregion                
    }

    #endregion

    #region CountryConverter

    /// <summary>
    /// Restricts Country to a drop-down list of region display names taken from the cultures
    /// installed on the machine.
    /// </summary>
    public class CountryConverter : StringConverter
    {
        #region Methods

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Walks the specific and installed Win32 cultures and turns each one into a RegionInfo,
        /// collecting distinct display names and sorting them. If the outer code throws, the error
        /// is shown and null is returned.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection svc = null;
            try
            {
                System.Collections.ArrayList tmp = new System.Collections.ArrayList();

                foreach (System.Globalization.CultureInfo ci in System.Globalization.CultureInfo.GetCultures(
                    System.Globalization.CultureTypes.SpecificCultures |
                    System.Globalization.CultureTypes.InstalledWin32Cultures))
                {
                    // Skips user-defined cultures, the invariant culture and neutral cultures.
                    if (((ci.CultureTypes & System.Globalization.CultureTypes.UserCustomCulture) ==
                        System.Globalization.CultureTypes.UserCustomCulture) ||
                        (ci.Equals(System.Globalization.CultureInfo.InvariantCulture)) || (ci.IsNeutralCulture))
                        continue;

                    try
                    {
                        // Cultures whose LCID cannot make a RegionInfo throw here; the empty catch
                        // skips them so one bad culture does not empty the list.
                        System.Globalization.RegionInfo ri = new System.Globalization.RegionInfo(ci.LCID);
                        // Several cultures share one country, for example two languages spoken in
                        // the same country, so each display name is added once.
                        if (!tmp.Contains(ri.DisplayName))
                            tmp.Add(ri.DisplayName);
                    }
                    catch
                    { }
                }
                // ArrayList.Sort uses the default comparer, so the order follows string comparison
                // under the current culture.
                tmp.Sort();

                // The untyped ArrayList is copied into a string array because
                // StandardValuesCollection takes an ICollection of values.
                svc = new StandardValuesCollection((string[])tmp.ToArray(typeof(string)));
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return svc;
        }

        /// <summary>
        /// True limits the grid to values from the list; with GetStandardValuesSupported true, it
        /// shows them as a drop-down.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        #endregion
    }

    #endregion
}
