/*
 * Supplies one resource manager whose resource set depends on the payroll product. PayrollProduct
 * must be assigned before Instance is read. The first read after that picks the IPB resources for
 * Product.IPB and the other set for every other value.
 */
using System.Reflection;
using System.Resources;
using ReportEngine.Common.Enums;

namespace ReportEngine.Common.Utilities
{
    public class EngineResourceManager : ResourceManager
    {
        public static Product PayrollProduct { set { _productSet = true; _payrollProduct = value; } get { return _payrollProduct; } }
        private static Product _payrollProduct;
        private static bool _productSet = false;
        private static volatile EngineResourceManager instance;
        private EngineResourceManager(Product payrollProduct)
            : base(payrollProduct == Product.IPB ? "ReportEngine.Common.Properties.IPBResources" : "ReportEngineCommon.Properties.EarnieResources", Assembly.GetExecutingAssembly())
        {
        }
        // This is the singleton instance of the resource manager.
        public static EngineResourceManager Instance
        {
            get
            {
                // Instance returns null until PayrollProduct has been set. Changing the product
                // later does not replace an instance that already exists.
                if (instance == null && _productSet)

                {
                    instance = new EngineResourceManager(_payrollProduct);
                }
                return instance;
            }
        }
    }
}
