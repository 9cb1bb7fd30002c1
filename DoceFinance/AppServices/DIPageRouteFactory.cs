/*
 * Builds routed pages through dependency injection: GetOrCreate(services) resolves the registered
 * TPage and throws if it is not registered, while the parameterless overload always throws
 * NotSupportedException.
 */
using Microsoft.Extensions.DependencyInjection;

namespace DoceFinance.AppServices
{
    public sealed class DIPageRouteFactory<TPage> : RouteFactory where TPage : Page
    {
        public override Element GetOrCreate(IServiceProvider services)
        {
            return services.GetRequiredService<TPage>();
        }

        public override Element GetOrCreate()
        {
            throw new NotSupportedException();
        }
    }
}
