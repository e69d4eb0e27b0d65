/*
 * Models an interlocking combination, addressed by Area and Point. It links one selected input and
 * one selected output, along with fault-detection time, buzzer, latching and text settings.
 * Selecting an input or output writes this combination's Id into that object's InterlockingIndex.
 * Id therefore has to be set before the selections are made, and changing it later does not update
 * them. A static pattern and flag, shared by all instances, control whether ToString prefixes the
 * area and point. A separate comparer sorts combinations by area, then point.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class InterlockingCombination : EBLObject
    {
        private int  mArea;
        private int  mPoint;
        private int  mFaultDetectionTime;
        private bool fActivateBuzzer;
        private bool fLatchingOutput;
        private bool fFault;
        private Output mSelectedOutput;
        private Input mSelectedInput;
        private string mText;

        /// <summary>
        /// A static flag, so changing it alters ToString for every combination at once.
        /// </summary>
        public static bool ShowAreaPointToString
        {
            get { return _ShowAreaPointInToString; }
            set { _ShowAreaPointInToString = value; }
        }

        public override string IdName
        {
            get { return string.Format(Resources.IdNameInterlockingCombination, Area, Point); }
        }

        public int Area
        {
            get { return mArea; }
            set { mArea = value; }
        }

        public int Point
        {
            get { return mPoint; }
            set { mPoint = value; }
        }

        public int FaultDetectionTime
        {
            get { return mFaultDetectionTime; }
            set { mFaultDetectionTime = value; }
        }

        public bool ActivateBuzzer
        {
            get { return fActivateBuzzer; }
            set { fActivateBuzzer = value; }
        }

        public bool LatchingOutput
        {
            get { return fLatchingOutput; }
            set { fLatchingOutput = value; }
        }

        public bool Fault
        {
            get { return fFault; }
            set { fFault = value; }
        }

        public Output SelectedOutput
        {
            get { return mSelectedOutput; }
            set 
            { 
                // Only the new output is stamped, and a previously selected output keeps the Id
                // written to it earlier.
                mSelectedOutput = value;
                if (mSelectedOutput != null)
                {
                    mSelectedOutput.InterlockingIndex = (int)Id;
                }
            }
        }

        public Input SelectedInput
        {
            get { return mSelectedInput; }
            set 
            { 
                // The same stamping as for outputs: the new input gets this Id, and any earlier
                // input keeps its old value.
                mSelectedInput = value;
                if(mSelectedInput!=null)
                {
                    mSelectedInput.InterlockingIndex = (int)Id;
                }
            }
        }

        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        public InterlockingCombination()
            : base("", 0, null)
        {
        }

        public InterlockingCombination(EBLObject theParent) : base("", 0, theParent) { }

        public InterlockingCombination(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent)
        {}

        /// <summary>
        /// Read from resources when the type is first initialised, and shared by all instances
        /// until the setter replaces it.
        /// </summary>
        static string _AreaPointInToStringPattern = ResManager.ZoneAddressPatternG3;
        public static string AreaPointInToStringPattern
        {
            get
            {
                return _AreaPointInToStringPattern;
            }

            set
            {
                _AreaPointInToStringPattern = value;
            }
        }

        static bool _ShowAreaPointInToString = true;

        public override string ToString()
        {
            if (ShowAreaPointToString)
            {
                // The pattern is formatted with Area as {0} and Point as {1}, followed by a space
                // and the base text.
                return string.Format(_AreaPointInToStringPattern, Area, Point) + " " + base.ToString();
            }
            return base.ToString();
        }

        /// <summary>
        /// This is Id itself seen as an int. Setting it changes Id but does not update the
        /// InterlockingIndex already written into the selected input or output.
        /// </summary>
        public int InterlockingIndex
        {
            get { return (int)Id; }
            set { Id = (uint)value; }
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetInterlockingCombinationMenu(this);
        }

        public override int TreeViewImageListIndex
        {
            get { return (int)ImageIndex.InterlockingCombination; }
        }

        public override uint TreeNodeId
        {
            get
            {
                // Area 2, Point 7 gives node id 207. The value stays distinct per area only while
                // Point stays between 0 and 99.
                return (uint)(Area*100 + Point);
            }
        }

        public override void Trace(string Indent)
        {
            base.Trace(Indent);
            System.Diagnostics.Trace.WriteLine(Indent + "Ix = " + InterlockingIndex.ToString());
            // Null selections are traced as "null" rather than dereferenced.
            if (SelectedInput != null)
            {
                System.Diagnostics.Trace.WriteLine(Indent + "In = " + SelectedInput.UniqueId.ToString());
            }
            else
            {
                System.Diagnostics.Trace.WriteLine(Indent + "In = null");
            }
            if (SelectedOutput != null)
            {
                System.Diagnostics.Trace.WriteLine(Indent + "Out = " + SelectedOutput.UniqueId.ToString());
            }
            else
            {
                System.Diagnostics.Trace.WriteLine(Indent + "Out = null");
            }
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateInterlockingCombinationPropertyForm(Document, this, Parameters).ShowDialog();
        }
        #endregion

    }

    /// <summary>
    /// Orders combinations by the same Area*100+Point score used for TreeNodeId. For example, (1,5)
    /// scores 105 and sorts before (2,0), which scores 200.
    /// </summary>
    public class InterlockingCombinationAreaPointComparer : IComparer<InterlockingCombination>
    {
        uint ComputeScore(InterlockingCombination IC)
        {
            return (uint)(IC.Area * 100 + IC.Point);
        }

        #region IComparer<InterlockingCombination> Members

        int IComparer<InterlockingCombination>.Compare(InterlockingCombination x, InterlockingCombination y)
        {
            uint sx = ComputeScore(x);
            uint sy = ComputeScore(y);

            if (sx < sy)
            {
                return -1;
            }

            // Equal scores return 0, so combinations with the same area and point compare as
            // equal.
            if (sx == sy)
            {
                return 0;
            }

            return 1;
        }

        #endregion
    }

}
