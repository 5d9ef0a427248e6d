namespace ObnoNix.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using ObnoNix.ViewModels;


    /// <summary>
    /// Settings View containing all the NeverSleep settings.
    /// </summary>
    public partial class SettingsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public SettingsView(SettingsViewModel viewModel)
        {
            this.InitializeComponent();

            // Assigning on Loaded means each reload sets the same injected view model again.
            this.Loaded += (s, e) => this.DataContext = viewModel;
        }
    }

    
}
