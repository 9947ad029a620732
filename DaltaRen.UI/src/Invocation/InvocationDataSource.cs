/*
 * Holds one data source's settings: a category fixed at construction, plus a provider type and
 * connection key/value pairs that callers such as AddDataSource fill in afterwards.
 */
using System.Collections.Generic;
using DaltaRen.Data.Services;
using DaltaRen.Data.Providers;

namespace DaltaRen.UI.Invocation
{
    public class InvocationDataSource
    {
        /// <summary>
        /// Kept private so that every instance has to be given a category.
        /// </summary>
        private InvocationDataSource()
        {
        }

        public InvocationDataSource(ProviderService.ProviderCategories category)
        {
            this.category = category;
        }
        private ProviderService.ProviderCategories category { get; set; }

        public ProviderService.ProviderCategories Category 
        {
            get { return this.category; }
        }

        public ProviderService.ProviderTypes ProviderType { get; set; }

        public KeyValuePair<string, object>[] ConnectionProperties { get; set; }
 
    
    }
}
