// Stand-in for Prism 7.2's modularity and container interfaces and its Unity extension (Prism.Unity), which no
// registry here serves: only what the project and its host call. The container is the served Unity package.
using System;
using Unity;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void Register( Type from, Type to );
        void RegisterSingleton( Type from, Type to );
    }

    public interface IContainerProvider
    {
        object Resolve( Type type );
    }
}

namespace Prism.Modularity
{
    using Prism.Ioc;

    public interface IModule
    {
        void RegisterTypes( IContainerRegistry containerRegistry );
        void OnInitialized( IContainerProvider containerProvider );
    }
}

namespace Prism.Unity
{
    using Prism.Ioc;

    public class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        public IUnityContainer Instance { get; } = new UnityContainer();

        public void Register( Type from, Type to )
        {
            Instance.RegisterType( from, to );
        }

        public void RegisterSingleton( Type from, Type to )
        {
            Instance.RegisterSingleton( from, to );
        }

        public object Resolve( Type type )
        {
            return Instance.Resolve( type );
        }
    }
}
