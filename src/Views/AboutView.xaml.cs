namespace ObnoNix.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using ObnoNix.ViewModels;
 
    /// <summary>
    /// AboutView Control that has information on who was involved in creating IRM and provides a support information link.
    /// </summary>
    public partial class AboutView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model that is used as this controls data context.</param>
        public AboutView(AboutViewModel viewModel)
        {
            this.InitializeComponent();

            // The DataContext is set on Loaded instead of in the constructor, so bindings resolve
            // only once the control is in the visual tree.
            this.Loaded += (s, e) => this.DataContext = viewModel;
        }
    }
}
