/*
 * Holds one controller's licenses as seven values: six on/off licenses and a card reader interface
 * count. Each carries designer attributes for how it is grouped, ordered and labelled when edited.
 * GetPropertiesToSave writes each license under its property name into a DataTable below a
 * property path. Construct reads the same seven values back from a string dictionary under a key
 * prefix, and ResetAllLicenses clears them. Equality compares only these seven values, so Enabled
 * and DisplayProvider play no part in it.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    using ApplicationServer.Common;
    using Helpers;

    using Messaging.Enums;

    using Solrovia.Attributes;

    /// <summary>
    /// Because the class is marked Serializable while displayProvider is NonSerialized, a
    /// deserialized instance comes back with a null DisplayProvider until a caller assigns one
    /// again.
    /// </summary>
    [Serializable]
    [ReadOnly(false)]
    [TypeConverter(typeof(LicenseTypeConverter))]
    public abstract class License : IEquatable<License>, IAlveVikFactory
    {
        /// <summary>
        /// Kept out of serialization, so it survives only in the live instance it was set on.
        /// </summary>
        [NonSerialized]
        private IDisplayError displayProvider;

        /// <summary>
        /// Browsable(false) keeps this out of a property grid, so only code can set it.
        /// </summary>
        [Browsable(false)]
        public IDisplayError DisplayProvider
        {
            get
            {
                return this.displayProvider;
            }
            set
            {
                this.displayProvider = value;
            }
        }

        /// <summary>
        /// Enabled is not saved, not read by Construct and not compared in Equals; ResetAllLicenses
        /// is the only member here that changes it.
        /// </summary>
        [Browsable(false)]
        public bool Enabled { get; set; }

        #region Public Properties

        /// <summary>
        /// PropertyOrder values run 1 to 7 across the license properties, and each RtuLicense
        /// attribute pairs a property with one ControllerLicenseType member.
        /// </summary>
        [LocCategory("Controller_Category_PoolLicenses", 10)]
        [DefaultValue(false)]
        [PropertyOrder(1)]
        [LocDescription("Controller_Description_LicenseElevatorHli")]
        [LocDisplayName("Controller_Display_LicenseElevatorHli")]
        [RtuLicense(ControllerLicenseType.LicenseElevator)]
        [ObjectExplorerViewMode]
        public bool LicenseElevatorHli { get; set; }

        [LocCategory("Controller_Category_PoolLicenses", 10)]
        [DefaultValue(false)]
        [PropertyOrder(2)]
        [LocDescription("Controller_Description_LicenseDualReporting")]
        [LocDisplayName("Controller_Display_LicenseDualReporting")]
        [RtuLicense(ControllerLicenseType.LicenseDualReporting)]
        [ObjectExplorerViewMode]
        public bool LicenseDualReporting { get; set; }

        [LocCategory("Controller_Category_PoolLicenses", 10)]
        [DefaultValue(false)]
        [PropertyOrder(3)]
        [LocDescription("Controller_Description_LicenseInovonics")]
        [LocDisplayName("Controller_Display_LicenseInovonics")]
        [RtuLicense(ControllerLicenseType.LicenseInovonics)]
        [ObjectExplorerViewMode]
        public bool LicenseInovonics { get; set; }

        /// <summary>
        /// The property name and the enum member differ here: it is saved and read as
        /// LicenseHostHli but tagged with LicenseHostOfflineProcessing.
        /// </summary>
        [LocCategory("Controller_Category_PoolLicenses", 10)]
        [DefaultValue(false)]
        [PropertyOrder(4)]
        [LocDescription("Controller_Description_LicenseHostHli")]
        [LocDisplayName("Controller_Display_LicenseHostHli")]
        [RtuLicense(ControllerLicenseType.LicenseHostOfflineProcessing)]
        [ObjectExplorerViewMode]
        public bool LicenseHostHli { get; set; }

        /// <summary>
        /// Saved values use the property name through nameof, so the stored key is
        /// LicenseRemoteMaintenance, whatever spelling the enum member or resource keys use.
        /// </summary>
        [LocCategory("Controller_Category_PoolLicenses", 10)]
        [DefaultValue(false)]
        [PropertyOrder(5)]
        [LocDescription("Controller_Description_LicenseRemoteMaintainance")]
        [LocDisplayName("Controller_Display_LicenseRemoteMaintainance")]
        [RtuLicense(ControllerLicenseType.LicenceRemoteMaintainance)]
        [ObjectExplorerViewMode]
        public bool LicenseRemoteMaintenance { get; set; }

        [LocCategory("Controller_Category_PoolLicenses")]
        [DefaultValue(false)]
        [PropertyOrder(6)]
        [LocDescription("Controller_Description_LicenseGenericDvr")]
        [LocDisplayName("Controller_Display_LicenseGenericDvr")]
        [RtuLicense(ControllerLicenseType.LicenseGenericDvr)]
        [ObjectExplorerViewMode]
        public bool LicenseGenericDvr { get; set; }

        /// <summary>
        /// This is the only numeric license, and it is compared by value in Equals;
        /// ResetAllLicenses sets it back to 0.
        /// </summary>
        [LocCategory("Controller_Category_PoolLicenses", 10)]
        [DefaultValue(false)]
        [PropertyOrder(7)]
        [LocDescription("Controller_Description_LicenseCardReaderInterfaceCount")]
        [LocDisplayName("Controller_Display_LicenseCardReaderInterfaceCount")]
        [RtuLicense(ControllerLicenseType.LicenseCardReaderInterfaceCount)]
        [ObjectExplorerViewMode]
        public int LicenseCardReaderInterfaceCount { get; set; }
        #endregion Public Properties

        #region Public Methods and Operators

        /// <summary>
        /// Clears Enabled as well as the seven saved licenses, so after a reset the instance is
        /// disabled and equal to any other instance whose licenses are all off and whose count is
        /// 0.
        /// </summary>
        public virtual void ResetAllLicenses()
        {
            this.Enabled = false;
            this.LicenseDualReporting = false;
            this.LicenseElevatorHli = false;
            this.LicenseGenericDvr = false;
            this.LicenseHostHli = false;
            this.LicenseInovonics = false;
            this.LicenseRemoteMaintenance = false;
            this.LicenseCardReaderInterfaceCount = 0;
        }

        /// <summary>
        /// Adds this instance's Properties that are to be saved to the supplied custom object.
        /// </summary>
        /// <param name="propertyPath">Path of the property to add. Example: ":Thing1:Thing2:Thing3"</param>
        /// <param name="propertiesToFill">Custom object with properties to save.</param>
        public virtual void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Each value is stored under nameof of its property, so renaming a property changes
            // the saved key, and Construct must keep reading the same names for saved data to load
            // again.
            AlveVik.AddPropertyValue(
                propertiesToFill, propertyPath, nameof(LicenseElevatorHli), LicenseElevatorHli);
            AlveVik.AddPropertyValue(
                propertiesToFill, propertyPath, nameof(LicenseDualReporting), LicenseDualReporting);
            AlveVik.AddPropertyValue(
                propertiesToFill, propertyPath, nameof(LicenseInovonics), LicenseInovonics);
            AlveVik.AddPropertyValue(
                propertiesToFill, propertyPath, nameof(LicenseHostHli), LicenseHostHli);
            AlveVik.AddPropertyValue(
                propertiesToFill, propertyPath, nameof(LicenseRemoteMaintenance), LicenseRemoteMaintenance);
            AlveVik.AddPropertyValue(
                propertiesToFill, propertyPath, nameof(LicenseGenericDvr), LicenseGenericDvr);
            AlveVik.AddPropertyValue(
                propertiesToFill, propertyPath, nameof(LicenseCardReaderInterfaceCount), LicenseCardReaderInterfaceCount);
        }

        /// <summary>
        /// Two instances that differ only in Enabled or DisplayProvider compare equal, because only
        /// the seven license values are checked.
        /// </summary>
        public virtual bool Equals(License other)
        {
            if (ReferenceEquals(this, other)) return true;
            if (ReferenceEquals(this, null)) return false;
            if (ReferenceEquals(other, null)) return false;
            if (this.LicenseDualReporting == other.LicenseDualReporting
                &&  this.LicenseElevatorHli == other.LicenseElevatorHli
                &&  this.LicenseGenericDvr == other.LicenseGenericDvr
                &&  this.LicenseHostHli == other.LicenseHostHli
                &&  this.LicenseInovonics == other.LicenseInovonics
                &&  this.LicenseRemoteMaintenance == other.LicenseRemoteMaintenance
                &&   this.LicenseCardReaderInterfaceCount == other.LicenseCardReaderInterfaceCount)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both null gives true through the first reference check, and exactly one null gives
        /// false. Otherwise the call goes to the virtual Equals, so a derived override decides.
        /// </summary>
        public static bool operator ==(License license1, License license2)
        {
            if (ReferenceEquals(license1, license2)) return true;
            if (ReferenceEquals(license1, null)) return false;
            if (ReferenceEquals(license2, null)) return false;

            return license1.Equals(license2);
        }

        public static bool operator !=(License license1, License license2)
        {
            // Defined as the negation of ==, so the null handling there holds here too.
            return !(license1 == license2);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (this == null || obj == null) return false;

            return obj.GetType() == typeof (License) && Equals((License) obj);
        }

        /// <summary>
        /// A null dictionary throws before any property is assigned, so a failed call leaves the
        /// instance unchanged. Each ApplyValue call names its target property through the lambda
        /// and is passed the same keyPrefix, and the seven properties match the ones
        /// GetPropertiesToSave writes.
        /// </summary>
        public virtual void Construct(IDictionary<string, string> propertiesValue, string keyPrefix)
        {
            if (propertiesValue == null) throw new ArgumentNullException(nameof(propertiesValue));

            Utilities.ApplyValue(this, propertiesValue, x => x.LicenseElevatorHli, keyPrefix);
            Utilities.ApplyValue(this, propertiesValue, x => x.LicenseDualReporting, keyPrefix);
            Utilities.ApplyValue(this, propertiesValue, x => x.LicenseInovonics, keyPrefix);
            Utilities.ApplyValue(this, propertiesValue, x => x.LicenseHostHli, keyPrefix);
            Utilities.ApplyValue(this, propertiesValue, x => x.LicenseRemoteMaintenance, keyPrefix);
            Utilities.ApplyValue(this, propertiesValue, x => x.LicenseGenericDvr, keyPrefix);
            Utilities.ApplyValue(this, propertiesValue, x => x.LicenseCardReaderInterfaceCount, keyPrefix);
        }
        #endregion Public Methods and Operators
    }
}
