namespace ObnoNix
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using ObnoNix.ViewModels;

    /// <summary>
    /// Runs the program's start: the bootstrapper, then the loaded content.
    /// </summary>
    public class StartupManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartupManager" /> class.
        /// </summary>
        /// <param name="args">The command-line arguments; the program takes none.</param>
        public StartupManager(string[] args)
        {
        }

        /// <summary>
        /// Gets or sets the time of day at which loading started.
        /// </summary>
        public static TimeSpan LoadingStartTime { get; set; }

        /// <summary>
        /// Shows the shell in its loading state and, once the first views are in place, its
        /// loaded content.
        /// </summary>
        /// <returns>This manager.</returns>
        public StartupManager RunStartupConditions()
        {
            new Bootstrapper().Run();

            // A failed restart of the agent has hidden the content behind the no-connection notice
            // already, and it stays hidden.
            ShellViewModel shellViewModel = (ShellViewModel)Application.Current.MainWindow.DataContext;
            if (shellViewModel.NoConnectionVisibility != Visibility.Visible)
            {
                shellViewModel.ApplicationLoadedVisibility = Visibility.Visible;
            }

            Trace.WriteLine("ObnoNix loaded in " + (DateTime.Now.TimeOfDay - LoadingStartTime));
            return this;
        }
    }
}
