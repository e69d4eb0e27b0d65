/*
 * Declares two ways to write a ProductionSSD in place: one takes only the loop unit count and main
 * board type, and the other adds an sn string, a test count, a production date and a list of
 * dates.
 */
namespace BRARINIA.ZENRELIA.SSDWriter
{
    using SSD;
    using System;
    using System.Collections.Generic;

    public interface IProductionSSDWriter
    {
        void WriteSSD(
            ref ProductionSSD ssd,
            int nLoopUnits,
            ProductionSSD.MainBoardType mbType);

        void WriteSSD(
            ref ProductionSSD ssd,
            string sn,
            int nTests,
            int nLoopUnits,
            ProductionSSD.MainBoardType mbType,
            System.DateTime prodDate,
            List<DateTime> repDates);
    }
}
