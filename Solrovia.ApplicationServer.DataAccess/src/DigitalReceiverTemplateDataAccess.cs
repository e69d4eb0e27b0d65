/*
 * Calls the digital receiver template stored procedures through the base class helpers to list,
 * fetch, save and delete templates. Template types go to the database as enum member names, not as
 * numbers. Templates can be looked up either by numeric id or by type plus a string template id.
 */
namespace Solrovia.ApplicationServer.DataAccess
{
    using System.Data;
    using System.Data.SqlClient;
    using Solrovia.Core;
    using Solrovia.Messaging.Enums;
    using Solrovia.Serialization;
    using Solrovia.Server;

    public class DigitalReceiverTemplateDataAccess : DataAccessBaseMain
    {
        public DigitalReceiverTemplateDataAccess()
            : base(System.Configuration.ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }
        /// <summary>
        /// Commands run inside the caller's transaction.
        /// </summary>
        public DigitalReceiverTemplateDataAccess(SqlTransaction transaction)
            : base(transaction)
        { }

        public void Delete(int id, int version)
        {
            this.ExecuteSpParamsVoid("dbo.DeleteDigitalReceiverTemplate", id, version);
        }

        public DataTable ListDigitalReceiverTemplates()
        {
            const int commandTimeout = 30;  
            // Only the first table of the procedure's result is returned.
            return this.ExecuteScriptDataSet("dbo.ListDigitalReceiverTemplates", commandTimeout).Tables[0];
        }

        public string GetDigitalReceiverTemplateXml(int id)
        {
            return this.ExecuteSpParamsT<string>("dbo.GetDigitalReceiverTemplateXML", id);
        }

        public string GetDigitalReceiverTemplateXml(DigitalReceiverTemplateType templateType, string templateId)
        {
            // ToString sends the enum member's name, so renaming a DigitalReceiverTemplateType
            // member changes the value the procedure matches on.
            return this.ExecuteSpParamsT<string>("dbo.GetDigitalReceiverTemplateXMLById", templateType.ToString(), templateId);
        }

        public int SaveDigitalReceiverTemplate(int id, string templateId, DigitalReceiverTemplateType templateType, string description, string templateXml, int version)
        {
            // The numeric id, string template id and version are all passed with the XML, and the
            // procedure's int result is returned as it is.
            return this.ExecuteSpParamsT<int>("dbo.SaveDigitalReceiverTemplate", id, templateId, templateType.ToString(), description, templateXml, version);
        }
    }
}
