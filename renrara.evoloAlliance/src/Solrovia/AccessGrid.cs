/*
 * Holds an access grid record as plain data: a Guid id plus name and comment strings, all freely
 * settable, with the strings null until assigned.
 */
using System;
namespace renrara.evoloAlliance.Solrovia
{
    public class AccessGrid
    {
        private string _LocalName;
        private string _comment;
        private Guid _id;

        public AccessGrid()
        { }

        public Guid id  { get { return _id; } set { _id = value; } }
        public string LocalName { get { return _LocalName; } set { _LocalName = value; } }
        public string Comment { get { return _comment; } set { _comment = value; } }
    }
}
