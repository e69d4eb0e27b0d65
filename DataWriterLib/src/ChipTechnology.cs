/*
 * Pairs a card type code with a display name; the one-argument constructor reuses the card type as
 * the name, and ToString returns the name for display.
 */
using DataWriter.DbLayer;

namespace DataWriterLib
{
    public class ChipTechnology
    {
        public ChipTechnology(string cardType)
        {
            this.CardType = cardType;
            this.Name = cardType;
        }
        public ChipTechnology(string cardType, string name)
        {
            this.CardType = cardType;
            this.Name = name;
        }
        public string CardType { get; set; }
        public string Name { get; set; }
        public override string ToString()
        {
            return this.Name;
        }
    }
}
