// Stand-in for the application framework that loads this library: a service that the
// builder creates and starts.
using System;

namespace Ace.Variants.Services
{
    public interface IVariantService : IDisposable
    {
        void Start(string name, string parentName);
    }
}
