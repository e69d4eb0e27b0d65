using System;
using System.Collections.Generic;
using System.Linq;
using DataWriter.Crypto;
using DataWriterLib;
using DataWriterLib.Chip;
using DataWriterLib.Database;
using DataWriterLib.Identification;
using DataWriterSelfUILib;
using Npgsql;

namespace DataWriter.Db.Entity.SQLCompact
{
    /// <summary>
    /// The queries the engine and the screens make, in the context of one factory. Conditions on a stored value
    /// are SQL on the row's data; rights and field values (kept serialized) are checked on the loaded objects.
    /// </summary>
    public class Queries : IEncodingTaskQueryDb, IEncodingTemplateQueryDb, IUserGroupQueryDb, IDataTemplateQueryDb,
        ITaskRecordQueryDb, IChipObjectQueryDb, ILogEntryQueryDb, IServerItemQueryDb, IEncodingTokenQueryDb,
        ICryptoOperationQueryDb, IGroupPrintTemplatePermissionQueryDb, IIdentityGroupQueryDb, IIdentityQueryDb, IBadgeQueryDb
    {
        private readonly PostgreSqlDbLayerFactory factory;

        public Queries(PostgreSqlDbLayerFactory factory)
        {
            this.factory = factory;
        }

        private List<T> All<T>() where T : class
        {
            return factory.Context.Query<T>();
        }

        private List<T> Where<T>(string condition, string name, object value) where T : class
        {
            return factory.Context.Query<T>(condition, new NpgsqlParameter(name, value));
        }

        private List<T> Pointing<T>(string reference, long identifier) where T : class
        {
            return Where<T>("(data->>'" + reference + "')::bigint = @id", "id", identifier);
        }

        #region Encoding tasks

        IEnumerable<EncodingTask> IEncodingTaskQueryDb.GetAllEncodingTasks(Group group, AccessRights right)
        {
            return All<EncodingTask>().Where(t => (group.GlobalRights & right) == right
                || (t.DataTemplateOwner != null && t.DataTemplateOwner.EncodingTemplate != null
                    && t.DataTemplateOwner.EncodingTemplate.Permissions.Any(p => p.Group != null && p.Group.Identifier == group.Identifier && (p.Rights & right) == right)));
        }

        /// <summary>Every task when no user is given.</summary>
        IEnumerable<EncodingTask> IEncodingTaskQueryDb.GetAllEncodingTasks(User user, AccessRights right)
        {
            return All<EncodingTask>().Where(t => user == null || user.CheckPermission(right, t));
        }

        EncodingTask IEncodingTaskQueryDb.GetEncodingTaskByIdentifier(long identifier)
        {
            return factory.Context.Find<EncodingTask>(identifier);
        }

        EncodingTask IEncodingTaskQueryDb.GetEncodingTaskByName(string name)
        {
            return Where<EncodingTask>("data->>'Name' = @name", "name", name).FirstOrDefault();
        }

        IEnumerable<EncodingTask> IEncodingTaskQueryDb.GetAllEncodingTasksForDataTemplate(DataTemplate dataTemplate)
        {
            return Pointing<EncodingTask>("DataTemplateOwner", dataTemplate.Identifier);
        }

        #endregion

        #region Templates

        IEnumerable<EncodingTemplate> IEncodingTemplateQueryDb.GetAllTemplates()
        {
            return All<EncodingTemplate>();
        }

        EncodingTemplate IEncodingTemplateQueryDb.GetEncodingTemplateByIdentifier(long identifier)
        {
            return factory.Context.Find<EncodingTemplate>(identifier);
        }

        IEnumerable<DataTemplate> IDataTemplateQueryDb.GetAllDataTemplates()
        {
            return All<DataTemplate>();
        }

        IEnumerable<DataTemplate> IDataTemplateQueryDb.GetDataTemplate(EncodingTemplate template)
        {
            return Pointing<DataTemplate>("EncodingTemplate", template.Identifier);
        }

        List<ChipObject> IChipObjectQueryDb.GetChipObjects(long identifier)
        {
            return Pointing<ChipObject>("Template", identifier);
        }

        #endregion

        #region Users and groups

        IEnumerable<User> IUserGroupQueryDb.GetAllUsers()
        {
            return All<User>();
        }

        IEnumerable<User> IUserGroupQueryDb.GetAllAdministrators()
        {
            return All<User>().Where(u => u.CanAdministrate());
        }

        IEnumerable<Group> IUserGroupQueryDb.GetAllGroups()
        {
            return All<Group>();
        }

        /// <summary>The name is matched without regard to case.</summary>
        User IUserGroupQueryDb.GetUser(string username)
        {
            return Where<User>("lower(data->>'Username') = lower(@name)", "name", username).FirstOrDefault();
        }

        User IUserGroupQueryDb.GetUser(Guid apiKey)
        {
            return Where<User>("data->>'ApiKey' = @key", "key", apiKey.ToString()).FirstOrDefault();
        }

        User IUserGroupQueryDb.GetUser(long userId)
        {
            return factory.Context.Find<User>(userId);
        }

        Group IUserGroupQueryDb.GetGroup(long groupId)
        {
            return factory.Context.Find<Group>(groupId);
        }

        IEnumerable<GroupPrintTemplatePermission> IGroupPrintTemplatePermissionQueryDb.GetAll()
        {
            return All<GroupPrintTemplatePermission>();
        }

        #endregion

        #region Records and tokens

        TaskRecord ITaskRecordQueryDb.GetRecordByIdentifier(EncodingTask task, long recordIdentifier)
        {
            TaskRecord record = factory.Context.Find<TaskRecord>(recordIdentifier);
            return record != null && record.TaskOwner != null && record.TaskOwner.Identifier == task.Identifier ? record : null;
        }

        TaskRecord ITaskRecordQueryDb.GetRecordByIdentifier(long recordIdentifier)
        {
            return factory.Context.Find<TaskRecord>(recordIdentifier);
        }

        TaskRecord ITaskRecordQueryDb.GetRecordByCSN(EncodingTask task, string csn)
        {
            return Pointing<TaskRecord>("TaskOwner", task.Identifier).FirstOrDefault(r => HasCSN(r, csn));
        }

        TaskRecord ITaskRecordQueryDb.GetRecordByCSN(string csn)
        {
            return All<TaskRecord>().FirstOrDefault(r => HasCSN(r, csn));
        }

        private static bool HasCSN(TaskRecord record, string csn)
        {
            TaskRecordField field = record.GetFieldByName("CSN");
            return field != null && FieldHelper.GetFieldStringValue(field.Value) == csn;
        }

        IEnumerable<TaskRecord> ITaskRecordQueryDb.GetRecordsByToken(string token)
        {
            EncodingToken encodingToken = ((IEncodingTokenQueryDb)this).GetToken(token);
            return encodingToken != null ? Pointing<TaskRecord>("Token", encodingToken.Identifier) : new List<TaskRecord>();
        }

        IEnumerable<EncodingToken> IEncodingTokenQueryDb.GetAll()
        {
            return All<EncodingToken>();
        }

        EncodingToken IEncodingTokenQueryDb.GetToken(string token)
        {
            return Where<EncodingToken>("data->>'Value' = @value", "value", token).FirstOrDefault();
        }

        #endregion

        #region Other objects

        IEnumerable<LogEntry> ILogEntryQueryDb.GetAllLogs()
        {
            return All<LogEntry>();
        }

        IEnumerable<ServerItem> IServerItemQueryDb.GetAllServerItems()
        {
            return All<ServerItem>();
        }

        IEnumerable<CryptoOperation> ICryptoOperationQueryDb.GetAll()
        {
            return All<CryptoOperation>();
        }

        CryptoOperation ICryptoOperationQueryDb.GetFromName(string name)
        {
            return Where<CryptoOperation>("data->>'Name' = @name", "name", name).FirstOrDefault();
        }

        IEnumerable<IdentityGroup> IIdentityGroupQueryDb.GetAllGroups()
        {
            return All<IdentityGroup>();
        }

        IEnumerable<Identity> IIdentityQueryDb.GetAllIdentities()
        {
            return All<Identity>();
        }

        IEnumerable<Badge> IBadgeQueryDb.GetAllBadges()
        {
            return All<Badge>();
        }

        #endregion
    }
}
