/*
 * Carries everything the dashboard is started with: the linked application, appearance, the
 * default provider and connection pairs, a map of data sources by category, the invoking identity,
 * and three callbacks to the host. The constructor fills every property except
 * DashbaordImageFilename and the callbacks. AddDataSource turns the local category and provider
 * enums into ProviderService types by numeric value. The Signal methods call a callback only when
 * it is set.
 */
using System;
using System.Collections.Generic;
using DaltaRen.Data.Services;

namespace DaltaRen.UI.Invocation
{
    public class InvocationProperties
    {
        #region events

       
        // Delegate for close-event grab...
        public delegate void DashboardClosingDelegate(int? CompanyNo);
        // Delegate for closing down the product...
        public delegate void DashboardExitingDelegate();
        // Delegate for logout
        public delegate void DashboardLogoutDelegate();
        

        /// <summary>
        /// Plain settable delegate properties: assigning replaces any earlier handler, while += on
        /// the property combines them.
        /// </summary>
        public DashboardClosingDelegate DashboardClosing { get; set; }
        public DashboardLogoutDelegate DashboardLogout { get; set; }
        public DashboardExitingDelegate DashboardExiting { get; set; }


        #endregion

        #region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="InvocationProperties"/> class.
		/// </summary>
        public InvocationProperties()
        {
            LinkedApplication = LinkedApplications.None;
            Appearence = new InvocationPresentation();
            DashboardDataProvider = InvocationDataProviders.Mock;
            ConnectionProperties = new KeyValuePair<string, object>[] {};
            InvokedAs = new InvocationIdentity();
            dataSources = new Dictionary<ProviderService.ProviderCategories,InvocationDataSource>();
        }
        #endregion

        #region structures

        public enum LinkedApplications
        {
            None, Earnie32, Earnie = Earnie32
        }
        public enum InvocationDataProviders
        {
            /// <summary>
            /// Access and SQL share values 1 and 2 with MSAccess and MSSQL.
            /// </summary>
            Mock, MSAccess, MSSQL, Access = MSAccess, SQL = MSSQL
        }
        public enum InvocationProviderCategories
        {
            /// <summary>
            /// The primary categories are valued 0 to 4, and each alias takes one of those values.
            /// </summary>
            ProductSystem, DashboardSystem, DashboardLog, DashboardFilters, ProductObvezoSystem,
            Earnie = ProductSystem, DaltaRen = DashboardSystem, Ribbon = DashboardSystem, Database = DashboardLog,
            Dashboard = DashboardLog, Central = DashboardFilters, SystemDatabase = ProductObvezoSystem
        }

        #endregion

        #region properties

        public LinkedApplications LinkedApplication { get; set; }

        public InvocationPresentation Appearence { get; set; }

        public string DashbaordImageFilename { get; set; }

        public InvocationDataProviders DashboardDataProvider { get; set; }

        public KeyValuePair<string,object> []ConnectionProperties { get; set; }
        private Dictionary<ProviderService.ProviderCategories, InvocationDataSource> dataSources { get; set; }
        public Dictionary<ProviderService.ProviderCategories, InvocationDataSource> DataSources
        {
            get { return this.dataSources; }
        }

        public InvocationIdentity InvokedAs { get; set; }

        #endregion

        public void AddDataSource(InvocationProviderCategories category, InvocationDataProviders provider, KeyValuePair<string, object>[] ConnectionProperties)
        {
            // The cast converts by numeric value, so ProductSystem (0) becomes the
            // ProviderCategories member valued 0. The provider cast on the next line works the
            // same way.
            InvocationDataSource ds = new InvocationDataSource((ProviderService.ProviderCategories)category);
            ds.ProviderType = (ProviderService.ProviderTypes)provider;
            ds.ConnectionProperties = ConnectionProperties;

            // Dictionary.Add throws ArgumentException if this category was already added, so each
            // category can be registered only once.
            this.dataSources.Add((ProviderService.ProviderCategories)category, ds);
        }

        /// <summary>
        /// The company number is passed through unchanged and may be null.
        /// </summary>
        public void SignalDashboardClose(int? CompanyID)
        {
            if (DashboardClosing != null)
                DashboardClosing(CompanyID);
        }

        public void SignalDashboardLogout()
        {
            if (DashboardLogout != null)
                DashboardLogout();
        }

        public void SignalDashboardExiting()
        {
            if (DashboardExiting != null)
                DashboardExiting();
        }
    }
}
