/*
 * Exposes read-only static string properties on the partial class ResManager, each of which reads
 * one member of Resources and returns that value unchanged. Regions group the getters:
 * Win128String_* entries cover common strings, sign-on and login, alarms, resets, download
 * preparation, acknowledgements and faults, and a second block holds event patterns, command
 * strings and block reasons under the 8000 region. No getter caches, formats or combines values,
 * so every read goes back to Resources and returns whatever it holds at that moment. The getters
 * share no state and need no call order; each depends only on the name of the Resources member it
 * reads.
 */
namespace BRARINIA.ZENRELIA.DotNetResources
{
    public partial class ResManager
    {
        #region Win 128 

        #region CommonStrings

        /// <summary>
        /// Each getter in this file follows this shape: there is no setter, so callers cannot
        /// replace the text, and no backing field, so nothing is stored in ResManager between
        /// reads. Most getters read the Resources member with the same name as the property, so
        /// renaming one side means renaming the other.
        /// </summary>
        public static string Win128String_POLL 
        {
            get
            {
                return Resources.Win128String_POLL;
            }
        }

        /// <summary>
        /// Win128String_DATA, Win128String_DATA1, Win128String_DATA2 and Win128String_DATA3 each
        /// read their own Resources member. This class does not make them aliases, so changing one
        /// leaves the others as they are.
        /// </summary>
        public static string Win128String_DATA
        {
            get
            {
                return Resources.Win128String_DATA;
            }
        }

        /// <summary>
        /// Passes the resource value through untouched, so any placeholders it holds are filled by
        /// the caller, not here.
        /// </summary>
        public static string Win128String_ODDLENGTHMESSAGE
        {
            get
            {
                return Resources.Win128String_ODDLENGTHMESSAGE;
            }
        }

        /// <summary>
        /// Each getter reads its own Resources member. The NOREPLY text here, NOREPLYFAULT in the
        /// GENERAL FAULT region and the FAULTNOREPLY* entries are separate values.
        /// </summary>
        public static string Win128String_NOREPLY
        {
            get
            {
                return Resources.Win128String_NOREPLY;
            }
        }

        public static string Win128String_OUTPUTBUFFEROVERFLOW
        {
            get
            {
                return Resources.Win128String_OUTPUTBUFFEROVERFLOW;
            }
        }

        /// <summary>
        /// COMPUTEDCRC16 and RECEIVEDCRC16 are two independent entries. This class does no CRC
        /// work; it only hands back the stored text.
        /// </summary>
        public static string Win128String_COMPUTEDCRC16
        {
            get
            {
                return Resources.Win128String_COMPUTEDCRC16;
            }
        }

        public static string Win128String_RECEIVEDCRC16
        {
            get
            {
                return Resources.Win128String_RECEIVEDCRC16;
            }
        }

        public static string Win128String_DATA1
        {
            get
            {
                return Resources.Win128String_DATA1;
            }
        }

        /// <summary>
        /// Read alongside the REENABLED getter below. The two are distinct Resources members, and
        /// this class does not link them, so editing one text does not change the other.
        /// </summary>
        public static string Win128String_0SOMETHINGDISABLEDBYTIMECHANNEL
        {
            get
            {
                return Resources.Win128String_0SOMETHINGDISABLEDBYTIMECHANNEL;
            }
        }

        public static string Win128String_0SOMETHINGREENABLEDBYTIMECHANNEL
        {
            get
            {
                return Resources.Win128String_0SOMETHINGREENABLEDBYTIMECHANNEL;
            }
        }

        #endregion


        #region Signon

        /// <summary>
        /// Sign-on has a command getter and a reply getter. Both are plain reads with no state
        /// shared between them.
        /// </summary>
        public static string Win128String_SIGNONCOMMAND
        {
            get
            {
                return Resources.Win128String_SIGNONCOMMAND;
            }
        }

        public static string Win128String_SIGNONREPLY
        {
            get
            {
                return Resources.Win128String_SIGNONREPLY;
            }
        }
        #endregion

        #region Login

        /// <summary>
        /// The login region has only the command text. The reply outcomes sit in the Login Reply
        /// region just below.
        /// </summary>
        public static string Win128String_LOGINCOMMAND
        {
            get
            {
                return Resources.Win128String_LOGINCOMMAND;
            }
        }
  
       #endregion
        #region Login Reply

        /// <summary>
        /// The three login-reply getters are independent entries. UNKNOWNRESULTCODE is a separate
        /// string, not built from the other two.
        /// </summary>
        public static string Win128String_ALREADYLOGGEDIN
        {
            get
            {
                return Resources.Win128String_ALREADYLOGGEDIN;
            }
        }

        public static string Win128String_WRONGPASSWORD
        {
            get
            {
                return Resources.Win128String_WRONGPASSWORD;
            }
        }

        public static string Win128String_UNKNOWNRESULTCODE
        {
            get
            {
                return Resources.Win128String_UNKNOWNRESULTCODE;
            }
        }
        #endregion

        #region Logout

        /// <summary>
        /// The logout command text, read fresh from Resources on every access like the rest of this
        /// class.
        /// </summary>
        public static string Win128String_LOGOUTCOMMAND
        {
            get
            {
                return Resources.Win128String_LOGOUTCOMMAND;
            }
        }
 
        #endregion

        #region Alert Announc

        /// <summary>
        /// The eight ADDRESS100 getters in this region line up by suffix with the eight zone-only
        /// getters in the Alrm region: FIREALARM, PREWARNING, HEAVYSMOKE, HEAVYHEAT, COINCIDENCE,
        /// ALERTANNUNCIATION, ALERTANNUNCIATIONACKNOWLEDGED and TEST. Adding a variant to one set
        /// leaves the other set unchanged.
        /// </summary>
        public static string Win128String_FIREALARMZONE000ADDRESS100
        {
            get
            {
                return Resources.Win128String_FIREALARMZONE000ADDRESS100;
            }
        }

        public static string Win128String_PREWARNINGZONE000ADDRESS100
        {
            get
            {
                return Resources.Win128String_PREWARNINGZONE000ADDRESS100;
            }
        }

