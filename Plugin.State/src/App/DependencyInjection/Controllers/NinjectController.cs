/*
 * Owns a Ninject kernel built from the module given at construction, and can rebuild it from that
 * module or replace it with one built from another module; disposal releases only the construction
 * module.
 */
using System;
using Ninject;
using Ninject.Modules;

namespace Plugin.State.App.DependencyInjection.Controllers
{
    public class NinjectController : IDisposable
    {
        public IKernel Kernel { get; private set; }

        private readonly NinjectModule Module;

        public NinjectController(NinjectModule module)
        {
            Module = module;
            ResetModule();
        }

        public void ResetModule()
        {
            // Replaces the current kernel with a new one loaded from the stored module.
            Kernel = new StandardKernel(Module);
        }

        public void SetModule(NinjectModule ninjectModule)
        {
            Kernel = new StandardKernel(ninjectModule);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Module?.Dispose();
            }
        }

        ~NinjectController()
        {
            Dispose(false);
        }
    }
}
