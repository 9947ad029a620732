/*
 * Maps a ProviderTypes value to a concrete IProvider and passes it the caller's connection
 * properties as key/value pairs. GetProvider picks the MockProvider, AccessProvider or
 * SQLServerProvider implementation with a switch. DummyProperties builds a matching array of
 * property pairs for each provider type that can be passed straight into GetProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using DaltaRen.Data;
using DaltaRen.Data.Providers;
using DaltaRen.Data.Providers.Interfaces;

namespace DaltaRen.Data.Services
{
    public class ProviderService
    {
        #region Enum Types
        /// <summary>
        /// The target provider types.
        /// </summary>
        public enum ProviderTypes
        {
            /// <summary>
            /// The mock provider.
            /// </summary>
            Mock,
            /// <summary>
            /// The Microsoft Access database provider.
            /// </summary>
            MSAccess,
            /// <summary>
            /// The Microsoft SQL Server database provider.
            /// </summary>
            MSSQL
        }

        /// <summary>
        /// The target provider's category.
        /// </summary>
        public enum ProviderCategories
        {
            /// <summary>
            /// The first five members take the values 0 to 4, and every later name is an alias
            /// reusing one of those values. Several names therefore compare equal, and ToString on
            /// such a value cannot be relied on to return a particular name.
            /// </summary>
            ProductSystem,
            DashboardSystem,
            DashboardLog,
            DashboardFilters,
            ProductObvezoSystem,
            /// <summary>
            /// For example, Ribbon equals DashboardSystem, value 1. A switch cannot hold separate
            /// cases for the two, because duplicate case values do not compile.
            /// </summary>
            Earnie = ProductSystem,
            DaltaRen = DashboardSystem,
            Ribbon = DashboardSystem,
            Database = DashboardLog,
            Dashboard = DashboardLog,
            Central = DashboardFilters,
            SystemDatabase = ProductObvezoSystem
        };
        #endregion
                
        /// <summary>
        /// Gets the data provider.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="connectionProperties">The connection properties.</param>
        /// <returns></returns>
        public static IProvider GetProvider(ProviderTypes target, KeyValuePair<string,object>[] connectionProperties)
        {
            // The provider stays null when target matches none of the three cases, as with an
            // out-of-range value cast from an int. The caller then gets null rather than an
            // exception.
            IProvider provider = null;

            switch (target)
			{
				case ProviderTypes.Mock:
					// The same connectionProperties array goes unchanged to whichever constructor
					// is chosen, and interpreting its keys is left to that provider.
					provider = new MockProvider(connectionProperties);
					break;
				case ProviderTypes.MSAccess:
					provider = new AccessProvider(connectionProperties);
					break;
				case ProviderTypes.MSSQL:
					provider = new SQLServerProvider(connectionProperties);
					break;
			}

            return provider;
        }

        /// <summary>
        /// Gets the dummy connection properties required for testing.
        /// </summary>
        /// <param name="target">The target provider type.</param>
        /// <returns></returns>
        public static KeyValuePair<string, object>[] DummyProperties(ProviderTypes target)
		{
			// Each target adds its pairs in its own if block. A target that matches none of them
			// returns an empty array, not null.
			var properties = new List<KeyValuePair<string,object>>();

			if (target == ProviderTypes.Mock)
			{
				properties.Add(new KeyValuePair<string, object>("Data Source", @"E:\_Mock\"));
			}
            if (target == ProviderTypes.MSSQL)
			{
				properties.Add(new KeyValuePair<string, object>("Data Source", @"devsql.example\DevRel"));
				properties.Add(new KeyValuePair<string, object>("Initial Catalog", @"eIQSystem"));
				// Property values are typed as object, so this entry holds a bool rather than a
				// string.
				properties.Add(new KeyValuePair<string, object>("Integrated Security", true));
			}

			if (target == ProviderTypes.MSAccess)
			{
				properties.Add(new KeyValuePair<string, object>("Provider", @"Microsoft.Jet.OLEDB.4.0"));
				properties.Add(new KeyValuePair<string, object>("Data Source", @"C:\Earnie32\e32-sys.mdb"));
				properties.Add(new KeyValuePair<string, object>("Jet OLEDB:System Database", @"c:\Earnie32\SYSTEM.MDW"));
				properties.Add(new KeyValuePair<string, object>("User Id", @"payrolluser"));
				properties.Add(new KeyValuePair<string, object>("Password", @"<password>"));
			}

			// ToArray copies the list, so each call returns a new array that the caller may change
			// without affecting later calls.
			return properties.ToArray();
		}
	}
}
