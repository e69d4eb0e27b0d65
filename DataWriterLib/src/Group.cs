using System.Collections.Generic;
using DataWriter.DbLayer;

namespace DataWriterLib
{
    /// <summary>
    /// A group of users: the rights it gives everywhere and its rights on given encoding and print templates.
    /// </summary>
    public class Group : DWObject<Group>
    {
        public Group()
            : base(null)
        {
            Name = "New group";
            UserPermissions = new List<GroupUserPermission>();
            TemplatePermissions = new List<GroupTemplatePermission>();
            PrintTemplatePermissions = new List<GroupPrintTemplatePermission>();
        }

        public string Name { get; set; }
        public AccessRights GlobalRights { get; set; }

        public virtual List<GroupUserPermission> UserPermissions { get; set; }
        public virtual List<GroupTemplatePermission> TemplatePermissions { get; set; }
        public virtual List<GroupPrintTemplatePermission> PrintTemplatePermissions { get; set; }

        public override object Clone()
        {
            var copy = new Group();
            Clone(copy);
            return copy;
        }

        public override void Clone(object copy)
        {
            var group = (Group)copy;
            group.Name = Name;
            group.GlobalRights = GlobalRights;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
