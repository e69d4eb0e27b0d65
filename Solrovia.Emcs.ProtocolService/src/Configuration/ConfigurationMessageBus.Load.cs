using System.Data;

namespace Solrovia.Emcs.ProtocolService.Configuration
{
	public abstract partial class ConfigurationMessageBus
	{
		/// <summary>
		/// Asks the configuration manager for this list's table (its stored procedure with
		/// <see cref="GetArguments"/>) and keeps it as the current table. A null answer keeps the
		/// table held so far.
		/// </summary>
		public void LoadConfiguration()
		{
			DataTable incoming = RequestConfigurationDataTable(dataProcedureName, GetArguments());
			if (incoming == null)
				return;
			rwl.AcquireWriterLock(-1);
			try
			{
				DataTable old = configurationData;
				configurationData = incoming;
				if (old != null && !ReferenceEquals(old, incoming))
					old.Dispose();
			}
			finally
			{
				rwl.ReleaseWriterLock();
			}
		}
	}
}
