namespace CALRIVEX.Lib.ClsPostgreSQL
{
    /// <summary>
    /// Result codes of ClsPostgreSQLAcc's queries as the controller names them.
    /// </summary>
    public static class ClsPostgreSQLAccEx
    {
        public enum E_ERR
        {
            ERR_NON = ClsPostgreSQLAcc.E_SUCCESS,
            ERR_PARAM = ClsPostgreSQLAcc.E_PARAMERR,
            ERR_CONNECTION = ClsPostgreSQLAcc.E_CONNECTIONERR,
        }
    }
}
