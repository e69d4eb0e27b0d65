using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using NpgsqlTypes;

namespace DataWriter.Db.Entity.SQLCompact
{
    /// <summary>
    /// A unit of work over the dw_object table: each stored row is loaded once as one object (with the objects it
    /// refers to and lists), objects are added, saved and deleted, and queries select rows with SQL conditions.
    /// A save writes the object and the new objects it reaches; saving the children writes the objects of its
    /// lists, down the lists.
    /// </summary>
    public class ObjectContext
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ObjectContext));

        private static readonly JsonSerializer complexSerializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        });

        private readonly PostgreSqlDbLayerFactory factory;
        private readonly Dictionary<long, object> loaded = new Dictionary<long, object>();
        private readonly List<object> added = new List<object>();
        private readonly List<long> deleted = new List<long>();
        private readonly object sync = new object();

        private class Row
        {
            public long Id;
            public string ClrType;
            public JObject Data;
        }

        private class Pending
        {
            public object Entity;
            public EntityMap Map;
            public JObject Data;
        }

        internal ObjectContext(PostgreSqlDbLayerFactory factory)
        {
            this.factory = factory;
        }

        #region Queries

        /// <summary>Objects of T's kind whose rows meet the condition (SQL over the row's "data"), by identifier.</summary>
        public List<T> Query<T>(string condition = null, params NpgsqlParameter[] parameters) where T : class
        {
            lock (sync)
            {
                var all = new List<NpgsqlParameter>(parameters) { new NpgsqlParameter("kind", EntityMap.GetKind(typeof(T))) };
                string where = "kind = @kind" + (string.IsNullOrEmpty(condition) ? string.Empty : " AND (" + condition + ")");
                return Materialize(Select(where, all.ToArray())).OfType<T>().ToList();
            }
        }

        public T Find<T>(long identifier) where T : class
        {
            lock (sync)
            {
                object entity;
                if (loaded.TryGetValue(identifier, out entity))
                    return entity as T;
                return Materialize(SelectByIds(new[] { identifier })).OfType<T>().FirstOrDefault();
            }
        }

        private List<Row> SelectByIds(ICollection<long> ids)
        {
            if (ids.Count == 0)
                return new List<Row>();
            return Select("identifier = ANY(@ids)", new NpgsqlParameter("ids", NpgsqlDbType.Array | NpgsqlDbType.Bigint) { Value = ids.ToArray() });
        }

        private List<Row> Select(string where, params NpgsqlParameter[] parameters)
        {
            var rows = new List<Row>();
            using (NpgsqlConnection connection = factory.Config.OpenConnection())
            using (var command = new NpgsqlCommand("SELECT identifier, clr_type, data::text FROM dw_object WHERE " + where + " ORDER BY identifier", connection))
            {
                command.Parameters.AddRange(parameters);
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(new Row { Id = reader.GetInt64(0), ClrType = reader.GetString(1), Data = JObject.Parse(reader.GetString(2)) });
                    }
                }
            }
            return rows;
        }

        #endregion

        #region Loading

        private List<object> Materialize(List<Row> rows)
        {
            var pending = new List<Pending>();
            var result = rows.Select(r => GetOrCreate(r, pending)).Where(o => o != null).ToList();
            Resolve(pending);
            return result;
        }

        private object GetOrCreate(Row row, List<Pending> pending)
        {
            object entity;
            if (loaded.TryGetValue(row.Id, out entity))
                return entity;

            Type type = ResolveType(row.ClrType);
            if (type == null)
            {
                log.Warn(string.Format("Object #{0}: class `{1}` not found.", row.Id, row.ClrType));
                return null;
            }
            entity = Activator.CreateInstance(type, true);
            EntityMap.SetId(entity, row.Id);
            loaded[row.Id] = entity;
            factory.BindLayer(entity);

            EntityMap map = EntityMap.Get(type);
            foreach (MappedProperty property in map.Properties.Where(p => p.Kind == MemberKind.Scalar || p.Kind == MemberKind.Complex))
            {
                JToken token;
                if (!row.Data.TryGetValue(property.Name, out token))
                    continue;
                try
                {
                    object value = token.Type == JTokenType.Null ? null
                        : property.Kind == MemberKind.Complex ? token.ToObject(property.Property.PropertyType, complexSerializer)
                        : token.ToObject(property.Property.PropertyType);
                    if (value != null || !property.Property.PropertyType.IsValueType)
                        property.Set(entity, value);
                }
                catch (Exception ex)
                {
                    log.Warn(string.Format("Object #{0}: `{1}` not read.", row.Id, property.Name), ex);
                }
            }
            pending.Add(new Pending { Entity = entity, Map = map, Data = row.Data });
            return entity;
        }

        private static Type ResolveType(string name)
        {
            Type type = Type.GetType(name);
            if (type == null)
            {
                string fullName = name.Split(',')[0].Trim();
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
            }
            return type;
        }

        private static long ReferenceId(JObject data, MappedProperty reference)
        {
            JToken token;
            if (data.TryGetValue(reference.Name, out token) && token.Type == JTokenType.Integer)
                return token.Value<long>();
            return 0;
        }

        private static IEnumerable<long> ListedIds(JObject data, MappedProperty collection)
        {
            JToken token;
            if (data.TryGetValue(collection.Name, out token) && token.Type == JTokenType.Array)
                return token.Values<long>();
            return Enumerable.Empty<long>();
        }

        /// <summary>
        /// Links the new objects to the objects they refer to and list, loading those a level at a time.
        /// </summary>
        private void Resolve(List<Pending> pending)
        {
            while (pending.Count > 0)
            {
                var next = new List<Pending>();

                var missing = new HashSet<long>();
                foreach (Pending p in pending)
                {
                    foreach (MappedProperty reference in p.Map.Of(MemberKind.Reference))
                        missing.Add(ReferenceId(p.Data, reference));
                    foreach (MappedProperty collection in p.Map.Of(MemberKind.Collection).Where(c => c.Inverse == null))
                        missing.UnionWith(ListedIds(p.Data, collection));
                }
                missing.RemoveWhere(id => id <= 0 || loaded.ContainsKey(id));
                foreach (Row row in SelectByIds(missing))
                    GetOrCreate(row, next);

                // Lists read back from the objects that point to their owner, one query per kind of list.
                var children = new Dictionary<Tuple<object, MappedProperty>, List<object>>();
                var groups = pending.SelectMany(p => p.Map.Of(MemberKind.Collection).Where(c => c.Inverse != null).Select(c => new { p.Entity, Collection = c }))
                    .GroupBy(x => Tuple.Create(EntityMap.GetKind(x.Collection.ElementType), x.Collection.Inverse.Name));
                foreach (var group in groups)
                {
                    var owners = group.ToLookup(x => EntityMap.GetId(x.Entity));
                    var rows = Select("kind = @kind AND (data->>@inverse)::bigint = ANY(@ids)",
                        new NpgsqlParameter("kind", group.Key.Item1),
                        new NpgsqlParameter("inverse", group.Key.Item2),
                        new NpgsqlParameter("ids", NpgsqlDbType.Array | NpgsqlDbType.Bigint) { Value = owners.Select(o => o.Key).ToArray() });
                    foreach (Row row in rows)
                    {
                        object child = GetOrCreate(row, next);
                        if (child == null)
                            continue;
                        long ownerId = row.Data.Value<long>(group.Key.Item2);
                        foreach (var owner in owners[ownerId])
                        {
                            if (!owner.Collection.ElementType.IsInstanceOfType(child))
                                continue;
                            var key = Tuple.Create(owner.Entity, owner.Collection);
                            List<object> list;
                            if (!children.TryGetValue(key, out list))
                                children[key] = list = new List<object>();
                            list.Add(child);
                        }
                    }
                }

                foreach (Pending p in pending)
                {
                    foreach (MappedProperty reference in p.Map.Of(MemberKind.Reference))
                    {
                        object target;
                        loaded.TryGetValue(ReferenceId(p.Data, reference), out target);
                        reference.Set(p.Entity, target);
                    }
                    foreach (MappedProperty collection in p.Map.Of(MemberKind.Collection))
                    {
                        IEnumerable<object> items;
                        if (collection.Inverse == null)
                        {
                            items = ListedIds(p.Data, collection).Select(id => { object o; loaded.TryGetValue(id, out o); return o; }).Where(o => o != null);
                        }
                        else
                        {
                            List<object> list;
                            items = children.TryGetValue(Tuple.Create(p.Entity, collection), out list) ? list : Enumerable.Empty<object>();
                        }
                        collection.Set(p.Entity, NewList(collection, items));
                    }
                }
                pending = next;
            }
        }

        private static IList NewList(MappedProperty collection, IEnumerable<object> items)
        {
            Type type = collection.Property.PropertyType;
            if (type.IsInterface || type.IsAbstract)
                type = typeof(List<>).MakeGenericType(collection.ElementType);
            var list = (IList)Activator.CreateInstance(type);
            foreach (object item in items)
                list.Add(item);
            return list;
        }

        /// <summary>Reads the owner's lists again from the database.</summary>
        public void LoadChildren(object owner)
        {
            lock (sync)
            {
                long id = EntityMap.GetId(owner);
                if (id <= 0)
                    return;
                List<Row> rows = SelectByIds(new[] { id });
                if (rows.Count == 0)
                    return;
                var pending = new List<Pending> { new Pending { Entity = owner, Map = EntityMap.Get(owner.GetType()), Data = rows[0].Data } };
                loaded[id] = owner;
                Resolve(pending);
            }
        }

        /// <summary>Copies the mapped values of another object of the same class into the owner.</summary>
        public void CopyValues(object source, object owner)
        {
            foreach (MappedProperty property in EntityMap.Get(owner.GetType()).Properties)
            {
                if (property.Property.DeclaringType.IsInstanceOfType(source))
                    property.Set(owner, property.Get(source));
            }
        }

        #endregion

        #region Changes

        /// <summary>Keeps the object to be inserted with the next save of this context.</summary>
        public void Add(object entity)
        {
            lock (sync)
            {
                if (!added.Contains(entity))
                    added.Add(entity);
            }
        }

        /// <summary>Makes a stored object part of this context.</summary>
        public void Attach(object entity)
        {
            lock (sync)
            {
                long id = EntityMap.GetId(entity);
                if (id > 0 && !loaded.ContainsKey(id))
                    loaded[id] = entity;
            }
        }

        public void Delete(object entity, bool save)
        {
            lock (sync)
            {
                added.Remove(entity);
                long id = EntityMap.GetId(entity);
                if (id <= 0)
                    return;
                loaded.Remove(id);
                deleted.Add(id);
                // As cascading deletes: the objects of its lists that still point back to it go with it.
                foreach (MappedProperty collection in EntityMap.Get(entity.GetType()).Of(MemberKind.Collection).Where(c => c.Inverse != null))
                {
                    var items = collection.Get(entity) as IEnumerable;
                    if (items == null)
                        continue;
                    foreach (object item in items.Cast<object>().ToList())
                    {
                        if (item != null && collection.Inverse.Get(item) == entity && !deleted.Contains(EntityMap.GetId(item)))
                            Delete(item, false);
                    }
                }
                if (save)
                    Write(new List<object>());
            }
        }

        /// <summary>Writes the object, the objects added to this context, and the new objects they reach.</summary>
        public void Save(object owner, bool refreshFirst = false)
        {
            lock (sync)
            {
                if (refreshFirst)
                    LoadChildren(owner);
                var toWrite = new List<object> { owner };
                toWrite.AddRange(added.Where(a => a != owner));
                Write(toWrite);
            }
        }

        /// <summary>Writes the objects of the owner's lists, and of their lists, down to the last level.</summary>
        public void SaveChildren(object owner)
        {
            lock (sync)
            {
                var toWrite = new List<object>();
                var seen = new HashSet<object> { owner };
                var queue = new Queue<object>();
                queue.Enqueue(owner);
                while (queue.Count > 0)
                {
                    object current = queue.Dequeue();
                    foreach (MappedProperty collection in EntityMap.Get(current.GetType()).Of(MemberKind.Collection))
                    {
                        var items = collection.Get(current) as IEnumerable;
                        if (items == null)
                            continue;
                        foreach (object item in items)
                        {
                            if (item != null && seen.Add(item))
                            {
                                toWrite.Add(item);
                                queue.Enqueue(item);
                            }
                        }
                    }
                }
                Write(toWrite);
            }
        }

        /// <summary>
        /// Adds the new objects reached from the given ones, gives the new objects their identifiers, and writes
        /// them all, with the pending deletions, in one transaction.
        /// </summary>
        private void Write(List<object> toWrite)
        {
            var set = new HashSet<object>(toWrite);
            for (int i = 0; i < toWrite.Count; i++)
            {
                foreach (object reached in Reached(toWrite[i]))
                {
                    if (EntityMap.GetId(reached) <= 0 && set.Add(reached))
                        toWrite.Add(reached);
                }
            }

            using (NpgsqlConnection connection = factory.Config.OpenConnection())
            using (NpgsqlTransaction transaction = connection.BeginTransaction())
            {
                var fresh = toWrite.Where(e => EntityMap.GetId(e) <= 0).ToList();
                if (fresh.Count > 0)
                {
                    using (var command = new NpgsqlCommand("SELECT nextval(pg_get_serial_sequence('dw_object', 'identifier')) FROM generate_series(1, @n)", connection, transaction))
                    {
                        command.Parameters.AddWithValue("n", fresh.Count);
                        using (NpgsqlDataReader reader = command.ExecuteReader())
                        {
                            foreach (object entity in fresh)
                            {
                                reader.Read();
                                EntityMap.SetId(entity, reader.GetInt64(0));
                            }
                        }
                    }
                }

                foreach (object entity in toWrite)
                {
                    long id = EntityMap.GetId(entity);
                    EntityMap map = EntityMap.Get(entity.GetType());
                    using (var command = new NpgsqlCommand(
                        "INSERT INTO dw_object (identifier, kind, clr_type, data) VALUES (@id, @kind, @type, @data) " +
                        "ON CONFLICT (identifier) DO UPDATE SET kind = EXCLUDED.kind, clr_type = EXCLUDED.clr_type, data = EXCLUDED.data",
                        connection, transaction))
                    {
                        command.Parameters.AddWithValue("id", id);
                        command.Parameters.AddWithValue("kind", map.Kind);
                        command.Parameters.AddWithValue("type", entity.GetType().AssemblyQualifiedName);
                        command.Parameters.AddWithValue("data", NpgsqlDbType.Jsonb, Serialize(entity, map).ToString(Formatting.None));
                        command.ExecuteNonQuery();
                    }
                    loaded[id] = entity;
                    factory.BindLayer(entity, onlyIfMissing: true);
                    FixUp(entity, map);
                }

                if (deleted.Count > 0)
                {
                    using (var command = new NpgsqlCommand("DELETE FROM dw_object WHERE identifier = ANY(@ids)", connection, transaction))
                    {
                        command.Parameters.Add(new NpgsqlParameter("ids", NpgsqlDbType.Array | NpgsqlDbType.Bigint) { Value = deleted.ToArray() });
                        command.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
            deleted.Clear();
            added.RemoveAll(set.Contains);
        }

        /// <summary>
        /// As the entity framework fixes up relationships on a save: an object that refers to another one is put in
        /// that one's list of the objects that refer to it.
        /// </summary>
        private static void FixUp(object entity, EntityMap map)
        {
            foreach (MappedProperty reference in map.Of(MemberKind.Reference))
            {
                object target = reference.Get(entity);
                if (target == null)
                    continue;
                foreach (MappedProperty collection in EntityMap.Get(target.GetType()).Of(MemberKind.Collection))
                {
                    var list = collection.Get(target) as IList;
                    if (list != null && collection.Inverse != null && collection.Inverse.Name == reference.Name
                        && collection.ElementType.IsInstanceOfType(entity) && !list.Contains(entity))
                        list.Add(entity);
                }
            }
        }

        /// <summary>The stored objects the entity refers to and lists.</summary>
        private static IEnumerable<object> Reached(object entity)
        {
            foreach (MappedProperty property in EntityMap.Get(entity.GetType()).Properties)
            {
                if (property.Kind == MemberKind.Reference)
                {
                    object target = property.Get(entity);
                    if (target != null)
                        yield return target;
                }
                else if (property.Kind == MemberKind.Collection)
                {
                    var items = property.Get(entity) as IEnumerable;
                    if (items == null)
                        continue;
                    foreach (object item in items.Cast<object>().ToList())
                    {
                        if (item != null)
                            yield return item;
                    }
                }
            }
        }

        private static JObject Serialize(object entity, EntityMap map)
        {
            var data = new JObject();
            foreach (MappedProperty reference in map.Of(MemberKind.Reference).Where(r => r.ForeignKey != null))
            {
                object target = reference.Get(entity);
                if (target != null)
                    reference.ForeignKey.SetValue(entity, EntityMap.GetId(target), null);
            }
            foreach (MappedProperty property in map.Properties)
            {
                object value = property.Get(entity);
                switch (property.Kind)
                {
                    case MemberKind.Scalar:
                        data[property.Name] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                        break;
                    case MemberKind.Complex:
                        data[property.Name] = value == null ? JValue.CreateNull() : JToken.FromObject(value, complexSerializer);
                        break;
                    case MemberKind.Reference:
                        long id = value != null ? EntityMap.GetId(value)
                            : ForeignKeyId(entity, property);
                        data[property.Name] = id > 0 ? new JValue(id) : JValue.CreateNull();
                        break;
                    case MemberKind.Collection:
                        if (property.Inverse == null && value != null)
                            data[property.Name] = new JArray(((IEnumerable)value).Cast<object>().Where(o => o != null).Select(EntityMap.GetId).Where(i => i > 0));
                        break;
                }
            }
            return data;
        }

        /// <summary>A reference left null keeps the object its foreign key names, as the key wins then.</summary>
        private static long ForeignKeyId(object entity, MappedProperty reference)
        {
            if (reference.ForeignKey == null)
                return 0;
            object key = reference.ForeignKey.GetValue(entity, null);
            return key != null ? Convert.ToInt64(key) : 0;
        }

        #endregion
    }
}
