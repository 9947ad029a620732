/*
 * Looks up the connection string for the category in the global settings instance, then opens a
 * connection and returns it open for the caller to dispose.
 */
using System.Data.OleDb;
using DaltaRen.UI.Global;
using DaltaRen.UI.Invocation;

namespace DaltaRen.UI
{
    public static class ConnectionHelper
    {
        public static OleDbConnection GetConnection(InvocationProperties.InvocationProviderCategories Cat)
        {
            string connstr1 = GlobalSettings.getInstance().ConnectionStrings[Cat];
            OleDbConnection conn = new OleDbConnection(connstr1);
            conn.Open();
            return conn;
        }
    }
}
