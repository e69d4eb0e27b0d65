/*
 * Abstract base for one step of record creation. Each subclass reports its StepType, which is also
 * what ToString returns, and implements ApplyOnServer, the hook that runs the step against an
 * EncodingProcessRecord.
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
	public abstract class CreationStep : DataWriter.DbLayer.DWObject<CreationStep>
	{
		public abstract StepType Type { get; }
		public CreationStep(DataWriter.DbLayer.DbLayerFactory factory = null) : base(factory)
		{
			// Every step starts in the Wait state, whether or not a factory is given.
			State = StepState.Wait;
		}
		public StepState State { get; set; }
		public virtual TaskRecord Record { get; set; }



		public override void Clone(object copy)
		{
		}

		public override string ToString()
		{
			return Type.ToString();
		}

		public abstract void ApplyOnServer(EncodingProcessRecord processRecord);

	}
}