        public static string Win128String_ALARMZONE000ADDRESS100HEAVYSMOKE
        {
            get
            {
                return Resources.Win128String_ALARMZONE000ADDRESS100HEAVYSMOKE;
            }
        }

        public static string Win128String_ALARMZONE000ADDRESS100HEAVYHEAT
        {
            get
            {
                return Resources.Win128String_ALARMZONE000ADDRESS100HEAVYHEAT;
            }
        }

        public static string Win128String_ALARMZONE000ADDRESS100COINCIDENCE
        {
            get
            {
                return Resources.Win128String_ALARMZONE000ADDRESS100COINCIDENCE;
            }
        }

        /// <summary>
        /// ALERTANNUNCIATION and ALERTANNUNCIATIONACKNOWLEDGED below are separate Resources
        /// members. This class does not derive the acknowledged text from the plain one.
        /// </summary>
        public static string Win128String_ALARMZONE000ADDRESS100ALERTANNUNCIATION
        {
            get
            {
                return Resources.Win128String_ALARMZONE000ADDRESS100ALERTANNUNCIATION;
            }
        }

        public static string Win128String_ALARMZONE000ADDRESS100ALERTANNUNCIATIONACKNOWLEDGED
        {
            get
            {
                return Resources.Win128String_ALARMZONE000ADDRESS100ALERTANNUNCIATIONACKNOWLEDGED;
            }
        }

        public static string Win128String_ALARMZONE000ADDRESS100TEST
        {
            get
            {
                return Resources.Win128String_ALARMZONE000ADDRESS100TEST;
            }
        }
  
        #endregion

        #region Alrm

        /// <summary>
        /// The zone-only counterparts of the ADDRESS100 getters above, in the same order, each
        /// reading its own like-named Resources member.
        /// </summary>
        public static string Win128String_FIREALARMZONE000
        {
            get
            {
                return Resources.Win128String_FIREALARMZONE000;
            }
        }

        public static string Win128String_PREWARNINGZONE000
        {
            get
            {
                return Resources.Win128String_PREWARNINGZONE000;
            }
        }

        public static string Win128String_ALARMZONE000HEAVYSMOKE
        {
            get
            {
                return Resources.Win128String_ALARMZONE000HEAVYSMOKE;
            }
        }

        public static string Win128String_ALARMZONE000HEAVYHEAT
        {
            get
            {
                return Resources.Win128String_ALARMZONE000HEAVYHEAT;
            }
        }

        public static string Win128String_ALARMZONE000COINCIDENCE
        {
            get
            {
                return Resources.Win128String_ALARMZONE000COINCIDENCE;
            }
        }

        public static string Win128String_ALARMZONE000ALERTANNUNCIATION
        {
            get
            {
                return Resources.Win128String_ALARMZONE000ALERTANNUNCIATION;
            }
        }

        public static string Win128String_ALARMZONE000ALERTANNUNCIATIONACKNOWLEDGED
        {
            get
            {
                return Resources.Win128String_ALARMZONE000ALERTANNUNCIATIONACKNOWLEDGED;
            }
        }


        /// <summary>
        /// Last of the eight zone-only getters. It matches ALARMZONE000ADDRESS100TEST in the region
        /// above.
        /// </summary>
        public static string Win128String_ALARMZONE000TEST
        {
            get
            {
                return Resources.Win128String_ALARMZONE000TEST;
            }
        }
        #endregion

        #region Reset

        /// <summary>
        /// The two normal-condition getters follow the same address/zone split as the alarm
        /// regions: one with ADDRESS100 in its name and one without.
        /// </summary>
        public static string Win128String_ZONE000ADDRESS100INNORMALCONDITION
        {
            get
            {
                return Resources.Win128String_ZONE000ADDRESS100INNORMALCONDITION;
            }
        }

        public static string Win128String_ZONE000INNORMALCONDITION
        {
            get
            {
                return Resources.Win128String_ZONE000INNORMALCONDITION;
            }
        }

        /// <summary>
        /// The reset-command getters: one for all alarms, then a ZONE000ADDRESS100 and a ZONE000
        /// form, then ENCRESET forms of both. Each reads a distinct Resources member.
        /// </summary>
        public static string Win128String_COMMANDRESETALLALARMS
        {
            get
            {
                return Resources.Win128String_COMMANDRESETALLALARMS;
            }
        }
        public static string Win128String_COMMANDRESETZONE000ADDRESS100
        {
            get
            {
                return Resources.Win128String_COMMANDRESETZONE000ADDRESS100;
            }
        }
        public static string Win128String_COMMANDRESETZONE000
        {
            get
            {
                return Resources.Win128String_COMMANDRESETZONE000;
            }
        }
        /// <summary>
        /// The ENC variants are separate entries from the plain reset commands above. This class
        /// builds neither form from the other.
        /// </summary>
        public static string Win128String_COMMANDENCRESETZONE000ADDRESS100
        {
            get
            {
                return Resources.Win128String_COMMANDENCRESETZONE000ADDRESS100;
            }
        }
        public static string Win128String_COMMANDENCRESETZONE000
        {
            get
            {
                return Resources.Win128String_COMMANDENCRESETZONE000;
            }
        }
        #endregion

        #region Prepare    

        /// <summary>
        /// The download-preparation getters are plain reads like the rest. This class keeps no
        /// download state and enforces no order between the PREPARE, READY, data, block and
        /// COMPLETED texts.
        /// </summary>
        public static string Win128String_PREPAREDOWNLOADOFSSD
        {
            get
            {
                return Resources.Win128String_PREPAREDOWNLOADOFSSD;
            }
        }

        public static string Win128String_READYFORDOWNLOADOFSSD
        {
            get
            {
                return Resources.Win128String_READYFORDOWNLOADOFSSD;
            }
        }

        public static string Win128String_SSDDATAMEMORY
        {
            get
            {
                return Resources.Win128String_SSDDATAMEMORY;
            }
        }

        public static string Win128String_BLOCK
        {
            get
            {
                return Resources.Win128String_BLOCK;
            }
        }

        public static string Win128String_DATA2
        {
            get
            {
                return Resources.Win128String_DATA2;
            }
        }

