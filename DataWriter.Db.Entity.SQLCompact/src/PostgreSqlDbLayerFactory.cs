using System;
using DataWriter.Crypto;
using DataWriter.Crypto.KeyStore;
using DataWriter.DbLayer;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterLib.Database;
using DataWriterLib.DataSource;
using DataWriterLib.Identification;
using DataWriterLib.Process;
using DataWriterReaderLib;
using DataWriterSelfUILib;

namespace DataWriter.Db.Entity.SQLCompact
{
    /// <summary>
    /// The database layer plugin (DbLayers folder) on PostgreSQL. It keeps the file name the configuration picks by
    /// default. Its settings are the configuration's DbLayerConfig; each copy of the factory works in a context of
    /// its own.
    /// </summary>
    public class PostgreSqlDbLayerFactory : DbLayerQueryFactory
    {
        private PostgreSqlDbLayerConfig config;
        private ObjectContext context;

        public override string Name
        {
            get { return "PostgreSQL"; }
        }

        /// <summary>The given settings, else those of the configuration, else the default ones.</summary>
        public PostgreSqlDbLayerConfig Config
        {
            get
            {
                return config
                    ?? DWConfiguration.GetSingletonInstance().DbLayerConfig as PostgreSqlDbLayerConfig
                    ?? new PostgreSqlDbLayerConfig();
            }
            set { config = value; }
        }

        public ObjectContext Context
        {
            get
            {
                lock (this)
                {
                    return context ?? (context = new ObjectContext(this));
                }
            }
        }

        public override Type GetPluginType()
        {
            return typeof(PostgreSqlDbLayerConfig);
        }

        public override DbLayerConfig CreatePlugin()
        {
            return new PostgreSqlDbLayerConfig();
        }

        public override PluginControl<DbLayerConfig> CreatePluginControl()
        {
            return new PostgreSqlDbLayerConfigControl();
        }

        public override void InitializePlugin()
        {
        }

        public override object Clone()
        {
            return new PostgreSqlDbLayerFactory { config = config };
        }

        public override void Dispose()
        {
            context = null;
        }

        /// <summary>Objects are loaded with what they refer to and list, so there is nothing to load later.</summary>
        protected override void SetLazyLoading(bool lazyLoading)
        {
        }

        protected override object GetContext()
        {
            return Context;
        }

        public override void ResetContext()
        {
            context = null;
        }

        /// <summary>Gives a stored object a layer of this factory (when it has none, with onlyIfMissing).</summary>
        internal void BindLayer(object entity, bool onlyIfMissing = false)
        {
            for (Type type = entity.GetType(); type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(DWObject<>))
                {
                    var property = type.GetProperty("DbLayer");
                    if (onlyIfMissing && property.GetValue(entity, null) != null)
                        return;
                    Type kind = type.GetGenericArguments()[0];
                    object layer = Activator.CreateInstance(typeof(DbLayer<>).MakeGenericType(kind), this);
                    layer.GetType().GetMethod("SetOwner").Invoke(layer, new[] { entity });
                    property.SetValue(entity, layer, null);
                    return;
                }
            }
        }

        private IDbLayer<T> Layer<T>() where T : DWObject<T>
        {
            return new DbLayer<T>(this);
        }

        #region Layers

