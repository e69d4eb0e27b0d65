/*
 * An input with a supervision flag and a supervision mode. IsSupervised is true when either the
 * flag is set or the mode is max_f, torlauf_max_f or EOL. IsSupervisedByEOL looks only at the
 * mode, and Equals adds both fields to the base comparison.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Klasse für z.B. unabhängige überwachte Eingänge usw
    /// </summary>
    public class SupervisedInput : Input
    {
        private Boolean _Supervised;

        public Boolean Supervised
        {
            get { return _Supervised; }
            set { _Supervised = value; }
        }

        public eSupervisionMode SupervisionMode { get; set; }

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SupervisedInput() :
            this("", 0, null)
        { }

        public SupervisedInput(string theName, uint theId, EBLObject theParent) :
            base(theName, theId, theParent)
        {
           // New inputs start unsupervised by flag, so IsSupervised then depends only on
           // SupervisionMode.
           _Supervised = false;
        }

        #endregion Constructors
        
        #region EBLObject Overrides

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateSupervisedInputPropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// For example, Supervised false with mode EOL gives true, and Supervised true gives true
        /// with any mode.
        /// </summary>
        public override Boolean IsSupervised() 
        {
            return Supervised ||
                SupervisionMode == eSupervisionMode.max_f ||
                SupervisionMode == eSupervisionMode.torlauf_max_f ||
                SupervisionMode == eSupervisionMode.EOL;
        }

        /// <summary>
        /// Ignores the Supervised flag. A flag-supervised input with another mode returns false
        /// here.
        /// </summary>
        public override Boolean IsSupervisedByEOL()
        {
            return SupervisionMode == eSupervisionMode.EOL;
        }

        [SuppressMessage("ReSharper", "BaseObjectEqualsIsObjectEquals")]
        public override Boolean Equals(Object obj)
        {
            SupervisedInput o = obj as SupervisedInput;
            if (o != null)
            {
                // Both the flag and the mode must match after the base comparison succeeds.
                return base.Equals(obj) &&
                    Supervised == o.Supervised && SupervisionMode == o.SupervisionMode;
            }
            else
                return false;
        }

        #endregion EBLObject Overrides
    }
}
