namespace DataWriter.DbLayer
{
    /// <summary>
    /// Interface für Datenbankmodelle
    /// </summary>
    public interface IDbLayer<T> where T : DWObject<T>
    {
        /// <summary>
        /// Must be called before any DB operation so the layer knows which object it persists.
        /// </summary>
        void SetOwner(T owner);

        /// <summary>
        /// Shares the context of another object so both are saved in the same unit of work.
        /// </summary>
        void SetContext<TContext>(TContext objContext) where TContext : DWObject<TContext>;

        /// <summary>
        /// Schreibt Objekt in DB
        /// </summary>
        /// <param name="refreshFirst">als erstes Aus der DB neu Laden? Damit Properties, die nicht laufend gecached werden aktualisiert werden</param>
        void SaveToDB(bool refreshFirst = false);

        /// <summary>
        /// Saves only dependent objects; the owner itself is written by SaveToDB.
        /// </summary>
        void SaveChildrensToDB();

        /// <summary>
        /// Copies the values of the given database object into the owner.
        /// </summary>
        void LoadFromDB(object dbObject);

        void LoadChildrensFromDB();

        /// <summary>
        /// Löscht Objekt aus der DB
        /// </summary>
        /// <param name="save">sollen die änderungen im Context gespeichert werden?</param>
        void DeleteFromDB(bool save = true);

        /// <summary>
        /// Fügt Objekt in DB ein
        /// </summary>
        void AddToDB();

        /// <summary>
        /// Links the owner to the current context without inserting it.
        /// </summary>
        void Attach();

        DbLayerFactory GetFactory();
    }
}