        public override IDbLayer<DataTemplate> CreateDataTemplateDbLayer() { return Layer<DataTemplate>(); }
        public override IDbLayer<EncodingTask> CreateEncodingTaskDbLayer() { return Layer<EncodingTask>(); }
        public override IDbLayer<EncodingTemplate> CreateEncodingTemplateDbLayer() { return Layer<EncodingTemplate>(); }
        public override IDbLayer<Group> CreateGroupDbLayer() { return Layer<Group>(); }
        public override IDbLayer<User> CreateUserDbLayer() { return Layer<User>(); }
        public override IDbLayer<TaskRecord> CreateTaskRecordDbLayer() { return Layer<TaskRecord>(); }
        public override IDbLayer<ChipObject> CreateChipObjectDbLayer() { return Layer<ChipObject>(); }
        public override IDbLayer<EncodingTemplateField> CreateEncodingTemplateFieldDbLayer() { return Layer<EncodingTemplateField>(); }
        public override IDbLayer<DataTemplateField> CreateDataTemplateFieldDbLayer() { return Layer<DataTemplateField>(); }
        public override IDbLayer<TaskRecordField> CreateTaskRecordFieldDbLayer() { return Layer<TaskRecordField>(); }
        public override IDbLayer<DataSourceField> CreateDataSourceFieldDbLayer() { return Layer<DataSourceField>(); }
        public override IDbLayer<DataWriterLib.DataSource.DataSource> CreateDataSourceDbLayer() { return Layer<DataWriterLib.DataSource.DataSource>(); }
        public override IDbLayer<LogEntry> CreateLogEntryDbLayer() { return Layer<LogEntry>(); }
        public override IDbLayer<ServerItem> CreateServerItemDbLayer() { return Layer<ServerItem>(); }
        public override IDbLayer<EncodingToken> CreateEncodingTokenDbLayer() { return Layer<EncodingToken>(); }
        public override IDbLayer<CryptoOperation> CreateCryptoOperationDbLayer() { return Layer<CryptoOperation>(); }
        public override IDbLayer<CreationStep> CreateCreationStepDbLayer() { return Layer<CreationStep>(); }
        public override IDbLayer<WorkControllerLink> CreateWorkControllerLinkDbLayer() { return Layer<WorkControllerLink>(); }
        public override IDbLayer<FieldDisplayName> CreateFieldDisplayNameDbLayer() { return Layer<FieldDisplayName>(); }
        public override IDbLayer<DataTemplateSourceFieldLink> CreateDataTemplateSourceFieldLinkDbLayer() { return Layer<DataTemplateSourceFieldLink>(); }
        public override IDbLayer<KeyEntry> CreateKeyEntryDbLayer() { return Layer<KeyEntry>(); }
        public override IDbLayer<GroupUserPermission> CreateGroupUserPermissionDbLayer() { return Layer<GroupUserPermission>(); }
        public override IDbLayer<GroupTemplatePermission> CreateGroupTemplatePermissionDbLayer() { return Layer<GroupTemplatePermission>(); }
        public override IDbLayer<GroupPrintTemplatePermission> CreateGroupPrintTemplatePermissionDbLayer() { return Layer<GroupPrintTemplatePermission>(); }
        public override IDbLayer<IdentityGroup> CreateIdentityGroupDbLayer() { return Layer<IdentityGroup>(); }
        public override IDbLayer<Identity> CreateIdentityDbLayer() { return Layer<Identity>(); }
        public override IDbLayer<Badge> CreateBadgeDbLayer() { return Layer<Badge>(); }

        /// <summary>Work controllers are stored too, as the targets of task links.</summary>
        public IDbLayer<WorkController> CreateWorkControllerDbLayer() { return Layer<WorkController>(); }

        #endregion

        #region Queries

        public override IEncodingTaskQueryDb CreateEncodingTaskQueryDb() { return new Queries(this); }
        public override IEncodingTemplateQueryDb CreateEncodingTemplateQueryDb() { return new Queries(this); }
        public override IUserGroupQueryDb CreateUserGroupQueryDb() { return new Queries(this); }
        public override IDataTemplateQueryDb CreateDataTemplateQueryDb() { return new Queries(this); }
        public override ITaskRecordQueryDb CreateTaskRecordQueryDb() { return new Queries(this); }
        public override IChipObjectQueryDb CreateChipObjectQueryDb() { return new Queries(this); }
        public override ILogEntryQueryDb CreateLogEntryQueryDb() { return new Queries(this); }
        public override IServerItemQueryDb CreateServerItemQueryDb() { return new Queries(this); }
        public override IEncodingTokenQueryDb CreateEncodingTokenQueryDb() { return new Queries(this); }
        public override ICryptoOperationQueryDb CreateCryptoOperationQueryDb() { return new Queries(this); }
        public override IGroupPrintTemplatePermissionQueryDb CreateGroupPrintTemplatePermissionQueryDb() { return new Queries(this); }
        public override IIdentityGroupQueryDb CreateIdentityGroupQueryDb() { return new Queries(this); }
        public override IIdentityQueryDb CreateIdentityQueryDb() { return new Queries(this); }
        public override IBadgeQueryDb CreateBadgeQueryDb() { return new Queries(this); }

        #endregion
    }
}
