namespace ObnoNix.ViewModels
{
    using System.Collections.Generic;
    using System.Windows.Input;
    using ObnoNix.Model;
    using ObnoNix.Views;
    using Microsoft.Practices.Prism.Commands;
    using UI.Core;
    using UI.Localization;

    /// <summary>
    /// ViewModel for the option list of the MainView and the SnapViewNavigationView.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// The controller for this view.
        /// </summary>
        private IPresentationController controller;

        /// <summary>
        /// One option for each page.
        /// </summary>
        private List<OptionItem> options;

        /// <summary>
        /// The command that shows the page of an option.
        /// </summary>
        private ICommand selectOptionCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainViewModel" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        public MainViewModel(IPresentationController controller)
        {
            this.controller = controller;
            this.options = new List<OptionItem>
            {
                new OptionItem(TranslationManager.Instance.Translate("Settings"), "Settings", "M0,0 H16 V3 H0 Z M0,6 H16 V9 H0 Z M0,12 H16 V15 H0 Z"),
                new OptionItem(TranslationManager.Instance.Translate("About"), "About", "M6,0 H9 V3 H6 Z M6,5 H9 V15 H6 Z")
            };
        }

        /// <summary>
        /// Initializes the ICommands.
        /// </summary>
        public override void InitializeICommands()
        {
            this.selectOptionCommand = new DelegateCommand<OptionItem>(this.OnSelectOption);
        }

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <value>The options.</value>
        public List<OptionItem> Options
        {
            get
            {
                return this.options;
            }
        }

        /// <summary>
        /// Gets the select option command.
        /// </summary>
        /// <value>The select option command.</value>
        public ICommand SelectOptionCommand
        {
            get
            {
                return this.selectOptionCommand;
            }
        }

        /// <summary>
        /// Shows the page of the option chosen.
        /// </summary>
        /// <param name="option">The option.</param>
        private void OnSelectOption(OptionItem option)
        {
            this.controller.CurrentView = option.OptionKey;
            string viewName = option.OptionKey + "View";

            // The snapped layout shows the page alone, under its title and the Back button.
            if (this.controller.IsInSnapView)
            {
                this.controller.RequestNavigate(RegionNames.MainRegion, typeof(SnapViewContentView).Name);
                this.controller.RequestNavigate(RegionNames.SnapViewContentRegion, viewName);
            }
            else
            {
                this.controller.RequestNavigate(RegionNames.ContentRegion, viewName);
            }
        }
    }
}
