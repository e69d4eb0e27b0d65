// Stand-in for the Outlook COM interop (Microsoft.Office.Interop.Outlook) that the document uses to read national
// holidays from the user's calendar. No Outlook can be had here: the stand-in's session holds its folders in memory,
// and its calendar starts empty. Its objects are not COM objects, so Marshal.ReleaseComObject refuses them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderCalendar = 9,
    }

    public interface _Application
    {
        NameSpace GetNamespace(string Type);
    }

    public class Application : _Application
    {
        private readonly NameSpace _MAPI = new NameSpace();

        /// <summary>
        /// Only the "MAPI" namespace exists.
        /// </summary>
        public NameSpace GetNamespace(string Type)
        {
            if (Type != "MAPI")
                throw new ArgumentException("Unknown namespace: " + Type, nameof(Type));
            return _MAPI;
        }
    }

    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> _Folders = new Dictionary<OlDefaultFolders, MAPIFolder>();

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            MAPIFolder folder;
            if (!_Folders.TryGetValue(FolderType, out folder))
            {
                folder = new MAPIFolder();
                _Folders.Add(FolderType, folder);
            }
            return folder;
        }
    }

    public class MAPIFolder
    {
        public Items Items { get; } = new Items();
    }

    public class Items : IEnumerable
    {
        private readonly List<object> _Items = new List<object>();

        public IEnumerator GetEnumerator()
        {
            return _Items.GetEnumerator();
        }
    }

    public class AppointmentItem
    {
        public string Subject { get; set; }
        public string Categories { get; set; }
        public DateTime Start { get; set; }
        public bool IsRecurring { get; set; }
    }
}
