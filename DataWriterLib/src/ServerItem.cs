/*
 * Describes a remote server as a serializable DbLayer object: a display name that defaults to
 * "Remote Server", and a ServerEntryPoint. Only the two [DataMember] properties take part in
 * data-contract serialization. Cloning copies the name and gives the copy its own entry point from
 * ServerEntryPoint.Clone, or null when none is set.
 */
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using DataWriterReaderLib;
using DataWriter.DbLayer;

namespace DataWriterLib
{
    [DataContract]
    public class ServerItem : DWObject<ServerItem>
    {
        public ServerItem()
            : base(null)
        {
            Name = "Remote Server";
            EntryPoint = new ServerEntryPoint();
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public ServerEntryPoint EntryPoint { get; set; }


        public override object Clone()
        {
            ServerItem serveritem = new ServerItem();
            Clone(serveritem);
            return serveritem;
        }

        public override void Clone(object copy)
        {
            (copy as ServerItem).Name = this.Name;
            (copy as ServerItem).EntryPoint = this.EntryPoint != null ? this.EntryPoint.Clone() as ServerEntryPoint : null;
        }

        /// <summary>
        /// Lists and combo boxes show the name; this returns null if Name has been cleared.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

    }
}
