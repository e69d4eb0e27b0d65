/*
 * Translates temporary alarm-user schedules in both directions between a panel's binary temporary
 * schedule pool block and the site's alarm-user objects. ToOpenSolrovia walks the block's eight
 * schedule slots and creates or updates one temporary alarm user per used slot, storing each one
 * through the object cache. ToPelnoZo goes the other way: getBinaryData reads the site's
 * controller and alarm users through the configuration reader, picks a block type from the
 * controller's operating mode, and fills one slot per temporary user. Weekdays become
 * OperationDays flags through setDays and getAssignedDayFlag, and are turned back into per-day
 * booleans by getDays and getCheckValueOfDay. Times travel as time-of-day spans added to a fixed
 * base date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// The only state is the reader set in the constructor. ToPelnoZo needs that reader, while
    /// ToOpenSolrovia works from the object cache passed to it.
    /// </summary>
    public class SolroviaAlarmUserTemporarySchedulePoolTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// The constructor does not check this for null; getBinaryData checks it and throws
        /// SolroviaException before any read.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader ;

        public SolroviaAlarmUserTemporarySchedulePoolTranslator ( IConfigurationDataReader configurationReader )
        {
            this.configurationReader = configurationReader ;
        }

        #region IConfigurationTranslator[ObjectBase] Members

        /// <summary>
        /// Creates or updates one temporary alarm user per used slot of the block, under the parent
        /// controller and site taken from the cache's remote address. Results are written back with
        /// objectCache.StoreAlveVik; nothing is returned.
        /// </summary>
        public void ToOpenSolrovia( ObjectBase configuration, IObjectCache objectCache )
        {
            // The cast throws InvalidCastException when the configuration is not a
            // TemporarySchedulePoolBase.
            var temporarySchedulePool = ( TemporarySchedulePoolBase )configuration ;

            // The controller is looked up by the remote address's ObjectId and the site by its
            // NodeId; a new user takes its ParentId and SiteId from these two objects.
            Controller parentController = objectCache.GetAlveVik(
                                              objectCache.RemoteAddress.ObjectId,
                                              OpenAlveVikType.Controller ) as Controller ;

            Site parentSite = objectCache.GetAlveVik( ( int )objectCache.RemoteAddress.NodeId, OpenAlveVikType.Site ) as Site ;

            // If the site or the controller is missing, the method returns without touching the
            // cache and without reporting an error.
            if( parentSite == null )
            {
                return ;
            }

            if( parentController == null )
            {
                return ;
            }

            // The existing alarm users, keyed by id, let the helper find the record already tied
            // to a slot as a temporary user.
            IDictionary<int, AlveVik> alveVikLookup = objectCache.GetAlveVikLookup( OpenAlveVikType.SolroviaAlarmUser ) ;

            // Ok now let's create or update that alarm user
            for( int schedule = 1 ; schedule <= 8 ; schedule++ )
            {
                // A slot is skipped when its user id is 0 or when none of areas 1 to 8 is
                // accessed; in that case any existing user for that slot is left as it is, neither
                // updated nor removed.
                if( temporarySchedulePool.GetAlarmUserId( schedule ) != 0 && isAreaUsed( schedule, temporarySchedulePool ) )
                {
                    int userId = temporarySchedulePool.GetAlarmUserId( schedule ) ;
                    // A positive record id means a temporary user for this slot already exists;
                    // otherwise a new one is created below.
                    int recordId = SolroviaAlarmUserTranslatorHelper.GetSolroviaAlarmUserId( alveVikLookup, schedule, isTemporaryUser: true ) ;

                    if( recordId > 0 )
                    {
                        long logicalId = SolroviaAlarmUserTranslatorHelper.GetSolroviaAlarmUserLogicalId( alveVikLookup, schedule, isTemporaryUser: true ) ;
                        // The existing user is fetched by its logical id. If the cache returns
                        // nothing, this slot is skipped silently.
                        AlveVik alveVik = objectCache.GetAlveVik( ( int )logicalId, OpenAlveVikType.SolroviaAlarmUser ) ;

                        if( alveVik != null )
                        {
                            var solroviaAlarmUser = alveVik as SolroviaAlarmUser ;
                            solroviaAlarmUser.IsTranslatedObject = true ;
                            // updateUser keeps the user's existing area-settings object and
                            // rewrites only its Enabled flags.
                            updateUser( ref solroviaAlarmUser, userId, temporarySchedulePool.GetPin( schedule ), schedule, temporarySchedulePool, parentController ) ;
                            objectCache.StoreAlveVik( solroviaAlarmUser ) ;
                        }
                    }
                    else
                    {
                        // A new user starts with Id 0, the next free logical id for alarm users in
                        // the site, and the parent controller as its parent.
                        var solroviaAlarmUser = new SolroviaAlarmUser
                                             {
                                                 IsTranslatedObject = true,
                                                 Id         = 0,
                                                 LogicalId  = objectCache.GetNextLogicalIdForAlveVik( parentSite.Id, OpenAlveVikType.SolroviaAlarmUser ),
                                                 ParentId   = parentController.Id,
                                                 SiteId     = parentSite.Id
                                             } ;

                        createUser( ref solroviaAlarmUser, userId, temporarySchedulePool.GetPin( schedule ), schedule, temporarySchedulePool, parentController ) ;
                        objectCache.StoreAlveVik( solroviaAlarmUser ) ;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts only a Site. Null or any other AlveVik type throws ArgumentNullException.
        /// Returns a read-only collection holding exactly one block built from the site's number.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo( AlveVik configuration )
        {
            var site = configuration as Site ;

            if( site == null )
            {
                throw new ArgumentNullException( "configuration" ) ;
            }

            ObjectBase binaryBlock = getBinaryData( site.SiteNumber ) ;

            var result = new List< ObjectBase >
                         {
                             binaryBlock
                         } ;

            return new System.Collections.ObjectModel.ReadOnlyCollection< ObjectBase >( result ) ;
        }

        #endregion

        /// <summary>
        /// Builds a block from stored data: one controller decides the block type and area count,
        /// and then each temporary alarm user of the site fills the next free slot.
        /// </summary>
        private TemporarySchedulePoolBase getBinaryData( long siteNumber )
        {
            if( configurationReader == null )
            {
                throw new Solrovia.Exceptions.SolroviaException( "configurationReader is null" ) ;
            }

            // Only the first controller row is used. Rows[0] throws when the site has no
            // controller row, and the Id column is unboxed straight to long.
            System.Data.DataTable alveVikDataTableCollection = configurationReader.GetAlveVikCollectionNodeContentDetail( siteNumber, OpenAlveVikType.Controller ) ;

            var controller = ( Controller )configurationReader.ReadConfigurationData( ( long )alveVikDataTableCollection.Rows[ 0 ][ "Id" ] ) ;

            TemporarySchedulePoolBase temporarySchedulePoolBlock = null ;

            // Enhanced mode selects the enhanced block type; every other mode uses the plain
            // block. Both are filled through the same base-type setters below.
            if( controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhanceMode )
            {
                temporarySchedulePoolBlock = new TemporarySchedulePoolEnhancedMode( ) ;
            }
            else
            {
                temporarySchedulePoolBlock = new TemporarySchedulePool( ) ;
            }

            System.Data.DataTable alveVikTemporarySchedules = configurationReader.GetAlveVikCollectionNodeContentDetail( siteNumber, OpenAlveVikType.SolroviaAlarmUser ) ;

            // The slot counter moves only for temporary users, so slots are filled 1, 2, 3 and so
            // on in row order. For example, rows [permanent, temp A, temp B] put A in slot 1 and B
            // in slot 2.
            int schedule = 1 ;

            foreach( System.Data.DataRow row in alveVikTemporarySchedules.Rows )
            {
                var recordId = long.Parse( row[ "Id" ].ToString( ), System.Globalization.CultureInfo.InvariantCulture ) ;

                AlveVik configurationObject = configurationReader.ReadConfigurationData( recordId ) ;

                var solroviaAlarmUser = configurationObject as SolroviaAlarmUser ;

                // Permanent users are skipped without using up a slot.
                if( solroviaAlarmUser.IsTemporaryUser == false )
                {
                    continue ;
                }

                int alarmUserId = solroviaAlarmUser.UserId ;

                temporarySchedulePoolBlock.SetAlarmUserId( schedule, alarmUserId ) ;
                temporarySchedulePoolBlock.SetAlarmUserType( schedule, SolroviaAlarmUserTranslatorHelper.GetUserType( solroviaAlarmUser.AlarmUserType ) ) ;
                temporarySchedulePoolBlock.SetPin( schedule, solroviaAlarmUser.UserPin ) ;
                // Turns the user's seven day slots and their tick flags into one OperationDays
                // value for this slot.
                setDays( ref solroviaAlarmUser, ref temporarySchedulePoolBlock, schedule ) ;
                // TimeOfDay keeps only the time within the day. For example, 1901-01-01 08:30 is
                // stored as 08:30, which matches how updateUser and createUser rebuild these
                // values.
                temporarySchedulePoolBlock.SetStartTime( schedule, solroviaAlarmUser.TemporaryUserSchedule.TemporaryStartTime.TimeOfDay ) ;
                temporarySchedulePoolBlock.SetEndTime( schedule, solroviaAlarmUser.TemporaryUserSchedule.TemporaryEndTime.TimeOfDay ) ;
                temporarySchedulePoolBlock.SetDuration( schedule, solroviaAlarmUser.TemporaryUserSchedule.TemporaryDuration.TimeOfDay ) ;
                temporarySchedulePoolBlock.SetDeleteScheduleAfterUser( schedule, solroviaAlarmUser.TemporaryUserSchedule.TemporaryUserDeleteAfterUse ) ;

                temporarySchedulePoolBlock.SetAllowEntryOutsideHours( schedule, solroviaAlarmUser.AllowEntryOutsideHours ) ;
                temporarySchedulePoolBlock.SetAllowLogOnAllAreas( schedule, solroviaAlarmUser.AllowLogOntoAllAreas ) ;
                temporarySchedulePoolBlock.SetAllowAccessControl( schedule, solroviaAlarmUser.AllowAccessControl ) ;
                temporarySchedulePoolBlock.SetAllowCameraManagement( schedule, solroviaAlarmUser.AllowCameraManagement ) ;
                temporarySchedulePoolBlock.SetAllowIsolate( schedule, solroviaAlarmUser.AllowIsolate ) ;

                // Enhanced mode writes 32 area flags per slot; every other mode writes 8.
                int noOfAreas = controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhanceMode ? 32 : 8 ;

                for( int area = 1 ; area <= noOfAreas ; area++ )
                {
                    SolroviaAlarmUserAreaSetting areaSetting = SolroviaAlarmUserTranslatorHelper.GetCurrentAreaSetting( solroviaAlarmUser, area ) ;
                    temporarySchedulePoolBlock.SetAreasAccessed( schedule, area, areaSetting.Enabled ) ;
                }

                // The auxiliary texts belong to the whole block, not to one slot. When several
                // users of the same diagnostics type are present, the last one in row order wins.
                if( solroviaAlarmUser.AlarmUserType == AlarmUserType.EightAreaDiagnostics )
                {
                    temporarySchedulePoolBlock.Auxiliary1AlarmUserVocabulary = solroviaAlarmUser.AuxiliaryUserDefinedText ;
                }
                else if( solroviaAlarmUser.AlarmUserType == AlarmUserType.ThirtyTwoAreaDiagnostics )
                {
                    temporarySchedulePoolBlock.Auxiliary2AlarmUserVocabulary = solroviaAlarmUser.AuxiliaryUserDefinedText ;
                }

                schedule++ ;
            }

            return temporarySchedulePoolBlock ;
        }

        /// <summary>
        /// ORs together the weekday flag of each ticked day slot and writes the result as the
        /// slot's schedule days. For example, if TemporaryDay1 is a Monday with DayOne true and
        /// TemporaryDay2 is a Tuesday with DayTwo false, the result is Monday only.
        /// </summary>
        private static void setDays( ref SolroviaAlarmUser solroviaAlarmUser, ref TemporarySchedulePoolBase binaryBlock, int schedule )
        {
            // Starts with no days set, so a user with no ticked days gets an empty flag value.
            OperationDays selectedDays = ( OperationDays )0 ;

            selectedDays |= getAssignedDayFlag( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay1, solroviaAlarmUser.TemporaryUserSchedule.DayOne ) ;
            selectedDays |= getAssignedDayFlag( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay2, solroviaAlarmUser.TemporaryUserSchedule.DayTwo ) ;
            selectedDays |= getAssignedDayFlag( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay3, solroviaAlarmUser.TemporaryUserSchedule.DayThree ) ;
            selectedDays |= getAssignedDayFlag( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay4, solroviaAlarmUser.TemporaryUserSchedule.DayFour ) ;
            selectedDays |= getAssignedDayFlag( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay5, solroviaAlarmUser.TemporaryUserSchedule.DayFive ) ;
            selectedDays |= getAssignedDayFlag( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay6, solroviaAlarmUser.TemporaryUserSchedule.DaySix ) ;
            selectedDays |= getAssignedDayFlag( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay7, solroviaAlarmUser.TemporaryUserSchedule.DaySeven ) ;

            binaryBlock.SetScheduleDay( schedule, selectedDays ) ;
        }

        /// <summary>
        /// Maps the weekday of the given date to its OperationDays flag, or to no flag when the
        /// slot is not ticked. Only the date's DayOfWeek matters, not the date itself.
        /// </summary>
        private static OperationDays getAssignedDayFlag( DateTime dateTime, bool isAssigned )
        {
            var selectedDay = ( OperationDays )0 ;

            switch( dateTime.DayOfWeek )
            {
                case System.DayOfWeek.Monday :
                    if( isAssigned )
                    {
                        selectedDay = OperationDays.Monday ;
                    }

                    break ;

                case System.DayOfWeek.Tuesday :
                    if( isAssigned )
                    {
                        selectedDay = OperationDays.Tuesday ;
                    }

                    break ;

                case System.DayOfWeek.Wednesday :
                    if( isAssigned )
                    {
                        selectedDay = OperationDays.Wednesday ;
                    }

                    break ;

                case System.DayOfWeek.Thursday :
                    if( isAssigned )
                    {
                        selectedDay = OperationDays.Thursday ;
                    }

                    break ;

                case System.DayOfWeek.Friday :
                    if( isAssigned )
                    {
                        selectedDay = OperationDays.Friday ;
                    }

                    break ;

                case System.DayOfWeek.Saturday :
                    if( isAssigned )
                    {
                        selectedDay = OperationDays.Saturday ;
                    }

                    break ;

                case System.DayOfWeek.Sunday :
                    if( isAssigned )
                    {
                        selectedDay = OperationDays.Sunday ;
                    }

                    break ;
            }

            return selectedDay ;
        }

        /// <summary>
        /// Returns true at the first accessed area. It checks only areas 1 to 8, whatever the block
        /// type.
        /// </summary>
        private static bool isAreaUsed( int schedule, TemporarySchedulePoolBase binaryBlock )
        {
            bool temporaryIsAreaUsed = false ;

            for( int area = 1 ; area <= 8 ; area++ )
            {
                if( binaryBlock.GetAreasAccessed( schedule, area ) )
                {
                    temporaryIsAreaUsed = true ;

                    break ;
                }
            }

            return temporaryIsAreaUsed ;
        }

        /// <summary>
        /// Brings an existing user in line with one slot of the block. Id and pin are always
        /// written; the remaining fields are written only for temporary users.
        /// </summary>
        private static void updateUser( ref SolroviaAlarmUser          solroviaAlarmUser, 
                                        int                         userId, 
                                        int                         pin,
                                        int                         schedule, 
                                        TemporarySchedulePoolBase   binaryBlock, 
                                        Controller                  controller )
        {
            SolroviaAlarmUserAllAreaSettings currentAreaSettings = solroviaAlarmUser.AlarmUserAreaSettings ;

            solroviaAlarmUser.UserId                   = userId ;
            solroviaAlarmUser.UserPin                  = pin ;

            // A permanent user keeps all its other settings; only its id and pin change.
            if( solroviaAlarmUser.IsTemporaryUser == false )
            {
                return ;
            }

            // The block's user-type code is mapped to AlarmUserType by the helper. The mapped type
            // then picks which auxiliary text applies.
            solroviaAlarmUser.AlarmUserType            = SolroviaAlarmUserTranslatorHelper.GetUserType( binaryBlock.GetAlarmUserType ( schedule ) ) ;
            solroviaAlarmUser.AllowAccessControl       = binaryBlock.GetAllowAccessControl             ( schedule ) ;
            solroviaAlarmUser.AllowCameraManagement    = binaryBlock.GetAllowCameraManagement          ( schedule ) ;
            solroviaAlarmUser.AllowEntryOutsideHours   = binaryBlock.GetAllowEntryOutsideHours         ( schedule ) ;
            solroviaAlarmUser.AllowIsolate             = binaryBlock.GetAllowIsolate                   ( schedule ) ;
            solroviaAlarmUser.AllowLogOntoAllAreas     = binaryBlock.GetAllowLogOnAllAreas             ( schedule ) ;

            if( solroviaAlarmUser.AlarmUserType == AlarmUserType.EightAreaDiagnostics )
            {
                solroviaAlarmUser.AuxiliaryUserDefinedText = binaryBlock.Auxiliary1AlarmUserVocabulary ;
            }
            else if( solroviaAlarmUser.AlarmUserType == AlarmUserType.ThirtyTwoAreaDiagnostics )
            {
                solroviaAlarmUser.AuxiliaryUserDefinedText = binaryBlock.Auxiliary2AlarmUserVocabulary ;
            }
            else
            {
                // Types other than the two diagnostics types get an empty auxiliary text.
                solroviaAlarmUser.AuxiliaryUserDefinedText = "" ;
            }

            // The settings object captured at entry is put back, so the loop below edits the
            // existing per-area entries in place instead of replacing them, as createUser does.
            solroviaAlarmUser.AlarmUserAreaSettings    = currentAreaSettings ;

            // getDays reads TemporaryDay1 to TemporaryDay7 already present on the user's schedule
            // and rewrites only the DayOne to DaySeven ticks.
            getDays( ref solroviaAlarmUser, binaryBlock.GetScheduleDay( schedule ) ) ;

            // Each span is added to 1901-01-01 so that it can be stored as a DateTime. For
            // example, 08:30 becomes 1901-01-01 08:30. A span of 1 day 2 hours would become
            // 1901-01-02 02:00, and getBinaryData would read it back as 02:00.
            solroviaAlarmUser.TemporaryUserSchedule.TemporaryStartTime          = new DateTime( 1901, 1, 1 ) + binaryBlock.GetStartTime( schedule ) ;
            solroviaAlarmUser.TemporaryUserSchedule.TemporaryEndTime            = new DateTime( 1901, 1, 1 ) + binaryBlock.GetEndTime( schedule ) ;
            solroviaAlarmUser.TemporaryUserSchedule.TemporaryDuration           = new DateTime( 1901, 1, 1 ) + binaryBlock.GetDuration( schedule ) ;
            solroviaAlarmUser.TemporaryUserSchedule.TemporaryUserDeleteAfterUse = binaryBlock.GetDeleteScheduleAfterUser( schedule ) ;

            // The area count follows the controller's current mode, not the block's type.
            int noOfAreas = controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhanceMode ? 32 : 8 ;

            // Areas set in the block are switched on; areas clear in the block are switched off.
            for( int area = 1 ; area <= noOfAreas ; area++ )
            {
                SolroviaAlarmUserAreaSetting areaSetting = SolroviaAlarmUserTranslatorHelper.GetCurrentAreaSetting( solroviaAlarmUser, area ) ;
                // Areas with no setting entry are skipped. Every other area is set to match the
                // block, in either direction.
                if( areaSetting != null )
                    areaSetting.Enabled = binaryBlock.GetAreasAccessed( schedule, area ) ;
            }
        }

        /// <summary>
        /// Fills a freshly made user from one slot of the block and marks it temporary with an
        /// empty name. Unlike updateUser, it gives the user a new area-settings object.
        /// </summary>
        private static void createUser( ref SolroviaAlarmUser          solroviaAlarmUser, 
                                        int                         userId, 
                                        int                         pin, 
                                        int                         schedule, 
                                        TemporarySchedulePoolBase   binaryBlock, 
                                        Controller                  controller )
        {
            solroviaAlarmUser.IsTemporaryUser          = true ;
            solroviaAlarmUser.ObjectName               = "" ;
            solroviaAlarmUser.UserId                   = userId ;
            solroviaAlarmUser.UserPin                  = pin ;
            solroviaAlarmUser.AlarmUserType            = SolroviaAlarmUserTranslatorHelper.GetUserType( binaryBlock.GetAlarmUserType( schedule ) ) ;
            solroviaAlarmUser.AllowAccessControl       = binaryBlock.GetAllowAccessControl( schedule ) ;
            solroviaAlarmUser.AllowCameraManagement    = binaryBlock.GetAllowCameraManagement( schedule ) ;
            solroviaAlarmUser.AllowEntryOutsideHours   = binaryBlock.GetAllowEntryOutsideHours( schedule ) ;
            solroviaAlarmUser.AllowIsolate             = binaryBlock.GetAllowIsolate( schedule ) ;
            solroviaAlarmUser.AllowLogOntoAllAreas     = binaryBlock.GetAllowLogOnAllAreas( schedule ) ;

            if( solroviaAlarmUser.AlarmUserType == AlarmUserType.EightAreaDiagnostics )
            {
                solroviaAlarmUser.AuxiliaryUserDefinedText = binaryBlock.Auxiliary1AlarmUserVocabulary ;
            }
            else if( solroviaAlarmUser.AlarmUserType == AlarmUserType.ThirtyTwoAreaDiagnostics )
            {
                solroviaAlarmUser.AuxiliaryUserDefinedText = binaryBlock.Auxiliary2AlarmUserVocabulary ;
            }
            else
            {
                solroviaAlarmUser.AuxiliaryUserDefinedText = "" ;
            }

            // The new settings object is sized to the mode, 32 areas for enhanced and 8 otherwise,
            // which matches the area loop below.
            solroviaAlarmUser.AlarmUserAreaSettings    = controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhanceMode ? 
                                                      new SolroviaAlarmUserAreaSettingThirtyTwoAreas() as SolroviaAlarmUserAllAreaSettings : 
                                                      new SolroviaAlarmUserAreaSettingEightAreas() ;


            // Day ticks are worked out against TemporaryDay1 to TemporaryDay7 as they stand on the
            // new user's schedule.
            getDays( ref solroviaAlarmUser, binaryBlock.GetScheduleDay( schedule ) ) ;

            solroviaAlarmUser.TemporaryUserSchedule.TemporaryStartTime = new DateTime( 1901, 1, 1 ) + binaryBlock.GetStartTime( schedule ) ;
            solroviaAlarmUser.TemporaryUserSchedule.TemporaryEndTime   = new DateTime( 1901, 1, 1 ) + binaryBlock.GetEndTime( schedule ) ;
            solroviaAlarmUser.TemporaryUserSchedule.TemporaryDuration  = new DateTime( 1901, 1, 1 ) + binaryBlock.GetDuration( schedule ) ;
            solroviaAlarmUser.TemporaryUserSchedule.TemporaryUserDeleteAfterUse = binaryBlock.GetDeleteScheduleAfterUser( schedule ) ;

            int noOfAreas = controller.AlarmPanelOperatingMode == AlarmPanelOperatingMode.EnhanceMode ? 32 : 8 ;

            for( int area = 1 ; area <= noOfAreas ; area++ )
            {
                // Only accessed areas are switched on. Areas not accessed keep whatever state the
                // new settings object starts with.
                if( binaryBlock.GetAreasAccessed( schedule, area ) == true )
                {
                    SolroviaAlarmUserAreaSetting areaSetting = SolroviaAlarmUserTranslatorHelper.GetCurrentAreaSetting( solroviaAlarmUser, area ) ;
                    areaSetting.Enabled = true ;
                }
            }
        }

        /// <summary>
        /// Reverses setDays: each of the seven day slots is ticked when its weekday's flag is set
        /// in the given value.
        /// </summary>
        private static void getDays( ref SolroviaAlarmUser solroviaAlarmUser, OperationDays selectedDays )
        {
            solroviaAlarmUser.TemporaryUserSchedule.DayOne     = getCheckValueOfDay( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay1, selectedDays ) ;
            solroviaAlarmUser.TemporaryUserSchedule.DayTwo     = getCheckValueOfDay( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay2, selectedDays ) ;
            solroviaAlarmUser.TemporaryUserSchedule.DayThree   = getCheckValueOfDay( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay3, selectedDays ) ;
            solroviaAlarmUser.TemporaryUserSchedule.DayFour    = getCheckValueOfDay( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay4, selectedDays ) ;
            solroviaAlarmUser.TemporaryUserSchedule.DayFive    = getCheckValueOfDay( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay5, selectedDays ) ;
            solroviaAlarmUser.TemporaryUserSchedule.DaySix     = getCheckValueOfDay( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay6, selectedDays ) ;
            solroviaAlarmUser.TemporaryUserSchedule.DaySeven   = getCheckValueOfDay( solroviaAlarmUser.TemporaryUserSchedule.TemporaryDay7, selectedDays ) ;
        }

        /// <summary>
        /// Returns true when the flag for the date's weekday is set. For example, a Friday date
        /// with selectedDays = Monday | Friday gives true, and a Tuesday date with the same value
        /// gives false.
        /// </summary>
        private static bool getCheckValueOfDay( DateTime day, OperationDays selectedDays )
        {
            bool selectedDay = false ;

            switch( day.DayOfWeek )
            {
                case System.DayOfWeek.Monday :
                    if( ( selectedDays & OperationDays.Monday ) != 0 )
                    {
                        selectedDay = true ;
                    }

                    break ;

                case System.DayOfWeek.Tuesday :
                    if( ( selectedDays & OperationDays.Tuesday ) != 0 )
                    {
                        selectedDay = true ;
                    }

                    break ;

                case System.DayOfWeek.Wednesday : 
                    if( ( selectedDays & OperationDays.Wednesday ) != 0 )
                    {
                        selectedDay = true ;
                    }

                    break ;

                case System.DayOfWeek.Thursday :
                    if( ( selectedDays & OperationDays.Thursday ) != 0 )
                    {
                        selectedDay = true ;
                    }

                    break ;

                case System.DayOfWeek.Friday :
                    if( ( selectedDays & OperationDays.Friday ) != 0 )
                    {
                        selectedDay = true ;
                    }

                    break ;

                case System.DayOfWeek.Saturday :
                    if( ( selectedDays & OperationDays.Saturday ) != 0 )
                    {
                        selectedDay = true ;
                    }

                    break ;

                case System.DayOfWeek.Sunday :
                    if( ( selectedDays & OperationDays.Sunday ) != 0 )
                    {
                        selectedDay = true ;
                    }

                    break ;
            }

            return selectedDay ;
        }
    }
}
