/*
 * Declares delegate signatures for passing an SQL string with an Npgsql connection, and for
 * returning an integer result with an ArrayList.
 */
using Npgsql;

namespace CALRIVEX.Lib.ClsPostgreSQL
{
    public delegate void CallRequestDelegate(string SQLstring, NpgsqlConnection obj, int syncmode);
    public delegate void RequestReturnDelegate(int result, System.Collections.ArrayList ret);
    public delegate void RequestReturnDelegateMode(int result, System.Collections.ArrayList ret, int mode, string ipa);
}
