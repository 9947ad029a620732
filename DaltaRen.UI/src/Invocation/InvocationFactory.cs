/*
 * Builds InvocationProperties objects for one of three backends: mock, SQL Server or Access. Each
 * public method starts from MakeInvocationProperties, then sets DashboardDataProvider and the
 * top-level ConnectionProperties, and registers data sources by category. The mock and SQL
 * builders register all five categories with one shared connection array through AddDataSources.
 * The Access builder derives extra database paths from the folder of the given file and registers
 * four categories, so DashboardFilters gets no entry. Each call returns a new object, and a
 * category can be registered only once per object.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace DaltaRen.UI.Invocation
{
    public static class InvocationFactory
    {
        // Only here for testing presentational stuff
        // without a real data source.
        public static InvocationProperties MakeMockInvocationProperties(
            InvocationProperties.LinkedApplications linkedApplication,
            InvocationPresentation.DashboardBrandings dashboardBranding = InvocationPresentation.DashboardBrandings.None)
        {
            // Mock data sources get an empty connection list and a Mock entry per category, so
            // the repositories run on their in-memory lists.
            InvocationProperties invocationProperties = MakeInvocationProperties(linkedApplication, dashboardBranding);
            invocationProperties.DashboardDataProvider = InvocationProperties.InvocationDataProviders.Mock;
            List<KeyValuePair<string, object>> connectionProperties = new List<KeyValuePair<string,object>>();
            // An empty list's ToArray gives a zero-length array, so ConnectionProperties and every
            // mock data source hold no pairs rather than null.
            invocationProperties.ConnectionProperties = connectionProperties.ToArray();
            AddDataSources(invocationProperties, InvocationProperties.InvocationDataProviders.Mock, invocationProperties.ConnectionProperties);
            return invocationProperties;
        }

        /// <summary>
        /// SQL Server data sources: every category gets the given server as its Data Source.
        /// </summary>
        public static InvocationProperties MakeSQLInvocationProperties(
            string sysDb,
            InvocationProperties.LinkedApplications linkedApplication,
            InvocationPresentation.DashboardBrandings dashboardBranding = InvocationPresentation.DashboardBrandings.None)
        {
            InvocationProperties invocationProperties = MakeInvocationProperties(linkedApplication, dashboardBranding);
            invocationProperties.DashboardDataProvider = InvocationProperties.InvocationDataProviders.MSSQL;
            // The single "Data Source" pair is the whole connection, and this same array instance
            // is shared by ConnectionProperties and all five registered sources.
            invocationProperties.ConnectionProperties = new[] { new KeyValuePair<string, object>("Data Source", sysDb) };
            AddDataSources(invocationProperties, InvocationProperties.InvocationDataProviders.MSSQL, invocationProperties.ConnectionProperties);
            return invocationProperties;
        }

        /// <summary>
        /// Registers the five categories in the order listed, each with the same provider and the
        /// same array reference. A category already present on the object makes Dictionary.Add
        /// throw ArgumentException partway through the loop.
        /// </summary>
        private static void AddDataSources(InvocationProperties invocationProperties, InvocationProperties.InvocationDataProviders provider, KeyValuePair<string, object>[] connectionProperties)
        {
            foreach (InvocationProperties.InvocationProviderCategories category in new[] {
                InvocationProperties.InvocationProviderCategories.ProductSystem, InvocationProperties.InvocationProviderCategories.DashboardSystem,
                InvocationProperties.InvocationProviderCategories.DashboardLog, InvocationProperties.InvocationProviderCategories.DashboardFilters,
                InvocationProperties.InvocationProviderCategories.ProductObvezoSystem })
                invocationProperties.AddDataSource(category, provider, connectionProperties);
        }

        public static InvocationProperties MakeAccessInvocationProperties(
            string sysDb,
            InvocationProperties.LinkedApplications linkedApplication,
            InvocationPresentation.DashboardBrandings dashboardBranding = InvocationPresentation.DashboardBrandings.None)
        {
            InvocationProperties invocationProperties = MakeInvocationProperties(linkedApplication, dashboardBranding);
            invocationProperties.DashboardDataProvider = InvocationProperties.InvocationDataProviders.MSAccess;

           
            // Build the base properties...
           List<KeyValuePair<string, object>> connectionProperties = new List<KeyValuePair<string, object>>();
            // For example, sysDb "C:\Data\sys.mdb" gives "C:\Data\SYSTEM.MDW". A bare file name
            // gives an empty directory and so "\SYSTEM.MDW", and a null path or a root path gives
            // a null directory, with the same result.
            string systemDb = Path.GetDirectoryName(sysDb) + @"\SYSTEM.MDW";

            // Every Access connection has five pairs: the Jet OLE DB provider, the data file, the
            // shared workgroup file, and a user id and password.
            connectionProperties.Add(new KeyValuePair<string, object>("Provider", "Microsoft.Jet.OLEDB.4.0"));
            connectionProperties.Add(new KeyValuePair<string, object>("Data Source", sysDb));
            connectionProperties.Add(new KeyValuePair<string, object>("Jet OLEDB:System Database", systemDb));
            connectionProperties.Add(new KeyValuePair<string, object>("User Id", "earnie"));
            connectionProperties.Add(new KeyValuePair<string, object>("Password", "<password>"));
            // The top-level ConnectionProperties describe the system database itself.
            invocationProperties.ConnectionProperties = connectionProperties.ToArray();

            // ProductSystem and DashboardSystem each get their own ToArray copy of the
            // system-database pairs, separate from the top-level array.
            invocationProperties.AddDataSource(
                InvocationProperties.InvocationProviderCategories.ProductSystem, 
                InvocationProperties.InvocationDataProviders.MSAccess,
                connectionProperties.ToArray());
            invocationProperties.AddDataSource(
                InvocationProperties.InvocationProviderCategories.DashboardSystem,
                InvocationProperties.InvocationDataProviders.MSAccess,
                connectionProperties.ToArray());

            // The log database is expected in the same folder as sysDb.
            string log = Path.GetDirectoryName(sysDb) + @"\e32-log.MDB";

            // A fresh list is needed because adding to the old one would give ten pairs, with two
            // "Data Source" entries.
            connectionProperties = new List<KeyValuePair<string, object>>();
            connectionProperties.Add(new KeyValuePair<string, object>("Provider", "Microsoft.Jet.OLEDB.4.0"));
            connectionProperties.Add(new KeyValuePair<string, object>("Data Source", log));
            connectionProperties.Add(new KeyValuePair<string, object>("Jet OLEDB:System Database", systemDb));
            connectionProperties.Add(new KeyValuePair<string, object>("User Id", "earnie"));
            connectionProperties.Add(new KeyValuePair<string, object>("Password", "<password>"));

            invocationProperties.AddDataSource(
                InvocationProperties.InvocationProviderCategories.DashboardLog,
                InvocationProperties.InvocationDataProviders.MSAccess,
                connectionProperties.ToArray());

            // The obvezo database is also looked for next to the system database and shares its
            // workgroup file.
            string obvezo = Path.GetDirectoryName(sysDb) + @"\intexsys.MDB";

            connectionProperties = new List<KeyValuePair<string, object>>();
            connectionProperties.Add(new KeyValuePair<string, object>("Provider", "Microsoft.Jet.OLEDB.4.0"));
            connectionProperties.Add(new KeyValuePair<string, object>("Data Source", obvezo));
            connectionProperties.Add(new KeyValuePair<string, object>("Jet OLEDB:System Database", systemDb));
            connectionProperties.Add(new KeyValuePair<string, object>("User Id", "earnie"));
            connectionProperties.Add(new KeyValuePair<string, object>("Password", "<password>"));

            // ProductObvezoSystem is the last Access registration.
            invocationProperties.AddDataSource(
                InvocationProperties.InvocationProviderCategories.ProductObvezoSystem,
                InvocationProperties.InvocationDataProviders.MSAccess,
                connectionProperties.ToArray());
            return invocationProperties;
        }

        /// <summary>
        /// The nested initializer `Appearence = { Branding = ... }` sets Branding on the
        /// InvocationPresentation the constructor already created instead of replacing it. Every
        /// other default comes from the constructor: the Mock provider, empty connection pairs, a
        /// new identity and an empty data-source map.
        /// </summary>
        private static InvocationProperties MakeInvocationProperties(
            InvocationProperties.LinkedApplications linkedApplication,
            InvocationPresentation.DashboardBrandings dashboardBranding)
        {
            return new InvocationProperties()
            {
                LinkedApplication = linkedApplication,
                Appearence = { Branding = dashboardBranding }
            };
        }
    }
}
