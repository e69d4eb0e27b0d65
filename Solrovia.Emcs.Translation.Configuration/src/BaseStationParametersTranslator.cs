/*
 * Converts base station settings between a port object in the site manager cache and flat
 * parameter records, in both directions. BaseStationParameters is used for IP and PPP ports, and
 * BaseStationDialupParameters for dialup ports. ToPelnoZo takes a port, picks a branch from its
 * protocol name, checks the exact runtime type of its protocol setting, and copies the fields into
 * a new record. ToOpenSolrovia finds the cached port whose priority equals the one given to the
 * constructor and writes a record's fields back onto that port's settings in place. Both
 * directions use private translate overloads, one per connection level and direction, plus three
 * enum mappers written once per direction; time spans travel as whole seconds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Addr = Solrovia.ApplicationServer.SiteManagerCommon.Enums.AddressType;
using Cfg = Solrovia.Emcs.Translation.Zendenex.Configuration;
using Type = Solrovia.Emcs.Translation.Zendenex.Configuration.DialupType;
using TypeOption = Solrovia.ApplicationServer.SiteManagerCommon.Enums.DialupTypeOption;
using Format = Solrovia.ApplicationServer.SiteManagerCommon.Enums.TransmissionProtocolOption;
using PortProtocol = Solrovia.ApplicationServer.SiteManagerCommon.Enums.PortProtocol;
using RijndaelDataEncryptionMethod = Solrovia.ApplicationServer.SiteManagerCommon.Enums.RijndaelDataEncryptionMethod;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
  {
    /// <summary>
    /// Holds only the port priority chosen at construction; that value matters only when writing
    /// back into the cache, since the other direction reads everything from the port it is handed.
    /// </summary>
    public sealed class BaseStationParametersTranslator : IConfigurationTranslator<ObjectBase>
      {
        /// <summary>
        /// Read only by getPort to select which cached port ToOpenSolrovia changes; ToPelnoZo
        /// ignores it and passes the port's own PortPriority to the dialup record instead.
        /// </summary>
        private readonly PortPriority portPriority;

        public BaseStationParametersTranslator(PortPriority portPriority)
          {
            this.portPriority = portPriority;
          }

        #region IConfigurationTranslator<ObjectBase> Members

        /// <summary>
        /// Writes the values of configuration onto the settings of the cached port with the
        /// matching priority, changing that port object in place. The record's runtime type must
        /// suit the port's protocol: BaseStationParameters for the IP and PPP protocols,
        /// BaseStationDialupParameters for dialup. The private translate overloads cast it and
        /// throw InvalidCastException otherwise.
        /// </summary>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
          {
            var port = getPort(objectCache);
            // With no port of this priority in the cache the method simply returns, and the
            // configuration is applied nowhere.
            if (port == null) return;

            // The exact runtime type is compared, so a subclass of these protocol classes matches
            // no branch and nothing is written; PortProtocolName is not consulted here, as it is
            // in getBinaryData. PortProtocolSetting must be non-null, since GetType is called on
            // it. The overload is chosen by the static type of BaseStationLevel: the IP and PPP
            // branches reach the Ethernet one and the dialup branch the dialup one.
            if (port.PortProtocolSetting.GetType() == typeof(UdpTcpOverIPProtocol))
              translate((port.PortProtocolSetting as UdpTcpOverIPProtocol).BaseStationLevel, configuration);
            else if (port.PortProtocolSetting.GetType() == typeof(RtuDialupProtocol))
              translate((port.PortProtocolSetting as RtuDialupProtocol).BaseStationLevel, configuration);
            else if (port.PortProtocolSetting.GetType() == typeof(UdpTcpOverPppProtocol))
              translate((port.PortProtocolSetting as UdpTcpOverPppProtocol).BaseStationLevel, configuration);
          }

        /// <summary>
        /// Builds at most one record: a list holding one BaseStationParameters or
        /// BaseStationDialupParameters, or an empty list when the object is not a SolroviaPort or
        /// its protocol name and setting type do not agree. The list is wrapped read-only, so
        /// callers cannot add to the result.
        /// </summary>
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
          {
            // 'as' yields null for null or any other AlveVik, which leads to the empty result
            // rather than an exception.
            var port = configuration as SolroviaPort;
            var list = new List<ObjectBase>();
            if (port != null)
              {
                var binaryData = getBinaryData(port);
                // getBinaryData returns null for unsupported or mismatched ports; skipping the Add
                // keeps null out of the returned collection.
                if (binaryData != null)
                  list.Add(binaryData);
              }

            return new ReadOnlyCollection<ObjectBase>(list);
          }

        #endregion

        /// <summary>
        /// Chooses the record type from PortProtocolName and then requires the setting object to be
        /// exactly the class that name implies. Both must agree: a port named RtuDialup whose
        /// setting is a UdpTcpOverIPProtocol yields null. Any protocol name outside the three cases
        /// also yields null.
        /// </summary>
        private static ObjectBase getBinaryData(SolroviaPort port)
          {
            ObjectBase binaryData = null;
            switch (port.PortProtocolName)
              {
                case PortProtocol.UdpTcpOverIP:
                  // An exact type match is required here too, so a setting of a derived class
                  // leaves binaryData null.
                  if (port.PortProtocolSetting.GetType() == typeof(UdpTcpOverIPProtocol))
                    binaryData = translate((port.PortProtocolSetting as UdpTcpOverIPProtocol).BaseStationLevel);
                  break;

                case PortProtocol.RtuDialup:
                  // Only the dialup record takes the port's own priority, passed through to the
                  // BaseStationDialupParameters constructor.
                  if (port.PortProtocolSetting.GetType() == typeof(RtuDialupProtocol))
                    binaryData = translate((port.PortProtocolSetting as RtuDialupProtocol).BaseStationLevel,
                      port.PortPriority);
                  break;

                case PortProtocol.UdpTcpOverPPP:
                  if (port.PortProtocolSetting.GetType() == typeof(UdpTcpOverPppProtocol))
                    binaryData = translate((port.PortProtocolSetting as UdpTcpOverPppProtocol).BaseStationLevel);
                  break;
              }

            return binaryData;
          }

        /// <summary>
        /// Copies an Ethernet-level setting into a new BaseStationParameters: address types and
        /// addresses for linecard A, linecard B and the backup card, the alternate-router flags,
        /// and the timers. Each TimeSpan is stored as whole seconds by truncating TotalSeconds, so
        /// 90.7 seconds becomes 90. The reverse overload rebuilds spans from these seconds, so the
        /// fraction is lost on a round trip.
        /// </summary>
        private static BaseStationParameters translate(BaseStationLevelEthernetConnection baseStationLevel)
          {
            var config = new BaseStationParameters();

            // Address types go through getAddressType, where any value outside the four mapped
            // members becomes Cfg.AddressType.None.
            config.EnableCardALine1 = getAddressType(baseStationLevel.LinecardSetting.LinecardA.Line1AddressType);
            config.CardALine1Address = baseStationLevel.LinecardSetting.LinecardA.Line1Address;
            config.EnableCardALine2 = getAddressType(baseStationLevel.LinecardSetting.LinecardA.Line2AddressType);
            config.CardALine2Address = baseStationLevel.LinecardSetting.LinecardA.Line2Address;
            config.EnableCardBLine1 = getAddressType(baseStationLevel.LinecardSetting.LinecardB.Line1AddressType);
            config.CardBLine1Address = baseStationLevel.LinecardSetting.LinecardB.Line1Address;
            config.EnableCardBLine2 = getAddressType(baseStationLevel.LinecardSetting.LinecardB.Line2AddressType);
            config.CardBLine2Address = baseStationLevel.LinecardSetting.LinecardB.Line2Address;
            config.EnableBackupCardALine1 = getAddressType(baseStationLevel.LinecardSetting.BackupLinecard.Line1AddressType);
            config.BackupCardALine1Address = baseStationLevel.LinecardSetting.BackupLinecard.Line1Address;
            config.EnableBackupCardALine2 = getAddressType(baseStationLevel.LinecardSetting.BackupLinecard.Line2AddressType);
            config.BackupCardALine2Address = baseStationLevel.LinecardSetting.BackupLinecard.Line2Address;
            // These casts assume all three linecard objects are LinecardUsingIPAddressType; any
            // other runtime type throws InvalidCastException and no record is produced.
            config.UseAlternateRouterForCard1 =
              ((LinecardUsingIPAddressType) baseStationLevel.LinecardSetting.LinecardA).UseAlternateRouterAddress;
            config.UseAlternateRouterForCard2 =
              ((LinecardUsingIPAddressType) baseStationLevel.LinecardSetting.LinecardB).UseAlternateRouterAddress;
            config.UseAlternateRouterForBackup =
              ((LinecardUsingIPAddressType) baseStationLevel.LinecardSetting.BackupLinecard).UseAlternateRouterAddress;
            config.QueueNonImportantAlarms = baseStationLevel.BaseStationParameter.QueueNonImportantAlarms;
            config.TcpConnectionToBaseStation = baseStationLevel.BaseStationParameter.UseTcpForBaseStationConnection;
            config.EnableRijndaelMac = baseStationLevel.BaseStationParameter.EnableRijndaelMac;
            // The encryption method is stored as its underlying integer; the reverse overload
            // casts that integer straight back without checking that it names a defined member.
            config.EncryptionType = (int) baseStationLevel.BaseStationParameter.RijndaelDataEncryption;
            config.ContactSleepTime =
              (int) baseStationLevel.BaseStationParameter.SleepTimeBetweenContactCycles.TotalSeconds;
            config.ContactSleepWindow = (int) baseStationLevel.BaseStationParameter.ContactSleepWindow.TotalSeconds;
            config.ContactResponseTime = (int) baseStationLevel.BaseStationParameter.ContactResponseTime.TotalSeconds;
            config.ContactRetry = baseStationLevel.BaseStationParameter.ContactRetryCounter;
            config.WaitingTimeBetweenContacts = (int) baseStationLevel.BaseStationParameter.WaitingTimeBetweenContact.TotalSeconds;
            config.ResponseTime = (int) baseStationLevel.BaseStationParameter.TimeToWaitForResponse.TotalSeconds;
            // RetryCounterForSendingMsg is a TimeSpan, so its count travels as seconds: a 3-second
            // span gives Retry 3, and the reverse overload rebuilds a 3-second span from it.
            config.Retry = (int) baseStationLevel.BaseStationParameter.RetryCounterForSendingMsg.TotalSeconds;
            config.WaitingTimeForNewHeartbeat =
              (int) baseStationLevel.BaseStationParameter.WaitingTimeForNewHeartbeat.TotalSeconds;
            config.SecondaryActivateTimer = (int) baseStationLevel.BaseStationParameter.SecondaryActivateTimer.TotalSeconds;
            config.TertiaryActivateTimer = (int) baseStationLevel.BaseStationParameter.TertiaryActivateTimer.TotalSeconds;

            return config;
          }

        /// <summary>
        /// Copies a dialup-level setting into a new BaseStationDialupParameters tagged with the
        /// given priority. One transmission protocol feeds all four communication and alarm
        /// enables, and one disaster protocol feeds both disaster enables, so the per-phone enables
        /// in a fresh record are always equal. Timers are truncated to whole seconds, as in the
        /// Ethernet overload.
        /// </summary>
        private static BaseStationDialupParameters translate(BaseStationLevelDialupConnection baseStationLevel,
          PortPriority priortiy)
          {
            var config = new BaseStationDialupParameters(priortiy);
            // Mapped once and reused below; NoCommunication and any unmapped option become
            // Cfg.DataCommunicationFormat.None.
            var communicationFormat = getCommunicationFormat(baseStationLevel.TelephoneNumberSetting.TransmissionProtocol);

            // On the way back only EnableCommunicationPhone1 is read into TransmissionProtocol, so
            // values in the alarm and phone 2 enables do not reach the port.
            config.EnableCommunicationPhone1 = communicationFormat;
            config.CommunicationNumber1 = baseStationLevel.TelephoneNumberSetting.Comms1;
            config.EnableAlarmPhone1 = communicationFormat;
            config.AlarmNumber1 = baseStationLevel.TelephoneNumberSetting.Alarm1;
            config.EnableCommunicationPhone2 = communicationFormat;
            config.CommunicationNumber2 = baseStationLevel.TelephoneNumberSetting.Comms2;
            config.EnableAlarmPhone2 = communicationFormat;
            config.AlarmNumber2 = baseStationLevel.TelephoneNumberSetting.Alarm2;

            // Both disaster enables come from DisasterTransmissionProtocol; only
            // EnableDisasterPhone1 is read on the way back.
            config.EnableDisasterPhone1 =
              getCommunicationFormat(baseStationLevel.TelephoneNumberSetting.DisasterTransmissionProtocol);
            config.DisasterNumber1 = baseStationLevel.TelephoneNumberSetting.Disaster1;
            config.EnableDisasterPhone2 =
              getCommunicationFormat(baseStationLevel.TelephoneNumberSetting.DisasterTransmissionProtocol);
            config.DisasterNumber2 = baseStationLevel.TelephoneNumberSetting.Disaster2;
            config.PreDialNumber1 = baseStationLevel.TelephoneNumberSetting.PreDialNumber1;
            config.PostDialNumber1 = baseStationLevel.TelephoneNumberSetting.PostDialNumber1;
            config.PreDialNumber2 = baseStationLevel.TelephoneNumberSetting.PreDialNumber2;
            config.PostDialNumber2 = baseStationLevel.TelephoneNumberSetting.PostDialNumber2;
            config.PreDialDisaster = baseStationLevel.TelephoneNumberSetting.PreDialDisaster;
            config.PostDialDisaster = baseStationLevel.TelephoneNumberSetting.PostDialDisaster;
            config.DialToneTestMidnight = baseStationLevel.BaseStationParameter.DoDialToneTestAtMidnight;
            config.AlarmReportsCapableSiaReceiver =
              baseStationLevel.BaseStationParameter.MultipleAlarmReportsCapableSiaReceiver;
            config.ApplyMessageFilters = baseStationLevel.BaseStationParameter.ApplyMsgFilterBeforeDialup;
            config.CreateIndependentAlarmsQueue = baseStationLevel.BaseStationParameter.CreateAlarmMsgQueueWhileReporting;
            config.CreateIndependentAccessControlQueue =
              baseStationLevel.BaseStationParameter.CreateAccessControlQueueWhileReporting;
            config.ContactSleepTime =
              (int) baseStationLevel.BaseStationParameter.SleepTimeBetweenContactCycles.TotalSeconds;
            config.ContactSleepWindow = (int) baseStationLevel.BaseStationParameter.ContactSleepWindow.TotalSeconds;
            config.ContactResponseTime = (int) baseStationLevel.BaseStationParameter.ContactResponseTime.TotalSeconds;
            config.ContactRetry = baseStationLevel.BaseStationParameter.ContactRetryCounter;
            config.WaitingTimeBetweenContacts = (int) baseStationLevel.BaseStationParameter.WaitingTimeBetweenContact.TotalSeconds;
            config.ResponseTime = (int) baseStationLevel.BaseStationParameter.TimeToWaitForResponse.TotalSeconds;
            config.Retry = (int) baseStationLevel.BaseStationParameter.RetryCounterForSendingMsg.TotalSeconds;
            // The record's WaitingTimeForNewHeartbeat slot carries the alarm count
            // NumberOfNonImportantAlarmsToActivateDialup, copied without conversion. The reverse
            // overload writes it back to the same count, so the pairing holds in both directions.
            config.WaitingTimeForNewHeartbeat = baseStationLevel.BaseStationParameter.NumberOfNonImportantAlarmsToActivateDialup;
            // DialupFixedTime carries EnableDialback and DialupRandomTime the random-time setting;
            // the reverse overload restores each to the same property.
            config.DialupFixedTime = baseStationLevel.BaseStationParameter.DialbackParameterSetting.EnableDialback;
            config.DialupRandomTime =
              baseStationLevel.BaseStationParameter.DialbackParameterSetting.RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins;
            config.DialupTime = baseStationLevel.BaseStationParameter.DialbackParameterSetting.DialbackTime;
            // getDialupType maps member by member; any option outside the eight listed becomes the
            // record's None.
            config.DialupType = getDialupType(baseStationLevel.BaseStationParameter.DialbackParameterSetting.DialupType);
            config.SecondaryActivateTimer = (int) baseStationLevel.BaseStationParameter.SecondaryActivateTimer.TotalSeconds;
            config.TertiaryActivateTimer = (int) baseStationLevel.BaseStationParameter.TertiaryActivateTimer.TotalSeconds;

            return config;
          }

        /// <summary>
        /// Maps the site manager address type to the record's address type by name. An input
        /// outside NotCommunicate, IpAddress, PcAddress and RouterAddress becomes
        /// Cfg.AddressType.None in the record.
        /// </summary>
        private static Cfg.AddressType getAddressType(Addr type)
          {
            var output = Cfg.AddressType.None;
            switch (type)
              {
                case Addr.NotCommunicate:
                  output = Cfg.AddressType.NotCommunicate;
                  break;

                case Addr.IpAddress:
                  output = Cfg.AddressType.IpAddress;
                  break;

                case Addr.PcAddress:
                  output = Cfg.AddressType.PcAddress;
                  break;

                case Addr.RouterAddress:
                  output = Cfg.AddressType.RouterAddress;
                  break;
              }

            return output;
          }

        /// <summary>
        /// Maps the port's transmission protocol option to the record's format. NoCommunication and
        /// any other unlisted option fall through to Cfg.DataCommunicationFormat.None, which the
        /// reverse mapper turns back into NoCommunication, so those two values pair up on a round
        /// trip.
        /// </summary>
        private static Cfg.DataCommunicationFormat getCommunicationFormat(Format option)
          {
            var output = Cfg.DataCommunicationFormat.None;
            switch (option)
              {
                case Format.DtmfNoAck:
                  output = Cfg.DataCommunicationFormat.DtmfNoAck;
                  break;

                case Format.DtmfWithAck:
                  output = Cfg.DataCommunicationFormat.DtmfWithAck;
                  break;

                case Format.DigitalFsk:
                  output = Cfg.DataCommunicationFormat.DigitalFsk;
                  break;

                case Format.DigitalWithAck:
                  output = Cfg.DataCommunicationFormat.DigitalWithAck;
                  break;

                case Format.DigitalVb:
                  output = Cfg.DataCommunicationFormat.DigitalVb;
                  break;
              }

            return output;
          }

        /// <summary>
        /// Maps the eight listed options one to one; the explicit None case gives the same result
        /// as the initial value, so any unlisted value also ends as None.
        /// </summary>
        private static Type getDialupType(TypeOption option)
          {
            var output = Type.None;
            switch (option)
              {
                case TypeOption.None:
                  output = Type.None;
                  break;

                case TypeOption.Linecard:
                  output = Type.Linecard;
                  break;

                case TypeOption.Dialback:
                  output = Type.Dialback;
                  break;

                case TypeOption.PeriodicHeartbeat:
                  output = Type.PeriodicHeartbeat;
                  break;

                case TypeOption.Alarm:
                  output = Type.Alarm;
                  break;

                case TypeOption.Disaster:
                  output = Type.Disaster;
                  break;

                case TypeOption.DelayPacket:
                  output = Type.DelayPacket;
                  break;

                case TypeOption.AlarmReportsHeartbeat:
                  output = Type.AlarmReportsHeartbeat;
                  break;
              }

            return output;
          }

        /// <summary>
        /// Returns the first port in the SolroviaPort lookup whose PortPriority equals the
        /// constructor's value, or null if none does. If several ports share that priority, which
        /// one is returned depends on the enumeration order of the lookup's Values.
        /// </summary>
        private SolroviaPort getPort(IObjectCache objectCache)
          {
            SolroviaPort port = null;
            var dic = objectCache.GetAlveVikLookup(Messaging.OpenAlveVikType.SolroviaPort);
            // The foreach casts each value to SolroviaPort, so a value of any other type throws
            // InvalidCastException if it is reached before a match.
            foreach (SolroviaPort p in dic.Values)
              {
                if (p.PortPriority == portPriority)
                  {
                    port = p;
                    break;
                  }
              }

            return port;
          }

        /// <summary>
        /// Writes a BaseStationParameters record onto an Ethernet-level setting in place, the
        /// inverse of the Ethernet translate above; configuration must be a BaseStationParameters
        /// or the cast throws InvalidCastException. Seconds become spans through new TimeSpan(0, 0,
        /// s), so a ContactSleepTime of 300 gives five minutes; a negative value gives a negative
        /// span, since the code does no range checks.
        /// </summary>
        private static void translate(BaseStationLevelEthernetConnection baseStationLevel, ObjectBase configuration)
          {
            var config = (BaseStationParameters) configuration;

            // Cfg.AddressType.None and any unmapped record value become default(Addr), the address
            // type enum's zero value, rather than a member chosen here.
            baseStationLevel.LinecardSetting.LinecardA.Line1AddressType = getAddressType(config.EnableCardALine1);
            baseStationLevel.LinecardSetting.LinecardA.Line1Address = config.CardALine1Address;
            baseStationLevel.LinecardSetting.LinecardA.Line2AddressType = getAddressType(config.EnableCardALine2);
            baseStationLevel.LinecardSetting.LinecardA.Line2Address = config.CardALine2Address;
            baseStationLevel.LinecardSetting.LinecardB.Line1AddressType = getAddressType(config.EnableCardBLine1);
            baseStationLevel.LinecardSetting.LinecardB.Line1Address = config.CardBLine1Address;
            baseStationLevel.LinecardSetting.LinecardB.Line2AddressType = getAddressType(config.EnableCardBLine2);
            baseStationLevel.LinecardSetting.LinecardB.Line2Address = config.CardBLine2Address;
            baseStationLevel.LinecardSetting.BackupLinecard.Line1AddressType =
              getAddressType(config.EnableBackupCardALine1);
            baseStationLevel.LinecardSetting.BackupLinecard.Line1Address = config.BackupCardALine1Address;
            baseStationLevel.LinecardSetting.BackupLinecard.Line2AddressType =
              getAddressType(config.EnableBackupCardALine2);
            // After this line the three alternate-router flags need the same
            // LinecardUsingIPAddressType casts as the forward direction and throw
            // InvalidCastException on any other linecard type.
            baseStationLevel.LinecardSetting.BackupLinecard.Line2Address = config.BackupCardALine2Address;
            ((LinecardUsingIPAddressType) baseStationLevel.LinecardSetting.LinecardA).UseAlternateRouterAddress =
              config.UseAlternateRouterForCard1;
            ((LinecardUsingIPAddressType) baseStationLevel.LinecardSetting.LinecardB).UseAlternateRouterAddress =
              config.UseAlternateRouterForCard2;
            ((LinecardUsingIPAddressType) baseStationLevel.LinecardSetting.BackupLinecard).UseAlternateRouterAddress =
              config.UseAlternateRouterForBackup;
            baseStationLevel.BaseStationParameter.QueueNonImportantAlarms = config.QueueNonImportantAlarms;
            baseStationLevel.BaseStationParameter.UseTcpForBaseStationConnection = config.TcpConnectionToBaseStation;
            baseStationLevel.BaseStationParameter.EnableRijndaelMac = config.EnableRijndaelMac;
            // Casts the stored integer back to the encryption enum with no check, so an integer
            // that names no member is kept as an undefined enum value.
            baseStationLevel.BaseStationParameter.RijndaelDataEncryption =
              (RijndaelDataEncryptionMethod) config.EncryptionType;
            baseStationLevel.BaseStationParameter.SleepTimeBetweenContactCycles =
              new TimeSpan(0, 0, config.ContactSleepTime);
            baseStationLevel.BaseStationParameter.ContactSleepWindow = new TimeSpan(0, 0, config.ContactSleepWindow);
            baseStationLevel.BaseStationParameter.ContactResponseTime = new TimeSpan(0, 0, config.ContactResponseTime);
            baseStationLevel.BaseStationParameter.ContactRetryCounter = config.ContactRetry;
            baseStationLevel.BaseStationParameter.WaitingTimeBetweenContact =
              new TimeSpan(0, 0, config.WaitingTimeBetweenContacts);
            baseStationLevel.BaseStationParameter.TimeToWaitForResponse = new TimeSpan(0, 0, config.ResponseTime);
            baseStationLevel.BaseStationParameter.RetryCounterForSendingMsg = new TimeSpan(0, 0, config.Retry);
            baseStationLevel.BaseStationParameter.WaitingTimeForNewHeartbeat =
              new TimeSpan(0, 0, config.WaitingTimeForNewHeartbeat);
            baseStationLevel.BaseStationParameter.SecondaryActivateTimer = new TimeSpan(0, 0, config.SecondaryActivateTimer);
            baseStationLevel.BaseStationParameter.TertiaryActivateTimer = new TimeSpan(0, 0, config.TertiaryActivateTimer);
          }

        /// <summary>
        /// Writes a BaseStationDialupParameters record back onto a dialup-level setting in place;
        /// configuration must be that type or the cast throws InvalidCastException. The record's
        /// priority is not read here, because getPort has already chosen the port to change.
        /// </summary>
        private static void translate(BaseStationLevelDialupConnection baseStationLevel, ObjectBase configuration)
          {
            var config = (BaseStationDialupParameters) configuration;
            // Phone 1's enables stand for whole groups: EnableCommunicationPhone1 sets
            // TransmissionProtocol, and below, EnableDisasterPhone1 sets
            // DisasterTransmissionProtocol. The alarm and phone 2 enables are not read.
            var comms = getCommunicationFormat(config.EnableCommunicationPhone1);

            baseStationLevel.TelephoneNumberSetting.TransmissionProtocol = comms;
            baseStationLevel.TelephoneNumberSetting.Comms1 = config.CommunicationNumber1;
            baseStationLevel.TelephoneNumberSetting.Alarm1 = config.AlarmNumber1;
            baseStationLevel.TelephoneNumberSetting.Comms2 = config.CommunicationNumber2;
            baseStationLevel.TelephoneNumberSetting.Alarm2 = config.AlarmNumber2;
            comms = getCommunicationFormat(config.EnableDisasterPhone1);
            baseStationLevel.TelephoneNumberSetting.DisasterTransmissionProtocol = comms;
            baseStationLevel.TelephoneNumberSetting.Disaster1 = config.DisasterNumber1;
            baseStationLevel.TelephoneNumberSetting.Disaster2 = config.DisasterNumber2;
            baseStationLevel.TelephoneNumberSetting.PreDialNumber1 = config.PreDialNumber1;
            baseStationLevel.TelephoneNumberSetting.PostDialNumber1 = config.PostDialNumber1;
            baseStationLevel.TelephoneNumberSetting.PreDialNumber2 = config.PreDialNumber2;
            baseStationLevel.TelephoneNumberSetting.PostDialNumber2 = config.PostDialNumber2;
            baseStationLevel.TelephoneNumberSetting.PreDialDisaster = config.PreDialDisaster;
            baseStationLevel.TelephoneNumberSetting.PostDialDisaster = config.PostDialDisaster;
            baseStationLevel.BaseStationParameter.DoDialToneTestAtMidnight = config.DialToneTestMidnight;
            baseStationLevel.BaseStationParameter.MultipleAlarmReportsCapableSiaReceiver =
              config.AlarmReportsCapableSiaReceiver;
            baseStationLevel.BaseStationParameter.ApplyMsgFilterBeforeDialup = config.ApplyMessageFilters;
            baseStationLevel.BaseStationParameter.CreateAlarmMsgQueueWhileReporting = config.CreateIndependentAlarmsQueue;
            baseStationLevel.BaseStationParameter.CreateAccessControlQueueWhileReporting =
              config.CreateIndependentAccessControlQueue;
            baseStationLevel.BaseStationParameter.SleepTimeBetweenContactCycles = new TimeSpan(0, 0, config.ContactSleepTime);
            baseStationLevel.BaseStationParameter.ContactSleepWindow = new TimeSpan(0, 0, config.ContactSleepWindow);
            baseStationLevel.BaseStationParameter.ContactResponseTime = new TimeSpan(0, 0, config.ContactResponseTime);
            baseStationLevel.BaseStationParameter.ContactRetryCounter = config.ContactRetry;
            baseStationLevel.BaseStationParameter.WaitingTimeBetweenContact = new TimeSpan(0, 0, config.WaitingTimeBetweenContacts);
            baseStationLevel.BaseStationParameter.TimeToWaitForResponse = new TimeSpan(0, 0, config.ResponseTime);
            baseStationLevel.BaseStationParameter.RetryCounterForSendingMsg = new TimeSpan(0, 0, config.Retry);
            // Reverses the count mapping: the record's WaitingTimeForNewHeartbeat goes back to
            // NumberOfNonImportantAlarmsToActivateDialup, not to a heartbeat timer.
            baseStationLevel.BaseStationParameter.NumberOfNonImportantAlarmsToActivateDialup = config.WaitingTimeForNewHeartbeat;
            baseStationLevel.BaseStationParameter.DialbackParameterSetting.EnableDialback = config.DialupFixedTime;
            baseStationLevel.BaseStationParameter.DialbackParameterSetting.RandomTimeBetweenTimeSpecifiedAndPlusMinus30Mins
              = config.DialupRandomTime;
            baseStationLevel.BaseStationParameter.DialbackParameterSetting.DialbackTime = config.DialupTime;
            baseStationLevel.BaseStationParameter.DialbackParameterSetting.DialupType =
              getDialupType(config.DialupType);
            baseStationLevel.BaseStationParameter.SecondaryActivateTimer = new TimeSpan(0, 0, config.SecondaryActivateTimer);
            baseStationLevel.BaseStationParameter.TertiaryActivateTimer = new TimeSpan(0, 0, config.TertiaryActivateTimer);
          }

        /// <summary>
        /// Inverse of the address mapping above; this switch has no None case, so None and any
        /// unlisted record value fall to default(Addr).
        /// </summary>
        private static Addr getAddressType(Cfg.AddressType type)
          {
            var output = default(Addr);
            switch (type)
              {
                case Cfg.AddressType.NotCommunicate:
                  output = Addr.NotCommunicate;
                  break;

                case Cfg.AddressType.IpAddress:
                  output = Addr.IpAddress;
                  break;

                case Cfg.AddressType.PcAddress:
                  output = Addr.PcAddress;
                  break;

                case Cfg.AddressType.RouterAddress:
                  output = Addr.RouterAddress;
                  break;
              }

            return output;
          }

        /// <summary>
        /// Inverse of the format mapping: None and unlisted record values give NoCommunication, so
        /// a record enable of None produces a TransmissionProtocol of NoCommunication.
        /// </summary>
        private static Format getCommunicationFormat(Cfg.DataCommunicationFormat format)
          {
            var output = Format.NoCommunication;
            switch (format)
              {
                case Cfg.DataCommunicationFormat.DtmfNoAck:
                  output = Format.DtmfNoAck;
                  break;

                case Cfg.DataCommunicationFormat.DtmfWithAck:
                  output = Format.DtmfWithAck;
                  break;

                case Cfg.DataCommunicationFormat.DigitalFsk:
                  output = Format.DigitalFsk;
                  break;

                case Cfg.DataCommunicationFormat.DigitalWithAck:
                  output = Format.DigitalWithAck;
                  break;

                case Cfg.DataCommunicationFormat.DigitalVb:
                  output = Format.DigitalVb;
                  break;
              }

            return output;
          }

        /// <summary>
        /// Inverse of the dialup type mapping; the eight members map by name, and anything else
        /// gives TypeOption.None.
        /// </summary>
        private static TypeOption getDialupType(Type type)
          {
            var output = TypeOption.None;
            switch (type)
              {
                case Type.None:
                  output = TypeOption.None;
                  break;

                case Type.Linecard:
                  output = TypeOption.Linecard;
                  break;

                case Type.Dialback:
                  output = TypeOption.Dialback;
                  break;

                case Type.PeriodicHeartbeat:
                  output = TypeOption.PeriodicHeartbeat;
                  break;

                case Type.Alarm:
                  output = TypeOption.Alarm;
                  break;

                case Type.Disaster:
                  output = TypeOption.Disaster;
                  break;

                case Type.DelayPacket:
                  output = TypeOption.DelayPacket;
                  break;

                case Type.AlarmReportsHeartbeat:
                  output = TypeOption.AlarmReportsHeartbeat;
                  break;
              }

            return output;
          }
      }
  }
