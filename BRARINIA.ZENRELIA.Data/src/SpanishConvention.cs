/*
 * Spanish rules that differ from the base Convention only by formatting dates day first, as
 * dd-MM-yyyy.
 */
namespace BRARINIA.ZENRELIA.Data
{
    public class SpanishConvention : Convention
    {
        public SpanishConvention()
        {
        }

        public SpanishConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }

        public override string DatePattern
        {
            get { return "dd-MM-yyyy"; }
        }
    }
}
