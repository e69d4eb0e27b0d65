#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

using Solrovia.ApplicationServer.Common;
using Solrovia.Exceptions;
using Solrovia.ResourceManagement;
using Solrovia.Server;

#endregion

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>Data access for site groups</summary>
// ReSharper disable once CSharpWarnings::CS1591
// ReSharper disable once StyleCop.SA1649
    public class SiteGroupDataAccess : DataAccessBaseMain
    {
        public SiteGroupDataAccess()
            : base(System.Configuration.ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }

        public SiteGroupDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
            // Stores the transaction's connection string on the base as well; a null transaction
            // throws here.
            base.ConnectionString = transaction.Connection.ConnectionString;
        }

        public SiteGroupDataAccess(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>Gets the site group names.</summary>
        /// <returns>The site group names</returns>
        public DataTable GetSiteGroups()
        {
            DataSet dataSet = this.ExecuteScriptDataSet("dbo.GetSiteGroups", 30);
            return dataSet.Tables[0];
        }

        /// <summary>Gets the site group.</summary>
        /// <param name="siteGroupId">The site group id.</param>
        /// <returns>A site group</returns>
        public DataTable GetSiteGroup(int siteGroupId)
        {
            DataSet dataSet = this.ExecuteSpParamsDataSet("dbo.GetSiteGroup", siteGroupId);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Get a list of Sites for the given SiteGroup Range
        /// </summary>
        /// <param name="siteGroupRangeId">Identifier of the SiteGroup Range</param>
        /// <returns>A list of Sites</returns>
        public DataTable GetSitesByGroupRange(int siteGroupRangeId)
        {
            DataSet dataSet = this.ExecuteSpParamsDataSet("dbo.GetSitesByGroupRange", siteGroupRangeId);
            return dataSet.Tables[0];
        }

        /// <summary>Saves the site group and returns the site group containing throne range.</summary>
        /// <param name="siteGroupId">The site group id.</param>
        /// <param name="siteGroupName">The site group name.</param>
        /// <param name="version">The version.</param>
        /// <param name="siteRangesAsXml">The site ranges.</param>
        /// <returns>
        /// A list of site group ranges
        /// </returns>
        /// <exception cref="Solrovia.Exceptions.SolroviaException">Throws exception</exception>
        public DataTable SaveSiteGroup(int siteGroupId, string siteGroupName, int version, string siteRangesAsXml)
        {
            // Every SQL error becomes a SolroviaException; the known numbers get localized
            // messages.
            try
            {
                var result = this.ExecuteSpParamsDataSet("dbo.SaveSiteGroup", siteGroupId, siteGroupName, siteRangesAsXml, System.DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName(typeof(AuditActionType), AuditActionType.Insert), Enum.GetName(typeof(AuditActionType), AuditActionType.Update), Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.SiteManagerSiteGroup), version);
                return result.Tables[0];
            }
            catch (SqlException exc)
            {
                // Check the SQL error source field
                if (exc.Number == 50013)
                {
                    throw new SolroviaException(ResourceManager.GetString("SiteGroupDataAccess_Error_LinkedSiteGroupRange"), exc);
                }
                else if (exc.Number == 50009)
                {
                    throw new SolroviaException(ResourceManager.GetString("SiteGroupDataAccess_Error_SiteGroupNameNotUnique"), exc);
                }
                else if (exc.Number == 50007)
                {
                    throw new SolroviaException(ResourceManager.GetString("SiteGroupDataAccess_Error_Deleted"), exc);
                }
                else if (exc.Number == 50006)
                {
                    throw new SolroviaException(ResourceManager.GetString("SiteGroupDataAccess_Error_Updated"), exc);
                }
                else
                {
                    // For unknown numbers the database message is kept, and the original exception
                    // is attached as the inner exception.
                    throw new SolroviaException(exc.Message, exc);
                }
            }
        }

        /// <summary>Deletes the site group.</summary>
        /// <param name="siteGroupId">The site group id.</param>
        /// <returns>operation status</returns>
        /// <exception cref="Solrovia.Exceptions.SolroviaException">Throws exception</exception>
        public DataTable DeleteSiteGroup(int siteGroupId)
        {
            try
            {
                // Returns the first result table as the operation status.
                var result = this.ExecuteSpParamsDataSet("dbo.DeleteSiteGroup", siteGroupId, System.DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName(typeof(AuditActionType), AuditActionType.Delete), Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.SiteManagerSiteGroup));
                return result.Tables[0];
            }
            catch (SqlException exc)
            {
                // Check the SQL error source field
                if (exc.Number == 50012)
                {
                    throw new SolroviaException(ResourceManager.GetString("SiteGroupDataAccess_Error_LinkedSiteGroup"), exc);
                }
                else if (exc.Number == 50039)
                {
                    // Deleting a site group used in a pass (schedule) with prior selection.
                    throw new SolroviaException(ResourceManager.GetString("SiteGroupDataAccess_Error_LinkedSiteGroup"), exc);
                }
                else
                {
                    throw new SolroviaException(exc.Message, exc);
                }
            }
        }
    }
}
