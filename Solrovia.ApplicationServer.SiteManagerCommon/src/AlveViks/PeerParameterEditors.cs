using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Shows a local port id as the name of the port in the object's AvailableLocalPortInfo
    /// table (columns Id and ObjectName).
    /// </summary>
    public class TftpLocalPortIdConverter : Int64Converter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is long)
            {
                DataTable ports = LocalPortIdEditor.AvailablePorts(context);
                DataRow port = ports == null ? null : ports.Rows.Cast<DataRow>().FirstOrDefault(r => Convert.ToInt64(r["Id"], CultureInfo.InvariantCulture) == (long)value);
                if (port != null)
                {
                    return Convert.ToString(port["ObjectName"], culture);
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// Lets the user pick one of the available local ports from a list.
    /// </summary>
    public class LocalPortIdEditor : UITypeEditor
    {
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            DataTable ports = AvailablePorts(context);
            IDisplayCheckedListBox list = selectionList(context);
            if (ports == null || ports.Rows.Count == 0 || list == null)
            {
                return value;
            }

            long current = value is long ? (long)value : 0;
            DataTable listboxData = new DataTable();
            listboxData.Locale = CultureInfo.InvariantCulture;
            listboxData.Columns.Add(new DataColumn("ObjectId", typeof(long)));
            listboxData.Columns.Add(new DataColumn("Name", typeof(string)));
            listboxData.Columns.Add(new DataColumn("Value", typeof(bool)));
            foreach (DataRow port in ports.Rows)
            {
                long id = Convert.ToInt64(port["Id"], CultureInfo.InvariantCulture);
                listboxData.Rows.Add(id, Convert.ToString(port["ObjectName"], CultureInfo.CurrentCulture), id == current);
            }

            listboxData.AcceptChanges();
            list.DisplayListBox(provider, listboxData);
            DataRow selected = listboxData.Rows.Cast<DataRow>().FirstOrDefault(r => (bool)r["Value"]);
            return selected == null ? value : (object)(long)selected["ObjectId"];
        }

        internal static DataTable AvailablePorts(ITypeDescriptorContext context)
        {
            object instance = context == null ? null : context.Instance;
            if (instance is TftpDownloadParameter)
                return ((TftpDownloadParameter)instance).AvailableLocalPortInfo;
            if (instance is PeerParameter)
                return ((PeerParameter)instance).AvailableLocalPortInfo;
            return null;
        }

        private static IDisplayCheckedListBox selectionList(ITypeDescriptorContext context)
        {
            object instance = context == null ? null : context.Instance;
            if (instance is TftpDownloadParameter)
                return ((TftpDownloadParameter)instance).SelectionListForDropDown;
            if (instance is PeerParameter)
                return ((PeerParameter)instance).SelectionListForDropDown;
            return null;
        }
    }

    /// <summary>
    /// Lets the user tick the alarm groups that a peer-to-peer, host or TFTP link filters out; the
    /// value holds their AlarmOrMessageTypeFilters bits.
    /// </summary>
    public class PeerToPeerFilterSettingEditor : UITypeEditor
    {
        private static readonly AlarmOrMessageTypeFilters[] filters =
        {
            AlarmOrMessageTypeFilters.FilterExternalAlarm,
            AlarmOrMessageTypeFilters.FilterInternalAlarm,
            AlarmOrMessageTypeFilters.FilterStatusAlarm,
            AlarmOrMessageTypeFilters.FilterModeAlarm,
            AlarmOrMessageTypeFilters.FilterAccessAlarm,
            AlarmOrMessageTypeFilters.FilterOutputAlarm,
            AlarmOrMessageTypeFilters.FilterOtherAlarm,
        };

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object instance = context == null ? null : context.Instance;
            IDisplayCheckedListBox list = null;
            if (instance is TftpDownloadParameter)
                list = ((TftpDownloadParameter)instance).SelectionListForDropDown;
            else if (instance is PeerParameter)
                list = ((PeerParameter)instance).SelectionListForDropDown;
            else if (instance is HighLevelInterfaceParameter)
                list = ((HighLevelInterfaceParameter)instance).SelectionListForDropDown;
            if (list == null || !(value is int))
            {
                return value;
            }

            int setting = (int)value;
            DataTable listboxData = new DataTable();
            listboxData.Locale = CultureInfo.InvariantCulture;
            listboxData.Columns.Add(new DataColumn("LogicalId", typeof(int)));
            listboxData.Columns.Add(new DataColumn("Name", typeof(string)));
            listboxData.Columns.Add(new DataColumn("Value", typeof(bool)));
            listboxData.Columns.Add(new DataColumn("ObjectId", typeof(long)));
            foreach (AlarmOrMessageTypeFilters filter in filters)
            {
                listboxData.Rows.Add((int)filter, ResourceManager.GetString("AlarmOrMessageTypeFilters_Enum_" + filter), (setting & (int)filter) != 0, 0L);
            }

            listboxData.AcceptChanges();
            list.DisplayCheckedListBox(provider, listboxData);
            foreach (DataRow row in listboxData.Rows)
            {
                if ((bool)row["Value"])
                    setting |= (int)row["LogicalId"];
                else
                    setting &= ~(int)row["LogicalId"];
            }

            return setting;
        }
    }
}
