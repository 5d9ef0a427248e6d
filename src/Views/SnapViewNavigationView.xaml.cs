namespace ObnoNix.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using ObnoNix.ViewModels;

    /// <summary>
    /// The option list alone, shown in the snapped layout.
    /// </summary>
    public partial class SnapViewNavigationView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SnapViewNavigationView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model it shares with the MainView.</param>
        public SnapViewNavigationView(MainViewModel viewModel)
        {
            this.InitializeComponent();
            this.Loaded += (s, e) => this.DataContext = viewModel;
        }
    }
}
