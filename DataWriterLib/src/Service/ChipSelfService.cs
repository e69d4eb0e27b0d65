/*
 * Fills one read-only CSN data field with the chip identifier when encoding finishes, optionally
 * converting it to LSB order. It also pushes the same value, as bytes, into the record's
 * per-record context through the base class's SetData. That context comes from
 * CreateRecordContext, which the base class calls the first time InitServiceForRecord sees a
 * record.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using System.Xml.Serialization;
using System.Runtime.Serialization;

using log4net;

using CommonLib;
using CommonLib.Interop;

using DataWriterLib.Chip;
using DataWriterLib.Process;

using DataWriterReaderLib;

namespace DataWriterLib.Service
{
    public class ChipSelfService : ChipService
	{
		public const string CSN_FIELDNAME = "CSN";

		public ChipSelfService()
		{
			// New instances keep the identifier in the order it was read; Clone carries this
			// setting over to the copy.
			IsMSB = true;
		}

		[DataMember]
		public bool IsMSB
		{
			get;
			set;
		}

		public override string Name
		{
			get { return Properties.Resources.SelfServiceName; }
		}

		public override string GetDescription()
		{
			return Properties.Resources.SelfServiceDescription;
		}

		public override void GenerateDataFields()
		{
            DataFields = new List<EncodingTemplateField>();

			GenericEncodingTemplateField csnEncodingTemplateField = new GenericEncodingTemplateField(CSN_FIELDNAME, this, string.Empty);
			csnEncodingTemplateField.IsReadOnlyField = true;
            DataFields.Add(csnEncodingTemplateField);
		}

		protected override ChipServiceRecordContext CreateRecordContext(TaskRecord record)
		{
			return new ChipSelfServiceRecordContext(this, record);
		}

		public override void InformServiceCompleted(EncodingProcessRecord processRecord, TaskRecord record, EncodingContext context)
		{
			// Records without a CSN field are left untouched, and no change is reported.
			TaskRecordField csnField = record.GetFieldByName(CSN_FIELDNAME);

			if (csnField != null)
			{
				string csn = context.ChipIdentifier;
				if ( !IsMSB )
				{
					csn = NumberDisplay.NumberDisplayProcess ( csn, NumberVisualization.None, NumberRepresentation.LSB );
				}
				csnField.Value = csn;
				// An empty identifier still becomes the field value, but no bytes are stored
				// because there is nothing to convert.
				if ( !string.IsNullOrEmpty ( csn ) )
				{
					SetData(record, ByteArrayToString.HexStringToByteArray(csn));
				}

				if (processRecord != null)
				{
					processRecord.OnFieldValueChanged(csnField);
				}
			}
		}

		public override object Clone()
		{
			ChipSelfService ret = new ChipSelfService();
			Clone(ret);
			return ret;
		}

		public override void Clone(object copy)
		{
			base.Clone(copy);
			(copy as ChipSelfService).IsMSB = IsMSB;
		}
	}
}
