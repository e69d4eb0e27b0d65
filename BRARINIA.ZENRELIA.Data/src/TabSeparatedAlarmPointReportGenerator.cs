/*
 * Writes the same 13 alarm-point columns as the HTML report, but as tab-separated text: a
 * localized header line, then one line per alarm point. Loops, loop units, inputs and expansion
 * boards are written by numeric Id, and time channels by Name. No escaping is applied, so a tab or
 * line break inside FreeText or a name shifts the columns that follow.
 */
using System;
using System.IO;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public class TabSeparatedAlarmPointReportGenerator : IReportGenerator
    {
        /// <summary>
        /// The yes and no text comes from BRARINIA.ZENRELIA.Resources, while the header uses
        /// DotNetResources.ResManager.
        /// </summary>
        private string YesNo(bool f)
        {
            if (!f)
                return BRARINIA.ZENRELIA.Resources.INSTDOC_No;
            else return BRARINIA.ZENRELIA.Resources.INSTDOC_Yes;
        }
        /// <summary>
        /// A null loop gives an empty field; otherwise its numeric Id is written as decimal text.
        /// </summary>
        private string ILoopId(ILoop ob)
        {
            if (ob == null)
                return string.Empty;
            return ob.Id.ToString();
        }
        private string EBLObjectId(EBLObject ob)
        {
            if (ob == null)
                return string.Empty;
            return ob.Id.ToString();
        }
        /// <summary>
        /// A null object gives an empty field. A null Name also concatenates as empty.
        /// </summary>
        private string EBLObjectName(EBLObject ob)
        {
            if (ob == null)
                return string.Empty;
            return ob.Name;
        }
        private string TechnicalNumberString(TechnicalNumber t)
        {
            if (t == null)
                return string.Empty;
            return t.ToString();
        }
        private string DocumentAlarmPoint(AlarmPoint AP)
        {
            return AP.ToString()
                + "\t" + TechnicalNumberString(AP.TechnicalNumber)
                + "\t" + AP.ParentControlUnit.ToString()
                + "\t" + ILoopId(AP.ParentLoop)
                + "\t" + EBLObjectId(AP.ParentLoopUnit)
                + "\t" + EBLObjectId(AP.ParentInput)
                + "\t" + EBLObjectId(AP.ParentExpansionBoard)
                + "\t" + AP.FreeText
                + "\t" + YesNo(AP.Delayed)
                + "\t" + YesNo(AP.QuietAlarm)
                + "\t" + EBLObjectName(AP.AlertAnnunciationTimeChannel)
                + "\t" + EBLObjectName(AP.DisableTimeChannel)
                + "\t" + EBLObjectName(AP.TwoUnitDependentTimeChannel);
        }
        public void CreateReport(IDocument Document, String FilePath)
        {
            // FileMode.Create overwrites an existing file. A StreamWriter built on a Stream writes
            // UTF-8 without a byte order mark.
            StreamWriter writer = new StreamWriter(new FileStream(FilePath, FileMode.Create));
            writer.WriteLine(String.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}", BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_AlarmPoint,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_TechnicalNumber,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_ControlUnit,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_LoopString,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_LoopUnitString,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Input,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_ExpansionBoard,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_Text,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_Delayed,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_QuietAlarm,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_AlertAnnunciationTimeChannel,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_DisableTimeChannel,
                BRARINIA.ZENRELIA.DotNetResources.ResManager.GENERAL_DependentTC
                ));
            // The file has one line per alarm point. With no alarm points, it holds only the
            // header line.
            foreach (AlarmPoint AP in Document.AlarmPoints)
            {
                writer.WriteLine(DocumentAlarmPoint(AP));
            }
            writer.Flush();
            writer.Close();
        }
    }
}
