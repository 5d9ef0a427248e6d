namespace ObnoNix
{
    using System.Configuration;
    using System.Windows;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.UnityExtensions;
    using ObnoNix.Helpers;
    using ObnoNix.ViewModels;
    using ObnoNix.Views;
    using Unity;
    using Unity.Lifetime;

    /// <summary>
    /// Builds the program's container, its shell and its first views.
    /// </summary>
    public class Bootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// Registers the services and view models once each, and each view for navigation under
        /// its type name.
        /// </summary>
        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();
            this.Container.RegisterType<IPresentationController, PresentationController>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<ILayoutManager, LayoutManager>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<ITimeGeneratorService, TimeGeneratorService>(new ContainerControlledLifetimeManager());
            this.Container.RegisterInstance<INeverSleepAgentService>(new NeverSleepAgentService(
                this.Container.Resolve<IEventAggregator>(),
                ConfigurationManager.AppSettings["AgentHost"],
                int.Parse(ConfigurationManager.AppSettings["AgentPort"]),
                ConfigurationManager.AppSettings["AgentServiceName"]));

            this.Container.RegisterType<ShellViewModel>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<MainViewModel>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<SettingsViewModel>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<SnapViewContentViewModel>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<AboutViewModel>(new ContainerControlledLifetimeManager());

            this.Container.RegisterType<object, MainView>(typeof(MainView).Name);
            this.Container.RegisterType<object, SnapViewNavigationView>(typeof(SnapViewNavigationView).Name);
            this.Container.RegisterType<object, SnapViewContentView>(typeof(SnapViewContentView).Name);
            this.Container.RegisterType<object, SettingsView>(typeof(SettingsView).Name);
            this.Container.RegisterType<object, AboutView>(typeof(AboutView).Name);
        }

        /// <summary>
        /// Creates the shell in its loading state.
        /// </summary>
        /// <returns>The shell.</returns>
        protected override DependencyObject CreateShell()
        {
            this.Container.Resolve<ShellViewModel>().ApplicationLoadedVisibility = Visibility.Hidden;
            return this.Container.Resolve<Shell>();
        }

        /// <summary>
        /// Makes the shell the main window, puts the first views in place and shows it.
        /// </summary>
        protected override void InitializeShell()
        {
            // The view models of the first views read the main window's size.
            Application.Current.MainWindow = (Window)this.Shell;
            IPresentationController controller = this.Container.Resolve<IPresentationController>();
            controller.RequestNavigate(RegionNames.MainRegion, typeof(MainView).Name);
            controller.RequestNavigate(RegionNames.ContentRegion, typeof(SettingsView).Name);
            Application.Current.MainWindow.Show();
        }
    }
}
