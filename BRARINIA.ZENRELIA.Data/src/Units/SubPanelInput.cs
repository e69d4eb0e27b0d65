/*
 * An input that adds free custom text. It is edited with the supervised-input property form, and
 * its equality adds CustomText to the base Input comparison.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class SubPanelInput : Input
    {
        public String CustomText { get; set; }

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SubPanelInput():
            this("", 0, null)
        {
        }

        /// <summary>
        /// CustomText starts as an empty string, not null.
        /// </summary>
        public SubPanelInput(String theName, UInt32 theId, EBLObject theParent):
            base(theName, theId, theParent)
        {
            CustomText = String.Empty;
        }

        #endregion Constructors

        #region EBLObject Overrides

        /// <summary>
        /// Uses the same property form as SupervisedInput.
        /// </summary>
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateSupervisedInputPropertyForm(Document, this, Parameters).ShowDialog();
        }

        [SuppressMessage("ReSharper", "BaseObjectEqualsIsObjectEquals")]
        public override Boolean Equals(Object obj)
        {
            var o = obj as SubPanelInput;
            if (o != null)
            {
                // The text is compared only after base.Equals succeeds, and an object that is not
                // a SubPanelInput is never equal.
                return base.Equals(obj) &&
                    CustomText == o.CustomText;
            }
            else
                return false;
        }

        #endregion EBLObject Overrides
    }
}
