/*
 * Base for services that run once per task record during chip encoding. Each record gets its own
 * ChipServiceRecordContext, created by InitServiceForRecord and dropped by UnInitServiceForRecord.
 * GetData, SetData and GetFieldValue look up that context, and they do nothing or return null when
 * the record was never initialised. Every access to the context dictionary locks the dictionary
 * itself, so calls for different records from several threads are serialised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading;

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
	[Serializable]
	public abstract class ChipService : ICloneable
	{
		protected static readonly ILog log = LogManager.GetLogger(typeof(ChipService));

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

		[NonSerialized]
		[XmlIgnore]
		protected SynchronizationContext operation;

		[NonSerialized]
		[XmlIgnore]
		[IgnoreDataMember]
		private IDictionary<TaskRecord, ChipServiceRecordContext> recordContexts;
		[XmlIgnore]
		[NotMapped]
		[IgnoreDataMember]
		protected IDictionary<TaskRecord, ChipServiceRecordContext> RecordContexts
		{
			get { return recordContexts; }
			set { recordContexts = value; }
		}

		public int Reference
		{
			get;
			set;
		}
		public string Label
		{
			get;
			set;
		}

        public virtual List<EncodingTemplateField> DataFields
		{
			get;
			set;
		}

        public EncodingTemplateField GetDataFieldByName(string name)
		{
            // Returns null when no field has that exact name; if several match, the first one is
            // returned.
            return DataFields.FirstOrDefault(d => d.Name == name);
		}

		public abstract string Name { get; }
		
		public ChipService()
		{
			// Captured from the constructing thread; it is null when that thread has no
			// synchronisation context.
			operation = SynchronizationContext.Current;

            DataFields = new List<EncodingTemplateField>();
			RecordContexts = new Dictionary<TaskRecord, ChipServiceRecordContext>();
		}

		public byte[] GetData(TaskRecord record)
		{
			byte[] ret = null;
			lock (RecordContexts)
			{
				if (RecordContexts.ContainsKey(record))
				{
					ret = RecordContexts[record].GetData();
				}
			}
			return ret;
		}
		public void SetData(TaskRecord record, byte[] data)
		{
			SetData(record, data, 0, data.Length);
		}
		public void SetData(TaskRecord record, byte[] data, int offset, int length)
		{
			lock (RecordContexts)
			{
				if (RecordContexts.ContainsKey(record))
				{
					RecordContexts[record].SetData(data, offset, length);
				}
			}
		}

		public abstract object Clone();

		public abstract string GetDescription();

		public abstract void GenerateDataFields();

		public virtual void InitServiceForRecord(TaskRecord record)
		{
			lock (RecordContexts)
			{
				if (RecordContexts.ContainsKey(record))
				{
					// When a record is faulted, the context stays in memory, but we
					// should re-init the context, else the task won't be able to encode
					// the record after it was faulted.
					RecordContexts[record].Reset();
				}
				else
				{
					// A new context is built only the first time a record is seen; later calls
					// reuse the existing one after resetting it.
					RecordContexts.Add(record, CreateRecordContext(record));
				}
			}
		}
		public virtual void UnInitServiceForRecord(TaskRecord record)
		{
			lock ( RecordContexts )
			{
				if ( RecordContexts.ContainsKey ( record ) )
				{
					RecordContexts.Remove ( record );
				}
			}
		}

		protected abstract ChipServiceRecordContext CreateRecordContext(TaskRecord record);

		public abstract void InformServiceCompleted(EncodingProcessRecord processRecord, TaskRecord record, EncodingContext context);

		public virtual object GetFieldValue(TaskRecord record, string fieldName)
		{
			lock (RecordContexts)
			{
				if (RecordContexts.ContainsKey(record))
				{
					// Only the part after the first hyphen is passed on, so "2-CSN" becomes "CSN"
					// and "a-b-c" becomes "b-c"; a name without a hyphen is used whole.
					string[] split = fieldName.Split(new char[] { '-' }, 2);
					fieldName = split.Length > 1 ? split[1] : split[0];

					return RecordContexts[record].GetFieldValue(fieldName);
				}
			}
			return null;
		}

		/// <summary>
		/// Copies only Reference; subclasses override this and call it before copying their own
		/// settings.
		/// </summary>
		public virtual void Clone(object copy)
		{
			(copy as ChipService).Reference = Reference;
		}

		public override string ToString()
		{
			// A null, empty or whitespace-only label falls back to the reference and name, so
			// Reference 3 with Name N gives "3 - N".
			if (string.IsNullOrEmpty(Label) || string.IsNullOrEmpty(Label.Trim()))
			{
				return string.Format("{0} - {1}", Reference, Name);
			}
			return Label;
		}
	}

	/// <summary>
	/// Holds one record's encoding state for its owning service, which creates it, resets it when
	/// the record is initialised again, and forwards data and field lookups to it.
	/// </summary>
	public abstract class ChipServiceRecordContext
	{
		public ChipServiceRecordContext(ChipService service, TaskRecord record)
		{
			Service = service;
			Record = record;
		}

		public ChipService Service { get; set; }

		public TaskRecord Record { get; set; }

		public abstract void SetData(byte[] data, int offset, int dataLength);

		public abstract byte[] GetData();

		public abstract void Reset();

		public abstract object GetFieldValue(string fieldName);
	}
}
