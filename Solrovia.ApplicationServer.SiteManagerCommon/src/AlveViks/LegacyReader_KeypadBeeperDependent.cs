/*
 * Two numeric converters that allow text entry for keypad settings of a LegacyReader only on
 * suitable hardware. Each decides inside CanConvertFrom, from the reader's model and, for the
 * beeper, also its door controller's interface type.
 */
using System;
using System.ComponentModel;
using Solrovia.Attributes;
using Solrovia.Emcs.Translation.Zendenex.Configuration;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class KeypadConfigurableDependent : Int32Converter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Starts false, so an instance that is not a LegacyReader rejects text input.
            bool result = false;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                if (obj != null)
                {

                    // Ten listed models accept input; every other model falls to default and
                    // returns false.
                    switch (obj.Model)
                    {
                        case ReaderModelType.SmartRdr1Prox:
                        case ReaderModelType.Cp4Prox:
                        case ReaderModelType.SmrtRdr2:
                        case ReaderModelType.Cp6Prox:
                        case ReaderModelType.Cp5Prox:
                        case ReaderModelType.Cp10Prox:
                        case ReaderModelType.Cp11Prox:
                        case ReaderModelType.Cp12Pin:
                        case ReaderModelType.Cp16Mif:
                        case ReaderModelType.Cp17DesfireSfi:
                            result = true;
                            break;

                        default:
                            result = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }

            return result;
        }
    }

    public class KeypadBeeperDependent : Int32Converter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Starts false, so an instance that is not a LegacyReader, or a caught error, leaves
            // the keypad beeper setting closed to text input.
            bool result = false;
            try
            {
                LegacyReader obj = context.Instance as LegacyReader;

                // True in two cases. The first is when the door controller interface is
                // Solrovia1061, Solrovia1062Cri or Solrovia1062Keypad and the model is none of the
                // eighteen excluded below. The second is when the model is Cp7Smartkey, whatever
                // the interface type. Example: Cp8Prox on Solrovia1061 gives false, while
                // Cp7Smartkey gives true on any interface type.
                if (obj != null)
                {
                    //Enter + hash, exclude any 485 controller and 1060
                    if ((obj.DoorController.InterfaceType == DoorControllerType.Solrovia1061 ||
                      obj.DoorController.InterfaceType == DoorControllerType.Solrovia1062Cri ||
                      obj.DoorController.InterfaceType == DoorControllerType.Solrovia1062Keypad) &&
                      (obj.Model != ReaderModelType.Cp5Orasis && obj.Model != ReaderModelType.Cp4Prox &&
                       obj.Model != ReaderModelType.SmrtRdrNonGrata && obj.Model != ReaderModelType.Cp2Mag &&
                       obj.Model != ReaderModelType.Cp3Mag && obj.Model != ReaderModelType.Cp6Prox &&
                       obj.Model != ReaderModelType.Cp12Pin && obj.Model != ReaderModelType.Cp11Prox &&
                       obj.Model != ReaderModelType.Cp10Prox && obj.Model != ReaderModelType.HandKey &&
                       obj.Model != ReaderModelType.Cp17DesfireSfi && obj.Model != ReaderModelType.Cp16Mif &&
                       obj.Model != ReaderModelType.Cp13BarCode && obj.Model != ReaderModelType.Cp15Entrapa &&
                       obj.Model != ReaderModelType.SmartRdr1Prox && obj.Model != ReaderModelType.Cp10OrasisII &&
                       obj.Model != ReaderModelType.SmrtRdr2 && obj.Model != ReaderModelType.Cp8Prox) ||
                      obj.Model == ReaderModelType.Cp7Smartkey)
                        result = true;

                }
            }
            catch (Exception ex)
            {
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
            }

            return result;
        }
    }
}
