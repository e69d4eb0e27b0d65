using Solrovia.ApplicationServer.Common;
using Solrovia.Cryptography;
using Solrovia.Messaging;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters;
using System.Linq;
using Solrovia.ResourceManagement;
using System.DirectoryServices.AccountManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Configuration
{
    /// <summary>
    /// Represents the application server configuration data.
    /// </summary>
    /// <remarks>The data is intended to be used with the Property Grid editor, so that custom 
    /// components can be added alongside the base Configuration settings.</remarks>
    [Serializable, TypeConverter(typeof(PropertySorter))]
    [CLSCompliant(false)]
    public sealed class ApplicationServerSettingsData : ConfigurationPropertyObject
    {
        #region fields
        /// <summary>
        /// The logon authentication mode to use in the system.
        /// </summary>
        private AuthenticationMode authenticationMode;

        /// <summary>
        /// AutoGenerateSiteAdmin
        /// </summary>
        private SiteAutoAdmin autoGenerateSiteAdmin;

        /// <summary>
        /// AutoLogOnMode value from configuration
        /// </summary>
        private AutoLogOnMode autoLogOnMode;

        /// <summary>
        /// The default UPN suffix value to use. 
        /// </summary>
        private string defaultUpnSuffix;

        /// <summary>
        /// Contains the name of the directory entry that the directory picker is targeted at.
        /// </summary>
        private string directoryPickerTarget;

        /// <summary>
        /// Contains a comma-separated list of site macros.
        /// </summary>
        private string macroSettings;

        /// <summary>
        /// The context name to connect with
        /// </summary>
        private string contextName;

        /// <summary>
        /// The context options to negotiate
        /// </summary>
        private ContextOptions contextOptions;

        /// <summary>
        /// The context options string
        /// </summary>
        private string contextOptionsString;

        /// <summary>
        /// The type of context
        /// </summary>
        private ContextType contextType;

        /// <summary>
        /// The password
        /// </summary>
        private string password;

        /// <summary>
        /// The root container
        /// </summary>
        private string rootContainer;

        /// <summary>
        /// The username
        /// </summary>
        private string userName;

        /// <summary>
        /// The min required password length for a generated password
        /// </summary>
        private int minRequiredPasswordLength;

        /// <summary>
        /// The number of days a password is valid for
        /// </summary>
        private int passwordDaysValid;

        /// <summary>
        /// Days before a password expiry to provide the warning to the user
        /// </summary>
        private int passwordExpireWarning;

        /// <summary>
        /// The password generation method i.e. single for single password, or multiple, for a random password per user or slot
        /// </summary>
        private string passwordGenerateMethod;

        /// <summary>
        /// The number of failures allowed
        /// </summary>
        private int passwordLockoutAllowedFailures;

        /// <summary>
        /// Used to determine if user is not allowed log on (fixed)/Lock after specified time (timed)
        /// </summary>
        private int passwordLockoutPeriod;

        /// <summary>
        /// The type of lock out i.e. timed or fixed
        /// </summary>
        private LockoutType passwordLockoutType;

        /// <summary>
        /// Do we use the solrovia password rule or an Active Directory rule ?
        /// </summary>
        private PasswordRule passwordRule;

        /// <summary>
        /// How often peers send the Heartbeat, in seconds.
        /// </summary>
        private int heartbeatFrequency;

        /// <summary>
        /// The number of seconds of a missing Heartbeat before a peer is considered timed out.
        /// </summary>
        private int heartbeatTimeout;

        /// <summary>
        /// Is the performance counter enabled on the Application Server.
        /// </summary>
        private bool performanceCounterEnabled;

        /// <summary>
        /// SMTP server address from where task manager should send email.
        /// </summary>
        private string taskEmailSender;

        /// <summary>
        /// SMTP server name that should be used when sending email.
        /// </summary>
        private string smtpServerName;

        /// <summary>
        /// The frequency at which management clients poll for data
        /// </summary>
        private int managementPollingInterval;

        /// <summary>
        /// The maximum number of pending messages that the Application Server message saver
        /// will allow before it stops accepting new messages.  Set this value to <see cref="Int32.MaxValue"/> 
        /// to allow an unlimited number to be queued.
        /// </summary>
        private int messageQueueSize;

        /// <summary>
        /// The value used by the Application Server message saver to determine when it should
        /// stop saving client messages to the database.  If the length of the message queue reaches 
        /// this value, messages will stop being saved. Saving will only resume once the message 
        /// queue size is at or below the <see cref="MessageLowerQueueThreshold"/> value.
        /// </summary>
        private int messageUpperQueueThreshold;

        /// <summary>
        /// The value used by the Application Server message saver to determine when it should
        /// resume saving client messages to the database.  If the message queue is empty, or contains
        /// less than <see cref="MessageUpperQueueThreshold"/> items, the message saver will save client 
        /// messages to the database.  Saving will stop once an item is added that causes the queue to 
        /// reach the <see cref="MessageUpperQueueThreshold" /> value.
        /// </summary>
        private int messageLowerQueueThreshold;

        /// <summary>
        /// The lowest priority of messages to be logged from the Application Server.
        /// </summary>
        private CriticalLevel applicationServerMessageLevel;

        /// <summary>
        /// This is a UI helper that is not marked as serializable. Marking it NonSerialized keeps
        /// it out of serialization, so after deserialization it is null until it is set again.
        /// </summary>
        [NonSerialized]
        private IDisplayCheckedListBox checkedListboxDisplay;

        /// <summary>
        /// Whether UL compliance is enabled.
        /// </summary>
        private bool uLCompliance;

        /// <summary>
        /// The transactions pause timeout.
        /// </summary>
        private int transactionsPauseTimeout;

        #endregion fields

        [Browsable(false)]
        public IDisplayCheckedListBox CheckedListBoxDisplay
        {
            get
            {
                return this.checkedListboxDisplay;
            }
            set
            {
                this.checkedListboxDisplay = value;
            }
        }

        /// <summary>
        /// The logon authentication mode to use in the system
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_AuthenticationMode"),
        LocCategory("ApplicationServerConfiguration_Category_Security"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_AuthenticationMode"),
        TypeConverter(typeof(SolroviaSecurityAuthenticationModeConverter))]
        public AuthenticationMode SolroviaSecurityAuthenticationMode
        {
            get
            {
                return this.authenticationMode;
            }

            set
            {
                this.authenticationMode = value;
            }
        }

        /// <summary>
        /// AutoGenerateSiteAdmin
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_AutoGenerateSiteAdmin"),
        LocCategory("ApplicationServerConfiguration_Category_Security"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_AutoGenerateSiteAdmin"),
        TypeConverter(typeof(SolroviaSecurityAutoGenerateSiteAdminConverter))]
        public SiteAutoAdmin SolroviaSecurityAutoGenerateSiteAdmin
        {
            get
            {
                return this.autoGenerateSiteAdmin;
            }

            set
            {
                this.autoGenerateSiteAdmin = value;
            }
        }

        /// <summary>
        /// Command line site macros.
        /// </summary>
        [Browsable(false)]
        public string MacroSettings { get { return this.macroSettings; } set { this.macroSettings = value; } }

        /// <summary>
        /// Gets or sets the automatic log on mode.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_AutoLogOnMode"),
        LocCategory("ApplicationServerConfiguration_Category_ActiveDirectorySettings"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_AutoLogOnMode"),
        TypeConverter(typeof(AutoLogOnModeConverter))]
        public AutoLogOnMode AutoLogOnMode
        {
            get
            {
                return this.autoLogOnMode;
            }

            set
            {
                this.autoLogOnMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the default UPN suffix value.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_DefaultUpnSuffix"),
        LocCategory("ApplicationServerConfiguration_Category_ActiveDirectorySettings"),
        PropertyOrder(1),
        MainProperty(false),
        LocDescription("ApplicationServerConfiguration_Description_DefaultUpnSuffix"),
        TypeConverter(typeof(DefaultUpnSuffixConverter)),
        SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Upn")]
        public string DefaultUpnSuffix
        {
            get
            {
                return this.defaultUpnSuffix;
            }

            set
            {
                this.defaultUpnSuffix = value;
            }
        }

        /// <summary>
        /// Gets or sets the directory picker target value.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_DirectoryPickerTarget"),
        LocCategory("ApplicationServerConfiguration_Category_ActiveDirectorySettings"),
        PropertyOrder(1),
        MainProperty(false),
        LocDescription("ApplicationServerConfiguration_Description_DirectoryPickerTarget"),
        TypeConverter(typeof(DirectoryPickerTargetConverter))]
        public string DirectoryPickerTarget
        {
            get
            {
                return this.directoryPickerTarget;
            }

            set
            {
                this.directoryPickerTarget = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the context to connect to eg. user@domain.example
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_ContextName"),
        LocCategory("ApplicationServerConfiguration_Category_ActiveDirectorySettingsLdap"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_ContextName"),
        TypeConverter(typeof(ContextNameConverter))]
        public string ContextName
        {
            get
            {
                return this.contextName;
            }

            set
            {
                this.contextName = value;
            }
        }

        /// <summary>
        /// Gets or sets the context options for network communication as a context
        /// options enum.
        /// </summary>
        [Browsable(false),
         TypeConverter(typeof(ContextOptionsConverter))]
        public ContextOptions ContextOptions
        {
            get
            {
                return this.contextOptions;
            }

            // Keeps the string form in step with the enum, so both properties always describe the
            // same options. The string is the one shown in the grid.
            set
            {
                this.contextOptions = value;
                this.contextOptionsString = this.contextOptions.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the context options for network communication as a context
        /// options string.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_ContextOptions"),
        LocCategory("ApplicationServerConfiguration_Category_ActiveDirectorySettingsLdap"),
        PropertyOrder(2),
        MainProperty(false),
        Editor(typeof(Solrovia.Client.Common.UITypeEditors.ContextOptionsCollectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
        LocDescription("ApplicationServerConfiguration_Description_ContextOptions"),
        TypeConverter(typeof(ContextOptionsStringConverter))]
        public string ContextOptionsString
        {
            get
            {
                return this.contextOptionsString;
            }

            // An empty or null string falls back to Negotiate, but the string field itself keeps
            // the empty value. Otherwise the text is parsed as enum names. Combined flags written
            // as "A, B" parse into a single value. Unknown names make Enum.Parse throw an
            // ArgumentException, and in that case the string field has already been updated while
            // the enum keeps its old value.
            set
            {
                this.contextOptionsString = value;
                if (!string.IsNullOrEmpty(value))
                {
                    this.contextOptions = (ContextOptions)Enum.Parse(typeof(ContextOptions), value);
                }
                else
                {
                    this.contextOptions = ContextOptions.Negotiate;
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of this context.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_ContextType"),
        LocCategory("ApplicationServerConfiguration_Category_ActiveDirectorySettingsLdap"),
        PropertyOrder(3),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_ContextType"),
        TypeConverter(typeof(ContextTypeConverter))]
        public ContextType ContextType
        {
            get
            {
                return this.contextType;
            }

            set
            {
                this.contextType = value;
            }
        }

        /// <summary>
        /// Gets or sets the container, in LDAP notation, in which the server principals reside
        /// that will be authenticating within this context.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_RootContainer"),
        LocCategory("ApplicationServerConfiguration_Category_ActiveDirectorySettingsLdap"),
        PropertyOrder(4),
        MainProperty(false),
        LocDescription("ApplicationServerConfiguration_Description_RootContainer"),
        TypeConverter(typeof(RootContainerConverter))]
        public string RootContainer
        {
            get
            {
                return this.rootContainer;
            }

            set
            {
                this.rootContainer = value;
            }
        }

        /// <summary>
        /// Gets or sets the username used to access the context.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_UserName"),
        LocCategory("ApplicationServerConfiguration_Category_ActiveDirectorySettingsLdap"),
        PropertyOrder(5),
        MainProperty(false),
        LocDescription("ApplicationServerConfiguration_Description_UserName"),
        TypeConverter(typeof(UserNameConverter))]
        public string UserName
        {
            get
            {
                return this.userName;
            }

            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// Gets or sets the password for the username used to access the
        /// context.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_Password"),
        LocCategory("ApplicationServerConfiguration_Category_ActiveDirectorySettingsLdap"),
        PropertyOrder(6),
        MainProperty(false),
        LocDescription("ApplicationServerConfiguration_Description_Password"),
        PasswordPropertyText(true),
        TypeConverter(typeof(PasswordConverter))]
        public string Password
        {
            get
            {
                return this.password;
            }

            // A null or empty password is stored as it is. Text already recognised as encrypted is
            // stored unchanged, so assigning the getter's own result back does not encrypt it a
            // second time. Any other text is encrypted before it is stored, so the getter returns
            // ciphertext and never plain text.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (BasicEncrypt.IsEncryptedString(value))
                    {
                        this.password = value;
                    }
                    else
                    {
                        var crypto = new BasicEncrypt();
                        this.password = crypto.Encrypt(value);
                    }
                }
                else
                {
                    this.password = value;
                }
            }
        }

        /// <summary>
        /// The min required password length for a generated password
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_MinRequiredPasswordLength"),
        LocCategory("ApplicationServerConfiguration_Category_DatabaseUserSettings"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_MinRequiredPasswordLength"),
        TypeConverter(typeof(MinRequiredPasswordLengthConverter))]
        public int MinRequiredPasswordLength
        {
            get
            {
                return this.minRequiredPasswordLength;
            }

            set
            {
                this.minRequiredPasswordLength = value;
            }
        }

        /// <summary>
        /// The number of days a password is valid for
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_PasswordDaysValid"),
        LocCategory("ApplicationServerConfiguration_Category_DatabaseUserSettings"),
        PropertyOrder(2),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_PasswordDaysValid"),
        TypeConverter(typeof(PasswordDaysConverter))]
        public int PasswordDaysValid
        {
            get
            {
                return this.passwordDaysValid;
            }

            set
            {
                this.passwordDaysValid = value;
            }
        }

        /// <summary>
        /// Days before a password expiry to provide the warning to the user
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_PasswordExpireWarning"),
        LocCategory("ApplicationServerConfiguration_Category_DatabaseUserSettings"),
        PropertyOrder(3),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_PasswordExpireWarning"),
        TypeConverter(typeof(PasswordExpireWarningConverter))]
        public int PasswordExpireWarning
        {
            get
            {
                return this.passwordExpireWarning;
            }

            set
            {
                this.passwordExpireWarning = value;
            }
        }

        /// <summary>
        /// The password generation method i.e. single for single password, or multiple, for a random password per user or slot
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_PasswordGenerateMethod"),
        LocCategory("ApplicationServerConfiguration_Category_DatabaseUserSettings"),
        PropertyOrder(4),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_PasswordGenerateMethod"),
        TypeConverter(typeof(PasswordGenerateMethodConverter)),
        ReadOnly(true)]
        public string PasswordGenerateMethod
        {
            get
            {
                return this.passwordGenerateMethod;
            }

            set
            {
                this.passwordGenerateMethod = value;
            }
        }

        /// <summary>
        /// The number of failures allowed
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_PasswordLockoutAllowedFailures"),
        LocCategory("ApplicationServerConfiguration_Category_DatabaseUserSettings"),
        PropertyOrder(5),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_PasswordLockoutAllowedFailures"),
        TypeConverter(typeof(PasswordLockoutAllowedFailuresConverter))]
        public int PasswordLockoutAllowedFailures
        {
            get
            {
                return this.passwordLockoutAllowedFailures;
            }

            set
            {
                this.passwordLockoutAllowedFailures = value;
            }
        }

        /// <summary>
        /// Used to determine if user is not allowed log on (fixed)/Lock after specified time (timed)
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_PasswordLockoutPeriod"),
        LocCategory("ApplicationServerConfiguration_Category_DatabaseUserSettings"),
        PropertyOrder(6),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_PasswordLockoutPeriod"),
        TypeConverter(typeof(PasswordLockoutPeriodConverter))]
        public int PasswordLockoutPeriod
        {
            get
            {
                return this.passwordLockoutPeriod;
            }

            set
            {
                this.passwordLockoutPeriod = value;
            }
        }

        /// <summary>
        /// The type of lock out i.e. timed or fixed
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_PasswordLockoutType"),
        LocCategory("ApplicationServerConfiguration_Category_DatabaseUserSettings"),
        PropertyOrder(7),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_PasswordLockoutType"),
        TypeConverter(typeof(PasswordLockoutTypeConverter))]
        public LockoutType PasswordLockoutType
        {
            get
            {
                return this.passwordLockoutType;
            }

            set
            {
                this.passwordLockoutType = value;
            }
        }

        /// <summary>
        /// Do we use the solrovia password rule or an Active Directory rule ?
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_PasswordRule"),
        LocCategory("ApplicationServerConfiguration_Category_DatabaseUserSettings"),
        PropertyOrder(8),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_PasswordRule"),
        TypeConverter(typeof(PasswordRuleConverter))]
        public PasswordRule PasswordRule
        {
            get
            {
                return this.passwordRule;
            }

            set
            {
                this.passwordRule = value;
            }
        }

        /// <summary>
        /// Gets or sets the frequency at which peers send the Heartbeat.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_HeartbeatFrequency"),
        LocCategory("ApplicationServerConfiguration_Category_Failover"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_HeartbeatFrequency")]
        public int HeartbeatFrequency
        {
            get
            {
                return this.heartbeatFrequency;
            }

            set
            {
                this.heartbeatFrequency = value;
            }
        }

        /// <summary>
        /// Gets or sets the timeout period for Heartbeats, after which an
        /// active peer is considered to have failed.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_HeartbeatTimeout"),
        LocCategory("ApplicationServerConfiguration_Category_Failover"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_HeartbeatTimeout")]
        public int HeartbeatTimeout
        {
            get
            {
                return this.heartbeatTimeout;
            }

            set
            {
                this.heartbeatTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets the property that will be used by the task manager
        /// component to retrieve SMTP server from which email should be sent.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_TaskEmailSender"),
        LocCategory("ApplicationServerConfiguration_Category_TaskManagement"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_TaskEmailSender")]
        public string TaskEmailSender
        {
            get
            {
                return this.taskEmailSender;
            }

            set
            {
                this.taskEmailSender = value;
            }
        }

        /// <summary>
        /// Gets or sets the property that holds name of the SMTP server that
        /// will be used for sending email.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_SmtpServerName"),
        LocCategory("ApplicationServerConfiguration_Category_TaskManagement"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_SmtpServerName")]
        public string SmtpServerName
        {
            get
            {
                return this.smtpServerName;
            }

            set
            {
                this.smtpServerName = value;
            }
        }

        [LocDisplayName("ApplicationServerConfiguration_PropertyName_PerformanceCounterEnabled"),
        LocCategory("ApplicationServerConfiguration_Category_Diagnostics"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_PerformanceCounterEnabled")]
        public bool PerformanceCounterEnabled
        {
            get { return this.performanceCounterEnabled; }
            set { this.performanceCounterEnabled = value; }
        }

        [LocDisplayName("ApplicationServerConfiguration_PropertyName_VerboseErrorMessage"),
        LocCategory("ApplicationServerConfiguration_Category_Diagnostics"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_VerboseErrorMessage")]
        public bool VerboseErrorMessage
        {
            get; set;
        }
        
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_ManagementPollingInterval"),
        LocCategory("ApplicationServerConfiguration_Category_Diagnostics"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_ManagementPollingInterval")]
        public int ManagementPollingInterval
        {
            get { return this.managementPollingInterval; }
            set { this.managementPollingInterval = value; }
        }

        /// <summary>
        /// The maximum number of pending messages that the Application Server message saver
        /// will allow before it stops accepting new messages.  Set this value to <see cref="Int32.MaxValue"/> 
        /// to allow an unlimited number to be queued.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_MessageQueueSize"),
        LocCategory("ApplicationServerConfiguration_Category_Messaging"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_MessageQueueSize")]
        public int MessageQueueSize
        {
            get
            {
                return this.messageQueueSize;
            }

            set
            {
                this.messageQueueSize = value;
            }
        }

        /// <summary>
        /// The value used by the Application Server message saver to determine when it should
        /// stop saving client messages to the database.  If the length of the message queue reaches 
        /// this value, messages will stop being saved. Saving will only resume once the message 
        /// queue size is at or below the <see cref="MessageLowerQueueThreshold"/> value.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_MessageUpperQueueThreshold"),
        LocCategory("ApplicationServerConfiguration_Category_Messaging"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_MessageUpperQueueThreshold")]
        public int MessageUpperQueueThreshold
        {
            get
            {
                return this.messageUpperQueueThreshold;
            }

            set
            {
                this.messageUpperQueueThreshold = value;
            }
        }

        /// <summary>
        /// The value used by the Application Server message saver to determine when it should
        /// resume saving client messages to the database.  If the message queue is empty, or contains
        /// less than <see cref="MessageUpperQueueThreshold"/> items, the message saver will save client 
        /// messages to the database.  Saving will stop once an item is added that causes the queue to 
        /// reach the <see cref="MessageUpperQueueThreshold" /> value.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_MessageLowerQueueThreshold"),
        LocCategory("ApplicationServerConfiguration_Category_Messaging"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_MessageLowerQueueThreshold")]
        public int MessageLowerQueueThreshold
        {
            get
            {
                return this.messageLowerQueueThreshold;
            }

            set
            {
                this.messageLowerQueueThreshold = value;
            }
        }

        /// <summary>
        /// The lowest priority of messages to be logged from the Application Server.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_ApplicationServerMessageLevel"),
        LocCategory("ApplicationServerConfiguration_Category_Messaging"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_ApplicationServerMessageLevel")]
        public CriticalLevel ApplicationServerMessageLevel
        {
            get
            {
                return this.applicationServerMessageLevel;
            }

            set
            {
                this.applicationServerMessageLevel = value;
            }
        }

        #region Properties

        /// <summary>
        /// Gets or sets whether UL compliance is enabled.
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_ULCompliance"),
        LocCategory("ApplicationServerConfiguration_Category_General"),
        PropertyOrder(0),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_ULCompliance"),
        RefreshProperties(RefreshProperties.All)]
        public bool ULCompliance
        {
            get
            {
                return this.uLCompliance;
            }

            set
            {
                this.uLCompliance = value;

                // Turning compliance on forces the notification sound on and makes sure the pause
                // timeout is not zero. The timeout becomes 60 when it was 0, and any other value
                // is kept. Turning compliance off leaves both values as they are.
                if (uLCompliance)
                {
                    this.NotificationSound = true;
                    // This goes through the property setter rather than the field, but the
                    // setter's guard against 0 has no effect here because the value passed is
                    // never 0.
                    this.TransactionsPauseTimeout = this.TransactionsPauseTimeout == 0 ? 60 : this.TransactionsPauseTimeout;
                }

                // NotificationSound must carry a ReadOnly attribute for this lookup to work, which
                // is why it is declared with ReadOnly(false). Without that attribute, the cast of
                // the attribute lookup returns null and the next statement throws.
                PropertyDescriptor property = TypeDescriptor.GetProperties(this.GetType())["NotificationSound"];
                ReadOnlyAttribute attribute = (ReadOnlyAttribute)property.Attributes[typeof(ReadOnlyAttribute)];
                // Reaches into the shared ReadOnlyAttribute through its private "isReadOnly"
                // field. The attribute comes from the type's property descriptors, so it is shared
                // by every instance of this class and not only by this object. Flipping it changes
                // how every property grid shows NotificationSound. The lookup depends on that
                // private field name, and GetField returns null if the name is not found, which
                // would make the SetValue call below throw.
                System.Reflection.FieldInfo fieldToChange = attribute.GetType().GetField(
                "isReadOnly",
                System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance);
                // The read-only state follows the compliance flag, so the sound setting is locked
                // in the grid exactly while compliance is enabled. RefreshProperties.All on this
                // property makes the grid pick up the change straight away.
                fieldToChange.SetValue(attribute,
                this.uLCompliance);
            }
        }

        /// <summary>
        /// TransactionsPauseTimeout
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_TransactionsPauseTimeout"),
        LocCategory("ApplicationServerConfiguration_Category_SiteManager"),
        PropertyOrder(1),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_TransactionsPauseTimeout"),
        TypeConverter(typeof(TransactionsPauseTimeoutConverter))]
        public int TransactionsPauseTimeout
        {
            get
            {
                return this.transactionsPauseTimeout;
            }

            set
            {
                // While compliance is on, a value of 0 is ignored and the previous timeout is
                // kept, so the grid cannot clear it. For example, with compliance on, a stored 30
                // and an incoming 0, the value stays 30. Negative values, and any value when
                // compliance is off, are stored as given.
                this.transactionsPauseTimeout = (value == 0 && this.uLCompliance) ? this.transactionsPauseTimeout : value;
            }
        }

        /// <summary>
        /// NotificationSound
        /// </summary>
        [LocDisplayName("ApplicationServerConfiguration_PropertyName_NotificationSound"),
        LocCategory("ApplicationServerConfiguration_Category_SiteManager"),
        PropertyOrder(0),
        MainProperty(true),
        LocDescription("ApplicationServerConfiguration_Description_NotificationSound"),
        TypeConverter(typeof(NotificationSoundConverter)),
        ReadOnly(false)]
        public bool NotificationSound
        {
            get;
            set;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Save the configuration. This will call <see cref="IDataController"/> and save the
        /// configuration settings to the database.
        /// </summary>
        /// <returns>True if the configuration was successfully saved.</returns>
        public override bool Save()
        {
            // The assert only fires in debug builds. In release builds, a null Controller throws
            // at the call below instead.
            Debug.Assert(
                this.Controller != null,
                "Must have a non-null controller to save the ApplicationServerSettingsData() class.");

            this.Controller.SaveApplicationServerSettingsData(this);

            // This always reports success. Any failure inside the controller surfaces as an
            // exception and not as a false return.
            return true;
        }

        /// <summary>
        /// Validates this object.
        /// </summary>
        /// <returns>
        /// True if object is in a valid state.
        /// </returns>
        public override bool ValidateData()
        {
            // Validation stops at the first failing rule and leaves that rule's localised message
            // in ErrorMessage. If every rule passes, the message stays empty.
            this.ErrorMessage = String.Empty;

            // The frequency is in seconds and must be between 3 and 30 inclusive.
            if (heartbeatFrequency < 3 || heartbeatFrequency > 30)
            {
                this.ErrorMessage = ResourceManager.GetString("ApplicationServerConfiguration_Error_HeartbeatFrequency");
                return false;
            }


            // The timeout must be between 10 and 60 seconds inclusive. It is checked only on its
            // own range and never against the frequency, so a frequency of 30 with a timeout of 10
            // passes.
            if (heartbeatTimeout < 10 || heartbeatTimeout > 60)
            {
                this.ErrorMessage = ResourceManager.GetString("ApplicationServerConfiguration_Error_HeartbeatTimeout");
                return false;
            }

            // The polling interval is accepted only between 1 and 10 inclusive.
            if (managementPollingInterval < 1 || managementPollingInterval > 10)
            {
                this.ErrorMessage = ResourceManager.GetString("ApplicationServerConfiguration_Error_ManagementPollingInterval");
                return false;
            }

            // Directory authentication needs a context name. The directory user count is queried
            // through the controller only when a name is set, so this branch needs a non-null
            // Controller.
            if (authenticationMode == AuthenticationMode.Active)
            {
                if (String.IsNullOrEmpty(contextName))
                {
                    this.ErrorMessage = ResourceManager.GetString("ApplicationServerConfiguration_Error_ContextNotSet");
                    return false;
                }
                else if (Controller.GetActiveDirectoryUsersCount() <= 0)
                {
                    this.ErrorMessage = ResourceManager.GetString("ApplicationServerConfiguration_Error_ActiveDirectoryUser");
                    return false;
                }
            }

            // These compliance rules are enforced only when saving. The setters alone do not stop
            // out-of-range timeouts.
            if(ULCompliance)
            {
                // With compliance on, the timeout must be non-zero and at most 60. Negative values
                // are not rejected by this rule.
                if(TransactionsPauseTimeout == 0 || TransactionsPauseTimeout > 60)
                {
                    this.ErrorMessage = ResourceManager.GetString("ApplicationServerConfiguration_Error_TransactionsPauseTimeout");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Validates this object.
        /// </summary>
        /// <returns>
        /// True if object is in a valid state.
        /// </returns>
        public override bool ValidateData(string propName, object newValue)
        {
            // Checks on individual properties always pass. All the real rules run only in the
            // parameterless overload.
            return true;
        }
        #endregion Methods
    }
}
