/*
 * Links a Group to an EncodingTemplate with AccessRights, as a DbLayer object created with no
 * factory. Cloning copies the rights and shares the same Group and Template references with the
 * copy. The text form shows the template, or a dash when none is set.
 */
using DataWriter.DbLayer;

namespace DataWriterLib
{
    public class GroupTemplatePermission : DWObject<GroupTemplatePermission>
    {
        public GroupTemplatePermission()
            : base(null)
        {
        }

        public AccessRights Rights { get; set; }
        public virtual Group Group { get; set; }
        public virtual EncodingTemplate Template { get; set; }

        public override object Clone()
        {
            GroupTemplatePermission newPerm = new GroupTemplatePermission();
            Clone(newPerm);
            return newPerm;
        }

        /// <summary>
        /// The target must be a GroupTemplatePermission; any other object makes the cast yield null
        /// and the first assignment throw.
        /// </summary>
        public override void Clone(object copy)
        {
            (copy as GroupTemplatePermission).Rights = this.Rights;
            (copy as GroupTemplatePermission).Group = this.Group;
            (copy as GroupTemplatePermission).Template = this.Template;
        }

        public override string ToString()
        {
            if (Template == null)
                return "-";

            return Template.ToString();
        }
    }
}
