/*
 * Declares the raw execution calls shared by DataAccessBaseMain and DummyDataAccess, so callers
 * can run procedures and scripts either against SQL Server or without one. Object arrays bind to
 * parameters by position, and SqlParameter arrays bind by name.
 */
using System.Data.SqlClient;

namespace Solrovia.Server
{
    public interface IDataAccessBasic
    {
        System.Data.DataSet ExecuteSpParamsDataSet(string spName, params object[] parameterValues);

        System.Data.DataSet ExecuteSpParamsDataSetWithTimeout(string spName, int timeout, params object[] parameterValues);

        System.Data.DataSet ExecuteSpSqlParametersDataSet(string spName, SqlParameter[] parameters, int timeout = 30);

        System.Data.DataSet ExecuteScriptDataSet(string sqlScript, int timeout = 30);


        void ExecuteSpParamsVoid(string spName, params object[] parameterValues);

        object ExecuteSpSqlParametersObject(string spName, SqlParameter[] parameters, int timeout = 30);

        T ExecuteSpParamsT<T> (string spName, params object[] parameterValues);
    }
}
