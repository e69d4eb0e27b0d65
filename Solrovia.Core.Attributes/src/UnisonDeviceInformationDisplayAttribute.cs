using System;
namespace Solrovia.Core.Attributes
{
   /// <summary>
   ///   Type declaration attribute specifying whether to display slave device information for a BannerSoundAndLights node.
   /// </summary>
   [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
   public class UnisonDeviceInformationDisplayAttribute : Attribute
   {
      #region Constructors

      /// <summary> Constructor </summary>
      public UnisonDeviceInformationDisplayAttribute()
		{
      }

      #endregion

      #region Public Properties

      /// <summary>
      /// Gets or sets a value indicating whether [has serial number].
      /// </summary>
      /// <value><c>true</c> if [has serial number]; otherwise, <c>false</c>.</value>
      public Boolean HasSerialNumber { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether [has device address].
      /// </summary>
      /// <value><c>true</c> if [has device address]; otherwise, <c>false</c>.</value>
      public Boolean HasDeviceAddress
      {
         // A hand-written backing field is used so that this property alone can default to true,
         // while the other auto-properties default to false.
         get { return hasDeviceAddress; }
         set { hasDeviceAddress = value; }
      }
      /// <summary>
      /// The initialiser runs before the named arguments in the attribute usage, so
      /// HasDeviceAddress = false still takes effect.
      /// </summary>
      private Boolean hasDeviceAddress = true;

      /// <summary>
      /// Gets or sets a value indicating whether this instance has hardware revision.
      /// </summary>
      /// <value>
      /// 	<c>true</c> if this instance has hardware revision; otherwise, <c>false</c>.
      /// </value>
      public Boolean HasHardwareRevision { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this instance has MAC address.
      /// </summary>
      /// <value><c>true</c> if this instance has MAC address; otherwise, <c>false</c>.</value>
      public Boolean HasMACAddress { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance has inactive firmware version.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has inactive firmware version; otherwise, <c>false</c>.
		/// </value>
		public Boolean HasInactiveFirmwareVersion { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance has active chip.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has active chip; otherwise, <c>false</c>.
		/// </value>
		public Boolean HasActiveChip { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance has memory.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has memory; otherwise, <c>false</c>.
		/// </value>
		public Boolean HasMemory { get; set; }

      #endregion
	}
}
