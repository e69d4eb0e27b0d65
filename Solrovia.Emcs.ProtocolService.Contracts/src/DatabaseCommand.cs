/*
 * Base for internal commands that name a stored procedure and its parameters; subclasses fix both
 * in their base constructor call, and ToString joins them into one string.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System.Text;
    using Solrovia.Messaging;
using Solrovia.Emcs.MessageBus.Enums;

    public abstract class DatabaseCommand : InternalCommand
    {
        readonly MethodName storedProcedureName;
        readonly object[] storedProcedureParams;

        protected DatabaseCommand(LogicalAddress sourceAddress,
                                  MethodName storedProcedureName,
                                  params object[] storedProcedureParameters)
            : base(sourceAddress)
        {
            this.storedProcedureName = storedProcedureName;
            // The params array reference is stored as given, so a caller passing its own array
            // still sees and can change the same elements.
            this.storedProcedureParams = storedProcedureParameters;
        }

        public MethodName StoredProcedureName
        {
            get { return this.storedProcedureName; }
        }

        public object[] GetStoredProcedureParameters()
        {
            // Hands out the stored array itself rather than a copy.
            return this.storedProcedureParams;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.storedProcedureName);
            sb.Append(":");
            // Parameters are appended with no separator, so name X with 5 and 7 gives "X:57"; a
            // null element throws NullReferenceException, and so does an explicit null array.
            foreach (object o in this.storedProcedureParams)
            {
                sb.Append(o.ToString());
            }
            return sb.ToString();
        }
    }
}
