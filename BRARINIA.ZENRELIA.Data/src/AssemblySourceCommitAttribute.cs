using System;

namespace BRARINIA.ZENRELIA.Tasks.Own
{
    /// <summary>
    /// Stamps an assembly with the description of the source change it was built from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblySourceCommitAttribute : Attribute
    {
        public AssemblySourceCommitAttribute(string sourceCodeChangeDescription)
        {
            SourceCodeChangeDescription = sourceCodeChangeDescription;
        }

        public string SourceCodeChangeDescription { get; }
    }
}
