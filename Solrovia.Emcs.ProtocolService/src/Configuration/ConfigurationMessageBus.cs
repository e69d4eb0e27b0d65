/*
 * Keeps a cached configuration table, reloads it through a configuration manager and passes copies
 * to derived classes. LoadConfiguration(change) acts only on change flags that overlap the type
 * given at construction: it reloads, hands a copy to the abstract UpdateDataFromTable, then raises
 * OnDataUpdated with a second copy. A reader lock guards reads of the cached table.
 */
#region

using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;

using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus.Enums;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Serialization;

#endregion

namespace Solrovia.Emcs.ProtocolService.Configuration
{
	public abstract partial class ConfigurationMessageBus : IConfigurationData, IDisposable
	{
		#region Fields and Constructors

		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

		private DataTable configurationData = new DataTable();
		private readonly ReaderWriterLock rwl = new ReaderWriterLock();

		private readonly IConfigurationManager configurationManager;
		private readonly MethodName dataProcedureName;
		private readonly EmcsConfigurationChangeTypes changeType;

		protected ConfigurationMessageBus(IConfigurationManager configurationManager, MethodName storedProcedureName, EmcsConfigurationChangeTypes changeType)
		{
			configurationData.Locale = CultureInfo.InvariantCulture;
			this.configurationManager = configurationManager;
			dataProcedureName = storedProcedureName;
			this.changeType = changeType;
		}

		#endregion

		#region Public methods and Properties
		#nullable enable
		/// <summary>
		/// Each get returns a new copy taken under the reader lock, so callers can change it
		/// without affecting the cache; two reads give two separate copies, or null if the field is
		/// null.
		/// </summary>
		protected DataTable? ConfigurationTable
		{
			get
			{
				DataTable? dataReturn = null;
				// A timeout of -1 waits without limit for the lock.
				rwl.AcquireReaderLock(-1);
				try
				{
					if (configurationData != null)
						dataReturn = configurationData.Copy();
				}
				finally
				{
					rwl.ReleaseReaderLock();
				}
				return dataReturn;
			}
		}
		#nullable restore

		public event EventHandler<DataUpdatedEventArgs>? OnDataUpdated;

		public void ResetConfiguration()
		{
			LoadConfiguration();
			UpdateDataFromTable(ConfigurationTable);
		}

		public virtual void LoadConfiguration(EmcsConfigurationChangeTypes change)
		{
			// Bitwise flag test: with changeType 0b0100, a change of 0b0110 gives 0b0100 and
			// reloads, while 0b0010 gives 0 and returns.
			if ((change & changeType) == 0)
				return;
			try
			{
				LoadConfiguration();
				UpdateDataFromTable(ConfigurationTable);
				OnDataUpdated?.Invoke(this, new DataUpdatedEventArgs(ConfigurationTable));
			}
			catch (Exception ex)
			{
				// Failures in reloading, updating or event handlers are logged here and not passed
				// to the caller.
				log.Error("ConfigurationData.LoadConfiguration Critical exception : ", ex);
			}
		}

		#endregion

		#region Private / Protected methods and Properties

		protected abstract void UpdateDataFromTable(DataTable? incomingData);

		protected virtual DataTable? RequestConfigurationDataTable(MethodName procedureName, params object[] args)
		{
			DataTable? result = null;
			byte[]? serializedArguments = null;
			// args is null only when a caller passes null explicitly, and then null is sent on.
			if (args != null)
				serializedArguments = SerializationUtil.SerializeToByteArrayAcrossAppDomains(args);
			byte[]? serializedDataTable = configurationManager.LoadConfiguration(procedureName, serializedArguments);
			// A null result or one of length 0 or 1 counts as no data and yields null.
			if(serializedDataTable is not null && serializedDataTable.Length > 1)
				result = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(serializedDataTable);
			return result;
		}

		protected virtual object[]? GetArguments()
		{
			return null;
		}

		#endregion

		#region Implementation of IDisposable

		[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		~ConfigurationMessageBus()
		{
			Dispose(false);
		}

		/// <summary>
		/// Only the explicit Dispose path disposes the table; the finalizer path does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				configurationData.Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
