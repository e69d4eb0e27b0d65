/*
 * Abstract factory that extends DbLayerFactory with one creation method per stored entity type,
 * returning either a generic IDbLayer or a dedicated query interface. The static accessors hide
 * the base ones and cast the base instance to this type, which gives null when the configured
 * factory is of another type. CreateDbLayer<T> finds the matching creation method by reflection,
 * so a new entity only needs a new abstract method that follows the naming pattern.
 */
using DataWriter.DbLayer;using System.Collections.Generic;
using System.Reflection;
using DataWriter.Crypto.KeyStore;

namespace DataWriterLib.Database
{
    public abstract class DbLayerQueryFactory : DbLayerFactory
    {
        public abstract IDbLayer<DataTemplate> CreateDataTemplateDbLayer();
        public abstract IDbLayer<EncodingTask> CreateEncodingTaskDbLayer();
        public abstract IEncodingTaskQueryDb CreateEncodingTaskQueryDb();
        public abstract IDbLayer<EncodingTemplate> CreateEncodingTemplateDbLayer();
        public abstract IEncodingTemplateQueryDb CreateEncodingTemplateQueryDb();
        public abstract IDbLayer<Group> CreateGroupDbLayer();
        public abstract IDbLayer<User> CreateUserDbLayer();
        public abstract IUserGroupQueryDb CreateUserGroupQueryDb();
        public abstract IDataTemplateQueryDb CreateDataTemplateQueryDb();
        public abstract IDbLayer<TaskRecord> CreateTaskRecordDbLayer();
        public abstract ITaskRecordQueryDb CreateTaskRecordQueryDb();
        public abstract IDbLayer<DataWriterLib.Chip.ChipObject> CreateChipObjectDbLayer();
        public abstract IChipObjectQueryDb CreateChipObjectQueryDb();
        public abstract IDbLayer<DataWriterLib.Chip.EncodingTemplateField> CreateEncodingTemplateFieldDbLayer();
        public abstract IDbLayer<DataTemplateField> CreateDataTemplateFieldDbLayer();
        public abstract IDbLayer<TaskRecordField> CreateTaskRecordFieldDbLayer();
        public abstract IDbLayer<DataWriterLib.DataSource.DataSourceField> CreateDataSourceFieldDbLayer();
        public abstract IDbLayer<DataWriterLib.DataSource.DataSource> CreateDataSourceDbLayer();
        public abstract IDbLayer<LogEntry> CreateLogEntryDbLayer();
        public abstract ILogEntryQueryDb CreateLogEntryQueryDb();
        public abstract IDbLayer<ServerItem> CreateServerItemDbLayer();
        public abstract IServerItemQueryDb CreateServerItemQueryDb();
        public abstract IDbLayer<EncodingToken> CreateEncodingTokenDbLayer();
        public abstract IEncodingTokenQueryDb CreateEncodingTokenQueryDb();
        public abstract IDbLayer<DataWriter.Crypto.CryptoOperation> CreateCryptoOperationDbLayer();
        public abstract ICryptoOperationQueryDb CreateCryptoOperationQueryDb();
        public abstract IDbLayer<DataWriterLib.Process.CreationStep> CreateCreationStepDbLayer();
        public abstract IDbLayer<DataWriterLib.Process.WorkControllerLink> CreateWorkControllerLinkDbLayer();
        public abstract IDbLayer<FieldDisplayName> CreateFieldDisplayNameDbLayer();
        public abstract IDbLayer<DataTemplateSourceFieldLink> CreateDataTemplateSourceFieldLinkDbLayer();
        public abstract IDbLayer<KeyEntry> CreateKeyEntryDbLayer();
        public abstract IDbLayer<GroupUserPermission> CreateGroupUserPermissionDbLayer();
        public abstract IDbLayer<GroupTemplatePermission> CreateGroupTemplatePermissionDbLayer();
        public abstract IDbLayer<GroupPrintTemplatePermission> CreateGroupPrintTemplatePermissionDbLayer();
        public abstract IGroupPrintTemplatePermissionQueryDb CreateGroupPrintTemplatePermissionQueryDb();
        public abstract IDbLayer<DataWriterLib.Identification.IdentityGroup> CreateIdentityGroupDbLayer();
        public abstract IIdentityGroupQueryDb CreateIdentityGroupQueryDb();
        public abstract IDbLayer<DataWriterLib.Identification.Identity> CreateIdentityDbLayer();
        public abstract IIdentityQueryDb CreateIdentityQueryDb();
        public abstract IDbLayer<DataWriterLib.Identification.Badge> CreateBadgeDbLayer();
        public abstract IBadgeQueryDb CreateBadgeQueryDb();

        /// <summary>
        /// new hides the base static accessors so that callers get the derived type without
        /// casting.
        /// </summary>
        public new static DbLayerQueryFactory GetSingletonInstance()
        {
            return DbLayerFactory.GetSingletonInstance() as DbLayerQueryFactory;
        }
        public new static DbLayerQueryFactory GetInstance(bool lazyLoading = true)
        {
            return DbLayerFactory.GetInstance(lazyLoading) as DbLayerQueryFactory;

        }
        /// <summary>
        /// Resolves the factory tied to the given object through the base class, then casts it.
        /// </summary>
        public new static DbLayerQueryFactory GetInstance<T>(DWObject<T> obj)
            where T : DWObject<T>
        {
            return DbLayerFactory.GetInstance(obj) as DbLayerQueryFactory;

        }

        /// <summary>
        /// Each call scans every public method of the runtime type, inherited ones included, and
        /// invokes the first one whose name starts with Create, ends with DbLayer and returns
        /// exactly IDbLayer&lt;T&gt;; for T = User that is CreateUserDbLayer. Query-interface
        /// methods never match because of their suffix. CreateDbLayer itself fits the name pattern,
        /// but its open generic return type never equals a closed IDbLayer&lt;T&gt;, so it is not
        /// invoked. No match returns null.
        /// </summary>
        public override IDbLayer<T> CreateDbLayer<T>()
        {
            IDbLayer<T> foundDbLayer = null;

            foreach (MethodInfo method in this.GetType().GetMethods())
            {
                if (method.Name.StartsWith("Create")
                    && method.Name.EndsWith("DbLayer")
                    && method.ReturnType == typeof(IDbLayer<T>))
                {
                    // The matched creation methods take no parameters, so null is passed as the
                    // argument array.
                    foundDbLayer = method.Invoke(this, null) as IDbLayer<T>;
                    break;
                }
            }

            return foundDbLayer;
        }
    }
}
