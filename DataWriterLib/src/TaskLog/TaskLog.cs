/*
 * Abstract destination for a task's log messages: subclasses prepare in Init, release in UnInit,
 * and receive each message with its trace level through Write.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using DataWriterReaderLib;

using System.Diagnostics;

namespace DataWriterLib.TaskLog
{
	[Serializable]
	public abstract class TaskLog
	{
		[NonSerialized]
		[XmlIgnore]
		private long _identifier;
		[Key]
		[XmlIgnore]
		public long Identifier
		{
			get { return _identifier; }
			set { _identifier = value; }
		}

		public virtual EncodingTask Task
		{
			get;
			set;
		}

		[DataMember]
		public string Name
		{
			get;
			set;
		}

		public abstract void Init();
		public abstract void UnInit();
		public abstract void Write(TraceLevel level, string message);

		/// <summary>
		/// Lists show the log by its Name, which may be null.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
