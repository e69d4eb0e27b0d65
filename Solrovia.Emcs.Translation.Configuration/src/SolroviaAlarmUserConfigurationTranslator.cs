/*
 * Translates alarm panel users in both directions between the site's stored alarm user objects and
 * a fixed-layout user configuration block chosen by the panel's user limit and operating mode.
 * ToOpenSolrovia walks panel user numbers 1 to 66 or 99, skips users with no allowed area, and
 * either updates the cached object with that panel user number or creates one with the next
 * logical id, storing each back into the object cache. ToPelnoZo reads the site's first controller
 * and all its alarm user nodes through the configuration reader and fills one block in
 * getBinaryData, which also records BlockSize.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;

using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Both directions walk areas 1 to 32 in Enhanced mode and 1 to 8 otherwise, so the area count
    /// always follows the controller's operating mode.
    /// </summary>
    public class SolroviaAlarmUserConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        #region Private Fields
        /// <summary>
        /// Only ToPelnoZo uses the reader; ToOpenSolrovia works entirely from the object cache it
        /// is given.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// Written only by getBinaryData; it keeps its last value across calls and is 0 before the
        /// first one.
        /// </summary>
        private int blockSize;
        #endregion

        /// <summary>
        /// A null reader is accepted here, and ToPelnoZo then throws a SolroviaException rather
        /// than a null reference error.
        /// </summary>
        public SolroviaAlarmUserConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public int BlockSize
        {
            get { return this.blockSize; }
        }

        /// <summary>
        /// The configuration must be an AlarmUserConfiguration and the cache must hold a Controller
        /// under the remote address's object id, because both casts are used without checks.
        /// </summary>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            AlarmUserConfiguration binaryBlock = (AlarmUserConfiguration)configuration;
            Controller controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;
            // Any limit other than NinetyNineUsers gives 66, so a panel set to NinetyNineUsers
            // makes panel users 1 to 99 eligible and every other setting makes 1 to 66 eligible.
            int maxSupportedUsers = (controller.AlarmPanelMaximumUsers == AlarmPanelUserLimitType.NinetyNineUsers) ? 99 : 66;

            for (int i = 1; i <= maxSupportedUsers; i++)
            {
                // A panel user with no allowed area in the block is neither updated nor created,
                // so an unused slot leaves any existing object for that number untouched.
                if (isAreaUsed(i, binaryBlock, controller))
                {
                    // The lookup is read again on every pass, so a user stored on an earlier pass
                    // can count toward the logical id chosen for a later new user.
                    IDictionary<int, AlveVik> existingUsersDictionary = objectCache.GetAlveVikLookup(OpenAlveVikType.SolroviaAlarmUser);

                    // Find alarm user based on alarm panel user Id
                    int existingSolroviaAlarmUserId = SolroviaAlarmUserTranslatorHelper.GetSolroviaAlarmUserId(
                        existingUsersDictionary,
                        i,
                        isTemporaryUser: false);
                    // Existing alarm user
                    if (existingSolroviaAlarmUserId > 0)
                    {
                        // The existing object is fetched by its logical id, not by the id found
                        // above, so both helper lookups must agree on the same dictionary entry.
                        long logicalId = SolroviaAlarmUserTranslatorHelper.GetSolroviaAlarmUserLogicalId(
                            existingUsersDictionary,
                            i,
                            isTemporaryUser: false);
                        // If the cache has no object for that logical id, nothing is stored for
                        // this panel user and no new user is created in its place.
                        AlveVik existingSolroviaAlarmUser = objectCache.GetAlveVik((int)logicalId, OpenAlveVikType.SolroviaAlarmUser);
                        if (existingSolroviaAlarmUser != null)
                        {
                            SolroviaAlarmUser solroviaAlarmUser = existingSolroviaAlarmUser as SolroviaAlarmUser;
                            solroviaAlarmUser.IsTranslatedObject = true;
                            // The pin is passed separately from the block, but both come from the
                            // same panel user number i.
                            updateUser(ref solroviaAlarmUser, i, binaryBlock.GetPinCode(i), binaryBlock, controller);
                            objectCache.StoreAlveVik(solroviaAlarmUser);
                        }
                    }
                    // Non-existent alarm user
                    else
                    {
                        // Id 0 with IsTranslatedObject set marks an object that exists only from
                        // this translation and has no stored record yet.
                        SolroviaAlarmUser solroviaAlarmUser = new SolroviaAlarmUser() { IsTranslatedObject = true };
                        solroviaAlarmUser.Id = 0;
                        // The new logical id is one past the largest key in the lookup, so keys 3
                        // and 7 give 8 and an empty lookup gives 1; gaps below the maximum are
                        // never reused.
                        if (existingUsersDictionary.Count > 0)
                            solroviaAlarmUser.LogicalId = (existingUsersDictionary.Keys.Max() + 1);
                        else
                            solroviaAlarmUser.LogicalId = 1;
                        createUser(ref solroviaAlarmUser, i, binaryBlock.GetPinCode(i), binaryBlock, controller);
                        objectCache.StoreAlveVik(solroviaAlarmUser);
                    }
                }
            }
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            // Anything that is not a Site, including null, is rejected with ArgumentNullException.
            Site site = configuration as Site;
            if (site == null)
                throw new ArgumentNullException("configuration");

            if(this.configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            // Only the first controller row is used; with no controller rows no block is built and
            // the returned collection holds a single null element.
            DataTable alarmPanelNodes = this.configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, OpenAlveVikType.Controller);

            ObjectBase binaryBlock = null;
            if (alarmPanelNodes.Rows.Count > 0)
            {
                // The cast unboxes the Id cell directly, so that column must hold a long, unlike
                // the alarm user rows, which are parsed from text.
                Controller controller = (Controller)this.configurationReader.ReadConfigurationData((long)alarmPanelNodes.Rows[0]["Id"]);
                // The controller's user limit and operating mode pick the block type and
                // BlockSize; the controller is also passed to fix the area count.
                binaryBlock = this.getBinaryData(site.SiteNumber, controller.AlarmPanelMaximumUsers, controller.AlarmPanelOperatingMode, controller);
            }

            List<ObjectBase> returnConfiguration = new List<ObjectBase>();
            returnConfiguration.Add(binaryBlock);

            // The caller gets a one-element read-only view and cannot add or remove entries.
            return new ReadOnlyCollection<ObjectBase>(returnConfiguration);
        }

        /// <summary>
        /// Returns true as soon as any area from 1 up to the mode's area count is allowed for the
        /// user, so at most 8 or 32 checks are made.
        /// </summary>
        private static bool isAreaUsed(int id, AlarmUserConfiguration binaryBlock, Controller controller)
        {
            bool returnValue = false;

            int maxActiveAreas = (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced) ? 32 : 8;
            for (int i = 1; i <= maxActiveAreas; i++)
            {
                if (binaryBlock.GetAreaAllowed(id, i))
                {
                    returnValue = true;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds one block holding every non-temporary user of the site; fields of panel user
        /// numbers with no stored user keep whatever the new block starts with.
        /// </summary>
        private AlarmUserConfiguration getBinaryData(long siteNumber, AlarmPanelUserLimitType panelType, AlarmPanelOperatingMode operatingMode, Controller controller)
        {
            AlarmUserConfiguration returnValue = null;
            // Any user limit other than SixtySixUsers, not only NinetyNineUsers, selects one of
            // the 99-user block types.
            if (panelType == AlarmPanelUserLimitType.SixtySixUsers)
            {
                if (operatingMode == AlarmPanelOperatingMode.Enhanced)
                {
                    returnValue = new AlarmUserConfiguration64EnhancedMode();
                }
                else
                {
                    returnValue = new AlarmUserConfiguration64();
                }
            }
            else
            {
                if (operatingMode == AlarmPanelOperatingMode.Enhanced)
                {
                    returnValue = new AlarmUserConfiguration99EnhancedMode();
                }
                else
                {
                    returnValue = new AlarmUserConfiguration99();
                }
            }

            DataTable alarmUserNodes = this.configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, OpenAlveVikType.SolroviaAlarmUser);
            // Both user limits give the same size, so the size depends only on the operating mode:
            // 837 in Enhanced mode and 444 otherwise. The value is only valid after ToPelnoZo has
            // run for a site with a controller.
            this.blockSize = (operatingMode == AlarmPanelOperatingMode.Enhanced) ?
                ((panelType == AlarmPanelUserLimitType.SixtySixUsers) ? 837 : 837) :
                ((panelType == AlarmPanelUserLimitType.SixtySixUsers) ? 444 : 444);
            foreach (DataRow alarmUserNode in alarmUserNodes.Rows)
            {
                // Parsing the text of the Id cell with the invariant culture accepts any column
                // type whose text is a plain integer.
                long id = long.Parse(alarmUserNode["Id"].ToString(), CultureInfo.InvariantCulture);
                AlveVik configurationData = this.configurationReader.ReadConfigurationData(id);
                // The as-cast result is used without a null check, so every row of this node type
                // must read back as a SolroviaAlarmUser.
                SolroviaAlarmUser alarmUserConfiguration = configurationData as SolroviaAlarmUser;

                // Temporary users are left out of the block entirely, so their panel user numbers
                // are not written from these rows.
                if (alarmUserConfiguration.IsTemporaryUser)
                    continue;

                // Every per-user setter below is indexed by this panel user number, so two stored
                // users with the same UserId overwrite each other, and the later row wins.
                int userId = alarmUserConfiguration.UserId;

                #region Common user properties
                returnValue.SetPinCode(userId, alarmUserConfiguration.UserPin);
                returnValue.SetAlarmUserType(userId, SolroviaAlarmUserTranslatorHelper.GetUserType(alarmUserConfiguration.AlarmUserType));
                returnValue.SetAllowEntryOutsideHours(userId, alarmUserConfiguration.AllowEntryOutsideHours);
                returnValue.SetAllowLogOnAllAreas(userId, alarmUserConfiguration.AllowLogOntoAllAreas);
                returnValue.SetAllowAccessControl(userId, alarmUserConfiguration.AllowAccessControl);
                returnValue.SetAllowCameraManagement(userId, alarmUserConfiguration.AllowCameraManagement);
                returnValue.SetAllowIsolate(userId, alarmUserConfiguration.AllowIsolate);

                // The auxiliary texts are single block-wide fields, so with several Auxiliary
                // users the last row processed sets Auxiliary1UserDefinedText, and likewise for
                // Auxiliary2.
                if (alarmUserConfiguration.AlarmUserType == AlarmUserType.Auxiliary)
                {
                    returnValue.Auxiliary1UserDefinedText = alarmUserConfiguration.AuxiliaryUserDefinedText;
                }
                else if (alarmUserConfiguration.AlarmUserType == AlarmUserType.Auxiliary2)
                {
                    returnValue.Auxiliary2UserDefinedText = alarmUserConfiguration.AuxiliaryUserDefinedText;
                }
                #endregion
                #region User per area properties
                int maxActiveAreas = (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced) ? 32 : 8;
                #region Active areas loop
                // Look for the currently active areas
                for (int i = 1; i <= maxActiveAreas; i++)
                {
                    SolroviaAlarmUserAreaSetting activeAreaSetting = SolroviaAlarmUserTranslatorHelper.GetCurrentAreaSetting(alarmUserConfiguration, i);
                    // An area with no setting on the user is not written at all, so its allowed
                    // flag keeps the block's initial value.
                    if (activeAreaSetting != null)
                    {
                        returnValue.SetAreaAllowed(userId, i, activeAreaSetting.Enabled);
                        // Disabled areas are written as not allowed but contribute no staff-type
                        // options.
                        if (!activeAreaSetting.Enabled)
                            continue;

                        // Staff-type options are stored per area and per level, not per user, so
                        // each enabled user of a level replaces that area's options for the level;
                        // types other than Level1 to Level4 write no options.
                        switch (alarmUserConfiguration.AlarmUserType)
                        {
                            case AlarmUserType.Level1: returnValue.SetStaffType1Options(i, getStaffTypeOptions(activeAreaSetting)); break;
                            case AlarmUserType.Level2: returnValue.SetStaffType2Options(i, getStaffTypeOptions(activeAreaSetting)); break;
                            case AlarmUserType.Level3: returnValue.SetStaffType3Options(i, getStaffTypeOptions(activeAreaSetting)); break;
                            case AlarmUserType.Level4: returnValue.SetStaffType4Options(i, getStaffTypeOptions(activeAreaSetting)); break;
                        }
                    }
                }
                #endregion
                #endregion
            }

            return returnValue;
        }

        /// <summary>
        /// Combines the area's permission flags into one bit set, so AllowAlarmCancel and
        /// AllowTestMode alone give AlarmCancel | TestMode, and no flags give None.
        /// </summary>
        private static StaffTypeOptions getStaffTypeOptions(SolroviaAlarmUserAreaSetting areaSetting)
        {
            StaffTypeOptions returnValue = StaffTypeOptions.None;
            if (areaSetting.AllowAlarmCancel)
                returnValue = returnValue | StaffTypeOptions.AlarmCancel;
            if (areaSetting.AllowAtmAccess)
                returnValue = returnValue | StaffTypeOptions.AtmAccess;
            if (areaSetting.AllowChangeMode)
                returnValue = returnValue | StaffTypeOptions.ChangeMode;
            if (areaSetting.AllowLateWork)
                returnValue = returnValue | StaffTypeOptions.LateWork;
            if (areaSetting.AllowPinManagement)
                returnValue = returnValue | StaffTypeOptions.PinManagement;
            if (areaSetting.AllowSingleAreaLogOn)
                returnValue = returnValue | StaffTypeOptions.SingleAreaLogOn;
            if (areaSetting.AllowStaffIsolate)
                returnValue = returnValue | StaffTypeOptions.StaffIsolate;
            if (areaSetting.AllowTestMode)
                returnValue = returnValue | StaffTypeOptions.TestMode;

            return returnValue;
        }

        /// <summary>
        /// Copies the block's values for one panel user onto an existing object while keeping its
        /// Id, LogicalId and ObjectName.
        /// </summary>
        private static void updateUser(ref SolroviaAlarmUser solroviaAlarmUser, int userId, int pin, AlarmUserConfiguration binaryBlock, Controller controller)
        {
            SolroviaAlarmUserAllAreaSettings allAreaSettings = solroviaAlarmUser.AlarmUserAreaSettings;
            // UserId and pin are written before the temporary check, so even temporary users take
            // the block's pin for this panel user number.
            solroviaAlarmUser.UserId = userId;
            solroviaAlarmUser.UserPin = pin;

            //If IsTemporaryUser when moving from primary to secondary panel.  No need to update.
            if (solroviaAlarmUser.IsTemporaryUser)
            {

            }
            else
            {
                //ObjectName is returned through AlveVikQuickCommandsDataTable
                solroviaAlarmUser.AlarmUserType = SolroviaAlarmUserTranslatorHelper.GetUserType(binaryBlock.GetAlarmUserType(userId));
                solroviaAlarmUser.AllowAccessControl = binaryBlock.GetAllowAccessControl(userId);
                solroviaAlarmUser.AllowCameraManagement = binaryBlock.GetAllowCameraManagement(userId);
                solroviaAlarmUser.AllowEntryOutsideHours = binaryBlock.GetAllowEntryOutsideHours(userId);
                solroviaAlarmUser.AllowIsolate = binaryBlock.GetAllowIsolate(userId);
                solroviaAlarmUser.AllowLogOntoAllAreas = binaryBlock.GetAllowLogOnAllAreas(userId);
                if (solroviaAlarmUser.AlarmUserType == AlarmUserType.Auxiliary)
                {
                    solroviaAlarmUser.AuxiliaryUserDefinedText = binaryBlock.Auxiliary1UserDefinedText;
                }
                else if (solroviaAlarmUser.AlarmUserType == AlarmUserType.Auxiliary2)
                {
                    solroviaAlarmUser.AuxiliaryUserDefinedText = binaryBlock.Auxiliary2UserDefinedText;
                }
                else
                    solroviaAlarmUser.AuxiliaryUserDefinedText = string.Empty;
                solroviaAlarmUser.AlarmUserAreaSettings = allAreaSettings;

                // The existing area settings container is reused as it is, so setArea only changes
                // areas the container already has.
                int maxActiveAreas = (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced) ? 32 : 8;
                #region Active areas loop
                // Look for the currently active areas
                for (int i = 1; i <= maxActiveAreas; i++)
                {
                    setArea(solroviaAlarmUser, binaryBlock, userId, i);

                    // Rights are read from the block's per-area options for the user's level;
                    // types other than Level1 to Level4 leave the rights unchanged.
                    switch (solroviaAlarmUser.AlarmUserType)
                    {
                        case AlarmUserType.Level1: SolroviaAlarmUserTranslatorHelper.getRights((StaffTypeOptions)binaryBlock.GetStaffType1Options(i), ref solroviaAlarmUser, i); break;
                        case AlarmUserType.Level2: SolroviaAlarmUserTranslatorHelper.getRights((StaffTypeOptions)binaryBlock.GetStaffType2Options(i), ref solroviaAlarmUser, i); break;
                        case AlarmUserType.Level3: SolroviaAlarmUserTranslatorHelper.getRights((StaffTypeOptions)binaryBlock.GetStaffType3Options(i), ref solroviaAlarmUser, i); break;
                        case AlarmUserType.Level4: SolroviaAlarmUserTranslatorHelper.getRights((StaffTypeOptions)binaryBlock.GetStaffType4Options(i), ref solroviaAlarmUser, i); break;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Fills a new object entirely from the block; ObjectName stays empty because the block
        /// carries no name.
        /// </summary>
        private static void createUser(ref SolroviaAlarmUser solroviaAlarmUser, int userId, int pin, AlarmUserConfiguration binaryBlock, Controller controller)
        {
            solroviaAlarmUser.IsTemporaryUser = false;
            solroviaAlarmUser.ObjectName = string.Empty;
            solroviaAlarmUser.UserId = userId;
            solroviaAlarmUser.UserPin = pin;
            solroviaAlarmUser.AlarmUserType = SolroviaAlarmUserTranslatorHelper.GetUserType(binaryBlock.GetAlarmUserType(userId));
            solroviaAlarmUser.AllowAccessControl = binaryBlock.GetAllowAccessControl(userId);
            solroviaAlarmUser.AllowCameraManagement = binaryBlock.GetAllowCameraManagement(userId);
            solroviaAlarmUser.AllowEntryOutsideHours = binaryBlock.GetAllowEntryOutsideHours(userId);
            solroviaAlarmUser.AllowIsolate = binaryBlock.GetAllowIsolate(userId);
            solroviaAlarmUser.AllowLogOntoAllAreas = binaryBlock.GetAllowLogOnAllAreas(userId);
            if (solroviaAlarmUser.AlarmUserType == AlarmUserType.Auxiliary)
            {
                solroviaAlarmUser.AuxiliaryUserDefinedText = binaryBlock.Auxiliary1UserDefinedText;
            }
            else if (solroviaAlarmUser.AlarmUserType == AlarmUserType.Auxiliary2)
            {
                solroviaAlarmUser.AuxiliaryUserDefinedText = binaryBlock.Auxiliary2UserDefinedText;
            }
            else
                solroviaAlarmUser.AuxiliaryUserDefinedText = string.Empty;
            // The container must match the mode's area count so that setArea finds a setting for
            // each area from 1 to 8 or 1 to 32.
            solroviaAlarmUser.AlarmUserAreaSettings = (controller.AlarmPanelOperatingMode != AlarmPanelOperatingMode.Enhanced) ? (SolroviaAlarmUserAllAreaSettings)new SolroviaAlarmUserAreaSettingEightAreas() : (SolroviaAlarmUserAllAreaSettings)new SolroviaAlarmUserAreaSettingThirtyTwoAreas();

            int maxActiveAreas = (controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.Enhanced) ? 32 : 8;
            #region Active areas loop
            // Look for the currently active areas
            for (int i = 1; i <= maxActiveAreas; i++)
            {
                setArea(solroviaAlarmUser, binaryBlock, userId, i);
                // As in updateUser, only Level1 to Level4 take per-area rights from the block.
                switch (solroviaAlarmUser.AlarmUserType)
                {
                    case AlarmUserType.Level1: SolroviaAlarmUserTranslatorHelper.getRights((StaffTypeOptions)binaryBlock.GetStaffType1Options(i), ref solroviaAlarmUser, i); break;
                    case AlarmUserType.Level2: SolroviaAlarmUserTranslatorHelper.getRights((StaffTypeOptions)binaryBlock.GetStaffType2Options(i), ref solroviaAlarmUser, i); break;
                    case AlarmUserType.Level3: SolroviaAlarmUserTranslatorHelper.getRights((StaffTypeOptions)binaryBlock.GetStaffType3Options(i), ref solroviaAlarmUser, i); break;
                    case AlarmUserType.Level4: SolroviaAlarmUserTranslatorHelper.getRights((StaffTypeOptions)binaryBlock.GetStaffType4Options(i), ref solroviaAlarmUser, i); break;
                }
            }
            #endregion
        }

        /// <summary>
        /// Sets the area's Enabled flag from the block for this user; if the user has no setting
        /// for that area, the call changes nothing.
        /// </summary>
        private static void setArea(SolroviaAlarmUser solroviaAlarmUser, AlarmUserConfiguration binaryBlock, int userId, int area)
        {
            SolroviaAlarmUserAreaSetting activeAreaSetting = SolroviaAlarmUserTranslatorHelper.GetCurrentAreaSetting(solroviaAlarmUser, area);
            if (activeAreaSetting == null)
                return;
            activeAreaSetting.Enabled = binaryBlock.GetAreaAllowed(userId, area);
        }
    }
}
