namespace ObnoNix.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using ObnoNix.ViewModels;
 
    /// <summary>
    /// Interaction logic for SnapViewContentView.xaml
    /// </summary>
    public partial class SnapViewContentView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SnapViewContentView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public SnapViewContentView(SnapViewContentViewModel viewModel)
        {
            this.InitializeComponent();
            
            // The DataContext is assigned after load, so bindings read the view model only once
            // the view is in the tree.
            this.Loaded += (s, e) => this.DataContext = viewModel;
        }
    }

    
}
