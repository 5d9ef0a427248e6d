// Stand-in for Prism 4's regions (Microsoft.Practices.Prism.Regions): only the members that ObnoNix calls.
namespace Microsoft.Practices.Prism.Regions
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Unity;

    /// <summary>
    /// Lets a view, or its DataContext, take part in navigation.
    /// </summary>
    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);
    }

    /// <summary>
    /// Names the view that a navigation goes to.
    /// </summary>
    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            this.Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    /// <summary>
    /// Shows views in named regions.
    /// </summary>
    public interface IRegionManager
    {
        void RequestNavigate(string regionName, string source);
    }

    /// <summary>
    /// Shows in a region the view that the container holds under the name asked for. A
    /// ContentControl becomes the region of a name through the attached property RegionName;
    /// the last one created under a name is that region.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        private static readonly Dictionary<string, ContentControl> Regions = new Dictionary<string, ContentControl>();

        private readonly IUnityContainer container;

        public RegionManager(IUnityContainer container)
        {
            this.container = container;
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public void RequestNavigate(string regionName, string source)
        {
            ContentControl region = Regions[regionName];
            NavigationContext context = new NavigationContext(new Uri(source, UriKind.Relative));
            object current = region.Content;
            INavigationAware currentAware = NavigationAwareOf(current);

            // The view shown is kept when it is of the name asked for and does not refuse.
            if (current == null || current.GetType().Name != source || (currentAware != null && !currentAware.IsNavigationTarget(context)))
            {
                if (currentAware != null)
                {
                    currentAware.OnNavigatedFrom(context);
                }

                region.Content = this.container.Resolve<object>(source);
            }

            INavigationAware shownAware = NavigationAwareOf(region.Content);
            if (shownAware != null)
            {
                shownAware.OnNavigatedTo(context);
            }
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Regions[(string)e.NewValue] = (ContentControl)d;
        }

        private static INavigationAware NavigationAwareOf(object view)
        {
            FrameworkElement element = view as FrameworkElement;
            return view as INavigationAware ?? (element == null ? null : element.DataContext as INavigationAware);
        }
    }
}
