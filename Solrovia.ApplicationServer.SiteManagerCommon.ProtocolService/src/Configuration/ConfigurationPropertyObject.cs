using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Configuration
{
    /// <summary>
    /// Base of the server settings shown in the property grid; they load and save through the
    /// management controller.
    /// </summary>
    [Serializable]
    [CLSCompliant(false)]
    public abstract class ConfigurationPropertyObject : PropertyObjectBase
    {
        [NonSerialized]
        private IFirebirdManagementController controller;

        [Browsable(false)]
        public IFirebirdManagementController Controller
        {
            get { return controller; }
            set { controller = value; }
        }
    }
}

namespace Solrovia.Configuration
{
    /// <summary>
    /// How users log on: with the product's own users (Simple) or through the directory.
    /// </summary>
    public enum AuthenticationMode
    {
        None = 0,
        Simple = 1,
        Active = 2,
        ActiveDirectoryLocal = 3,
        Active_Directory_Users = 4,
    }

    /// <summary>
    /// Whether a user locked out after failed log-ons stays locked until unlocked or for a time.
    /// </summary>
    public enum LockoutType
    {
        none = 0,
        manual = 1,
        durationBased = 2,
    }

    /// <summary>
    /// What a password must contain.
    /// </summary>
    public enum PasswordRule
    {
        NoRestriction = 0,
        OneDigitOneChar = 1,
        OneUppercaseOneLowercase = 2,
        OneOfEach = 3,
    }

    public enum AutoLogOnMode
    {
        None = 0,
        Allowed = 1,
        Restricted = 2,
    }

    /// <summary>
    /// Whether a new site gets an administrator user generated for it.
    /// </summary>
    public enum SiteAutoAdmin
    {
        No = 0,
        Ask = 1,
        AutoGenerate = 2,
    }
}
