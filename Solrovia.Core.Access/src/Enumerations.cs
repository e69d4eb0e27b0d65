using System;
using System.Linq;

namespace Solrovia.Core.Access
{
    /// <summary>
    /// Deny is 0, so an unset or default AccessLevel value denies access.
    /// </summary>
    public enum AccessLevel
    {
        /// <summary>
        /// Default value of the enum.
        /// </summary>
        Deny = 0,

        Allow = 1,
    }

    /// <summary>
    /// Flags for specifying what special behaviour a card or user should
    /// have in respect to various other system components.
    /// </summary>
    [Flags]
    public enum CardOptions
    {
        /// <summary>
        /// Flags enum, so values combine bitwise; 0x01 | 0x08 gives EscortCapable plus Executive
        /// (0x09). IsPermanent sits at 0x1000, leaving a gap above 0x20.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Card can engage [unescorted] with tagged assets when presented with supervisory intent.
        /// </summary>
        EscortCapable = 0x01,

        /// <summary>
        /// Card can engage [escorted] with tagged assets when presented with supervisory intent.
        /// </summary>
        EscortRequired = 0x02,

        /// <summary>
        /// User can respond to alarms and push/pull tagged assets.
        /// </summary>
        Supervisor = 0x04,

        /// <summary>
        /// Card has NLS access.
        /// </summary>
        Executive = 0x08,

        /// <summary>
        /// Card presentation at a reader will unlock the exit gate twice the 'pulse' time.
        /// </summary>
        ExtendedTimes = 0x10,

        /// <summary>
        /// Allows user to assign / un-assign / lookup tags to other users.
        /// </summary>
        CommandController = 0x20,
        
        /// <summary>
        /// Allows user to get into office (out of office hours). 
        /// Feature is independent of [After Hours Access] for Users configuration.
        /// </summary>
        IsPermanent = 0x1000,
    }

    /// <summary>
    /// Represents the current status of a card on the system.
    /// </summary>
    public enum CardStatusType
    {
        /// <summary>
        /// Card is a valid card on the database.
        /// </summary>
        Valid = 0,

        /// <summary>
        /// The card is blocked and is unable to gain any access.
        /// </summary>
        Blocked = 1,

        /// <summary>
        /// The card has been registered as lost and is therefore unable to gain any access.
        /// </summary>
        Lost = 2,

        /// <summary>
        /// The card has been cancelled / decommissioned on the database.
        /// </summary>
        Canceled = 3,

        /// <summary>
        /// The card has expired and is unable to gain any access.
        /// </summary>
        Expired = 4,
    }

    /// <summary>
    /// Represents the type of Card that is being configured.
    /// </summary>
    public enum CardType
    {
        /// <summary>
        /// Default Type.
        /// </summary>
        None = 0,

        /// <summary>
        /// Normal card, without extended or supervisory access rights.
        /// </summary>
        Normal = 1,

        /// <summary>
        /// Engineer card.
        /// </summary>
        Engineer = 2,

        /// <summary>
        /// Card has supervisory access rights.
        /// </summary>
        Supervisor = 3,
    }

    /// <summary>
    /// Particular signifying how often a group of calendar items occur. 
    /// </summary>
    public enum RecurrenceType
    {
        /// <summary>
        /// Item is a one off.
        /// </summary>
        OneOff = 0,

        /// <summary>
        /// Item in this group occurs monthly which reaccurs every year.
        /// </summary>
        Monthly = 1,

        /// <summary>
        /// Item in this group occurs during the year at a particular date.
        /// For example; public holidays, leave days etc.
        /// </summary>
        Annually = 2,

        // Names the protocol-service configuration (056) uses.
        NoRecurrence = OneOff,
        AnnualRecurrence = Annually,
    }

    /// <summary>
    /// Flags determining special behaviour requested for a particular user.
    /// </summary>
    [Flags]
    public enum UserFlags
    {
        /// <summary>
        /// No special flags.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Store access records during communication failure in special memory. 
        /// This memory is read back in to the ACT database upon communications restoration.
        /// </summary>
        StoreInDegradedMemory = 0x01,

        /// <summary>
        /// User has specific access outside office hours. This flag will allow a user to include particular
        /// access rights to override "after hours blocking" on the access from the access point that the 
        /// card has been presented at.
        /// </summary>
        AfterHoursAccess = 0x02,

        /// <summary>
        /// User has management access. User can modify users having a lesser access level. 
        /// </summary>
        UserManagementPriviliges = 0x04,

        /// <summary>
        /// User can delay the automatic arming of a partition which occurs at the 'arming time'.
        /// </summary>
        DelayAutomaticArming = 0x08,

        /// <summary>
        /// Right to isolate / deisolate.
        /// This is a special right. User only has this right if authorised to respond to isolation reports.
        /// </summary>
        AutoIsolateDeisolatePoints = 0x10,
    }

    /// <summary>
    /// Used strictly to derive attribute information about <see cref="UserFlags"/>.
    /// </summary>
    [Flags]
    public enum UserFlagsDisplay
    {
        /// <summary>
        /// Store access records during communication failure in special memory. 
        /// This memory is read back in to the ACT database upon communications restoration.
        /// </summary>
        StoreInDegradedMemory = 0x01,

        /// <summary>
        /// User has specific access outside office hours.
        /// </summary>
        AfterHoursAccess = 0x02,

        /// <summary>
        /// User has management access. 
        /// User can modify users having a lesser access level. 
        /// </summary>
        UserManagementPriviliges = 0x04,

        /// <summary>
        /// User can delay the automatic arming of a partition which occurs at the 'arming time'.
        /// </summary>
        DelayAutomaticArming = 0x08,

        /// <summary>
        /// Right to isolate / deisolate.
        /// This is a special right. User only has this right if authorised to respond to isolation reports.
        /// </summary>
        AutoIsolateDeisolatePoints = 0x10,
    }
}
