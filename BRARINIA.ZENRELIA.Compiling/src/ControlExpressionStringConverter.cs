using System;

namespace BRARINIA.ZENRELIA.Compiling
{
    /// <summary>
    /// Base converter that returns the input unchanged, null included; subclasses override the
    /// method to apply a real conversion.
    /// </summary>
    public class ControlExpressionStringConverter
    {
        public virtual string JapaneseFullSizeToHalfSizeExceptKatakana(string S)
        {
            return S;
        }
    }

    public class JapaneseStringConverter : ControlExpressionStringConverter
    {
        public override string JapaneseFullSizeToHalfSizeExceptKatakana(string S)
        {
            // Delegates to the static Text.Convert helper in place of the base pass-through.
            return BRARINIA.ZENRELIA.Text.Convert.JapaneseFullSizeToHalfSizeExceptKatakana(S);
        }
    }
}
