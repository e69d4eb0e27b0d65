/*
 * Numbers sub-server message types. Ack and Nak sit at 65 and 78, apart from the 0 to 22 sequence
 * the others form.
 */
namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    public enum SubServerMessageType
    {
        None,

        Ack = 0x41,  // 65
        Nak = 0x4E,  // 78
        /// <summary>
        /// Numbering restarts at 1 here, so the data types run from 1 to 22 and never reach 65.
        /// </summary>
        Card = 1,
        TimeZone,
        ReaderGroup,
        Visitor,
        File,
        SiteMap,
        SiteData,
        SiteContact,
        LogInformation,
        Events,
        EventAction,
        DNCards,
        DNTimeZone,
        DNReaderGroup,
        DNEntireDatabase,
        OperatorConfiguration,
        MalGroup,
        FloorGroup,
        CopyUser,

        SiteGroup,

        UserConfiguration,
        UserProfile,
    }
}
