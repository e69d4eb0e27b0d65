/*
 * Base for every node of the chip tree. Conditions and actions share one Childrens list, and each
 * child links back to its Parent. Conditions and Actions are typed views of that list sorted by
 * Priority, while list position decides where new children are placed. Adding or inserting a child
 * sets its parent link and copies the parent's positive Identifier into Parent_Identifier. The
 * child is then placed in the list and its DbLayer adds it to the database. Cloning copies type,
 * template, priority and the enabled flag, and it can clone each child into the copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DataWriterReaderLib;
using DataWriterLib.Service;
using DataWriter.DbLayer;
using log4net;
using DataWriterLib.Properties;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DataWriterLib.Chip
{
    [Table(CHIPOBJECT_TABLE)]
    [Serializable()]
    [DataContract]
    public abstract class ChipObject : DWObject<ChipObject>
    {
        public const string CHIPOBJECT_TABLE = "ChipObjects";

        protected static readonly ILog log = LogManager.GetLogger(typeof(ChipObject));

        public abstract string Name { get; }
        public abstract string Description { get; }

        public ChipObject()
            : base()
        {
            Type = "UNKNOWN";
            IsEnabled = true;
            Childrens = new List<ChipObject>();
        }

        [XmlIgnore, IgnoreDataMember()]
        public virtual EncodingTemplate Template { get; set; }
        [XmlIgnore, IgnoreDataMember()]
        [ForeignKey("Template")]
        public long? Template_Identifier { get; set; }

        [DataMember(Order=0)]
        public string Type { get; set; }
        [DataMember()]
        public int Priority { get; set; }
        [DataMember()]
        public bool IsEnabled { get; set; }
        /// <summary>
        /// Set by AddChildren and InsertChildren only when the parent has a positive Identifier;
        /// RemoveChildren clears it only when it also deletes from the database.
        /// </summary>
        [XmlIgnore, IgnoreDataMember()]
        [ForeignKey("Parent")]
        public long? Parent_Identifier { get; set; }
        [DataMember()]
        public virtual ChipObject Parent { get; set; }

        [DataMember()]
        public List<ChipObject> Childrens { get; set; }

        /// <summary>
        /// Evaluated again on each enumeration; OrderBy is stable, so children with equal Priority
        /// keep their list order.
        /// </summary>
        public IEnumerable<ChipCondition> Conditions
        {
            get
            {
                return Childrens.OfType<ChipCondition>().OrderBy(o => o.Priority);
            }
        }

        public IEnumerable<ChipAction> Actions
        {
            get
            {
                return Childrens.OfType<ChipAction>().OrderBy(o => o.Priority);
            }
        }

        public void AddChildren(ChipObject obj)
        {
            obj.Parent = this;
            // A parent with no positive Identifier leaves the child's key unset, so only the
            // navigation link ties them.
            if (this.Identifier > 0)
            {
                obj.Parent_Identifier = this.Identifier;
            }

            // Conditions go right after the last condition in the list, otherwise at the front;
            // actions are appended.
            if (obj as ChipCondition != null)
            {
                // Example: with children [C1, C2, A1], C2 is at index 1, so a new condition goes
                // to index 2, ahead of A1; with no conditions it goes to index 0.
                int position = 0;
                ChipCondition lastCondition = Childrens.OfType<ChipCondition>().LastOrDefault();
                if (lastCondition != null)
                {
                    position = Childrens.IndexOf(lastCondition) + 1;
                }

                Childrens.Insert(position, obj);
            }
            else
            {
                Childrens.Add(obj);
            }
            // The database add runs only after the child is linked and placed in the list.
            obj.DbLayer.AddToDB();
        }

        /// <summary>
        /// A child that is not in the list is left untouched in memory, but with removeFromDb it is
        /// still deleted from the database.
        /// </summary>
        public void RemoveChildren(ChipObject obj, bool removeFromDb=false)
        {
            if (Childrens.Contains(obj))
            {
                if (this.Identifier > 0)
                {
                    if (removeFromDb)
                        obj.Parent_Identifier = null;
                }
                obj.Parent = null;
                Childrens.Remove(obj);
            }
            if (removeFromDb) obj.DbLayer.DeleteFromDB(true);
        }

        public int IndexOfChildren(ChipObject obj)
        {
            return Childrens.IndexOf(obj);
        }

        public void InsertChildren(int index, ChipObject obj)
        {
            obj.Parent = this;
            if (this.Identifier > 0)
            {
                obj.Parent_Identifier = this.Identifier;
            }
            // An index of zero or below becomes the slot after the last entry of Conditions, which
            // sorts by Priority rather than by list order. Example: index -1 with conditions at
            // positions 0 and 1 inserts at 2. A positive index is used as given and must not
            // exceed Childrens.Count.
            if (index <= 0)
            {
                index = 0;
                ChipCondition condition = Conditions.LastOrDefault();
                if (condition != null)
                {
                    index = Childrens.IndexOf(condition) + 1;
                }
            }

            Childrens.Insert(index, obj);
            obj.DbLayer.AddToDB();
        }

        public ChipObject GetNextChildren(ChipObject obj)
        {
            return Childrens.GetNext(obj);
        }

        public ChipObject GetPreviousChildren(ChipObject obj)
        {
            return Childrens.GetPrevious(obj);
        }

        public override string ToString()
        {
            // Objects with no positive Identifier show only their Name; saved ones show, for
            // example, "12: Name".
            if (this.Identifier > 0)
            {
                return string.Format("{0}: {1}", this.Identifier, this.Name);
            }
            else
            {
                return Name;
            }
        }

        public override void Clone(object copy)
        {
            ChipObject clone = copy as ChipObject;
            this.Clone(clone, true);
        }

        /// <summary>
        /// The copy's own Parent is left unchanged. Each child is copied through its own Clone(),
        /// which for actions copies their descendants too. The copy is attached with AddChildren,
        /// so conditions are moved ahead of actions again and each copy is added to the database.
        /// </summary>
        public virtual void Clone(object copy, bool copyChildrens)
        {
            ChipObject clone = copy as ChipObject;
            clone.Type = this.Type;
            clone.Template = this.Template;
            clone.Priority = this.Priority;
            clone.IsEnabled = this.IsEnabled;

            if (copyChildrens)
            {
                foreach (ChipObject c in Childrens)
                {
                    ChipObject cloneC = c.Clone() as ChipObject;
                    cloneC.Parent = clone;
                    clone.AddChildren(cloneC);
                }
            }
        }

        public virtual void Cleanup()
        {
        }
    }
}
