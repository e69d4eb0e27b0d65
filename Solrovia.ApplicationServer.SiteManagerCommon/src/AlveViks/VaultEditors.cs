using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Offers the numbers on the vault controller (1 to 16, the vaults of one interlock group)
    /// that no other vault of the same controller holds.
    /// </summary>
    public class VaultDeviceConverter : Int32Converter
    {
        private const int vaultsPerController = 16;

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var numbers = Enumerable.Range(1, vaultsPerController).ToList();
            Vault vault = context == null ? null : context.Instance as Vault;
            if (vault != null && vault.ParentId > 0 && vault.Controller != null)
            {
                try
                {
                    object[] parameters = new object[] { OpenAlveVikType.Vault, vault.SiteId, vault.ParentId };
                    byte[] rawData = vault.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(
                        SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                    DataTable vaults = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(rawData);
                    var taken = new HashSet<int>(vaults.Rows.Cast<DataRow>()
                        .Where(r => Convert.ToInt64(r["Id"], CultureInfo.InvariantCulture) != vault.Id)
                        .Select(r => Convert.ToInt32(r["PhysicalId"], CultureInfo.InvariantCulture)));
                    numbers.RemoveAll(taken.Contains);
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)vault).DisplayProvider.DisplayError(ex);
                }
            }

            return new StandardValuesCollection(numbers);
        }
    }

    /// <summary>
    /// Shows the interlock table as the labels of the groups that interlock any vault.
    /// </summary>
    public class InterlockConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            DataTable interlocks = value as DataTable;
            if (destinationType == typeof(string))
            {
                if (interlocks == null)
                {
                    return string.Empty;
                }

                var groups = interlocks.Rows.Cast<DataRow>()
                    .Where(r => r.ItemArray.Skip(1).OfType<bool>().Any(set => set))
                    .Select(r => Convert.ToString(r[0], culture));
                return string.Join(", ", groups);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Opens the vault's interlock viewer on the interlock table; the table it hands back becomes
    /// the value.
    /// </summary>
    public class InterlockVaultEditor : UITypeEditor
    {
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Vault vault = context == null ? null : context.Instance as Vault;
            DataTable interlocks = value as DataTable;
            if (vault == null || vault.VaultInterlockViewer == null || interlocks == null)
            {
                return value;
            }

            try
            {
                DataTable edited = interlocks.Copy();
                vault.VaultInterlockViewer.DisplayVaultInterlocks(ref edited);
                return edited;
            }
            catch (Exception ex)
            {
                ((IPropertyObject)vault).DisplayProvider.DisplayError(ex);
                return value;
            }
        }
    }
}
