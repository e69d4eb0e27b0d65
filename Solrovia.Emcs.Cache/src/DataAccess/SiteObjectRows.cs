namespace Solrovia.Server.DataAccess.SqlServer
{
    /// <summary>
    /// The columns of a site-object row of the configuration database (GetAllAlveViks,
    /// GetSiteAlveViks), named by the status cache when it reads the rows.
    /// </summary>
    public class AlveVik
    {
        public long Id { get; set; }

        public int SiteNumber { get; set; }

        public long ParentId { get; set; }

        public int LogicalId { get; set; }

        public int ObjectType { get; set; }

        public string HardwareType { get; set; }
    }

    /// <summary>
    /// A site-object row as the cache keeps it: the row's parent column.
    /// </summary>
    public class CachedAlveVik
    {
        public long ParentId { get; set; }
    }

    /// <summary>
    /// The IP address column of a port row.
    /// </summary>
    public class IPPort
    {
        public string IPAddress { get; set; }
    }
}
