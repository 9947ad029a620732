using DaltaRen.Business.BatchProcessing.Interfaces;
using DaltaRen.Data.Managers;
using DaltaRen.Data.Managers.Interfaces;
using DaltaRen.Data.Providers.Interfaces;
using DaltaRen.Data.QueryBuilders.Interfaces;
using DaltaRen.UI.DI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bureau.Tests
{
    /// <summary>
    /// The container as the dashboard binds it in Mock mode: DIContainer.Register, then no
    /// provider and no query builder (BaseController), then the API manager and progress manager
    /// (BureauRunBatchController).
    /// </summary>
    internal static class Container
    {
        internal static readonly Earnie32APIManager Api = new Earnie32APIManager();

        static Container()
        {
            DIContainer.Register();
            DIContainer.Bind<IProvider>(() => null);
            DIContainer.Bind<IQueryBuilder>(() => null);
            DIContainer.Bind<IAPIManager>(() => Api);
            DIContainer.Bind<IBatchProgressManager>(() => null);
        }

        internal static I Get<I>(params ConstructorParameterOverride[] args)
        {
            return DIContainer.Get<I>(args);
        }
    }
}
