namespace ObnoNix.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using ObnoNix.ViewModels;

    /// <summary>
    /// MainView for the Block Level View
    /// </summary>
    public partial class MainView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public MainView(MainViewModel viewModel)
        {
            this.InitializeComponent();

            // The view model is attached only after Loaded, so bindings stay empty until the view
            // is shown.
            this.Loaded += (s, e) => this.DataContext = viewModel;
        }
    }
}
