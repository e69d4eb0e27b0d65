using System;
using System.ComponentModel;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Base of every object of the installation model: a name and an id under a parent. The
    /// parent chain gives the document, the owning control unit, loop, loop unit, input and
    /// expansion board, the hierarchical names and the EBL address ("S0C1L2U15").
    /// </summary>
    public class EBLObject : INotifyPropertyChanged, IComparable
    {
        /// <summary>
        /// Tree node ids of relay and supervised voltage outputs are offset by these values, so
        /// that they differ from the ids of sibling nodes.
        /// </summary>
        public int TreeNodeIdOffsetRelayOutput => 500;
        public int TreeNodeIdOffsetSupervisedOutput => 1000;

        protected EBLObject _Parent;
        protected string _Name;
        protected uint _Id;

        private string _EditName;
        private uint _EditId;
        private bool _Editing;

        public EBLObject()
            : this("", 0, null)
        {
        }

        public EBLObject(string theName, uint theId, EBLObject theParent)
        {
            _Name = theName;
            _Id = theId;
            _Parent = theParent;
        }

        protected EBLObject(string theName, uint theId, EBLObject theParent, object theTag, int theSSDIndex)
            : this(theName, theId, theParent)
        {
            Tag = theTag;
            SSDIndex = theSSDIndex;
        }

        #region Properties

        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public virtual uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public virtual EBLObject Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        public object Tag { get; set; }

        private static int _NextUniqueId;

        /// <summary>
        /// Number given to each object when it is made, unique within the run.
        /// </summary>
        public int UniqueId { get; } = System.Threading.Interlocked.Increment(ref _NextUniqueId);

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }

        /// <summary>
        /// Position of the object in the configuration image; set by the SSD writers.
        /// </summary>
        public virtual int SSDIndex { get; set; }

        /// <summary>
        /// The document the object belongs to, found through the parent chain up to the system.
        /// An object without a parent uses the application's current document.
        /// </summary>
        public virtual IDocument Document
        {
            get { return _Parent != null ? _Parent.Document : Application.Instance.Document; }
        }

        public virtual ControlUnit ParentControlUnit
        {
            get { return _Parent != null ? _Parent.ParentControlUnit : null; }
        }

        public virtual ILoop ParentLoop
        {
            get { return _Parent != null ? _Parent.ParentLoop : null; }
        }

        public virtual LoopUnit ParentLoopUnit
        {
            get { return _Parent != null ? _Parent.ParentLoopUnit : null; }
        }

        public virtual Input ParentInput
        {
            get { return _Parent != null ? _Parent.ParentInput : null; }
        }

        public virtual ExpansionBoard ParentExpansionBoard
        {
            get { return _Parent != null ? _Parent.ParentExpansionBoard : null; }
        }

        #endregion

        #region Names and addresses

        public virtual string IdName
        {
            get { return Name; }
        }

        public virtual string ShortIdName
        {
            get { return IdName; }
        }

        /// <summary>
        /// Names from the top of the tree down to this object, separated by ", ".
        /// </summary>
        public virtual string HierarchicalName
        {
            get { return _Parent != null ? _Parent.HierarchicalName + ", " + Name : Name; }
        }

        public virtual string HierarchicalIdName
        {
            get { return _Parent != null ? _Parent.HierarchicalIdName + ", " + IdName : IdName; }
        }

        public virtual string ShortHierarchicalIdName
        {
            get { return _Parent != null ? _Parent.ShortHierarchicalIdName + ", " + ShortIdName : ShortIdName; }
        }

        /// <summary>
        /// Objects that add no letter of their own share the address of their parent.
        /// </summary>
        public virtual string EBLAddress
        {
            get { return _Parent != null ? _Parent.EBLAddress : string.Empty; }
        }

        /// <summary>
        /// Resolves the rest of an address below this object; an empty rest is the object itself.
        /// </summary>
        public virtual EBLObject FindEBLObjectWithEBLAddress(string Address)
        {
            return Address == string.Empty ? this : null;
        }

        /// <summary>
        /// Orders by EBL address, part by part, numbers compared as numbers ("L1U2" before "L1U10").
        /// </summary>
        public int CompareToEBLAddress(object o)
        {
            string A = EBLAddress;
            string B = ((EBLObject)o).EBLAddress;
            while (A != string.Empty && B != string.Empty)
            {
                char CA, CB;
                int IA, IB;
                Common.Tools.Tools.NextFromEBLAddress(ref A, out CA, out IA);
                Common.Tools.Tools.NextFromEBLAddress(ref B, out CB, out IB);
                if (CA != CB)
                    return CA.CompareTo(CB);
                if (IA != IB)
                    return IA.CompareTo(IB);
            }
            return A.Length.CompareTo(B.Length);
        }

        /// <summary>
        /// Collections of the document (inputs, outputs, control units) are kept in EBL address
        /// order; classes with an order of their own implement IComparable themselves.
        /// </summary>
        int IComparable.CompareTo(object o)
        {
            return CompareToEBLAddress(o);
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region Tree view

        public virtual uint TreeNodeId
        {
            get { return Id; }
        }

        public virtual int TreeViewImageListIndex
        {
            get { return 0; }
        }

        public virtual bool ShowInTreeView
        {
            get { return true; }
        }

        /// <summary>
        /// The object the tree shows this one under.
        /// </summary>
        public virtual EBLObject TreeViewParent
        {
            get { return _Parent; }
        }

        public virtual string GetTreeNodeToolTip()
        {
            return HierarchicalIdName;
        }

        public virtual ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return null;
        }

        /// <summary>
        /// Menu whose items call the handler straight away; objects with such a menu override this.
        /// </summary>
        public virtual ContextMenuStrip GetContextMenuStrip(IEBLMenuEventHandler E)
        {
            return null;
        }

        public virtual void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
        }

        /// <summary>
        /// Shows the properties without letting them be changed; objects that have such a view
        /// override this.
        /// </summary>
        public virtual void EditPropertiesReadOnly(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
        }

        /// <summary>
        /// Sets the values a new object starts with in the document; objects with such values
        /// override this.
        /// </summary>
        public virtual void SuggestInitialValues(IDocument doc)
        {
        }

        public virtual bool OKToDeleteByUser()
        {
            return true;
        }

        /// <summary>
        /// A search hit on the name, with the comparison the caller asked for.
        /// </summary>
        public virtual bool Matches(FindArgs args)
        {
            return Name != null && Name.IndexOf(args.Text, args.Comparsion) >= 0;
        }

        #endregion

        #region Copy and compare

        public virtual EBLObject Clone()
        {
            return (EBLObject)MemberwiseClone();
        }

        public virtual void Assign(EBLObject O)
        {
            _Name = O._Name;
            _Id = O._Id;
        }

        public virtual bool EBLEquals(EBLObject obj)
        {
            return obj != null && Name == obj.Name && Id == obj.Id;
        }

        #endregion

        #region Editing

        /// <summary>
        /// Keeps name and id until EndEdit; CancelEdit puts them back. Nested calls keep the first
        /// snapshot.
        /// </summary>
        public void BeginEdit()
        {
            if (!_Editing)
            {
                _EditName = _Name;
                _EditId = _Id;
                _Editing = true;
            }
        }

        public void CancelEdit()
        {
            if (_Editing)
            {
                _Name = _EditName;
                _Id = _EditId;
                _Editing = false;
            }
        }

        public void EndEdit()
        {
            _Editing = false;
        }

        #endregion

        public virtual void Trace(string Indent)
        {
            System.Diagnostics.Trace.WriteLine(Indent + GetType().Name + " " + Id + ": " + Name);
        }
    }
}
