/*
 * Base class for modules. RegisterTypes stores the host's registry and then calls the derived
 * Initialize, which registers its types through Register. OnInitialized does nothing.
 */
using Prism.Ioc;
using Prism.Modularity;

namespace CalroVex.PrismUtility
{
    // A module registers its types when the host hands it the container.
    public abstract class Module : IModule
    {
        /// <summary>
        /// Set only by RegisterTypes, so Register is usable only during or after that call.
        /// </summary>
        IContainerRegistry _containerRegistry;

        public abstract void Initialize();

        public void RegisterTypes( IContainerRegistry containerRegistry )
        {
            _containerRegistry = containerRegistry;
            Initialize();
        }

        public void OnInitialized( IContainerProvider containerProvider )
        {
        }

        protected void Register<TInterface, TImplementation>( bool singleton ) where TImplementation : TInterface
        {
            // True gives one shared instance per container, and false gives a new instance on each
            // resolve.
            if( singleton )
            {
                _containerRegistry.RegisterSingleton( typeof( TInterface ), typeof( TImplementation ) );
            }
            else
            {
                _containerRegistry.Register( typeof( TInterface ), typeof( TImplementation ) );
            }
        }
    }
}
