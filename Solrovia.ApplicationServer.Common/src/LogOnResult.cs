using System;
using System.Collections.Generic;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// This class contains the result of the log on operation
    /// </summary>
    [Serializable]
    public class LogOnResult
    {
        /// <summary>
        /// A new result reports a failed sign-in: LogOnSuccessful false, IsAdministrator false,
        /// status LoggedOff and no current user.
        /// </summary>
        private bool logOnSuccessful;
        private string cultureName;
        private string layoutPreference;
        private string adminLayoutPreference;
        private string dashboardLayoutPreference;
        private byte[] transactionFormatter;
        private UserLogOnStatus logOnStatus;
        private ApplicationUser currentUser;
        private bool activeDirectoryAuthentication;
        private bool isAdministrator = false;
        /// <summary>
        /// Created once and exposed only as IList with no setter, so privileges are added to this
        /// list rather than replaced.
        /// </summary>
        private List<string> systemPrivileges = new List<string>();

        /// <summary>
        /// Set through the property so a fresh result is never left at the enum default status.
        /// </summary>
        public LogOnResult()
        {
            LogOnStatus = UserLogOnStatus.LoggedOff;
        }

        /// <summary>
        /// Is the log on successful
        /// </summary>
        public bool LogOnSuccessful
        {
            get { return logOnSuccessful; }
            set { logOnSuccessful = value; }
        }

        /// <summary>
        ///  Gets or sets the culture of this user
        /// </summary>
        public string CultureName
        {
            get { return cultureName; }
            set { cultureName = value; }
        }

        /// <summary>
        /// Gets or sets the user details
        /// </summary>
        public ApplicationUser CurrentUser
        {
            get { return currentUser; }
            set { currentUser = value; }
        }

        /// <summary>
        /// Gets or sets user layout preference
        /// </summary>
        public string LayoutPreference
        {
            get { return layoutPreference; }
            set { layoutPreference = value; }
        }

        /// <summary>
        /// Gets or sets user layout preference
        /// </summary>
        public string AdminLayoutPreference
        {
            get { return adminLayoutPreference; }
            set { adminLayoutPreference = value; }
        }

        /// <summary>
        /// Gets or sets user layout preference
        /// </summary>
        public string DashboardLayoutPreference
        {
            get { return dashboardLayoutPreference; }
            set { dashboardLayoutPreference = value; }
        }

        /// <summary>
        /// Gets or sets the log on status of the user
        /// </summary>
        public UserLogOnStatus LogOnStatus
        {
            get { return logOnStatus; }
            set { logOnStatus = value; }
        }

        /// <summary>
        /// Gets or sets the indicator whether this user is administrator or not
        /// </summary>
        public bool IsAdministrator
        {
            get { return isAdministrator; }
            set { isAdministrator = value; }
        }

        /// <summary>
        /// Returns the live list, so changes by any holder are seen by every holder of this result.
        /// </summary>
        public IList<string> SystemPrivileges
        {
            get { return systemPrivileges; }
        }

        /// <summary>
        /// Set the authentication mode
        /// </summary>
        public bool ActiveDirectoryAuthentication
        {
            get { return activeDirectoryAuthentication; }
            set { activeDirectoryAuthentication = value; }
        }

        /// <summary>
        /// User Transaction Viewer Formatter binary array. If this is 
        /// present in the Database it will have it 
        /// otherwise application server public formatter will be sent 
        /// </summary>
        public byte[] UserTransactionFormatter
        {
            get { return transactionFormatter; }
            set { transactionFormatter = value; }
        }
    }
}
