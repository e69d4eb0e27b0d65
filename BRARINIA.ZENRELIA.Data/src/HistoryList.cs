/*
 * Keeps a rolling log of file events for one document, each record stamped with the document's
 * current path, title and local time. Saved and Opened both append at the end and then trim from
 * the front, so records stay oldest first, and NewestEntry reads the last one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Resource;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.Data
{
    public class HistoryList : List<HistoryRecord>
    {
        /// <summary>
        /// Cap checked after each append: adding an eleventh record removes index 0.
        /// </summary>
        private const int MaxItemsInList = 10;
        private IDocument _Document;
        public HistoryList(IDocument doc)
            : base()
        {
            _Document = doc;
        }

        public void Saved()
        {
            HistoryRecord r = new HistoryRecord();
            r.Path = _Document.FilePath;
            r.Comment = "Saved by " + _Document.Title;
            r.TimeStamp = DateTime.Now;
            base.Add(r);
            while (Count > MaxItemsInList)
            {
                base.RemoveAt(0);
            }
        }

        public void Opened()
        {
            HistoryRecord r = new HistoryRecord();
            r.Path = _Document.FilePath;
            r.Comment = "Saved by " + _Document.Title;
            r.TimeStamp = DateTime.Now;
            base.Add(r);
            while (Count > MaxItemsInList)
            {
                base.RemoveAt(0);
            }
        }

        public HistoryRecord NewestEntry
        {
            get
            {
                // Returns null on an empty list instead of throwing on index -1.
                if (Count > 0)
                {
                    return base[Count - 1];
                }
                return null;
            }
        }
    }
}
