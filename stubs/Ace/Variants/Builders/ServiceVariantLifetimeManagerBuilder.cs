// Stand-in for the application framework that loads this library: creates
// the service of the model's type (failing when the type is unknown), adds it to the container,
// and starts it with its name and parent when the model says so.
using System;
using System.Threading.Tasks;
using Ace.Variants.Services;

namespace Ace.Variants.Builders
{
    public class ServiceVariantLifetimeManagerBuilder
    {
        private readonly DisposableContainer _container;

        public ServiceVariantLifetimeManagerBuilder(DisposableContainer container)
        {
            _container = container;
        }

        public Task<IVariantService> BuildAsync(ServiceVariantBuildModel model)
        {
            IVariantService service = (IVariantService)Activator.CreateInstance(Type.GetType(model.VariantType, true));
            _container.Add(service);
            if (model.AutoStartService)
            {
                service.Start(model.VariantName, model.ParentName);
            }
            return Task.FromResult(service);
        }
    }
}
