using DataWriter.DbLayer;

namespace DataWriter.Db.Entity.SQLCompact
{
    /// <summary>
    /// Database access of one object, through the current context of its factory.
    /// </summary>
    public class DbLayer<T> : IDbLayer<T> where T : DWObject<T>
    {
        private T owner;

        public DbLayer(PostgreSqlDbLayerFactory factory)
        {
            Factory = factory;
        }

        public PostgreSqlDbLayerFactory Factory { get; private set; }

        private ObjectContext Context
        {
            get { return Factory.Context; }
        }

        public void SetOwner(T owner)
        {
            this.owner = owner;
        }

        /// <summary>Works in the context of the other object from now on.</summary>
        public void SetContext<TContext>(TContext objContext) where TContext : DWObject<TContext>
        {
            var other = objContext != null ? objContext.DbLayer as DbLayer<TContext> : null;
            if (other != null)
            {
                Factory = other.Factory;
            }
        }

        public void SaveToDB(bool refreshFirst = false)
        {
            Context.Save(owner, refreshFirst);
        }

        public void SaveChildrensToDB()
        {
            Context.SaveChildren(owner);
        }

        public void LoadFromDB(object dbObject)
        {
            Context.CopyValues(dbObject, owner);
        }

        public void LoadChildrensFromDB()
        {
            Context.LoadChildren(owner);
        }

        public void DeleteFromDB(bool save = true)
        {
            Context.Delete(owner, save);
        }

        public void AddToDB()
        {
            Context.Add(owner);
        }

        public void Attach()
        {
            Context.Attach(owner);
        }

        public DbLayerFactory GetFactory()
        {
            return Factory;
        }
    }
}
