/*
 * Defines two creation steps, one reporting StepType.ReadId and one reporting StepType.Read, and
 * neither does anything on the server. Their parameterless constructors pass a null factory, and
 * Clone uses them to build a blank instance that the inherited Clone(object) then fills.
 */
using System;
using System.Runtime.Serialization;
using DataWriter.DbLayer;
using DataWriterReaderLib;

namespace DataWriterLib.Process
{
    [DataContract]
    public class ReadIdStep : CreationStep
    {
        public ReadIdStep()
            : base(null)
        {
        }

        public ReadIdStep(DbLayerFactory factory)
            : base(factory)
        {
        }

        public override StepType Type
        {
            get { return StepType.ReadId; }
        }

        /// <summary>
        /// Leaves the process record untouched.
        /// </summary>
        public override void ApplyOnServer(EncodingProcessRecord processRecord)
        {
        }

        /// <summary>
        /// Builds a blank step and lets the inherited Clone(object) copy state into it; ReadStep
        /// below does the same.
        /// </summary>
        public override object Clone()
        {
            var c = new ReadIdStep();
            Clone(c);
            return c;
        }
    }

    [DataContract]
    public class ReadStep : CreationStep
    {
        public ReadStep()
            : base(null)
        {
        }

        public ReadStep(DbLayerFactory factory)
            : base(factory)
        {
        }

        public override StepType Type
        {
            get { return StepType.Read; }
        }

        public override void ApplyOnServer(EncodingProcessRecord processRecord)
        {
        }

        public override object Clone()
        {
            var c = new ReadStep();
            Clone(c);
            return c;
        }
    }
}