        /// <summary>
        /// Returns Resources.Win128String_0X21 exactly as stored, with nothing parsed or converted.
        /// </summary>
        public static string Win128String_0X21
        {
            get
            {
                return Resources.Win128String_0X21;
            }
        }

        /// <summary>
        /// SSDDATAMEMORY and SSDPACKEDDATAMEMORY are two separate entries. They are not related by
        /// any code in this class.
        /// </summary>
        public static string Win128String_SSDPACKEDDATAMEMORY
        {
            get
            {
                return Resources.Win128String_SSDPACKEDDATAMEMORY;
            }
        }

        public static string Win128String_NUMBEROFBLOCKS
        {
            get
            {
                return Resources.Win128String_NUMBEROFBLOCKS;
            }
        }

        public static string Win128String_DATA3
        {
            get
            {
                return Resources.Win128String_DATA3;
            }
        }

        public static string Win128String_DOWNLOADOFSSDCOMPLETED
        {
            get
            {
                return Resources.Win128String_DOWNLOADOFSSDCOMPLETED;
            }
        }

        /// <summary>
        /// CHECKSUMOK and CHECKSUMERROR are plain texts. The checksum itself is not computed or
        /// compared here.
        /// </summary>
        public static string Win128String_CHECKSUMOK
        {
            get
            {
                return Resources.Win128String_CHECKSUMOK;
            }
        }

        public static string Win128String_CHECKSUMERROR
        {
            get
            {
                return Resources.Win128String_CHECKSUMERROR;
            }
        }

        /// <summary>
        /// READYFORDOWNLOAD is a separate member from READYFORDOWNLOADOFSSD above, even though
        /// their names overlap.
        /// </summary>
        public static string Win128String_READYFORDOWNLOAD
        {
            get
            {
                return Resources.Win128String_READYFORDOWNLOAD;
            }
        }

        /// <summary>
        /// Returned as stored. Any formatting of the values this text refers to is left to the
        /// caller.
        /// </summary>
        public static string Win128String_VERSION0123SSDCHECKSUM4X
        {
            get
            {
                return Resources.Win128String_VERSION0123SSDCHECKSUM4X;
            }
        }


        #endregion

        #region ACK

        /// <summary>
        /// ACKNOWLEDGED, SERVICED and Win128String_01 are three independent entries in the ACK
        /// region.
        /// </summary>
        public static string Win128String_ACKNOWLEDGED
        {
            get
            {
                return Resources.Win128String_ACKNOWLEDGED;
            }
        }

        public static string Win128String_SERVICED
        {
            get
            {
                return Resources.Win128String_SERVICED;
            }
        }

        /// <summary>
        /// Returns Resources.Win128String_01 unchanged.
        /// </summary>
        public static string Win128String_01
        {
            get
            {
                return Resources.Win128String_01;
            }
        }

        #endregion

        #region GENERAL FAULT 

        /// <summary>
        /// Unlike most getters here, this one reads Resources.GeneralFault, not a
        /// Win128String_-prefixed member. A rename of either name must also update this line.
        /// </summary>
        public static string Win128String_GENERALFAULT
        {
            get
            {
                return Resources.GeneralFault;
            }
        }

        /// <summary>
        /// Reads Resources.WrongTypeFault. The property and resource names differ, so searching
        /// Resources for the property name will not lead to this entry.
        /// </summary>
        public static string Win128String_WRONGTYPEFAULT
        {
            get
            {
                return Resources.WrongTypeFault;
            }
        }

        /// <summary>
        /// Reads Resources.NoReplyFault, another getter whose property name and resource name
        /// differ. This value is independent of Win128String_NOREPLY in the common strings region.
        /// </summary>
        public static string Win128String_NOREPLYFAULT
        {
            get
            {
                return Resources.NoReplyFault;
            }
        }

        /// <summary>
        /// From here on the fault getters again read Resources members with the same name as the
        /// property.
        /// </summary>
        public static string Win128String_UNKNOWNFAULT
        {
            get
            {
                return Resources.Win128String_UNKNOWNFAULT;
            }
        }

        /// <summary>
        /// The reset-cause getters that follow (power-on, watchdog, reset vector, jumper or
        /// download reset) are each a separate entry. This class does no mapping from codes to
        /// texts.
        /// </summary>
        public static string Win128String_POWERONRESET
        {
            get
            {
                return Resources.Win128String_POWERONRESET;
            }
        }

        public static string Win128String_WATCHDOGRESET
        {
            get
            {
                return Resources.Win128String_WATCHDOGRESET;
            }
        }

        public static string Win128String_ACCIDENTALJUMPTORESETVECTOR
        {
            get
            {
                return Resources.Win128String_ACCIDENTALJUMPTORESETVECTOR;
            }
        }

        public static string Win128String_NORMALRESETBYJUMPERORAFTERDOWNLOAD
        {
            get
            {
                return Resources.Win128String_NORMALRESETBYJUMPERORAFTERDOWNLOAD;
            }
        }

        /// <summary>
        /// NMI, stack overflow and stack underflow are separate entries. Their Resources names keep
        /// the same prefixes as the property names.
        /// </summary>
        public static string Win128String_NMINONMASKABLEINTERRUPT
        {
            get
            {
                return Resources.Win128String_NMINONMASKABLEINTERRUPT;
            }
        }

        public static string Win128String_STKOFSTACKOVERFLOW
        {
            get
            {
                return Resources.Win128String_STKOFSTACKOVERFLOW;
            }
        }

        public static string Win128String_STKUFSTACKUNDERFLOW
        {
            get
            {
                return Resources.Win128String_STKUFSTACKUNDERFLOW;
            }
        }

        /// <summary>
        /// The processor-fault texts from UNDEFINEDOPCODE through SOFTWAREWATCHDOG are one getter
        /// each, with nothing shared between them.
        /// </summary>
        public static string Win128String_UNDEFINEDOPCODE
        {
            get
            {
                return Resources.Win128String_UNDEFINEDOPCODE;
            }
        }

