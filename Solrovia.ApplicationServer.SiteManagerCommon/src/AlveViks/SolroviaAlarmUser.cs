/*
 * Holds one alarm user's setup (identity, PIN, permission flags, per-area settings and a
 * temporary-user schedule) as an AlveVik object that a property grid edits and that is saved as
 * rows of property values. Setting the parent controller, the user type or the temporary flag
 * calls IdentifyRtuType and then IdentifyAreaSettings. IdentifyAreaSettings reads the controller's
 * operating mode and replaces the area settings object when its layout no longer fits. Validation
 * runs a chain of field checks that stops at the first failure. Only if those pass does it check
 * the PIN against the controller's user limit and duress rules, and the user against the site's
 * temporary-user count. Saving writes an optional class-name row, the base properties, this
 * class's values, the nested area settings and schedule, and then custom properties.
 */
using System;
using System.ComponentModel;
using log4net;
using System.Data;                         
using System.Globalization;
using Solrovia;
using System.Drawing.Design;                    
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.ApplicationServer;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Represents an Alarm User
    /// </summary>
    [Serializable]
    [DefaultPropertyAttribute("LogicalId")]
    [TypeConverter(typeof(Common.PropertySorter))]
    public class SolroviaAlarmUser : AlveVik
    {
        #region Fields           
		
        /// <summary>
        /// Numeric user number; validateData rejects zero or negative values, and nothing else
        /// limits its range.
        /// </summary>
        int userId;
        /// <summary>
        /// Kept as an int, so the digit checks work on its invariant decimal text: a stored 4321 is
        /// checked as the four characters "4321".
        /// </summary>
        int userPIN;
        /// <summary>
        /// Chooses between the temporary and full forms of the area settings; setting it through
        /// IsTemporaryUser rebuilds them, while assigning this field directly does not.
        /// </summary>
        bool isTemporaryUser;
        AlarmUserType alarmUserType;
        /// <summary>
        /// Created on first read by the TemporaryUserSchedule getter, so it stays null only until
        /// someone reads the property.
        /// </summary>
        TemporaryUserSchedule temporaryUserSchedule;
        /// <summary>
        /// Keeps its default of year 1 until set, and in that state CreatedDateTime reports the
        /// current time instead.
        /// </summary>
        DateTime createdDateTime;

        bool allowEntryOutsideHours;
        bool allowLogonToAllAreas;
        bool allowAccessControl;
        bool allowCameraManagement;
        bool allowIsolate;
        /// <summary>
        /// Built or replaced by IdentifyAreaSettings. Its concrete class (eight or thirty-two
        /// areas, temporary or full) follows the controller's operating mode and the temporary
        /// flag.
        /// </summary>
        SolroviaAlarmUserAllAreaSettings alarmUserAreaSettings = null;
        string auxiliaryUserDefinedText;
        /// <summary>
        /// Length limit for AuxiliaryUserDefinedText, enforced only in validateData; the property
        /// setter itself accepts longer text.
        /// </summary>
        const int MaxAuxiliaryUserDefinedText = 8;
        #endregion

        #region Ctor              

        /// <summary>
        /// Only tags the base with the object type; no area settings exist until ParentId,
        /// AlarmUserType or IsTemporaryUser is assigned.
        /// </summary>
        public SolroviaAlarmUser():base(OpenAlveVikType.SolroviaAlarmUser)
        {
        }
        #endregion
        #region Properties

        /// <summary>
        /// Becomes the id returned by GetAlveVikSaveParameters and must be greater than zero to
        /// pass validation; the override only layers grid and configuration-block attributes over
        /// the base value.
        /// </summary>
        [VisualHint.SmartPropertyGrid.PropertyDisableAttribute]
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_LogicalId")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Identification", 1)]
        [Common.PropertyOrder(1)]
		[Common.MainPropertyAttribute(true)]
		[DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_LogicalId")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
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

      
        /// <summary>
        /// Shown in the grid as the user name. validateData rejects names longer than 20
        /// characters, and a null name passes.
        /// </summary>
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_UserName")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Identification", 1)]
        [Common.PropertyOrder(2)]
        [Common.MainPropertyAttribute(true)]        
        [TypeConverter(typeof(UnicodeStringConverter))]
        [DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_UserName")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        [RtuConfigurationBlock("RA21")]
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
		

        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_UserId")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Identification", 1)]
        [Common.PropertyOrder(3)]
        [Common.MainPropertyAttribute(true)]
        [DefaultValue(false)]
        [TypeConverter(typeof(NumberValidationConverter))]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_UserId")]
       
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public int UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

	
        /// <summary>
        /// Its upper limit depends on the controller. validateData allows up to 99999999 when the
        /// panel takes sixty-six users and up to 9999 when it takes ninety-nine, and it also runs
        /// the controller's duress digit rules against it.
        /// </summary>
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_UserPIN")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Identification", 1)]
        [Common.PropertyOrder(4)]
        [Common.MainPropertyAttribute(true)]
        [DefaultValue(false)]
        [TypeConverter(typeof(NumberValidationConverter))]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_UserPIN")]
        [PasswordPropertyText(true)]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public int UserPin
        {
            get
            {
                return userPIN;
            }
            set
            {
                userPIN = value;
            }
        }
        

		/// <summary>
		/// The owning controller. Assigning it can swap the area settings for a different layout,
		/// because IdentifyAreaSettings reads the new parent's operating mode; a freshly built
		/// settings object replaces the old one rather than carrying its values over.
		/// </summary>
		[Browsable(true)]
        [Common.LocDisplayNameAttribute("Common_Display_ControllerId")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Connect", 2)]
        [Common.PropertyOrder(1)]
        [Common.MainPropertyAttribute(true)]
        [TypeConverter( typeof(ControllerIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_ControllerId")]
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }
            set
            {
                base.ParentId = value;
                IdentifyRtuType();
                IdentifyAreaSettings();  //determine the area depending on configuration 
            }
        }

        /// <summary>
        /// The setter re-runs the same identification pair as ParentId. IdentifyAreaSettings does
        /// not read the user type itself, so changing only the type leaves an already fitting
        /// settings object in place.
        /// </summary>
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_AlarmUserType")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
        [Common.PropertyOrder(1)]
        [Common.MainPropertyAttribute(true)]
        [DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_AlarmUserType")]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public AlarmUserType AlarmUserType
        {
            get
            {
                return alarmUserType;
            }
            set
            {
                alarmUserType = value;
                IdentifyRtuType();
                IdentifyAreaSettings();
            }
        }

        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_AlarmUserAreaSettings")]
		[Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
		[Common.PropertyOrder(2)]
        [Common.MainPropertyAttribute(true)]
		[DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_AlarmUserAreaSettings")]
        [TypeConverter(typeof(SolroviaAlarmUserAllAreaSettingsConverter))]
        [RtuConfigurationRelated]
        [VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
        [VisualHint.SmartPropertyGrid.PropertyHeightMultiplier(1)]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
		public SolroviaAlarmUserAllAreaSettings AlarmUserAreaSettings
		{
			// Fills in the back-link to this user when it is missing. The temporary layouts built
			// in IdentifyAreaSettings, and objects assigned through the setter, get their owner
			// here on first read.
			get 
            {
                if (alarmUserAreaSettings != null && alarmUserAreaSettings.AlarmUserSettings == null)                
                    alarmUserAreaSettings.AlarmUserSettings = this;                
                return alarmUserAreaSettings;
            }
			// Stores the object as given without linking it; the next get sets its
			// AlarmUserSettings if that is still null.
			set { alarmUserAreaSettings = value; }
		}


        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_AuxiliaryUserDefinedText")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
        [Common.PropertyOrder(3)]
        [Common.MainPropertyAttribute(true)]
        [DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_AuxiliaryUserDefinedText")]
        [TypeConverter(typeof(AuxiliaryUserDefinedTextConverter))]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public string AuxiliaryUserDefinedText
        {
            // Returns whatever was stored; the eight-character limit and the null case are handled
            // only during validation.
            get
            {
                return auxiliaryUserDefinedText;
            }
            set
            {
                auxiliaryUserDefinedText = value;
            }
        }
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_AllowEntryOutsideHours")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
        [Common.PropertyOrder(4)]
        [Common.MainPropertyAttribute(true)]
        [DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_AllowEntryOutsideHours")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool AllowEntryOutsideHours
        {
            get
            {
                return allowEntryOutsideHours;
            }
            set
            {
                allowEntryOutsideHours = value;
            }
        }
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_AllowLogonToAllAreas")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
        [Common.PropertyOrder(5)]
        [Common.MainPropertyAttribute(true)]
        [DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_AllowLogonToAllAreas")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool AllowLogOntoAllAreas
        {
            get
            {
                return allowLogonToAllAreas;
            }
            set
            {
                allowLogonToAllAreas = value;
            }
        }
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_AllowAccessControl")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
        [Common.PropertyOrder(6)]
        [Common.MainPropertyAttribute(true)]
        [DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_AllowAccessControl")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool AllowAccessControl
        {
            get
            {
                return allowAccessControl;
            }
            set
            {
                allowAccessControl = value;
            }
        }
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_AllowCameraManagement")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
        [Common.PropertyOrder(7)]
        [Common.MainPropertyAttribute(true)]
        [DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_AllowCameraManagement")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool AllowCameraManagement
        {
            get
            {
                return allowCameraManagement;
            }
            set
            {
                allowCameraManagement = value;
            }
        }
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_AllowIsolate")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
        [Common.PropertyOrder(8)]
        [Common.MainPropertyAttribute(true)]
        [DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_AllowIsolate")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool AllowIsolate
        {
            get
            {
                return allowIsolate;
            }
            set
            {
                allowIsolate = value;
            }
        }
        
        /// <summary>
        /// Also feeds checkTemporaryUserLimit, which counts other users of the same site whose flag
        /// is set.
        /// </summary>
        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_IsTemporaryUser")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
        [Common.PropertyOrder(9)]
        [Common.MainPropertyAttribute(false)]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_IsTemporaryUser")]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public bool IsTemporaryUser
        {
            get
            {
                return isTemporaryUser;
            }
            set
            {
                // Storing the flag before the identification calls matters, because
                // IdentifyAreaSettings reads the field to pick the temporary or full layout.
                isTemporaryUser = value;
                IdentifyRtuType();
                IdentifyAreaSettings();
            }
        }

        [Common.LocDisplayNameAttribute("SolroviaAlarmUser_Display_TemporaryUserSetting")]
        [Common.LocCategoryAttribute("SolroviaAlarmUser_Category_Setting", 3)]
        [Common.PropertyOrder(10)]
        [Common.MainPropertyAttribute(false)]
        [DefaultValue(false)]
		[Common.LocDescriptionAttribute("SolroviaAlarmUser_Description_TemporaryUserSetting")]
        [RtuConfigurationRelated]
        [VisualHint.SmartPropertyGrid.PropertyHeightMultiplier(11)]
        [VisualHint.SmartPropertyGrid.PropertyLook(typeof(VisualHint.SmartPropertyGrid.PropertyMultilineEditLook))]
        [Editor("Solrovia.SiteManager.AlarmUserTemporarySettingEditor, Solrovia.SiteManager", typeof(UITypeEditor))]
        [VisualHint.SmartPropertyGrid.UITypeEditorTextBoxVisibility(false)]
        [RtuConfigurationBlock("RA8")]
        [RtuConfigurationBlock("RA11")]
        public TemporaryUserSchedule TemporaryUserSchedule
        {
            // Lazy creation means this getter never returns null. GetPropertiesToSave therefore
            // always writes schedule rows, creating an empty schedule when none existed.
            get
            {
                if (temporaryUserSchedule == null)
                {
                    temporaryUserSchedule = new TemporaryUserSchedule();
                }
                return temporaryUserSchedule;
            }
            set
            {
                temporaryUserSchedule = value;
            }
        }

        [Browsable(false)]
        public DateTime CreatedDateTime
        {
            // A never-set value has year 1, and then each read returns the current local time, so
            // two reads can differ until a value is stored.
            get { return (createdDateTime.Year > 1) ? createdDateTime : DateTime.Now; }
            set { createdDateTime = value; }
        }

        /// <summary>
        /// Hidden from the grid; reads and writes pass straight through to the base.
        /// </summary>
        [Browsable(false)]
        public override string Areas
        {
            get { return base.Areas; }
            set { base.Areas = value; }
        }

        /// <summary>
        /// Hidden from the grid; the save parameters use LogicalId rather than this value.
        /// </summary>
        [Browsable(false)]
        public override int PhysicalId
        {
            get { return base.PhysicalId; }
            set { base.PhysicalId = value; }
        }
  
       
		#endregion

		#region Methods
		#region Validate Methods

        /// <summary>
        /// Validates with no context: validateData then looks up the controller and site from
        /// ParentId, and for temporary users it fetches the site's user table from the server.
        /// </summary>
        public override bool ValidateData()
        {
            return validateData(null, null, null);
        }

        /// <summary>
        /// Callers validating many users can pass a controller, site and user table they already
        /// hold, to avoid repeated lookups. Any null argument is looked up the same way as in the
        /// parameterless overload.
        /// </summary>
        public bool ValidateData(Site site, Controller controller, DataTable siteSolroviaAlarmUsers)
        {
            return validateData(site, controller, siteSolroviaAlarmUsers);
        }

        public override bool ValidateData(string propName, object newValue)
        {
            throw new NotImplementedException();
        }

	
		#endregion

		#region GetAlveVikSaveParameters / GetPropertiesToSave
		public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = this.Id;
            nodeType = null;
            nodeId = null;
            // A fixed type name, with node type, node id and region left null; the parent and
            // logical id come from the current property values.
            name = "SolroviaAlarmUser";
            idOfParent = this.ParentId;
            id = this.LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Writes rows in a fixed order: the optional class-name row, base properties, this class's
        /// scalar values, nested area settings, the schedule, and then custom properties.
        /// </summary>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
            {
                // A null table is rejected before anything is written, so no partial rows appear.
                throw new ArgumentNullException("propertiesToFill");
            }
            // always save class name for this type of object
            if (addClassProperty)
            {
                // Written only when the caller asks for it.
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
            }
            // Passing false means the base call does not receive the class-name request, which
            // this method has already handled.
            base.GetPropertiesToSave(propertiesToFill,false);


            AddPropertyValue(propertiesToFill, string.Empty, "UserId", this.UserId);
            AddPropertyValue(propertiesToFill, string.Empty, "UserPin", this.UserPin);
            // Saved as the enum member's name text, not its numeric value.
            AddPropertyValue(propertiesToFill, string.Empty, "AlarmUserType", this.AlarmUserType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "AuxiliaryUserDefinedText", this.AuxiliaryUserDefinedText);
            AddPropertyValue(propertiesToFill, string.Empty, "IsTemporaryUser", this.IsTemporaryUser);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowEntryOutsideHours", this.AllowEntryOutsideHours);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowLogOntoAllAreas", this.AllowLogOntoAllAreas);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowAccessControl", this.AllowAccessControl);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowCameraManagement", this.AllowCameraManagement);
            AddPropertyValue(propertiesToFill, string.Empty, "AllowIsolate", this.AllowIsolate);
            // Stored in UTC. A never-set creation time saves the moment of the save, because the
            // getter returns DateTime.Now.
            AddPropertyValue(propertiesToFill, string.Empty, "CreatedDateTime", this.CreatedDateTime.ToUniversalTime());
            // The nested settings add their own rows under the given prefix. Reading the property
            // also links it to this user before the rows are written.
            if (this.AlarmUserAreaSettings != null)
                this.AlarmUserAreaSettings.GetPropertiesToSave("AlarmUserAreaSettings", propertiesToFill);

            if (this.TemporaryUserSchedule != null)
                this.TemporaryUserSchedule.GetPropertiesToSave("TemporaryUserSchedule", propertiesToFill);

            GetCustomPropertiesToSave(propertiesToFill);
        }
        #endregion
		
		#region Private Methods
        /// <summary>
        /// Returns true only when every applicable rule passes; on failure ErrorMessage holds the
        /// text for the rule that failed. It is cleared first so a message from an earlier run does
        /// not survive a successful one.
        /// </summary>
        private bool validateData(Site site, Controller controller, DataTable siteSolroviaAlarmUsers)
        {
            bool dataIsvalid = true;
            ErrorMessage = string.Empty;

            #region 1) LogicalId
            // Checks 1 to 6 form one if/else-if chain, so only the first failing rule sets
            // ErrorMessage; with LogicalId 0 and UserId 0, only the logical-id message is
            // reported.
            if (!(this.LogicalId > 0))
            {
                ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_NoLogicalId");
                dataIsvalid = false;
            }
            #endregion

            #region 2) UserId
            else if (!(this.UserId > 0))
            {
                ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_NoUserId");
                dataIsvalid = false;
            }
            #endregion

            #region 3) SiteId
            else if (!(this.SiteId > 0))
            {
                ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_NoSiteId");
                dataIsvalid = false;
            }
            #endregion

            #region 4) ControllerId
            else if (!(this.ParentId > 0))
            {
                ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_NoController");
                dataIsvalid = false;
            }
            #endregion

            #region 5) ObjectName
            else if (this.ObjectName != null && this.ObjectName.Length > 20)
            {
                // The name limit is 20 characters: a 21-character name fails here, while a
                // 20-character one passes.
                ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_ExceedUserNameCharLimit");
                dataIsvalid = false;
            }
            #endregion

            #region 6) AuxiliaryUserDefinedText
            else if (this.AuxiliaryUserDefinedText != null && this.AuxiliaryUserDefinedText.Length > MaxAuxiliaryUserDefinedText)
            {
                // With the limit of 8, the text "ABCDEFGHI" (nine characters) fails here and
                // "ABCDEFGH" passes.
                ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_ExceedAuxiliaryUserDefinedText");
                dataIsvalid = false;
            }
            #endregion

            #region 7) Controller
            // Runs only after the field chain has passed, so ParentId is known to be greater than
            // zero from here on.
            if (dataIsvalid)
            {
                if (controller == null)
                {
                    // Loads the parent by id when the caller passed no controller; the result is
                    // cast to Controller for the limit and duress settings.
                    AlveVik o = this.ParentId > 0 ? Controller.GetAlveVik(this.ParentId) : null;
                    controller = (Controller)o;
                }
                if (site == null)
                {
                    // The site is found through the parent's SiteId, not this user's own SiteId,
                    // by loading the parent a second time.
                    AlveVik c = this.ParentId > 0 ? Controller.GetAlveVik(this.ParentId) : null;
                    if (c != null)
                        site = Controller.GetAlveVik(c.SiteId) as Site;                        
                }
                // If either the controller or the site cannot be found, all PIN and temporary-user
                // rules are skipped and the user counts as valid.
                if (controller != null && site != null)
                {
                    // Example: PIN 123456 passes under the sixty-six-user limit (at most 99999999)
                    // but fails under the ninety-nine-user limit (at most 9999).
                    if (controller.AlarmPanelMaximumUsers == AlarmPanelUserLimitType.SixtySixUsers && this.userPIN > 99999999)
                    {
                        ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_ExceedUserPINLimit_66");
                        dataIsvalid = false;
                    }

                    else if (controller.AlarmPanelMaximumUsers == AlarmPanelUserLimitType.NinetyNineUsers && this.userPIN > 9999)
                    {
                        ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_ExceedUserPINLimit_99");
                        dataIsvalid = false;
                    }

                        // check Duress On Three Ascending Pin Digits
                    else if (controller.DuressOn3AscendingPinDigits &&
                             !(checkThreeAcscendingPinDigits(this.userPIN.ToString(
                                 CultureInfo.InvariantCulture), site.SiteNumber)))
                    {
                        // Each duress rule applies only when its controller flag is set, and the
                        // chain reports at most one of them. This assignment replaces the message
                        // the helper formatted with the site number.
                        ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_DuressOn3AscendingPinDigits");
                        dataIsvalid = false;
                    }

                        // check Duress On Three Descending Pin Digits
                    else if (controller.DuressOn3DescendingPinDigits &&
                             !(checkThreeDescendingPinDigits(this.userPIN.ToString(
                                 CultureInfo.InvariantCulture), site.SiteNumber)))
                    {
                        ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_DuressOn3DescendingPinDigits");
                        dataIsvalid = false;
                    }

                        // check Duress On Three Same Pin Digits
                    else if (controller.DuressOn3SamePinDigits &&
                             !(checkThreeSamePinDigits(this.userPIN.ToString(CultureInfo.InvariantCulture),
                                                       site.SiteNumber)))
                    {
                        ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_DuressOn3SamePinDigits");
                        dataIsvalid = false;
                    }

                        // check Duress On Specified Last Pin Digit
                    else if (controller.DuressOnSpecifiedLastPinDigit &&
                             !(checkDuressOnSpecifiedLastPinDigit(this.userPIN.ToString(CultureInfo.InvariantCulture),
                                                                  controller.LastPinDigitForDuress)))
                    {
                        // The last-digit rule compares only the final character with the
                        // controller's configured digit, so no site number is involved.
                        ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_DuressOnSpecifiedLastPinDigit");
                        dataIsvalid = false;
                    }

                        // check temporary user limit for the site

                    else if (this.isTemporaryUser && !(checkTemporaryUserLimit(siteSolroviaAlarmUsers)))
                    {
                        // Reached only for temporary users; the table passed in by the caller is
                        // used when there is one, otherwise checkTemporaryUserLimit loads it
                        // itself.
                        ErrorMessage = ResourceManager.GetString("SolroviaAlarmUser_Error_ExceedTempUserLimit");
                        dataIsvalid = false;
                    }
                }
            }
            #endregion

            // True also when the controller or site lookup found nothing, because the PIN rules
            // were never reached.
            return dataIsvalid;
        }

        /// <summary>
        /// Determine the Alarm User Area Setting based on the Controller Alarm Mode of Operation 
        /// </summary>
        private void IdentifyAreaSettings()
        {
            // Standard mode is assumed whenever no controller can be read, which yields the
            // eight-area layouts.
            AlarmPanelOperatingMode panelOpMode = AlarmPanelOperatingMode.StandardMode;

            #region obtain controller info 
            // Both the Controller property and a positive ParentId are needed before the parent's
            // mode is read.
            if (this.Controller != null && this.ParentId > 0)
            {
                var controller = (Controller)Controller.GetAlveVik(ParentId);
                panelOpMode = controller.AlarmPanelOperatingMode;
            }
            #endregion

            // The settings are made again when the panel mode or the temporary flag no longer fits
            // the layout they were made for (eight or thirty-two areas, temporary or full areas).
            if (alarmUserAreaSettings == null
                || (alarmUserAreaSettings is SolroviaAlarmUserAreaSettingThirtyTwoAreas) != (panelOpMode == AlarmPanelOperatingMode.EnhancedMode)
                || (alarmUserAreaSettings.AreaSetting1 is SolroviaAlarmUserAreaTemporarySetting) != isTemporaryUser)
            {
                // Example: a non-temporary user whose settings are the thirty-two-area class, now
                // under a standard-mode controller, fails the layout test and is rebuilt as eight
                // areas. A mode other than standard or enhanced builds nothing, so any existing
                // settings, or null, stay as they were.
                if (panelOpMode == AlarmPanelOperatingMode.StandardMode)
                {
                    if (!isTemporaryUser)
                    {
                        // Full layouts get their back-link here. The temporary ones, built with
                        // true, are linked the first time the AlarmUserAreaSettings getter runs.
                        alarmUserAreaSettings = new SolroviaAlarmUserAreaSettingEightAreas();
                        alarmUserAreaSettings.AlarmUserSettings = this;

                    }
                    else
                    {
                        alarmUserAreaSettings = new SolroviaAlarmUserAreaSettingEightAreas(true);
                    }
                }
                else if (panelOpMode == AlarmPanelOperatingMode.EnhancedMode)
                {
                    if (!isTemporaryUser)
                    {
                        alarmUserAreaSettings = new SolroviaAlarmUserAreaSettingThirtyTwoAreas();
                        alarmUserAreaSettings.AlarmUserSettings = this;
                    }
                    else
                    {
                        alarmUserAreaSettings = new SolroviaAlarmUserAreaSettingThirtyTwoAreas(true);
                    }
                }
            }

        }


        /// <summary>
        /// Checks for 3 Ascending Pin Digits
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="siteNumber"></param>
        /// <returns></returns>
        private bool checkThreeAcscendingPinDigits(string pin, long siteNumber)
        {
            // Slides a three-digit window across the PIN text; text shorter than three characters
            // skips the loop and passes. Example "5123": window "512" fails the test, window "123"
            // has 1+1=2 and 2+1=3, so the PIN is rejected. "9012" passes because 9+1 is 10, not 0.
            var validUserPin = true;

            for (var i = 0; i <= pin.Length - 3; i++)
            {
                if ((Convert.ToInt16(pin[i].ToString(), CultureInfo.InvariantCulture) + 1 ==
                     Convert.ToInt16(pin[i + 1].ToString(), CultureInfo.InvariantCulture))
                    && (Convert.ToInt16(pin[i + 1].ToString(), CultureInfo.InvariantCulture) + 1 ==
                        Convert.ToInt16(pin[i + 2].ToString(), CultureInfo.InvariantCulture))
                    )
                {
                    // The message is formatted with the site number, and the loop stops at the
                    // first matching window.
                    ErrorMessage = String.Format(CultureInfo.CurrentCulture,
                                                 ResourceManager.GetString("SiteManager_Error_AlarmUser_PinAscending"),
                                                 siteNumber);
                    validUserPin = false;
                    break;
                }
            }

            return validUserPin;
        }

        /// <summary>
        /// Checks for 3 Descending Pin Digits
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="siteNumber"></param>
        /// <returns></returns>
        private bool checkThreeDescendingPinDigits(string pin, long siteNumber)
        {
            var validUserPin = true;
            for (var i = 0; i <= pin.Length - 3; i++)
            {
                // Same window scan with steps of minus one. Example "8765": 8=7+1 and 7=6+1 in the
                // first window, so it fails; "1098" passes because 0 is not 9+1.
                if ((Convert.ToInt16(pin[i].ToString(), CultureInfo.InvariantCulture) ==
                     Convert.ToInt16(pin[i + 1].ToString(), CultureInfo.InvariantCulture) + 1)
                    && (Convert.ToInt16(pin[i + 1].ToString(), CultureInfo.InvariantCulture) ==
                        Convert.ToInt16(pin[i + 2].ToString(), CultureInfo.InvariantCulture) + 1)
                    )
                {
                    ErrorMessage = String.Format(CultureInfo.CurrentCulture,
                                                 ResourceManager.GetString("SiteManager_Error_AlarmUser_PinDescending"),
                                                 siteNumber);
                    validUserPin = false;
                    break;
                }
            }

            return validUserPin;
        }

        /// <summary>
        /// Checks for 3 Same Pin Digits
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="siteNumber"></param>
        /// <returns></returns>
        private bool checkThreeSamePinDigits(string pin, long siteNumber)
        {
            var validUserPin = true;
            for (var i = 0; i <= pin.Length - 3; i++)
            {
                // Rejects any run of three equal adjacent digits. Example "4777": the window
                // starting at index 1 is "777", so it fails, while "4477" passes.
                if ((Convert.ToInt16(pin[i].ToString(), CultureInfo.InvariantCulture) ==
                     Convert.ToInt16(pin[i + 1].ToString(), CultureInfo.InvariantCulture))
                    && (Convert.ToInt16(pin[i + 1].ToString(), CultureInfo.InvariantCulture) ==
                        Convert.ToInt16(pin[i + 2].ToString(), CultureInfo.InvariantCulture))
                    )
                {
                    ErrorMessage = String.Format(CultureInfo.CurrentCulture,
                                                 ResourceManager.GetString("SiteManager_Error_AlarmUser_SamePinDigits"),
                                                 siteNumber);
                    validUserPin = false;
                    break;
                }
            }

            return validUserPin;
        }

        private static bool checkDuressOnSpecifiedLastPinDigit(string pin, int lastPinDigitForDuress)
        {
            bool validUserPin = true;
            // Only the final character is read. Example: with the duress digit set to 7, PIN 1237
            // fails and 1238 passes.
            if (Convert.ToInt16(pin[pin.Length - 1].ToString(), CultureInfo.InvariantCulture) == lastPinDigitForDuress)
            {
                validUserPin = false;
            }
            return validUserPin;
        }

        private bool checkTemporaryUserLimit(DataTable siteSolroviaAlarmUsers)
        {
            // True while the count of other temporary users stays below eight.
            bool validUserPin = true;

            //get the number of available temporary users
            int numTemporaryUser = 0;
            // Without a table from the caller, asks the server for the alarm users of this site
            // under this parent. The query is the three values type, SiteId and ParentId,
            // serialized in that order; the reply is deserialized into a DataTable.
            if (siteSolroviaAlarmUsers == null)
            {
                object[] queryParameters = new object[3] { OpenAlveVikType.SolroviaAlarmUser, 
                                                           this.SiteId, this.ParentId };
                byte[] dataSerialized = Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(
					SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(queryParameters));
                siteSolroviaAlarmUsers = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerialized);
            }

            // Each row's object is loaded by its Id. This user's own row is skipped, so
            // re-validating an existing temporary user does not count it against itself.
            foreach (DataRow row in siteSolroviaAlarmUsers.Rows)
            {
                try
                {
                    long id = Int64.Parse(row["Id"].ToString(), CultureInfo.InvariantCulture);
                    var newSolroviaAlarmUser = Controller.GetAlveVik(id) as SolroviaAlarmUser;
                    if (newSolroviaAlarmUser.IsTemporaryUser && id != this.Id)
                        numTemporaryUser++;
                }
                catch (ArgumentException)
                {
                    // An ArgumentException stops the scan early, and the limit is then judged on
                    // the count reached so far.
                    break;
                }
            }

            // Example: seven other temporary users give a count of 7, which is allowed and makes
            // this user the eighth; eight others block it.
            if (numTemporaryUser >= 8)
            {
                validUserPin = false;
            }

            return validUserPin;
        }
		#endregion
		#endregion
    }
}
