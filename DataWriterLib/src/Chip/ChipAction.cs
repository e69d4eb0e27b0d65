/*
 * Base for actions in the chip tree. Each subclass supplies Apply, which works on the encoding
 * context and the current task record, and Clone(bool), which builds the concrete copy. A new
 * action starts mandatory, with an empty field list. Cloning goes through Clone(bool) into
 * Clone(ChipAction, bool), which copies the shared ChipObject state and then IsMandatory.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using DataWriterLib.Service;
using DataWriterReaderLib;
using DataWriterLib.Properties;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using log4net;

namespace DataWriterLib.Chip
{
    [Table(CHIPACTION_TABLE)]
    public abstract class ChipAction : ChipObject
    {
        public const string CHIPACTION_TABLE = "ChipActions";

        public ChipAction()
        {
            IsMandatory = true;
            DataTemplateActionFields = new List<DataTemplateActionField>();
        }

        /// <summary>
        /// When true, an interop or access-violation failure during encoding is rethrown as
        /// EncodingActionException, and a failed check stops the check walk.
        /// </summary>
        [DataMember()]
        public bool IsMandatory { get; set; }
        [XmlIgnore, IgnoreDataMember()]
        public virtual List<DataTemplateActionField> DataTemplateActionFields { get; set; }

        public abstract void Apply(EncodingContext context, TaskRecord record);

        /// <summary>
        /// RootChipAction calls this on the parent just before each enabled child whose conditions
        /// pass is applied; the default does nothing.
        /// </summary>
        public virtual void PrepareChildrenAction(EncodingContext context, ChipAction childrenAction)
        {
        }

        public virtual List<string> GetActionFields()
        {
            return new List<string>();
        }

        public override object Clone()
        {
            return Clone(true);
        }

        public override void Clone(object copy)
        {
            ChipAction action = copy as ChipAction;
            Clone(action, true);
        }

        public abstract object Clone(bool copyChildrens);
        /// <summary>
        /// DataTemplateActionFields is not copied, so a clone starts with the empty list set by the
        /// constructor.
        /// </summary>
        public virtual void Clone(ChipAction c, bool copyChildrens)
        {
            base.Clone(c, copyChildrens);
            c.IsMandatory = IsMandatory;
        }
    }
}