        public static string Win128String_PROTECTEDINSTRUCTIONFAULT
        {
            get
            {
                return Resources.Win128String_PROTECTEDINSTRUCTIONFAULT;
            }
        }

        public static string Win128String_ILLEGALWORDOPERANDACCESS
        {
            get
            {
                return Resources.Win128String_ILLEGALWORDOPERANDACCESS;
            }
        }

        public static string Win128String_ILLEGALINSTRUCTIONACCESS
        {
            get
            {
                return Resources.Win128String_ILLEGALINSTRUCTIONACCESS;
            }
        }

        public static string Win128String_ILLEGALEXTERNALBUSACCESS
        {
            get
            {
                return Resources.Win128String_ILLEGALEXTERNALBUSACCESS;
            }
        }

        public static string Win128String_UNEXPECTEDINTERRUPT
        {
            get
            {
                return Resources.Win128String_UNEXPECTEDINTERRUPT;
            }
        }

        public static string Win128String_SOFTWAREWATCHDOG
        {
            get
            {
                return Resources.Win128String_SOFTWAREWATCHDOG;
            }
        }

        /// <summary>
        /// Returns Resources.Win128String_0DUFAULTUNIT1TYPE2 as stored.
        /// </summary>
        public static string Win128String_0DUFAULTUNIT1TYPE2
        {
            get
            {
                return Resources.Win128String_0DUFAULTUNIT1TYPE2;
            }
        }
        /// <summary>
        /// The getters from here through FAULTSITESPECIFICDATASSDEPU01 are the ...01 forms. Their
        /// ...0 counterparts are in the SPEC_FAULT region, apart from FAULTAAU0, whose getter is in
        /// this region just below.
        /// </summary>
        public static string Win128String_FAULTFBP01
        {
            get
            {
                return Resources.Win128String_FAULTFBP01;
            }
        }

        public static string Win128String_FAULTNOREPLYFBP01
        {
            get
            {
                return Resources.Win128String_FAULTNOREPLYFBP01;
            }
        }

        public static string Win128String_FAULTSITESPECIFICDATASSDFBP01
        {
            get
            {
                return Resources.Win128String_FAULTSITESPECIFICDATASSDFBP01;
            }
        }

        /// <summary>
        /// This member is named FAULTAAU0, not FAULTAAU01, and it sits among the ...01 getters. The
        /// SPEC_FAULT region has no second getter for it.
        /// </summary>
        public static string Win128String_FAULTAAU0
        {
            get
            {
                return Resources.Win128String_FAULTAAU0;
            }
        }

        public static string Win128String_FAULTNOREPLYAAU01
        {
            get
            {
                return Resources.Win128String_FAULTNOREPLYAAU01;
            }
        }

        public static string Win128String_FAULTSITESPECIFICDATASSDAAU01
        {
            get
            {
                return Resources.Win128String_FAULTSITESPECIFICDATASSDAAU01;
            }
        }

        public static string Win128String_FAULTEPU01
        {
            get
            {
                return Resources.Win128String_FAULTEPU01;
            }
        }
        public static string Win128String_FAULTNOREPLYEPU01
        {
            get
            {
                return Resources.Win128String_FAULTNOREPLYEPU01;
            }
        }

        public static string Win128String_FAULTSITESPECIFICDATASSDEPU01
        {
            get
            {
                return Resources.Win128String_FAULTSITESPECIFICDATASSDEPU01;
            }
        }

        /// <summary>
        /// The circuit-fault getters (open, short, cables mixed, internal loop short) and
        /// SEVERALFAULTS each read their own Resources member.
        /// </summary>
        public static string Win128String_OPENCIRCUIT
        {
            get
            {
                return Resources.Win128String_OPENCIRCUIT;
            }
        }

        public static string Win128String_SHORTCIRCUIT
        {
            get
            {
                return Resources.Win128String_SHORTCIRCUIT;
            }
        }

        public static string Win128String_CABLESMIXED
        {
            get
            {
                return Resources.Win128String_CABLESMIXED;
            }
        }
        public static string Win128String_SHORTCIRCUITINTERNALCOMLOOP
        {
            get
            {
                return Resources.Win128String_SHORTCIRCUITINTERNALCOMLOOP;
            }
        }

        public static string Win128String_SEVERALFAULTS
        {
            get
            {
                return Resources.Win128String_SEVERALFAULTS;
            }
        }

        /// <summary>
        /// Returns Resources.Win128String_A unchanged. Win128String_B below does the same with its
        /// own member.
        /// </summary>
        public static string Win128String_A
        {
            get
            {
                return Resources.Win128String_A;
            }
        }

        public static string Win128String_B
        {
            get
            {
                return Resources.Win128String_B;
            }
        }

        public static string Win128String_COMMANDFAULT
        {
            get
            {
                return Resources.Win128String_COMMANDFAULT;
            }
        }

        /// <summary>
        /// The expansion-board fault getters come in ...01 forms here. The ...0 forms are near the
        /// end of the SPEC_FAULT region.
        /// </summary>
        public static string Win128String_FAULTEXPANSIONBOARD01
        {
            get
            {
                return Resources.Win128String_FAULTEXPANSIONBOARD01;
            }
        }

        public static string Win128String_FAULTNOREPLYEXPANSIONBOARD01
        {
            get
            {
                return Resources.Win128String_FAULTNOREPLYEXPANSIONBOARD01;
            }
        }

        public static string Win128String_FAULTWRONGTYPEEXPANSIONBOARD01
        {
            get
            {
                return Resources.Win128String_FAULTWRONGTYPEEXPANSIONBOARD01;
            }
        }

        /// <summary>
        /// Returns the resource text as stored. This class fills in no zone, input or board
        /// numbers.
        /// </summary>
        public static string Win128String_FAULTZONELINEINPUT000100ZONELINEINPUT2EXPANSIONBOARD34
        {
            get
            {
                return Resources.Win128String_FAULTZONELINEINPUT000100ZONELINEINPUT2EXPANSIONBOARD34;
            }
        }

        /// <summary>
        /// DOOROPEN, DOOROPENED, DOORCLOSED and DOORCLOSED1 are four separate entries. DOORCLOSED1
        /// does not depend on DOORCLOSED.
        /// </summary>
        public static string Win128String_DOOROPEN
        {
            get
            {
                return Resources.Win128String_DOOROPEN;
            }
        }

