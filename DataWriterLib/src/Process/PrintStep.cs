/*
 * Creation step of type Print whose ApplyOnServer does nothing. Clone makes a new PrintStep with
 * the parameterless constructor and hands it to Clone(object), so the copy starts with a null
 * factory and the Wait state.
 */
using System;
using DataWriterReaderLib;
using DataWriterReaderLib.Printing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using log4net;

namespace DataWriterLib.Process
{
	[DataContract]
	public class PrintStep : CreationStep
	{
		public PrintStep()
		{
		}

		public PrintStep(DataWriter.DbLayer.DbLayerFactory factory) : base(factory)
		{
		}

		public override StepType Type
		{
			get { return StepType.Print; }
		}

		public override void ApplyOnServer(EncodingProcessRecord processRecord)
		{
		}

		public override object Clone()
		{
			var res = new PrintStep();
			Clone(res);
			return res;
		}
	}
}
