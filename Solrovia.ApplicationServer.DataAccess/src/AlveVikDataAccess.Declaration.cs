using Solrovia.Server;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Class to access the Solrovia Objects in the database
    /// </summary>
    public partial class AlveVikDataAccess : DataAccessBaseMain, IAlveVikDataAccess
    {
    }
}
