namespace ObnoNix.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using ObnoNix.ViewModels;

    /// <summary>
    /// The main window, holding the title buttons, the notices and the main region.
    /// </summary>
    public partial class Shell : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Shell" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="controller">The controller that follows the window's size.</param>
        public Shell(ShellViewModel viewModel, IPresentationController controller)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;

            // The maximize flag and its tooltip follow the real window state from the first show.
            EventHandler syncState = (s, e) => viewModel.SetMaximizeIsChecked(this.WindowState == WindowState.Maximized);
            this.SourceInitialized += syncState;
            this.StateChanged += syncState;
            this.SizeChanged += controller.OnSizeChanged;
        }

        /// <summary>
        /// Minimizes the window.
        /// </summary>
        private void OnMinimizeClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Moves the window, which has no title bar of its own.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
