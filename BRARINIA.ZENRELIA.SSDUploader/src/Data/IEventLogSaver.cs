using System.Collections.Generic;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Service for saving event logs to a file
    /// </summary>
    public interface IEventLogSaver
    {
        SSDUploader Uploader
        {
            get;
            set;
        }

        /// <summary>
        /// Log1 and Log3 are enumerated by the HTML saver without a null check, and Log2 may be
        /// null; Log4 and Log5 are not read there.
        /// </summary>
        void Save(List<IMessage> Log1, List<IMessage> Log2, List<IMessage> Log3, List<IMessage> Log4, List<IMessage> Log5, string FilePath);

        void SaveEMEX(List<IMessage> Log1, string FilePath);
    }
}
