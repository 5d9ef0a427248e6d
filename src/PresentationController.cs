namespace ObnoNix
{
    using System;
    using System.Windows;
    using Microsoft.Practices.Prism.Regions;
    using ObnoNix.Views;

    /// <summary>
    /// Follows the shell's size, switches between the full and the snapped layout, and navigates
    /// the regions.
    /// </summary>
    public class PresentationController : IPresentationController
    {
        /// <summary>
        /// Below this shell width the snapped layout is shown. SettingsViewModel sizes snapped
        /// widths below 600 and from 600 up, so it lies above 600.
        /// </summary>
        private const double SnapViewWidth = 800;

        /// <summary>
        /// The region manager that shows the views.
        /// </summary>
        private IRegionManager regionManager;

        /// <summary>
        /// Whether the snapped layout is shown.
        /// </summary>
        private bool isInSnapView;

        /// <summary>
        /// The key of the page shown; Settings comes first.
        /// </summary>
        private string currentView = "Settings";

        /// <summary>
        /// Initializes a new instance of the <see cref="PresentationController" /> class.
        /// </summary>
        /// <param name="regionManager">The region manager.</param>
        public PresentationController(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        public event SizeChangedEventHandler WidthChanged;

        public event SizeChangedEventHandler HeightChanged;

        public event EventHandler<SnapViewChangedEventArgs> SnapViewChanged;

        public bool IsInSnapView
        {
            get { return this.isInSnapView; }
        }

        public string CurrentView
        {
            get { return this.currentView; }
            set { this.currentView = value; }
        }

        public void RequestNavigate(string regionName, string viewName)
        {
            this.regionManager.RequestNavigate(regionName, viewName);
        }

        public void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            bool isNarrow = e.NewSize.Width < SnapViewWidth;
            if (isNarrow != this.isInSnapView)
            {
                this.isInSnapView = isNarrow;

                // The snapped layout starts at the option list; the full one shows the current
                // page beside it.
                if (isNarrow)
                {
                    this.RequestNavigate(RegionNames.MainRegion, typeof(SnapViewNavigationView).Name);
                }
                else
                {
                    this.RequestNavigate(RegionNames.MainRegion, typeof(MainView).Name);
                    this.RequestNavigate(RegionNames.ContentRegion, this.currentView + "View");
                }

                if (this.SnapViewChanged != null)
                {
                    this.SnapViewChanged(this, new SnapViewChangedEventArgs(isNarrow));
                }
            }

            if (e.WidthChanged && this.WidthChanged != null)
            {
                this.WidthChanged(this, e);
            }

            if (e.HeightChanged && this.HeightChanged != null)
            {
                this.HeightChanged(this, e);
            }
        }
    }
}
