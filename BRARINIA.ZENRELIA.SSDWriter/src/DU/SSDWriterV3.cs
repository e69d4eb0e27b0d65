/*
 * Fills a display unit SSD record whose version field is 1 from fire alarm system settings and one
 * display unit's configuration, then seals it with a CRC16 checksum. PutDisplayUnit writes the
 * header values first. It hands the selector list to PutSelectors and the text records to
 * PutTexts, then copies the alert times, system name, default image and network strings. The
 * checksum is computed last. PutString and PutImageData copy bytes into the record's buffers
 * starting at offset zero, and the caller-supplied StringConverter decides how every string is
 * encoded.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD.DisplayUnit.V2;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter.DU
{
  public class SSDWriterV3
  {
      /// <summary>
      /// Sys supplies the system-wide values (alert times, name, default image) and du the per-unit
      /// values; sc encodes both the fixed strings and the free texts.
      /// </summary>
      public void PutDisplayUnit(EBLSystem Sys, DisplayUnitSSD ssd, DisplayUnit5054 du, StringConverter sc)
        {
            ssd.Size = (ushort) 24239;
            ssd.Version = (ushort) 1;
            ssd.TypeOfUnit = (ushort) du.SSDType;
            ssd.BuzzerDisabled = du.BuzzerDisabled;
            PutSelectors(ssd, du);
            PutTexts(ssd, du, sc);
            ssd.System.AlertAcknowledgeTime = (ushort) Sys.AlertAnnunciationAcknowledgementTime;
            ssd.System.AlertInvestigationTime = (ushort) Sys.AlertAnnunciationInvestigationTime;
            this.PutString(sc, Sys.Name, ref ssd.SystemName.Text, 40, true);
            // If the image fails validation, an empty array is written, so ImageSize becomes 0 and
            // no image bytes are copied.
            EBLSystem.DUImageData duImage = EBLSystem.ValidateAndGetDUImage(Sys.DisplayUnitDefaultImage);
            if (duImage.Result == EBLSystem.DUImageValidateResult.OK)
                this.PutImageData(ssd, duImage.Image.ToByteArray());
            else
                this.PutImageData(ssd, new byte[0]);
            ssd.UseDHCP = du.UseDHCP;
            // Only DeviceName is cut to 16 characters; the other network strings are padded to 16
            // but passed through at full length.
            string deviceName = du.DeviceName.Length > 16 ? du.DeviceName.Substring(0, 16) : du.DeviceName;
            this.PutString(sc, deviceName, ref ssd.NetworkSetting.DeviceName, 16, true);
            this.PutString(sc, du.IPAddress, ref ssd.NetworkSetting.IPAddress, 16, true);
            this.PutString(sc, du.Netmask, ref ssd.NetworkSetting.Netmask, 16, true);
            this.PutString(sc, du.Gateway, ref ssd.NetworkSetting.Gateway, 16, true);
            this.PutString(sc, du.ServerIPAddress, ref ssd.NetworkSetting.ServerIPAddress, 16, true);
            // ServerPort must parse as an unsigned integer or uint.Parse throws; in an unchecked
            // context the ushort cast keeps the low 16 bits, so "65536" becomes 0.
            ssd.NetworkSetting.ServerPort = (ushort) uint.Parse(du.ServerPort);
            // The CRC covers every serialized byte except the final two, and it is taken after all
            // other fields are set, so any field assigned after this point would not be covered by
            // it.
            ssd._Checksum = Tools.CRC16(ssd.ToBytes(), 0, ssd.ToBytes().Length - 2);
        }

        /// <summary>
        /// The converter's packed flag selects the text writer. Empty records are skipped, and zone
        /// texts are added by zone alone while the others are added by zone and address. The
        /// writer's output is copied into TextData from offset zero.
        /// </summary>
        private static void PutTexts(DisplayUnitSSD ssd, DisplayUnit5054 du, StringConverter sc)
        {
          IDUSSDFreeTextWriter idussdFreeTextWriter = sc.IsPackedForDisplayUnits ? (IDUSSDFreeTextWriter) new DUSSDPackedFreeTextWriter(sc) : (IDUSSDFreeTextWriter) new DUSSDFreeTextWriter(sc);
          foreach (TextRecord text in du.Texts)
          {
            if (!text.IsEmpty)
            {
              if (text.IsZoneText)
                idussdFreeTextWriter.AddText(text.Text, (int) text.Zone);
              else
                idussdFreeTextWriter.AddText(text.Text, (int) text.Zone, (int) text.Address);
            }
          }
          idussdFreeTextWriter.GetData().CopyTo((Array) ssd.TextData, 0);
        }

      /// <summary>
      /// Each selector goes to the Functions slot at its own position, and index advances for every
      /// entry even when no case matches, so slot order always follows source order. Only the
      /// fields a selector type uses are written, and the others keep their prior values; for
      /// example, ZoneRange with Z1 = 3 and Z2 = 7 sets FromZone 3 and ToZone 7.
      /// </summary>
      private static void PutSelectors(DisplayUnitSSD ssd, DisplayUnit5054 du)
      {
          int index = 0;
          foreach (DisplayUnitSelector presentationInterval in du.SelectiveAlarmPresentationIntervals)
          {
              switch (presentationInterval.SelectorFunction)
              {
                  case DisplayUnitSelectorFunction.NotUsed:
                      ssd.Functions[index].Selector = eSelector.NotUsed;
                      break;
                  case DisplayUnitSelectorFunction.SingleCU:
                      ssd.Functions[index].Selector = eSelector.CU;
                      ssd.Functions[index].ControlUnit = (ushort)presentationInterval.CU1;
                      break;
                  case DisplayUnitSelectorFunction.CURange:
                      ssd.Functions[index].Selector = eSelector.CURange;
                      ssd.Functions[index].FromControlUnit = (ushort)presentationInterval.CU1;
                      ssd.Functions[index].ToControlUnit = (ushort)presentationInterval.CU2;
                      break;
                  case DisplayUnitSelectorFunction.SingleZone:
                      ssd.Functions[index].Selector = eSelector.Zone;
                      ssd.Functions[index].Zone = (ushort)presentationInterval.Z1;
                      break;
                  case DisplayUnitSelectorFunction.ZoneRange:
                      ssd.Functions[index].Selector = eSelector.ZoneRange;
                      ssd.Functions[index].FromZone = (ushort)presentationInterval.Z1;
                      ssd.Functions[index].ToZone = (ushort)presentationInterval.Z2;
                      break;
                  case DisplayUnitSelectorFunction.ZoneAndAddress:
                      ssd.Functions[index].Selector = eSelector.ZoneAndAddress;
                      ssd.Functions[index].Zone = (ushort)presentationInterval.Z1;
                      ssd.Functions[index].Address = (ushort)presentationInterval.A1;
                      break;
                  case DisplayUnitSelectorFunction.ZoneAndAddressRange:
                      ssd.Functions[index].Selector = eSelector.ZoneAndAddressRange;
                      ssd.Functions[index].FromZone = (ushort)presentationInterval.Z1;
                      ssd.Functions[index].FromAddress = (ushort)presentationInterval.A1;
                      ssd.Functions[index].ToZone = (ushort)presentationInterval.Z2;
                      ssd.Functions[index].ToAddress = (ushort)presentationInterval.A2;
                      break;
                  case DisplayUnitSelectorFunction.AnyAlarm:
                      ssd.Functions[index].Selector = eSelector.AnyAlarm;
                      break;
              }
              ++index;
          }
      }

      /// <summary>
      /// S must not be null, since its Length is read. With padding, S grows with spaces to Max
      /// characters, so "ABC" with Max 16 gains 13 spaces, but longer strings are not cut. Without
      /// padding, any bytes of Dest past the converted text keep their prior contents. If the
      /// converted bytes are longer than Dest, CopyTo throws.
      /// </summary>
      protected void PutString(StringConverter SC, string S, ref byte[] Dest, int Max, bool fPadWithBlanks)
      {
          if (fPadWithBlanks)
          {
              while (S.Length < Max)
                  S += " ";
          }
          SC.ToControlUnitString(S).CopyTo((Array)Dest, 0);
      }

      /// <summary>
      /// A null array leaves the image fields untouched. Otherwise ImageSize takes the array length
      /// cast to ushort, and the bytes are copied from the start of the image buffer.
      /// </summary>
      protected void PutImageData(DisplayUnitSSD ssd, byte[] ImageData)
      {
          if (ImageData == null)
              return;
          ssd.DefaultImage.ImageSize = (ushort)ImageData.Length;
          ImageData.CopyTo((Array)ssd.DefaultImage.Image, 0);
      }
  }
}
