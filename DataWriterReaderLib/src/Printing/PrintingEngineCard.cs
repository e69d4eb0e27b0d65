using System;
using System.Collections.Generic;
using System.Drawing;
using libprintingmanager;

namespace DataWriterReaderLib.Printing
{
    /// <summary>A card of the printing engine: the printing manager's card with the record's field values.</summary>
    public class PrintingEngineCard
    {
        public PrintingEngineCard(Card card)
        {
            CardToPrint = card;
        }

        public Card CardToPrint { get; private set; }

        /// <summary>Copies the record fields into the card; with onlyExisting, only fields the card already has.</summary>
        public void SyncCardFields(IDictionary<string, object> fields, bool onlyExisting)
        {
            if (fields == null) return;
            var values = new Dictionary<string, object>();
            foreach (var f in fields)
            {
                if (!onlyExisting || CardToPrint.GetField(f.Key) != null) values[f.Key] = f.Value;
            }
            CardToPrint.SetFields(values);
        }

        /// <summary>Takes the new values of the record into the card.</summary>
        public void UpdateCard(IDictionary<string, object> fields)
        {
            SyncCardFields(fields, false);
        }

        public Image GetCardFront()
        {
            return CardToPrint.GetFront();
        }

        public Image GetCardBack()
        {
            return CardToPrint.GetBack();
        }
    }

    /// <summary>Card sides as PNG bytes, ready to be hashed and sent to a view.</summary>
    public class PrintingEngineCardEventArgs : EventArgs
    {
        public PrintingEngineCardEventArgs(CardPictureType type, Image front, Image back)
        {
            Type = type;
            Front = ToBytes(front);
            Back = ToBytes(back);
        }

        public CardPictureType Type { get; private set; }
        public byte[] Front { get; private set; }
        public byte[] Back { get; private set; }

        private static byte[] ToBytes(Image image)
        {
            if (image == null) return null;
            using (var ms = new System.IO.MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
