using System;
using System.Collections.Generic;
using System.Drawing;
using Solrovia.Applications;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// This class stores the user information
    /// </summary>
    [Serializable]
    public class ApplicationUser : IApplicationUser
    {
        /// <summary>
        /// The collection properties have getters only, so callers add or remove items in place and
        /// can never replace or null the list.
        /// </summary>
        private readonly IList<string> autoLogOnComputers = new List<string>();
        private int applicationUserId;
        /// <summary>
        /// Text fields start empty rather than null so callers can read them without a null check,
        /// but every setter accepts null.
        /// </summary>
        private string familyName = string.Empty;
        private string givenName = string.Empty;
        private string company = string.Empty;
        private string companyPosition = string.Empty;
        private string email = string.Empty;
        private string webAddress = string.Empty;
        private string imAddress = string.Empty;
        private string businessPhone = string.Empty;
        private string homePhone = string.Empty;
        private string mobilePhone = string.Empty;
        private string fax = string.Empty;
        private string contactAddress = string.Empty;
        private string notes = string.Empty;
        /// <summary>
        /// The only reference field with no empty default; null means no image.
        /// </summary>
        private Image userImage;
        private string language = string.Empty;
        private string otherNames = string.Empty;
        /// <summary>
        /// Held and returned exactly as assigned; this class does not encrypt or check it.
        /// </summary>
        private string password = string.Empty;
        /// <summary>
        /// Null means no expiry date is stored.
        /// </summary>
        private DateTime? passwordExpiry = null;
        private readonly IList<int> rolesList = new List<int>();
        private readonly IList<int> sitegroupRolesList = new List<int>();
        private string userName = string.Empty;
        /// <summary>
        /// Left at the enum default, the member with value zero, until set.
        /// </summary>
        private UserType userType;
        /// <summary>
        /// Plain settable field; this class never increments it, so the caller has to bump it when
        /// making changes.
        /// </summary>
        private int version;
        private bool accountLocked;
        /// <summary>
        /// Kept separately from accountLocked and never synchronized with it, so the two can
        /// disagree; code reading either must decide which one governs.
        /// </summary>
        private DateTime? accountLockedUntil;
        /// <summary>
        /// The only string field that starts null rather than empty.
        /// </summary>
        private string accountSid;

        /// <summary>
        /// User ID
        /// </summary>
        public int ApplicationUserId
        {
            get { return applicationUserId; }
            set { applicationUserId = value; }
        }

        /// <summary>
        /// The computer names/IPs which have automatic logon rights to this account
        /// </summary>
        public IList<string> AutoLogOnComputers
        {
            get { return autoLogOnComputers; }
        }

        /// <summary>
        /// Family Name
        /// </summary>
        public string FamilyName
        {
            get { return familyName; }
            set { familyName = value; }
        }

        /// <summary>
        /// Given Name
        /// </summary>
        public string GivenName
        {
            get { return givenName; }
            set { givenName = value; }
        }

        /// <summary>
        /// Company Name
        /// </summary>
        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        /// <summary>
        /// Company Position Title
        /// </summary>
        public string CompanyPosition
        {
            get { return companyPosition; }
            set { companyPosition = value; }
        }

        /// <summary>
        /// Email Address
        /// </summary>
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// HTTP Address
        /// </summary>
        public string WebAddress
        {
            get { return webAddress; }
            set { webAddress = value; }
        }

        /// <summary>
        /// Instant Message Address
        /// </summary>
        public string IMAddress
        {
            get { return imAddress; }
            set { imAddress = value; }
        }

        /// <summary>
        /// The system ID of the user
        /// </summary>
        public ushort SystemId { get; set; }

        /// <summary>
        /// Business Phone Number
        /// </summary>
        public string BusinessPhone
        {
            get { return businessPhone; }
            set { businessPhone = value; }
        }

        /// <summary>
        /// Home Phone Number
        /// </summary>
        public string HomePhone
        {
            get { return homePhone; }
            set { homePhone = value; }
        }

        /// <summary>
        /// Mobile Phone Number
        /// </summary>
        public string MobilePhone
        {
            get { return mobilePhone; }
            set { mobilePhone = value; }
        }

        /// <summary>
        /// Fax Number
        /// </summary>
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        /// <summary>
        /// Contact Address
        /// </summary>
        public string ContactAddress
        {
            get { return contactAddress; }
            set { contactAddress = value; }
        }

        /// <summary>
        /// Notes
        /// </summary>
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// User image
        /// </summary>
        public Image UserImage
        {
            get { return userImage; }
            set { userImage = value; }
        }

        /// <summary>
        /// Language
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Other Names
        /// </summary>
        public string OtherNames
        {
            get { return otherNames; }
            set { otherNames = value; }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// Date when the password expires
        /// </summary>
        public DateTime? PasswordExpiry
        {
            get { return passwordExpiry; }
            set { passwordExpiry = value; }
        }

        /// <summary>
        /// A list of the user's roles
        /// </summary>
        public IList<int> Roles
        {
            get { return rolesList; }
        }

        /// <summary>
        /// A list of the user's site group roles
        /// </summary>
        public IList<int> SiteGroupRoles
        {
            get { return sitegroupRolesList; }
        }

        /// <summary>
        /// The name the user uses to log into the system
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// User Type
        /// </summary>
        public UserType UserType
        {
            get { return userType; }
            set { userType = value; }
        }

        /// <summary>
        /// A number which gets incremented a little each time a property of this instance is updated
        /// </summary>
        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Denotes if the account is locked.
        /// </summary>
        public bool AccountLocked
        {
            get { return accountLocked; }
            set { accountLocked = value; }
        }

        /// <summary>
        /// The date when this account will become active again. Null means unlocked.
        /// </summary>
        public DateTime? AccountLockedUntil
        {
            get { return accountLockedUntil; }
            set { accountLockedUntil = value; }
        }

        /// <summary>
        /// The Security IDentifier of the user. Used for Active Directory authentication. If empty, then the hosting computer will determine the the user by name.
        /// </summary>
        public string AccountSid
        {
            get { return accountSid; }
            set { accountSid = value; }
        }
    }
}
