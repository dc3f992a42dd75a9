// Stand-in for the application framework that loads this library: service look-up, handed on to
// Microsoft.Extensions.DependencyInjection.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Ace
{
    public static class ServiceProviderExtensions
    {
        public static T GetRequiredServiceAsT<T>(this IServiceProvider serviceProvider)
        {
            return serviceProvider.GetRequiredService<T>();
        }
    }
}