        public static string Win128String_DOOROPENED
        {
            get
            {
                return Resources.Win128String_DOOROPENED;
            }
        }

        public static string Win128String_DOORCLOSED
        {
            get
            {
                return Resources.Win128String_DOORCLOSED;
            }
        }

        public static string Win128String_DOORCLOSED1
        {
            get
            {
                return Resources.Win128String_DOORCLOSED1;
            }
        }

        /// <summary>
        /// The output getters OUTPUTR0, OUTPUTS0, OUTPUT1BOARD0 and OUTPUT1LOOPUNIT0 are distinct
        /// entries from OUTPUT1 and OUTPUT below.
        /// </summary>
        public static string Win128String_OUTPUTR0
        {
            get
            {
                return Resources.Win128String_OUTPUTR0;
            }
        }

        public static string Win128String_OUTPUTS0
        {
            get
            {
                return Resources.Win128String_OUTPUTS0;
            }
        }

        public static string Win128String_OUTPUT1BOARD0
        {
            get
            {
                return Resources.Win128String_OUTPUT1BOARD0;
            }
        }

        public static string Win128String_OUTPUT1LOOPUNIT0
        {
            get
            {
                return Resources.Win128String_OUTPUT1LOOPUNIT0;
            }
        }

        public static string Win128String_CHECKLOOPREQUEST
        {
            get
            {
                return Resources.Win128String_CHECKLOOPREQUEST;
            }
        }

        /// <summary>
        /// FAULT, ZONE, CHECK, OUTPUT1 and N are short standalone entries. This class never joins
        /// them with other strings.
        /// </summary>
        public static string Win128String_FAULT
        {
            get
            {
                return Resources.Win128String_FAULT;
            }
        }

        public static string Win128String_ZONE
        {
            get
            {
                return Resources.Win128String_ZONE;
            }
        }

        public static string Win128String_CHECK
        {
            get
            {
                return Resources.Win128String_CHECK;
            }
        }

        public static string Win128String_OUTPUT1
        {
            get
            {
                return Resources.Win128String_OUTPUT1;
            }
        }

        /// <summary>
        /// Returns Resources.Win128String_N unchanged.
        /// </summary>
        public static string Win128String_N
        {
            get
            {
                return Resources.Win128String_N;
            }
        }

        #endregion

        #region SPEC_FAULT
        /// <summary>
        /// This region holds the ...0 forms of the FBP, AAU, EPU and expansion-board faults, plus a
        /// FAULTSITESPECIFICDATASSD entry with no unit suffix.
        /// </summary>
        public static string Win128String_FAULTSITESPECIFICDATASSD
        {
            get
            {
                return Resources.Win128String_FAULTSITESPECIFICDATASSD;
            }
        }

        public static string Win128String_FAULTFBP0
        {
            get
            {
                return Resources.Win128String_FAULTFBP0;
            }
        }

        public static string Win128String_FAULTNOREPLYFBP0
        {
            get
            {
                return Resources.Win128String_FAULTNOREPLYFBP0;
            }
        }

        public static string Win128String_FAULTSITESPECIFICDATASSDFBP0
        {
            get
            {
                return Resources.Win128String_FAULTSITESPECIFICDATASSDFBP0;
            }
        }

        public static string Win128String_FAULTNOREPLYAAU0
        {
            get
            {
                return Resources.Win128String_FAULTNOREPLYAAU0;
            }
        }

        public static string Win128String_FAULTSITESPECIFICDATASSDAAU0
        {
            get
            {
                return Resources.Win128String_FAULTSITESPECIFICDATASSDAAU0;
            }
        }

        public static string Win128String_FAULTEPU0
        {
            get
            {
                return Resources.Win128String_FAULTEPU0;
            }
        }

        public static string Win128String_FAULTNOREPLYEPU0
        {
            get
            {
                return Resources.Win128String_FAULTNOREPLYEPU0;
            }
        }

        public static string Win128String_FAULTSITESPECIFICDATASSDEPU0
        {
            get
            {
                return Resources.Win128String_FAULTSITESPECIFICDATASSDEPU0;
            }
        }

        /// <summary>
        /// The three expansion-board ...0 getters appear in a different order than their ...01
        /// counterparts. Order has no effect, since each getter is independent.
        /// </summary>
        public static string Win128String_FAULTEXPANSIONBOARD0
        {
            get
            {
                return Resources.Win128String_FAULTEXPANSIONBOARD0;
            }
        }

        public static string Win128String_FAULTWRONGTYPEEXPANSIONBOARD0
        {
            get
            {
                return Resources.Win128String_FAULTWRONGTYPEEXPANSIONBOARD0;
            }
        }

        public static string Win128String_FAULTNOREPLYEXPANSIONBOARD0
        {
            get
            {
                return Resources.Win128String_FAULTNOREPLYEXPANSIONBOARD0;
            }
        }

        #endregion

        #region    OUT

        /// <summary>
        /// OUTPUT, NO and OUT are three separate Resources members, read independently.
        /// </summary>
        public static string Win128String_OUTPUT
        {
            get
            {
                return Resources.Win128String_OUTPUT;
            }
        }

        public static string Win128String_NO
        {
            get
            {
                return Resources.Win128String_NO;
            }
        }

        public static string Win128String_OUT
        {
            get
            {
                return Resources.Win128String_OUT;
            }
        }

        #endregion

        #region Zone

        /// <summary>
        /// Win128String_ZONE000 is its own entry. The alarm, reset and normal-condition texts with
        /// ZONE000 in their names do not read it.
        /// </summary>
        public static string Win128String_ZONE000
        {
            get
            {
                return Resources.Win128String_ZONE000;
            }
        }  
    
        #endregion

        #endregion

        #region 8000 STRING

        /// <summary>
        /// This getter sits in the 8000 region without a Win8000String_ prefix. It reads
        /// Resources.RestartFaultPattern directly.
        /// </summary>
        public static string RestartFaultPattern
        {
            get
            {
                return Resources.RestartFaultPattern;
            }
        }

