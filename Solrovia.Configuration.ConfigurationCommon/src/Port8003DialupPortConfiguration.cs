/*
 * Declares the settings of a dial-up modem port as plain auto-properties, and fixes the port's
 * type to Dialup. Attributes on each property carry its metadata: defaults, allowed ranges, input
 * masks, categories and display order. The class holds that metadata but does not check or apply
 * it, so any property can be set to any value of its type. The values fall into three groups:
 * modem line settings, dialing settings and incoming-call handling.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
   using System;
   using System.ComponentModel;
   using Solrovia.Core.Attributes;
   using Solrovia.Core.Contracts;
   using Solrovia.Serialization.Formatters.Asn1;
   using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

   public class Port8003DialupPortConfiguration : Port8003ConfigurationBase
   {
      /// <summary>
      /// The override only adds a default of ExpansionSlot1 and a read-only control type. The
      /// setter stays public, so code can still assign any slot.
      /// </summary>
      [DefaultValue(Solrovia8003PhysicalPort.ExpansionSlot1)]
      [UnisonControlType(UnisonControlType.ReadOnly)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Ethernet)]
      [UnisonDisplay(UnisonDisplayCategory.PortConfiguration, UnisonDisplaySubCategory.SerialPort484, Order = 3)]
      public override Solrovia8003PhysicalPort PortNumberOnParent { get; set; }

      #region Modem Properties

      /// <summary>
      /// CategoryFieldOrder 2 places the baud rate after InitializationString, which has 1, within
      /// the Modem category.
      /// </summary>
      [Category("Modem", Order=4, CategoryOrder=1, CategoryFieldOrder=2)]
      [DefaultValue(DialupBaudRate.Baud115200)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.TextOnly, 1)]
      [UnisonDisplay(UnisonDisplayCategory.PortConfiguration, UnisonDisplaySubCategory.Modem, Order = 1)]
      public DialupBaudRate DialupBaudRate { get; set; }

      /// <summary>
      /// DefaultValue only records 8 as metadata and does not assign it. A new instance holds 0,
      /// which is outside the 5 to 8 range, until something applies the default.
      /// </summary>
      [Category("Modem", CategoryFieldOrder = 3)]
      [DisplayList(true)]
      [DefaultValue(8)]
      [Range(5, 8)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.TextOnly, 2)]
      [UnisonDisplay(UnisonDisplayCategory.PortConfiguration, UnisonDisplaySubCategory.Modem, Order = 2)]
      public int DataBits { get; set; }

      /// <summary>
      /// Parity has no DefaultValue, so it starts at the enum's zero value. The two orderings
      /// disagree: CategoryFieldOrder puts Parity (4) before StopBits (5), but the Unison display
      /// order puts StopBits (3) before Parity (4).
      /// </summary>
      [Category("Modem", CategoryFieldOrder = 4)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.TextOnly, 3)]
      [UnisonDisplay(UnisonDisplayCategory.PortConfiguration, UnisonDisplaySubCategory.Modem, Order = 4)]
      public SerialParity Parity { get; set; }

      [Category("Modem", CategoryFieldOrder = 5)]
      [DefaultValue(StopBits.One)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.TextOnly, 4)]
      [UnisonDisplay(UnisonDisplayCategory.PortConfiguration, UnisonDisplaySubCategory.Modem, Order = 3)]
      public StopBits StopBits { get; set; }

      /// <summary>
      /// This property sits in the Modem category but is shown under the Modem/DialUp display
      /// group. It is null until assigned.
      /// </summary>
      [Category("Modem", CategoryFieldOrder = 1)]
      [UnisonControlType(UnisonControlType.Text)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.TextOnly, 6)]
      [UnisonDisplay(UnisonDisplayCategory.Modem, UnisonDisplaySubCategory.DialUp, Order=2)]
      public string InitializationString { get; set; }

      #endregion

      #region DialUp Properties

      /// <summary>
      /// The mask accepts 0 to 18 characters, each a digit, '*' or '+'. For example, "+4412345"
      /// matches and so does an empty string.
      /// </summary>
      [Category("DialUp", Order = 5, CategoryOrder=2)]
      [UnisonControlType(UnisonControlType.String, RegexMask = "(\\d|\\*|\\+){0,18}")]
      [UnisonDisplay(UnisonDisplayCategory.PortConfiguration, UnisonDisplaySubCategory.DialUp, Order = 2)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.TextOnlyType5)]
      public string LocalPhoneNumber { get; set; }
      /// <summary>
      /// The mask allows the same characters as the phone number, but only up to 6 of them. Unison
      /// order 1 shows this field before LocalPhoneNumber.
      /// </summary>
      [Category("DialUp")]
      [UnisonControlType(UnisonControlType.String, RegexMask = "(\\d|\\*|\\+){0,6}")]
      [UnisonDisplay(UnisonDisplayCategory.PortConfiguration, UnisonDisplaySubCategory.DialUp, Order = 1)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.TextOnlyType5)]
      public string PreDialDigits { get; set; }

      /// <summary>
      /// The default of true is metadata only; a new instance holds false until the default is
      /// applied.
      /// </summary>
      [Category("DialUp")]
      [DefaultValue(true)]
      [UnisonDisplay(UnisonDisplayCategory.Modem, UnisonDisplaySubCategory.DialUp, Order = 1)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.TextOnly, 5)]
      public bool ToneDialing { get; set; }

      /// <summary>
      /// The value depends only on the class, so the property has no setter and every instance
      /// reports Dialup.
      /// </summary>
      [Asn1Ignore]
      public override Solrovia.Core.Contracts.PortType PortType
      {
         get { return Solrovia.Core.Contracts.PortType.Dialup; }
      }

      #endregion

      #region InComing

      [Category("DialUp")]
      [UnisonDisplay(UnisonDisplayCategory.DialUp, UnisonDisplaySubCategory.InComing, Order = 1)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.ModemIncomingCall)]
      public bool AutoAnswerInComingCall { get; set; }
      /// <summary>
      /// TimeSpanRange sets the bounds at 0 and 86400000 in the attribute's own units, while
      /// TimeSpanDisplay shows the value in seconds.
      /// </summary>
      [Category("DialUp")]
      [UnisonDisplay(UnisonDisplayCategory.DialUp, UnisonDisplaySubCategory.InComing, Order = 3)]
      [TimeSpanRange(0, 86400000)]
      [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.ModemIncomingCall)]
      public TimeSpan ListenInTime { get; set; }
      /// <summary>
      /// No range attribute is set, so the property itself accepts any int, including zero or
      /// negative values.
      /// </summary>
      [Category("DialUp")]
      [UnisonDisplay(UnisonDisplayCategory.DialUp, UnisonDisplaySubCategory.InComing, Order = 4)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.ModemIncomingCall)]
      public int RingsBeforeAnswer { get; set; }
      [Category("DialUp")]
      [UnisonDisplay(UnisonDisplayCategory.DialUp, UnisonDisplaySubCategory.InComing, Order = 2)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.ModemIncomingCall)]
      public bool StopListenInOnAlarm { get; set; }

      #endregion
   }
}
