namespace ObnoNix.ViewModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media.Effects;
    using ObnoNix.Views;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using UI.Core;
    using UI.Localization;
 
    /// <summary>
    /// ViewModel for the SnapViewContent control.
    /// </summary>
    public class SnapViewContentViewModel : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Controller for this View.
        /// </summary>
        private IPresentationController controller;

        /// <summary>
        /// Holds the height of the Control.
        /// </summary>
        private double rowHeight;

        /// <summary>
        /// Back Command for the Back button.
        /// </summary>
        private ICommand backCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="SnapViewContentViewModel" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public SnapViewContentViewModel(IPresentationController controller)
        {
            this.controller = controller;

            // Subscribing here keeps RowHeight in step with every height change from the
            // controller.
            this.controller.HeightChanged += this.OnHeightChanged;

            this.SetViewHeight();
        }
 
        /// <summary>
        /// Initializes the ICommands.
        /// </summary>
        public override void InitializeICommands()
        {
            this.backCommand = new DelegateCommand<object>(OnBackCommand);
        }

        /// <summary>
        /// Called when [height changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private void OnHeightChanged(object sender, SizeChangedEventArgs e) 
        {
            // A fixed 120 is reserved above the content, so a height of 700 gives 580.
            this.rowHeight = e.NewSize.Height - 120;
            this.FirePropertyChanged("RowHeight");
        }

        /// <summary>
        /// Sets the height of the view.
        /// </summary>
        private void SetViewHeight()
        {
            // The starting height comes from the main window, which must exist when this is
            // constructed.
            this.rowHeight = Application.Current.MainWindow.Height - 120;
            this.FirePropertyChanged("RowHeight");
        }

        /// <summary>
        /// Gets the height of the row.
        /// </summary>
        /// <value>The height of the row.</value>
        public double RowHeight
        {
            get
            {
                return this.rowHeight;
            }
        }

        /// <summary>
        /// Gets the back command.
        /// </summary>
        /// <value>The back command.</value>
        public ICommand BackCommand
        {
            get
            {
                return this.backCommand;
            }
        }

        /// <summary>
        /// Called when [back command].
        /// </summary>
        /// <param name="o">The o.</param>
        private void OnBackCommand(Object o)
        {
            // Back always returns the main region to the navigation list.
            this.controller.RequestNavigate(RegionNames.MainRegion, typeof(SnapViewNavigationView).Name);
        }
 
        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get
            {
                // The title is the translation of the current view's name, and it is refreshed on
                // each navigation.
                return TranslationManager.Instance.Translate(controller.CurrentView);
            }   
        }

        #region Navigation
        /// <summary>
        /// Determines whether [is navigation target] [the specified navigation context].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns>
        ///     <c>true</c> if [is navigation target] [the specified navigation context]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // The same instance is reused for every navigation request instead of creating a new
            // view.
            return true;
        }
 
        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
 
        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The title is raised again because CurrentView has changed by the time navigation
            // lands here.
            this.FirePropertyChanged("Title");
        }
        #endregion
    }
}
