/*
 * Treats a relay output as an Output that edits through its own relay property form, uses 'R' in
 * its address and its own id name format, and adds 500 to the base tree node id.
 */
using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class RelayOutput : Output
    {
        public RelayOutput():base("",0,null)
        {
        }
        
        public RelayOutput(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent)
        {
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateRelayOutputPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override string EBLAddress
        {
            // Parent address "P" and Id 2 give "PR2".
            get { return _Parent.EBLAddress + 'R' + Id.ToString(); }
        }

        public override string IdName
        {
            get { return string.Format(Resources.IdNameRelayOutput, Id); }
        }

        public override uint TreeNodeId
        {
            // The 500 offset keeps relay ids apart from base outputs, which
            // SupervisedVoltageOutput offsets by 1000 instead.
            get { return 500 + base.TreeNodeId; }
        }
    }
}
