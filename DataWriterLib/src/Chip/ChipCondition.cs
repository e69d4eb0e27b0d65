/*
 * Base for conditions that gate actions. Subclasses implement Check, and RootChipAction compares
 * its result with ExceptedResult. Clone copies both flags after the base copy, which also clones
 * children.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DataWriterReaderLib;

namespace DataWriterLib.Chip
{
    [Table(CHIPCONDITION_TABLE)]
    public abstract class ChipCondition : ChipObject
    {
        public const string CHIPCONDITION_TABLE = "ChipConditions";

        public abstract bool Check(EncodingContext context);

        public bool ExceptedResult { get; set; }
        public bool? DefaultValue { get; set; }

        public override void Clone(object copy)
        {
            base.Clone(copy);
            (copy as ChipCondition).ExceptedResult = ExceptedResult;
            (copy as ChipCondition).DefaultValue = DefaultValue;
        }
    }
}