        #region Zone Events

        /// <summary>
        /// The two encapsulated-event patterns follow the same split as the Win 128 strings: one
        /// with a zone and address, one with only a zone.
        /// </summary>
        public static string Win8000String_ZoneAddressEncapsulatedEvent
        {
            get
            {
                return Resources.Win8000String_ZoneAddressEncapsulatedEvent;
            }
        }

        public static string Win8000String_ZoneEncapsulatedEvent
        {
            get
            {
                return Resources.Win8000String_ZoneEncapsulatedEvent;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// The Activate getters cover seven targets: AlarmDevices, Control, Ventilation,
        /// Extinguisher, ATR, Neutral and FTR. Each reads its own Resources member.
        /// </summary>
        public static string EventPatternActivateAlarmDevicesRequest
        {
            get
            {
                return Resources.EventPatternActivateAlarmDevicesRequest;
            }
        }

        public static string EventPatternActivateControlRequest
        {
            get
            {
                return Resources.EventPatternActivateControlRequest;
            }
        }

        public static string EventPatternActivateVentilationRequest
        {
            get
            {
                return Resources.EventPatternActivateVentilationRequest;
            }
        }

        public static string EventPatternActivateExtinguisherRequest
        {
            get
            {
                return Resources.EventPatternActivateExtinguisherRequest;
            }
        }

        public static string EventPatternActivateATRRequest
        {
            get
            {
                return Resources.EventPatternActivateATRRequest;
            }
        }

        public static string EventPatternActivateNeutralRequest
        {
            get
            {
                return Resources.EventPatternActivateNeutralRequest;
            }
        }

        public static string EventPatternActivateFTRRequest
        {
            get
            {
                return Resources.EventPatternActivateFTRRequest;
            }
        }

        /// <summary>
        /// The DeActivate getters cover the same seven targets in a different order. Each is a
        /// separate member, not built from its Activate counterpart.
        /// </summary>
        public static string EventPatternDeActivateControlRequest
        {
            get
            {
                return Resources.EventPatternDeActivateControlRequest;
            }
        }

        public static string EventPatternDeActivateVentilationRequest
        {
            get
            {
                return Resources.EventPatternDeActivateVentilationRequest;
            }
        }

        public static string EventPatternDeActivateExtinguisherRequest
        {
            get
            {
                return Resources.EventPatternDeActivateExtinguisherRequest;
            }
        }

        public static string EventPatternDeActivateAlarmDevicesRequest
        {
            get
            {
                return Resources.EventPatternDeActivateAlarmDevicesRequest;
            }
        }

        public static string EventPatternDeActivateATRRequest
        {
            get
            {
                return Resources.EventPatternDeActivateATRRequest;
            }
        }

        public static string EventPatternDeActivateNeutralRequest
        {
            get
            {
                return Resources.EventPatternDeActivateNeutralRequest;
            }
        }

        public static string EventPatternDeActivateFTRRequest
        {
            get
            {
                return Resources.EventPatternDeActivateFTRRequest;
            }
        }

        /// <summary>
        /// Test and CU test requests come in Activate/DeActivate pairs, four getters in all, each
        /// reading its own member.
        /// </summary>
        public static string EventPatternActivateAlarmDevicesTestRequest
        {
            get
            {
                return Resources.EventPatternActivateAlarmDevicesTestRequest;
            }
        }

        public static string EventPatternDeActivateAlarmDevicesTestRequest
        {
            get
            {
                return Resources.EventPatternDeActivateAlarmDevicesTestRequest;
            }
        }

        public static string EventPatternActivateAlarmDevicesCUTestRequest
        {
            get
            {
                return Resources.EventPatternActivateAlarmDevicesCUTestRequest;
            }
        }

        public static string EventPatternDeActivateAlarmDevicesCUTestRequest
        {
            get
            {
                return Resources.EventPatternDeActivateAlarmDevicesCUTestRequest;
            }
        }

        /// <summary>
        /// The ReEnable pattern for an encapsulated alarm point is here. Its zone counterpart is
        /// the last getter in this region.
        /// </summary>
        public static string EventPatternReEnableEncapsulatedAlarmPointRequest
        {
            get
            {
                return Resources.EventPatternReEnableEncapsulatedAlarmPointRequest;
            }
        }

        public static string EventPatternAlarmFromKeyCabinet
        {
            get
            {
                return Resources.EventPatternAlarmFromKeyCabinet;
            }
        }

        /// <summary>
        /// The service-level off and on patterns are two independent members.
        /// ServiceModeForControlUnit below is a third, unrelated to them in this class.
        /// </summary>
        public static string EventPatternSetServiceLevelOffRequest
        {
            get
            {
                return Resources.EventPatternSetServiceLevelOffRequest;
            }
        }

        public static string EventPatternSetServiceLevelOnRequest
        {
            get
            {
                return Resources.EventPatternSetServiceLevelOnRequest;
            }
        }

        public static string EventPatternServiceModeForControlUnit
        {
            get
            {
                return Resources.EventPatternServiceModeForControlUnit;
            }
        }

        public static string EventPatternReEnableEncapsulatedAlarmZoneRequest
        {
            get
            {
                return Resources.EventPatternReEnableEncapsulatedAlarmZoneRequest;
            }
        }
        #endregion

        #region Output Events


        /// <summary>
        /// The blocked-output patterns for R, S, RelayCard and LoopUnit come first, then five
        /// BlockReason getters, then the ATR and FTR blocked patterns. Grouping them in one region
        /// creates no link between them.
        /// </summary>
        public static string EventPatternROutputBlocked
        {
            get
            {
                return Resources.EventPatternROutputBlocked;
            }
        }

        /// <summary>
        /// The S, RelayCard and LoopUnit blocked-pattern names end in EventPattern, while the R
        /// name and all the unblocked names do not. Search Resources using the exact names.
        /// </summary>
        public static string EventPatternSOutputBlockedEventPattern
        {
            get
            {
                return Resources.EventPatternSOutputBlockedEventPattern;
            }
        }

        public static string EventPatternRelayCardOutputBlockedEventPattern
        {
            get
            {
                return Resources.EventPatternRelayCardOutputBlockedEventPattern;
            }
        }

        public static string EventPatternLoopUnitOutputBlockedEventPattern
        {
            get
            {
                return Resources.EventPatternLoopUnitOutputBlockedEventPattern;
            }
        }

        /// <summary>
        /// The five BlockReason getters (Manual, TimeChannel, OpenDoor, ClosedDoor,
        /// ManualInterlocking) are plain strings. This class does not pair them with any output
        /// pattern.
        /// </summary>
        public static string BlockReasonManual
        {
            get
            {
                return Resources.BlockReasonManual;
            }
        }

        public static string BlockReasonTimeChannel
        {
            get
            {
                return Resources.BlockReasonTimeChannel;
            }
        }

        public static string BlockReasonOpenDoor
        {
            get
            {
                return Resources.BlockReasonOpenDoor;
            }
        }

        public static string BlockReasonClosedDoor
        {
            get
            {
                return Resources.BlockReasonClosedDoor;
            }
        }

        public static string BlockReasonManualInterlocking
        {
            get
            {
                return Resources.BlockReasonManualInterlocking;
            }
        }

        public static string EventPatternATROutputBlocked
        {
            get
            {
                return Resources.EventPatternATROutputBlocked;
            }
        }

        public static string EventPatternFTROutputBlocked
        {
            get
            {
                return Resources.EventPatternFTROutputBlocked;
            }
        }

        /// <summary>
        /// The unblocked patterns mirror the six blocked-output patterns by target: R, S,
        /// RelayCard, LoopUnit, ATR and FTR.
        /// </summary>
        public static string EventPatternROutputUnBlocked
        {
            get
            {
                return Resources.EventPatternROutputUnBlocked;
            }
        }

        public static string EventPatternSOutputUnBlocked
        {
            get
            {
                return Resources.EventPatternSOutputUnBlocked;
            }
        }

        public static string EventPatternRelayCardOutputUnBlocked
        {
            get
            {
                return Resources.EventPatternRelayCardOutputUnBlocked;
            }
        }

        public static string EventPatternLoopUnitOutputUnBlocked
        {
            get
            {
                return Resources.EventPatternLoopUnitOutputUnBlocked;
            }
        }

        public static string EventPatternATROutputUnBlocked
        {
            get
            {
                return Resources.EventPatternATROutputUnBlocked;
            }
        }

        public static string EventPatternFTROutputUnBlocked
        {
            get
            {
                return Resources.EventPatternFTROutputUnBlocked;
            }
        }
        #endregion

        #region Control/Ventilation/Alarm devices Block/Unblock 

        /// <summary>
        /// The AlarmDevices key on and off strings are two separate members, read independently.
        /// </summary>
        public static string EventStringAlarmDevicesKeyOn
        {
            get
            {
                return Resources.EventStringAlarmDevicesKeyOn;
            }
        }

        public static string EventStringAlarmDevicesKeyOff
        {
            get
            {
                return Resources.EventStringAlarmDevicesKeyOff;
            }
        }

        /// <summary>
        /// The seven block-command strings cover Control, Ventilation, Extinguisher, AlarmDevices,
        /// ATR, Neutral and FTR. The EventString and EventPattern prefixes mean nothing to this
        /// class, since both kinds are plain strings.
        /// </summary>
        public static string EventStringBlockControlCommand
        {
            get
            {
                return Resources.EventStringBlockControlCommand;
            }
        }

        public static string EventStringBlockVentilationCommand
        {
            get
            {
                return Resources.EventStringBlockVentilationCommand;
            }
        }

        public static string EventStringBlockExtinguisherCommand
        {
            get
            {
                return Resources.EventStringBlockExtinguisherCommand;
            }
        }

        public static string EventStringBlockAlarmDevicesCommand
        {
            get
            {
                return Resources.EventStringBlockAlarmDevicesCommand;
            }
        }

        public static string EventStringBlockATRCommand
        {
            get
            {
                return Resources.EventStringBlockATRCommand;
            }
        }

        public static string EventStringBlockNeutralCommand
        {
            get
            {
                return Resources.EventStringBlockNeutralCommand;
            }
        }

        public static string EventStringBlockFTRCommand
        {
            get
            {
                return Resources.EventStringBlockFTRCommand;
            }
        }

        /// <summary>
        /// The CU block-command patterns cover four targets: Control, Ventilation, Extinguisher and
        /// AlarmDevices.
        /// </summary>
        public static string EventPatternBlockCUControlCommand
        {
            get
            {
                return Resources.EventPatternBlockCUControlCommand;
            }
        }

        public static string EventPatternBlockCUVentilationCommand
        {
            get
            {
                return Resources.EventPatternBlockCUVentilationCommand;
            }
        }

        public static string EventPatternBlockCUExtinguisherCommand
        {
            get
            {
                return Resources.EventPatternBlockCUExtinguisherCommand;
            }
        }

        public static string EventPatternBlockCUAlarmDevicesCommand
        {
            get
            {
                return Resources.EventPatternBlockCUAlarmDevicesCommand;
            }
        }

        /// <summary>
        /// Five unblock-command getters follow, for Control, Ventilation, Extinguisher,
        /// AlarmDevices and ATR.
        /// </summary>
        public static string EventStringUnBlockControlCommand
        {
            get
            {
                return Resources.EventStringUnBlockControlCommand;
            }
        }

        public static string EventStringUnBlockVentilationCommand
        {
            get
            {
                return Resources.EventStringUnBlockVentilationCommand;
            }
        }

        public static string EventStringUnBlockExtinguisherCommand
        {
            get
            {
                return Resources.EventStringUnBlockExtinguisherCommand;
            }
        }

        public static string EventStringUnBlockAlarmDevicesCommand
        {
            get
            {
                return Resources.EventStringUnBlockAlarmDevicesCommand;
            }
        }

        public static string EventStringUnBlockATRCommand
        {
            get
            {
                return Resources.EventStringUnBlockATRCommand;
            }
        }

        /// <summary>
        /// The blocked patterns cover eight targets, the seven command targets plus Interlocking.
        /// The CU-blocked set that follows covers four.
        /// </summary>
        public static string EventPatternControlBlocked
        {
            get
            {
                return Resources.EventPatternControlBlocked;
            }
        }

        public static string EventPatternVentilationBlocked
        {
            get
            {
                return Resources.EventPatternVentilationBlocked;
            }
        }

        public static string EventPatternExtinguisherBlocked
        {
            get
            {
                return Resources.EventPatternExtinguisherBlocked;
            }
        }

        public static string EventPatternAlarmDevicesBlocked
        {
            get
            {
                return Resources.EventPatternAlarmDevicesBlocked;
            }
        }

        public static string EventPatternATRBlocked
        {
            get
            {
                return Resources.EventPatternATRBlocked;
            }
        }

        public static string EventPatternNeutralBlocked
        {
            get
            {
                return Resources.EventPatternNeutralBlocked;
            }
        }

        public static string EventPatternFTRBlocked
        {
            get
            {
                return Resources.EventPatternFTRBlocked;
            }
        }

        public static string EventPatternInterlockingBlocked
        {
            get
            {
                return Resources.EventPatternInterlockingBlocked;
            }
        }

        public static string EventPatternControlBlockedCU
        {
            get
            {
                return Resources.EventPatternControlBlockedCU;
            }
        }

        public static string EventPatternVentilationBlockedCU
        {
            get
            {
                return Resources.EventPatternVentilationBlockedCU;
            }
        }

        public static string EventPatternExtinguisherBlockedCU
        {
            get
            {
                return Resources.EventPatternExtinguisherBlockedCU;
            }
        }

        public static string EventPatternAlarmDevicesBlockedCU
        {
            get
            {
                return Resources.EventPatternAlarmDevicesBlockedCU;
            }
        }

        /// <summary>
        /// The unblocked patterns cover the same eight targets as the blocked ones. Only Control
        /// has a CU unblocked getter, which ends the region.
        /// </summary>
        public static string EventPatternControlUnBlocked
        {
            get
            {
                return Resources.EventPatternControlUnBlocked;
            }
        }

        public static string EventPatternVentilationUnBlocked
        {
            get
            {
                return Resources.EventPatternVentilationUnBlocked;
            }
        }

        public static string EventPatternExtinguisherUnBlocked
        {
            get
            {
                return Resources.EventPatternExtinguisherUnBlocked;
            }
        }

        public static string EventPatternAlarmDevicesUnBlocked
        {
            get
            {
                return Resources.EventPatternAlarmDevicesUnBlocked;
            }
        }

        public static string EventPatternATRUnBlocked
        {
            get
            {
                return Resources.EventPatternATRUnBlocked;
            }
        }

        public static string EventPatternNeutralUnBlocked
        {
            get
            {
                return Resources.EventPatternNeutralUnBlocked;
            }
        }

        public static string EventPatternFTRUnBlocked
        {
            get
            {
                return Resources.EventPatternFTRUnBlocked;
            }
        }

        public static string EventPatternInterlockingUnBlocked
        {
            get
            {
                return Resources.EventPatternInterlockingUnBlocked;
            }
        }

        public static string EventPatternControlUnBlockedCU
        {
            get
            {
                return Resources.EventPatternControlUnBlockedCU;
            }
        }

        #endregion

        #region Printer
        /// <summary>
        /// The printer disable and reenable commands are matched by two event patterns below. This
        /// class keeps no printer state.
        /// </summary>
        public static string CommandDisablePrinter
        {
            get
            {
                return Resources.CommandDisablePrinter;
            }
        }

        public static string CommandReenablePrinter
        {
            get
            {
                return Resources.CommandReenablePrinter;
            }
        }

        public static string EventPatternPrinterDisabled
        {
            get
            {
                return Resources.EventPatternPrinterDisabled;
            }
        }

        public static string EventPatternPrinterReenabled
        {
            get
            {
                return Resources.EventPatternPrinterReenabled;
            }
        }
        #endregion

        #region Out

        /// <summary>
        /// The Out region has three sets of four getters, one set each for plain, S and R outputs:
        /// force active, reset, forced-active pattern and normal pattern. Each getter reads a
        /// distinct Resources member.
        /// </summary>
        public static string COMMAND_ForceOutputActive
        {
            get
            {
                return Resources.COMMAND_ForceOutputActive;
            }
        }

        public static string COMMAND_ResetOutput
        {
            get
            {
                return Resources.COMMAND_ResetOutput;
            }
        }

        public static string EventPatternOutputForcedActive
        {
            get
            {
                return Resources.EventPatternOutputForcedActive;
            }
        }

        public static string EventPatternOutputNormal
        {
            get
            {
                return Resources.EventPatternOutputNormal;
            }
        }

        /// <summary>
        /// The S-output set has the same four roles as the plain set above. The R-output set below
        /// repeats them again.
        /// </summary>
        public static string COMMAND_ForceSOutputActive
        {
            get
            {
                return Resources.COMMAND_ForceSOutputActive;
            }
        }

        public static string COMMAND_ResetSOutput
        {
            get
            {
                return Resources.COMMAND_ResetSOutput;
            }
        }

        public static string EventPatternSOutputForcedActive
        {
            get
            {
                return Resources.EventPatternSOutputForcedActive;
            }
        }

        public static string EventPatternSOutputNormal
        {
            get
            {
                return Resources.EventPatternSOutputNormal;
            }
        }
        
        /// <summary>
        /// The R-output set ends the class. Like every getter here, these return the Resources
        /// value without change.
        /// </summary>
        public static string COMMAND_ForceROutputActive
        {
            get
            {
                return Resources.COMMAND_ForceROutputActive;
            }
        }

        public static string COMMAND_ResetROutput
        {
            get
            {
                return Resources.COMMAND_ResetROutput;
            }
        }

        public static string EventPatternROutputForcedActive
        {
            get
            {
                return Resources.EventPatternROutputForcedActive;
            }
        }

        public static string EventPatternROutputNormal
        {
            get
            {
                return Resources.EventPatternROutputNormal;
            }
        }

        #endregion
        #endregion

    }
}
