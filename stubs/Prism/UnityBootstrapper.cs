// Stand-in for Prism 4's UnityBootstrapper (Microsoft.Practices.Prism.UnityExtensions): only the members that ObnoNix calls.
namespace Microsoft.Practices.Prism.UnityExtensions
{
    using System.Windows;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using Unity;
    using Unity.Lifetime;

    /// <summary>
    /// Builds the container, then the shell.
    /// </summary>
    public abstract class UnityBootstrapper
    {
        protected IUnityContainer Container { get; private set; }

        protected DependencyObject Shell { get; private set; }

        public void Run()
        {
            this.Container = new UnityContainer();
            this.ConfigureContainer();
            this.Shell = this.CreateShell();
            if (this.Shell != null)
            {
                this.InitializeShell();
            }
        }

        /// <summary>
        /// Registers one event aggregator and one region manager; the container registers itself.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            this.Container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
        }

        protected abstract DependencyObject CreateShell();

        protected abstract void InitializeShell();
    }
}
