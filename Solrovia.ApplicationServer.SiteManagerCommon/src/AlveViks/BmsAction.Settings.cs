#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Cryptography;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters;

#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// base settings class for action point
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ClassExpandConverter<BmsActionSettings>))]
    public abstract class BmsActionSettings
    {
        /// <summary>
        /// Gets or sets Controller.
        /// </summary>
        [Browsable(false)]
        public IAlveVikController Controller
        {
            get { return this.controller; }
            set { this.controller = value; }
        }

        [NonSerialized]
        private IAlveVikController controller;

        /// <summary>
        /// Gets or sets SiteId.
        /// </summary>
        [Browsable(false)]
        public long SiteId { get; set; }

        /// <summary>
        /// Gets or sets the ErrorMessage
        /// </summary>
        [Browsable(false)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Called before data is saved on the controller.
        /// The override method add all the Bms action properties to the DataTable
        /// </summary>
        /// <param name="propertyPath"> The property path.
        /// The propertyPath would help removing the unwanted character of the property 
        /// name. i.e. origialPropery could much like: 
        /// '18'!BmsModuleInferface.X.Y.Z    X is previous node name.
        /// Do Not modify what is inside the brackets(or the first character which is 18).
        /// During the Update to save, it only save after the first character.
        /// Also, the findRow and replaceRow will also only replace after the first character.
        /// </param>
        /// <param name="propertiesToFill">The DataTable to be added into </param>
        public abstract void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill);
    }

    /// <summary>
    /// action point  class for class bacnet
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public class BACnetAction : BmsActionSettings
    {
        /// <summary>
        /// Gets or sets RequestType.
        /// </summary>
        [LocDisplayName("BmsAction_Display_RequestType")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [SolroviaResourceEnum("BmsAction_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("BmsAction_Description_RequestType")]
        [RtuConfigurationBlock("BM2")]
        public BACnetRequestType RequestType { get; set; }

        /// <summary>
        /// Gets or sets Device ID.
        /// </summary>
        [LocDisplayName("BmsAction_Display_Device")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("BmsAction_Description_Device")]
        [RtuConfigurationBlock("BM2")]
        public long Device { get; set; }

        /// <summary>
        /// Gets or sets ObjectType.
        /// </summary>
        [LocDisplayName("BmsAction_Display_ObjectType")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [SolroviaResourceEnum("BACnet_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("BmsAction_Description_ObjectType")]
        [RtuConfigurationBlock("BM2")]
        public BACnetObjectType ObjectType { get; set; }

        /// <summary>
        /// Gets or sets ObjectInstance.
        /// </summary>
        [LocDisplayName("BmsAction_Display_ObjectInstance")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("BmsAction_Description_ObjectInstance")]
        [RtuConfigurationBlock("BM2")]
        public long ObjectInstance { get; set; }

        /// <summary>
        /// Gets or sets OutputNumber.
        /// </summary>
        [LocDisplayName("BmsAction_Display_OutputNumber")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(BACnetOutputNumberConverter))]
        [LocDescription("BmsAction_Description_OutputNumber")]
        [RtuConfigurationBlock("BM2")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.BACnet,
            CurrentObjectType = OpenAlveVikType.BmsActionCollection)]
        public long OutputNumber { get; set; }

        /// <summary>
        /// Gets or sets PresentValue.
        /// </summary>
        [LocDisplayName("BmsAction_Display_PresentValue")]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [LocDescription("BmsAction_Description_PresentValue")]
        [RtuConfigurationBlock("BM2")]
        public int PresentValue { get; set; }
        const int MaxBACnetValue = 4194302;

        /// <summary>
        /// Adds the BACnet action properties to the DataTable
        /// </summary>
        /// <param name="propertyPath">The property path.</param>
        /// <param name="propertiesToFill">The DataTable to be added into </param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "RequestType", this.RequestType);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Device", this.Device);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ObjectType", this.ObjectType);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ObjectInstance", this.ObjectInstance);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "OutputNumber", this.OutputNumber);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PresentValue", this.PresentValue);
        }

        /// <summary>
        /// validate the input.
        /// if invalid return false and error message is set to the error reason.
        /// Else, return true.
        /// </summary>
        /// <returns>whether the data is valid</returns>
        public bool ValidateData()
        {
            bool ret = true;

            if (this.RequestType == BACnetRequestType.None)
            {
                ErrorMessage = ResourceManager.GetString("BmsAction_Error_NoRequestType");
                ret = false;
            }

            else if ((Device < 0) || (Device > MaxBACnetValue))
            {
                ErrorMessage = ResourceManager.GetString("BmsAction_Error_InvalidDevice");
                ret = false;
            }

            else if ((ObjectInstance < 0) || (ObjectInstance > MaxBACnetValue))
            {
                ErrorMessage = ResourceManager.GetString("BmsAction_Error_InvalidObjectInstance");
                ret = false;
            }
            else if ((PresentValue < 0) || (PresentValue > 255))
            {
                ErrorMessage = ResourceManager.GetString("BmsAction_Error_InvalidPresentValue");
                ret = false;
            }

            return ret;
        }
    }
}
