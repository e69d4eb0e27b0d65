/*
 * Writes messages and per-server state to SQL Server through two stored-procedure commands that
 * share one long-lived connection. Reads of messages, status and the last message id each open
 * their own short-lived connection. Writers hold the write lock of a ReaderWriterLockSlim, so
 * inserts and state saves run one at a time on the shared connection. A failed write is logged,
 * the commands and connection are discarded, and the call returns normally, with InsertNewMessage
 * returning 0. The next write then reconnects and rebuilds the commands. The read methods take no
 * lock and let exceptions reach the caller.
 */
namespace Solrovia.Emcs.MessageLogger
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Threading;

	using Solrovia.Diagnostics;
	using Solrovia.Messaging;

	/// <summary>
	/// Class representing the data accesss to the message database
	/// </summary>
	internal class LoggerDataAccess
		: IDisposable
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Only the write lock is ever taken, so this acts as a plain mutual-exclusion lock between
		/// InsertNewMessage and SaveStateData, which share one connection and its commands.
		/// </summary>
		private readonly ReaderWriterLockSlim rwl = new ReaderWriterLockSlim();

		private SqlConnection connection;
		private SqlCommand insertMessageCmd;
		private SqlCommand saveStateMessageCmd;
		/// <summary>
		/// Guards the creation and disposal of the two command objects.
		/// </summary>
		private object commandLock = new object();
		private readonly string connectionString;

		public LoggerDataAccess(string connectionString)
		{
			this.connectionString = connectionString;
			// The connection is opened eagerly, so a bad connection string or an unreachable
			// server throws from the constructor rather than from the first write.
			this.startMainConnection();
			this.initialiseLoggerCommands();
		}

		/// <summary>
		/// Inserts a new message in the message table
		/// </summary>
		internal long InsertNewMessage(string messageType, DateTime ts, byte[] messageBlob, object eventType, object siteNumber, object alveVikId, string serverUId, string processedMessages)
		{
            // Stays 0 when the insert fails, so callers see 0 instead of an exception.
            long result = 0;
			try
			{
				this.rwl.EnterWriteLock();

                // Both calls do nothing while the connection and commands exist; after
                // closeMainConnection has cleared them, they reconnect and rebuild before the
                // parameters are set.
                this.startMainConnection();
                this.initialiseLoggerCommands();

				this.insertMessageCmd.Parameters["@messageType"].Value = messageType;
				this.insertMessageCmd.Parameters["@ts"].Value = ts;
				this.insertMessageCmd.Parameters["@messageBlob"].Value = messageBlob;
				this.insertMessageCmd.Parameters["@EventType"].Value = eventType;
				this.insertMessageCmd.Parameters["@SiteNo"].Value = siteNumber;
				this.insertMessageCmd.Parameters["@AlveVikId"].Value = alveVikId;
				this.insertMessageCmd.Parameters["@ServerUId"].Value = serverUId;
				this.insertMessageCmd.Parameters["@ProcessedMessages"].Value = processedMessages;

                object retVal = insertMessageCmd.ExecuteScalar();
                // The cast needs a bigint scalar. A null result throws NullReferenceException and
                // DBNull throws InvalidCastException, and both are caught below, so the method
                // returns 0.
                result = (long)retVal;
			}
			catch (Exception e)
			{
				log.Error("Error inserting message", e);
                // Dropping the connection and commands makes the next write open a fresh
                // connection instead of reusing one that just failed.
                this.closeMainConnection();
			}
			finally
			{
				this.rwl.ExitWriteLock();
			}

            return result;
		}

		internal void SaveStateData(string serverUId, string stateData)
		{
			try
			{
				this.rwl.EnterWriteLock();

                this.startMainConnection();
                this.initialiseLoggerCommands();

				this.saveStateMessageCmd.Parameters["@ServerUId"].Value = serverUId;
				this.saveStateMessageCmd.Parameters["@ProcessedMessages"].Value = stateData;

				this.saveStateMessageCmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				log.Error("Error saving state", e);
                this.closeMainConnection();
			}
			finally
			{
				this.rwl.ExitWriteLock();
			}
		}

		/// <summary>
		/// Runs on its own connection without the lock, so it can overlap with writes; SQL errors
		/// propagate to the caller.
		/// </summary>
		internal DataTable GetMessages(long messageId)
		{
			var resultDataTable = new DataTable();

			using (var innerConnection = new SqlConnection(this.connectionString))
			{
				innerConnection.Open();

				var innerCommand = new SqlCommand("dbo.LoadMessages", innerConnection);
				innerCommand.CommandType = CommandType.StoredProcedure;

				innerCommand.Parameters.Add(new SqlParameter("@messageId", System.Data.SqlDbType.BigInt));

				using (var adapter = new SqlDataAdapter(innerCommand))
				{
					innerCommand.Parameters["@messageId"].Value = messageId;

					adapter.Fill(resultDataTable);
				}
			}

			return resultDataTable;
		}

		internal DataTable GetSolroviaStatus()
		{
			var resultDataTable = new DataTable();

			using (var innerConnection = new SqlConnection(this.connectionString))
			{
				innerConnection.Open();

				var innerCommand = new SqlCommand("dbo.LoadSolroviaStatus", innerConnection);
				innerCommand.CommandType = CommandType.StoredProcedure;

				using (var adapter = new SqlDataAdapter(innerCommand))
				{
					adapter.Fill(resultDataTable);
				}
			}

			return resultDataTable;
		}

		internal Int64 GetLastMessageId()
		{
			using (var innerConnection = new SqlConnection(this.connectionString))
			{
				innerConnection.Open();

				var innerCommand = new SqlCommand("dbo.GetLastMessageId", innerConnection);
				innerCommand.CommandType = CommandType.StoredProcedure;
                
                var result = innerCommand.ExecuteScalar();
                
                // A NULL from the procedure maps to 0, so an empty log reports a last message id
                // of 0.
                return result == DBNull.Value ? 0 : (Int64)result;
			}
		}

		/// <summary>
		/// Initialises the command objects
		/// </summary>
		private void initialiseLoggerCommands()
		{
			// Each command is built only while its field is null. Parameter names, types and sizes
			// must match the stored procedure; a size of -1 on VarBinary means varbinary(max).
			if (this.insertMessageCmd == null)
			{
				lock (this.commandLock)
				{
					// Binds the command to whatever connection is current. Because
					// closeMainConnection clears commands and connection together, a rebuilt
					// command uses the freshly opened connection.
					this.insertMessageCmd = new SqlCommand("dbo.InsertNewMessage", this.connection);
					this.insertMessageCmd.CommandType = CommandType.StoredProcedure;

					this.insertMessageCmd.Parameters.Add(new SqlParameter("@messageType", System.Data.SqlDbType.VarChar, 1000));
					this.insertMessageCmd.Parameters.Add(new SqlParameter("@ts", System.Data.SqlDbType.DateTime));
					this.insertMessageCmd.Parameters.Add(new SqlParameter("@messageBlob", System.Data.SqlDbType.VarBinary, -1));
					this.insertMessageCmd.Parameters.Add(new SqlParameter("@EventType", System.Data.SqlDbType.Int));
					this.insertMessageCmd.Parameters.Add(new SqlParameter("@SiteNo", System.Data.SqlDbType.Int));
					this.insertMessageCmd.Parameters.Add(new SqlParameter("@AlveVikId", System.Data.SqlDbType.BigInt));
					this.insertMessageCmd.Parameters.Add(new SqlParameter("@ServerUId", System.Data.SqlDbType.VarChar, 200));
					this.insertMessageCmd.Parameters.Add(new SqlParameter("@ProcessedMessages", System.Data.SqlDbType.VarChar, 3000));
				}
			}

			if (this.saveStateMessageCmd == null)
			{
				lock (this.commandLock)
				{
					this.saveStateMessageCmd = new SqlCommand("dbo.SaveStateData", this.connection);
					this.saveStateMessageCmd.CommandType = CommandType.StoredProcedure;

					this.saveStateMessageCmd.Parameters.Add(new SqlParameter("@ServerUId", System.Data.SqlDbType.VarChar, 200));
					this.saveStateMessageCmd.Parameters.Add(new SqlParameter("@ProcessedMessages", System.Data.SqlDbType.VarChar, 3000));
				}
			}
		}

		/// <summary>
		/// Starts the main connection to the database
		/// </summary>
		private void startMainConnection()
		{
			// Opens a connection only when the field is null, which happens at construction or
			// after closeMainConnection.
			if (this.connection == null)
			{
				this.connection = new SqlConnection(this.connectionString);
				this.connection.Open();
			}
		}

        private void closeMainConnection()
        {
            // The commands are released first, so no command is left bound to the disposed
            // connection.
            this.cleanUpcommands();
            if (this.connection != null)
            {
                this.connection.Dispose();
                this.connection = null;
            }
        }

        #region IDisposable Members

		/// <summary>
		/// Releases the commands, the connection and the lock. Afterwards the instance cannot be
		/// used, because the disposed lock throws on entry.
		/// </summary>
		public void Dispose()
		{
            this.cleanUpcommands();
            
            if (this.insertMessageCmd != null)
            {
                this.insertMessageCmd.Dispose();
            }

			if (this.connection != null)
			{
				this.connection.Dispose();
			}

			if (this.rwl != null)
			{
				this.rwl.Dispose();
			}
		}

		/// <summary>
		/// Nulling the fields makes the next initialiseLoggerCommands call build new commands.
		/// </summary>
		private void cleanUpcommands()
		{
			lock (this.commandLock) 
			{
				if (this.insertMessageCmd != null)
				{
					this.insertMessageCmd.Dispose();
					this.insertMessageCmd = null;
				}

				if (this.saveStateMessageCmd != null)
				{
					this.saveStateMessageCmd.Dispose();
					this.saveStateMessageCmd = null;
				}
			}
		}

		#endregion


	}
}
