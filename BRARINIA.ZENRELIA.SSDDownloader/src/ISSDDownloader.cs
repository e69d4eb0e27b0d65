/*
 * Declares the members of a download task built on ITask: an abort call, a switch that skips the
 * system information reply, the message count and list, and the current unit and SSD.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA
{
    interface ISSDDownloader : BRARINIA.ZENRELIA.Tasks.ITask
    {
        Boolean IgnoreSystemInformationReply { get; set; }
        void Abort();

        int NumberOfMessages { get; set; }

        EBLObject CurrentDownloadingUnit { get; set; }
        BRARINIA.ZENRELIA.SSD.ISSD CurrentSSD { get; set; }

        List<IMessage> Messages { get; set; }
    }
}
