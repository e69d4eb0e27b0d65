/*
 * Translates general-purpose IP channel settings in both directions between one packed parameter
 * block and per-channel Gpip objects. ToOpenSolrovia walks block entries 1 to 6, skips unused
 * entries and entries whose protocol is None, finds or creates the matching Gpip in the object
 * cache, parents it to the controller and copies common and protocol-specific fields into it
 * through translate and the set* helpers. ToPelnoZo reads the site's Gpip rows through the
 * injected reader, loads each Gpip and writes its fields into a new block through getBinaryData
 * and the get* helpers. Overloaded getProtocol and getEncryption pairs map enum values in each
 * direction. In both directions the Gpip LogicalId serves as the entry number in the block.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ResourceManagement;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
   /// <summary>
   /// Holds no state besides the reader, and only the ToPelnoZo path uses that reader;
   /// ToOpenSolrovia works purely from the block and the object cache it is given.
   /// </summary>
   public sealed class GeneralPurposeInternetProtocolParametersTranslator : IConfigurationTranslator<ObjectBase>
   {
      /// <summary>
      /// Supplies the site's Gpip list, each Gpip by row id and the local port object that
      /// getBinaryData turns into a physical id.
      /// </summary>
      private readonly IConfigurationDataReader configurationReader;
      public GeneralPurposeInternetProtocolParametersTranslator(IConfigurationDataReader configurationReader)
      {
         this.configurationReader = configurationReader;
      }

      /// <summary>
      /// The configuration must be a GeneralPurposeInternetProtocolParameters, or the cast throws
      /// InvalidCastException. The controller is looked up once by the remote address's object id
      /// and is first dereferenced only when an entry passes the filter below.
      /// </summary>
      public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
      {
         var controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, Messaging.OpenAlveVikType.TypeController) as Controller;
         var binaryBlock = (GeneralPurposeInternetProtocolParameters)configuration;
         // Entries are numbered from 1 because IsUsed computes the byte offset as 30 * (index -
         // 1): entry 1 covers bytes 0 to 29 and entry 6 covers bytes 150 to 179.
         for (int index = 1; index <= 6; index++)
         {
            // Both checks must pass before a Gpip is touched. A Gpip already cached for a skipped
            // entry is left exactly as it was.
            if (!IsUsed(binaryBlock, index) || binaryBlock.GetProtocol(index) == GeneralPurposeProtocol.None) 
               continue;

            // The entry index doubles as the Gpip logical id, so block entry 3 always maps to the
            // Gpip with LogicalId 3. getBinaryData relies on the same mapping in reverse.
            var gpip = objectCache.GetAlveVik(index, Messaging.OpenAlveVikType.TypeGpip) as Gpip;
            if (gpip == null)
            {
               // A Gpip missing from the cache is created here. LogicalId is set before the name
               // is formatted because the resource string receives it as its first argument.
               gpip = new Gpip();
               gpip.LogicalId = index;
               gpip.ObjectName = string.Format(CultureInfo.InvariantCulture
                  , ResourceManager.GetString("GpipSettings_Gpip_DefaultName"),
                   gpip.LogicalId);
               // Storing the new Gpip in the cache means a later lookup for the same index returns
               // this instance and does not create a second one.
               objectCache.StoreAlveVik(gpip);
            }

            gpip.IsTranslatedObject = true;
            gpip.ParentId = controller.LogicalId;

            // The Gpip is updated in place, so cached and newly created objects take the same
            // path.
            translate(gpip, binaryBlock, index);
         }
      }

      /// <summary>
      /// Only a Site is accepted. Null or any other AlveVik throws ArgumentNullException naming
      /// "configuration". The result is a read-only collection holding exactly one block that
      /// covers every Gpip of the site.
      /// </summary>
      public System.Collections.Generic.ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
      {
         var site = configuration as Site;
         if (site == null)
            throw new ArgumentNullException("configuration");

         // Returns a DataTable of the site's Gpip nodes. getBinaryData reads only the "Id" column
         // from each row.
         var listOfGpip = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, Messaging.OpenAlveVikType.TypeGpip);
         var binaryBlock = getBinaryData(listOfGpip);

         var items = new System.Collections.Generic.List<ObjectBase>();
         items.Add(binaryBlock);
         return new ReadOnlyCollection<Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase>(items);      
      }

      #region helpers
      /// <summary>
      /// Starts from a new block, so any entry that no row's LogicalId reaches keeps whatever
      /// default the new instance has. Rows are processed in table order, and two Gpips with the
      /// same LogicalId both write to the same entry, the later one last. The "Id" value must be
      /// boxed as a long or the unboxing cast throws InvalidCastException. A row that does not load
      /// as a Gpip is skipped.
      /// </summary>
      private GeneralPurposeInternetProtocolParameters getBinaryData(DataTable listOfGpip)
      {
         var instance = new GeneralPurposeInternetProtocolParameters();   
         foreach (DataRow row in listOfGpip.Rows)
         {
            var gpip = configurationReader.ReadConfigurationData((long)row["Id"]) as Gpip;
            if (gpip == null) 
               continue;

            // LogicalId selects the entry for every setter that follows, matching the 1 to 6
            // numbering used by ToOpenSolrovia.
            instance.SetPort1(gpip.LogicalId, gpip.PortOne);
            instance.SetPort2(gpip.LogicalId, gpip.PortTwo);
            instance.SetProtocol(gpip.LogicalId, getProtocol(gpip.Protocol));
            // Only Tcp maps to true and every other transport maps to false. translate turns false
            // back into Udp.
            instance.SetUseTcp(gpip.LogicalId, (gpip.TransportLayerProtocolType == ProtocolType.Tcp ? true : false));
            // The stored LocalPortId is resolved to a SolroviaPort, and its PhysicalId is what
            // goes into the block. If the lookup does not yield a SolroviaPort, the entry's local
            // port is not written at all. translate copies the block value straight back into
            // LocalPortId without this lookup.
            var port = configurationReader.ReadConfigurationData(gpip.LocalPortId) as SolroviaPort;
            if (port != null)
               instance.SetLocalPortToUse(gpip.LogicalId, port.PhysicalId);
            instance.SetIPAddress(gpip.LogicalId, gpip.IPAddress);

            // protocol specific data
            switch (gpip.Protocol)
            {              
               // Only these seven protocols carry extra data. ContactIdAudio, NoProtocol and any
               // other value get just the common fields above.
               case GpipProtocolType.Onsafe:
                  getOnsafe(instance, gpip);
                  break;
               case GpipProtocolType.SeriesLock:
                  getSeriesLock(instance, gpip);
                  break;
               case GpipProtocolType.ContactId:
                  getContactId(instance, gpip);
                  break;
               case GpipProtocolType.Sia:
                  getSia(instance, gpip);
                  break;
               case GpipProtocolType.Inovonics:
                  getInovonics(instance, gpip);
                  break;
               case GpipProtocolType.EyeLock:
                  getEyeLock(instance, gpip);
                  break;
               case GpipProtocolType.SpiderLock:
                  getSpiderLock(instance, gpip);
                  break;              
            }              
         }
         return (instance);
      }

      /// <summary>
      /// Maps the Gpip protocol enum to the block enum one to one for the nine listed values. Any
      /// value outside the cases leaves the initial None.
      /// </summary>
      private static Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol getProtocol(GpipProtocolType type)
      {
         var protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.None;
         switch (type)
         {
            case GpipProtocolType.ContactId:
               protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.ContactId;
               break;
            case GpipProtocolType.Inovonics:
               protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.Inovonics;
               break;
            case GpipProtocolType.SeriesLock:
               protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.SeriesLock;
               break;
            case GpipProtocolType.Onsafe:
               protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.Onsafe;
               break;
            case GpipProtocolType.Sia:
               protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.Sia;
               break;
            case GpipProtocolType.SpiderLock:
               protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.SpiderLock;
               break;
            case GpipProtocolType.NoProtocol:
               protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.None;
               break;
            case GpipProtocolType.ContactIdAudio:
               protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.ContactIdAudio;
               break;
            case GpipProtocolType.EyeLock:
               protocol = Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.EyeLock;
               break;
         }
         return (protocol);
      }   

      /// <summary>
      /// Converts the Gpip encryption choice to the block's Encryption value. Unlisted values fall
      /// back to Encryption.None.
      /// </summary>
      private static Encryption getEncryption(GpipContactIdEncryptedType type)
      {
         var encryption = Encryption.None;
         switch (type)
         {
            case GpipContactIdEncryptedType.EncryptedTCP:
               encryption = Encryption.EncryptedTCP;
               break;
            case GpipContactIdEncryptedType.EncryptedUDP:
               encryption = Encryption.EncryptedUDP;
               break;
            case GpipContactIdEncryptedType.AESEncryptedTCP:
               encryption = Encryption.AESEncryptedTCP;
               break;
            case GpipContactIdEncryptedType.NoEncryption:
               encryption = Encryption.None;
               break;
         }
         return (encryption);
      }

      /// <summary>
      /// Writes only when the Gpip carries a GpipOnsafe protocol object; any other type, or null,
      /// writes nothing. The log-on name is written only when it is non-empty, so an empty name
      /// leaves the entry's existing value. The password index is written in every case.
      /// </summary>
      private static void getOnsafe(GeneralPurposeInternetProtocolParameters gpipParameters, Gpip gpip)
      {
         var protocolData = gpip.ProtocolObject as GpipOnsafe;
         if (protocolData != null)
         {
            if (!string.IsNullOrEmpty(protocolData.LogOnName))
               gpipParameters.SetLogOnName(gpip.LogicalId, protocolData.LogOnName);

            gpipParameters.SetPassword(gpip.LogicalId, protocolData.PasswordIndex);
         }  
      }

      /// <summary>
      /// Same rules as getOnsafe, applied to a GpipSeriesLock protocol object.
      /// </summary>
      private static void getSeriesLock(GeneralPurposeInternetProtocolParameters gpipParameters, Gpip gpip)
      {
         var protocolData = gpip.ProtocolObject as GpipSeriesLock;
         if (protocolData != null)
         {
            if (!string.IsNullOrEmpty(protocolData.LogOnName))
               gpipParameters.SetLogOnName(gpip.LogicalId, protocolData.LogOnName);

            gpipParameters.SetPassword(gpip.LogicalId, protocolData.PasswordIndex);
         }
      }

      /// <summary>
      /// Copies the ContactId fields from a GpipContactId protocol object. The heartbeat time is
      /// always written. The 15-minute-interval flag is only ever set to true here, never cleared,
      /// and setContactId does not read it back.
      /// </summary>
      private static void getContactId(GeneralPurposeInternetProtocolParameters gpipParameters, Gpip gpip)
      {
         var protocolData = gpip.ProtocolObject as GpipContactId;
         if (protocolData != null)
         {
            gpipParameters.SetPassword(gpip.LogicalId, protocolData.PasswordIndex);
            gpipParameters.SetSecondIPAddress(gpip.LogicalId, protocolData.IPAddress);
            gpipParameters.SetEncrypt(gpip.LogicalId, getEncryption(protocolData.EncryptedType));
            gpipParameters.SetUseMacAddress(gpip.LogicalId, protocolData.MacAddress);
            gpipParameters.SetUseTimestamp(gpip.LogicalId, protocolData.Timestamp);
            gpipParameters.SetUseAlarmQueue(gpip.LogicalId, protocolData.AlarmQueue);
            // Trace: a heartbeat of 600 seconds (10 min) is not above 635 and leaves the flag
            // alone. A heartbeat of 900 seconds (15 min) is above 635 and sets the flag.
            if (protocolData.HeatBeatTime.TotalSeconds > 635)
                gpipParameters.SetUse15MinInterval(gpip.LogicalId, true);
            gpipParameters.SetHeartbeatTime(gpip.LogicalId, protocolData.HeatBeatTime);
         }
      }

      /// <summary>
      /// Handles Sia exactly like ContactId and also casts to GpipContactId, so a Sia Gpip writes
      /// extra data only when its protocol object is a GpipContactId.
      /// </summary>
      private static void getSia(GeneralPurposeInternetProtocolParameters gpipParameters, Gpip gpip)
      {
         var protocolData = gpip.ProtocolObject as GpipContactId;
         if (protocolData != null)
         {
            gpipParameters.SetPassword(gpip.LogicalId, protocolData.PasswordIndex);
            gpipParameters.SetSecondIPAddress(gpip.LogicalId, protocolData.IPAddress);
            gpipParameters.SetEncrypt(gpip.LogicalId, getEncryption(protocolData.EncryptedType));
            gpipParameters.SetUseMacAddress(gpip.LogicalId, protocolData.MacAddress);
            gpipParameters.SetUseTimestamp(gpip.LogicalId, protocolData.Timestamp);
            gpipParameters.SetUseAlarmQueue(gpip.LogicalId, protocolData.AlarmQueue);
            if (protocolData.HeatBeatTime.TotalSeconds > 635)
                gpipParameters.SetUse15MinInterval(gpip.LogicalId, true);
            gpipParameters.SetHeartbeatTime(gpip.LogicalId, protocolData.HeatBeatTime);
         }
      }

      /// <summary>
      /// Writes the device number and the supervision time in whole minutes. The int cast
      /// truncates, so 90 seconds (1.5 minutes) becomes 1. After a round trip through setInovonics
      /// the time comes back as 00:01:00.
      /// </summary>
      private static void getInovonics(GeneralPurposeInternetProtocolParameters gpipParameters, Gpip gpip)
      {
         var protocolData = gpip.ProtocolObject as GpipInovonics;
         if (protocolData != null)
         {
            gpipParameters.SetLogicalDevice(gpip.LogicalId, protocolData.LocalDeviceNumber);
            gpipParameters.SetSuperviseTime(gpip.LogicalId, (int)protocolData.SupervisedTime.TotalMinutes);
         }
      }

      /// <summary>
      /// Copies the four EyeLock fields from a GpipEyeLock protocol object. The poll time, fetcher
      /// IP and fetcher port pass through unchanged.
      /// </summary>
      private static void getEyeLock(GeneralPurposeInternetProtocolParameters gpipParameters, Gpip gpip)
      {
         var protocolData = gpip.ProtocolObject as GpipEyeLock;
         if (protocolData != null)
         {
            gpipParameters.SetLogicalDevice(gpip.LogicalId, protocolData.LogicalDeviceNumber);
            gpipParameters.SetPollTime(gpip.LogicalId, protocolData.PollTime);
            gpipParameters.SetFetcherServiceIP(gpip.LogicalId, protocolData.FetcherServiceIP);
            gpipParameters.SetFetcherPort(gpip.LogicalId, protocolData.FetcherPort);
         }
      }

      /// <summary>
      /// SpiderLock carries only a password index. Nothing is written unless the protocol object is
      /// a GpipSpiderLock.
      /// </summary>
      private static void getSpiderLock(GeneralPurposeInternetProtocolParameters gpipParameters, Gpip gpip)
      {
         var protocolData = gpip.ProtocolObject as GpipSpiderLock;
         if (protocolData != null)
         {
            gpipParameters.SetPassword(gpip.LogicalId, protocolData.PasswordIndex);
         }
      }

      /// <summary>
      /// Copies the 30-byte slice for the entry and lets CommonUtilities.IsUsed decide whether the
      /// slice is in use. For entry 4 the slice starts at offset 90. Array.Copy throws
      /// ArgumentException if the block's data is shorter than 30 * entry bytes.
      /// </summary>
      private static bool IsUsed(GeneralPurposeInternetProtocolParameters binaryBlock, int entry)
      { 
         var block = new byte[30];
         Array.Copy(binaryBlock.GetBinaryData(), 30 * (entry - 1), block, 0, 30);
         return CommonUtilities.IsUsed(block);
      }

      /// <summary>
      /// Common fields are copied first. The protocol is assigned before the switch, so the switch
      /// dispatches on the newly mapped value. ProtocolObject itself is never replaced here, and
      /// each set* helper fills it only when it already has the expected type.
      /// </summary>
      private static void translate(Gpip gpip, GeneralPurposeInternetProtocolParameters binaryBlock, int index)
      {
         gpip.PortOne = binaryBlock.GetPort1(index);
         gpip.PortTwo = binaryBlock.GetPort2(index);
         // The argument is the block's GeneralPurposeProtocol, so the compiler picks the overload
         // that returns a GpipProtocolType.
         gpip.Protocol = getProtocol(binaryBlock.GetProtocol(index));
         // True maps to Tcp and false maps to Udp, mirroring the comparison in getBinaryData.
         gpip.TransportLayerProtocolType = binaryBlock.GetUseTcp(index) ? ProtocolType.Tcp : ProtocolType.Udp;
         gpip.LocalPortId = binaryBlock.GetLocalPortToUse(index);
         gpip.IPAddress = binaryBlock.GetIPAddress(index);

         // protocol specific data
         switch (gpip.Protocol)
         {
            case GpipProtocolType.Onsafe:
               setOnsafe(gpip, binaryBlock, index);               
               break;
            case GpipProtocolType.SeriesLock:
               setSeriesLock(gpip, binaryBlock, index);
               break;
            case GpipProtocolType.ContactId:
               setContactId(gpip, binaryBlock, index);
               break;
            case GpipProtocolType.Sia:
               setSia(gpip, binaryBlock, index);
               break;
            case GpipProtocolType.Inovonics:
               setInovonics(gpip, binaryBlock, index);
               break;
            case GpipProtocolType.EyeLock:
               setEyelock(gpip, binaryBlock, index);
               break;
            case GpipProtocolType.SpiderLock:
               setSpiderLock(gpip, binaryBlock, index);
               break;            
         }  
      }

      /// <summary>
      /// Inverse of the other getProtocol, covering the same nine pairs. Any value outside the
      /// cases stays NoProtocol.
      /// </summary>
      private static Solrovia.ApplicationServer.SiteManagerCommon.Enums.GpipProtocolType getProtocol(Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol type)
      {
         var protocol = GpipProtocolType.NoProtocol;
         switch (type)
         {
            case Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.ContactId:
               protocol = GpipProtocolType.ContactId;
               break;
            case Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.Inovonics:
               protocol = GpipProtocolType.Inovonics;
               break;
            case Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.SeriesLock:
               protocol = GpipProtocolType.SeriesLock;
               break;
            case Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.Onsafe:
               protocol = GpipProtocolType.Onsafe;
               break;
            case Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.Sia:
               protocol = GpipProtocolType.Sia;
               break;
            case Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.SpiderLock:
               protocol = GpipProtocolType.SpiderLock;
               break;
            case Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.None:
               protocol = GpipProtocolType.NoProtocol;
               break;
            case Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.ContactIdAudio:
               protocol = GpipProtocolType.ContactIdAudio;
               break;
            case Solrovia.Emcs.Translation.Zendenex.Configuration.GeneralPurposeProtocol.EyeLock:
               protocol = GpipProtocolType.EyeLock;
               break;
         }
         return (protocol);
      }

      /// <summary>
      /// Unlike getOnsafe, this copies the log-on name even when it is empty, so an empty block
      /// value replaces the object's name.
      /// </summary>
      private static void setOnsafe(Gpip gpip, GeneralPurposeInternetProtocolParameters binaryBlock, int index)
      {
         var protocolData = gpip.ProtocolObject as Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.GpipOnsafe;
         if (protocolData != null)
         {
            protocolData.LogOnName = binaryBlock.GetLogOnName(index);
            protocolData.PasswordIndex = binaryBlock.GetPassword(index);
         }
      }

      /// <summary>
      /// Mirrors setOnsafe for a GpipSeriesLock protocol object, copying the name unconditionally.
      /// </summary>
      private static void setSeriesLock(Gpip gpip, GeneralPurposeInternetProtocolParameters binaryBlock, int index)
      {
         var protocolData = gpip.ProtocolObject as GpipSeriesLock;
         if (protocolData != null)
         {
            protocolData.LogOnName = binaryBlock.GetLogOnName(index);
            protocolData.PasswordIndex = binaryBlock.GetPassword(index);
         }
      }

      /// <summary>
      /// Reverses getContactId field by field, except that the 15-minute-interval flag is not read.
      /// The heartbeat time comes back directly from the block.
      /// </summary>
      private static void setContactId(Gpip gpip, GeneralPurposeInternetProtocolParameters binaryBlock, int index)
      {
         var protocolData = gpip.ProtocolObject as GpipContactId;
         if (protocolData != null)
         {
            protocolData.PasswordIndex = binaryBlock.GetPassword(index);
            protocolData.IPAddress = binaryBlock.GetSecondIPAddress(index);
            protocolData.EncryptedType = getEncryption(binaryBlock.GetEncrypt(index));  
            protocolData.MacAddress = binaryBlock.GetUseMacAddress(index);
            protocolData.Timestamp = binaryBlock.GetUseTimestamp(index);
            protocolData.AlarmQueue = binaryBlock.GetUseAlarmQueue(index);
            protocolData.HeatBeatTime = binaryBlock.GetHeartbeatTime(index);
         }
      }

      /// <summary>
      /// Identical to setContactId and also requires a GpipContactId protocol object, so both
      /// protocols share one field layout.
      /// </summary>
      private static void setSia(Gpip gpip, GeneralPurposeInternetProtocolParameters binaryBlock, int index)
      {
         var protocolData = gpip.ProtocolObject as GpipContactId;
         if (protocolData != null)
         {
            protocolData.PasswordIndex = binaryBlock.GetPassword(index);
            protocolData.IPAddress = binaryBlock.GetSecondIPAddress(index);
            protocolData.EncryptedType = getEncryption(binaryBlock.GetEncrypt(index));
            protocolData.MacAddress = binaryBlock.GetUseMacAddress(index);
            protocolData.Timestamp = binaryBlock.GetUseTimestamp(index);
            protocolData.AlarmQueue = binaryBlock.GetUseAlarmQueue(index);
            protocolData.HeatBeatTime = binaryBlock.GetHeartbeatTime(index);
         }
      }

      /// <summary>
      /// Inverse of the other getEncryption. Unlisted Encryption values fall back to NoEncryption.
      /// </summary>
      private static GpipContactIdEncryptedType getEncryption(Encryption type)
      {
         var encryption = GpipContactIdEncryptedType.NoEncryption;
         switch (type)
         {
            case Encryption.EncryptedTCP:
               encryption = GpipContactIdEncryptedType.EncryptedTCP;
               break;
            case Encryption.EncryptedUDP:
               encryption = GpipContactIdEncryptedType.EncryptedUDP;
               break;
            case Encryption.AESEncryptedTCP:
               encryption = GpipContactIdEncryptedType.AESEncryptedTCP;
               break;
            case Encryption.None:
               encryption = GpipContactIdEncryptedType.NoEncryption;
               break;
         }
         return (encryption);
      }

      /// <summary>
      /// Needs a GpipInovonics protocol object. The block holds the supervision time as a whole
      /// number of minutes.
      /// </summary>
      private static void setInovonics(Gpip gpip, GeneralPurposeInternetProtocolParameters binaryBlock, int index)
      {
         var protocolData = gpip.ProtocolObject as Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.GpipInovonics;
         if (protocolData != null)
         {
            protocolData.LocalDeviceNumber = binaryBlock.GetLogicalDevice(index);
            // Builds the TimeSpan from hours, minutes and seconds, so a stored value of 5 becomes
            // 00:05:00 and 90 becomes 01:30:00.
            protocolData.SupervisedTime = new TimeSpan(0, binaryBlock.GetSuperviseTime(index), 0);
         }
      }

      /// <summary>
      /// Reverses getEyeLock for a GpipEyeLock protocol object. All four fields are copied without
      /// conversion.
      /// </summary>
      private static void setEyelock(Gpip gpip, GeneralPurposeInternetProtocolParameters binaryBlock, int index)
      {
         var protocolData = gpip.ProtocolObject as GpipEyeLock;
         if (protocolData != null)
         {
            protocolData.LogicalDeviceNumber = binaryBlock.GetLogicalDevice(index);
            protocolData.PollTime = binaryBlock.GetPollTime(index);
            protocolData.FetcherServiceIP = binaryBlock.GetFetcherServiceIP(index);
            protocolData.FetcherPort = binaryBlock.GetFetcherPort(index);
         }
      }

      /// <summary>
      /// Reverses getSpiderLock by copying only the password index.
      /// </summary>
      private static void setSpiderLock(Gpip gpip, GeneralPurposeInternetProtocolParameters binaryBlock, int index)
      {
         var protocolData = gpip.ProtocolObject as GpipSpiderLock;
         if (protocolData != null)
         {
            protocolData.PasswordIndex = binaryBlock.GetPassword(index);
         }
      }
      #endregion
   }
}
