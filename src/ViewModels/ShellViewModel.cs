namespace ObnoNix.ViewModels
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using UI.Core;
    using UI.Localization;
 
    /// <summary>
    /// ViewModel for the Shell control.
    /// </summary>
    public class ShellViewModel : ViewModelBase
    {
        /// <summary>
        /// The controller for this view.
        /// </summary>
        private IPresentationController controller;

        /// <summary>
        /// The Layout Manager for this control.
        /// </summary>
        private ILayoutManager layoutManager;

        /// <summary>
        /// The command for closing the application.
        /// </summary>
        private ICommand closeCommand;

        /// <summary>
        /// This is replaced in the constructor: Windows 7 starts in a normal window and other
        /// systems start maximized.
        /// </summary>
        private WindowState startupWindowState = WindowState.Normal;

        /// <summary>
        /// Boolean to determine if we are maximized.
        /// </summary>
        private bool maximizeIsChecked;
        
        /// <summary>
        /// Determines when we can see the no connection notice.
        /// </summary>
        private Visibility noConnectionVisibility = Visibility.Hidden;

        /// <summary>
        /// Holds the max restore tool tip.
        /// </summary>
        private string maxRestoreToolTip;

        /// <summary>
        /// Holds the startup visibility.
        /// </summary>
        private Visibility startupVisibility;

        /// <summary>
        /// Holds the application loaded visibility.
        /// </summary>
        private Visibility applicationLoadedVisibility;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellViewModel" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="layoutManager">The layout manager.</param>
        public ShellViewModel(
            IPresentationController controller,
            IEventAggregator eventAggregator,
            ILayoutManager layoutManager)
        {
            this.controller = controller;
            this.layoutManager = layoutManager;
            // The title button color depends on snap state, so it is refreshed whenever snap mode
            // changes.
            controller.SnapViewChanged += (s, e) => this.FirePropertyChanged("TitleButtonForeground");

            // Both subscriptions keep a strong reference, so this view model remains the target
            // for as long as the aggregator lives.
            eventAggregator.GetEvent<NoConnectionEvent>().Subscribe(o => { NoConnectionVisibility = Visibility.Visible; }, true);
            eventAggregator.GetEvent<FailedToRestartServiceEvent>().Subscribe(this.OnFailureToRestartServiceEvent, true);

            this.startupWindowState = this.layoutManager.IsWindows7 ? WindowState.Normal : WindowState.Maximized;
        }

        /// <summary>
        /// Initializes the ICommands.
        /// </summary>
        public override void InitializeICommands()
        {
            this.closeCommand = new DelegateCommand<object>(OnCloseCommand);
        }

        /// <summary>
        /// Gets the title button foreground.
        /// </summary>
        /// <value>The title button foreground.</value>
        public string TitleButtonForeground
        {
            get
            {
                // The buttons are gray in the full layout and white in the snapped layout.
                if (!controller.IsInSnapView)
                {
                    return "Gray";
                }
                else
                {
                    return "White";
                }
            }
        }

        /// <summary>
        /// Gets or sets the no connection visibility.
        /// </summary>
        /// <value>
        /// The no connection visibility.
        /// </value>
        public Visibility NoConnectionVisibility
        {
            get
            {
                return this.noConnectionVisibility;
            }
            set
            {
                this.noConnectionVisibility = value;
                this.FirePropertyChanged("NoConnectionVisibility");
            }
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>The close command.</value>
        public ICommand CloseCommand
        {
            get
            {
                return this.closeCommand;
            }
        }

        /// <summary>
        /// Called when [close command].
        /// </summary>
        /// <param name="o">The o.</param>
        private void OnCloseCommand(Object o)
        {
            // The notice is hidden first so the UI can refresh before the application shuts down.
            this.noConnectionVisibility = Visibility.Hidden;
            this.FirePropertyChanged("NoConnectionVisibility");
            // The scheduler is captured on the UI thread so that Shutdown runs back on that thread
            // after the 500 ms wait on a pool thread.
            TaskScheduler sc = TaskScheduler.FromCurrentSynchronizationContext();
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(500);
            }).ContinueWith(t2 =>
            {
                Application.Current.Shutdown();
            }, sc);
        }

        /// <summary>
        /// Gets a value indicating whether [is windows7].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is windows7]; otherwise, <c>false</c>.
        /// </value>
        public bool IsWindows7
        {
            get
            {
                return layoutManager.IsWindows7;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is windows8].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is windows8]; otherwise, <c>false</c>.
        /// </value>
        public bool IsWindows8
        {
            get
            {
                // Any system that is not reported as Windows 7 is treated as Windows 8.
                return !layoutManager.IsWindows7;
            }
        }

        /// <summary>
        /// Gets the max restore visibility.
        /// </summary>
        /// <value>
        /// The max restore visibility.
        /// </value>
        public Visibility MaxRestoreVisibility
        {
            get
            {
                // The maximize and restore button is hidden on Windows 7.
                if (layoutManager.IsWindows7)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Gets or sets the state of the startup window.
        /// </summary>
        /// <value>
        /// The state of the startup window.
        /// </value>
        public WindowState StartupWindowState
        {
            get 
            {
                return this.startupWindowState;
            }

            set 
            {
                this.startupWindowState = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [maximize is checked].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maximize is checked]; otherwise, <c>false</c>.
        /// </value>
        public bool MaximizeIsChecked
        {
            get
            {
                return this.maximizeIsChecked;
            }

            set
            {
                // This flips the window state whatever value was passed, so the bound value and
                // the real window state can drift apart; SetMaximizeIsChecked brings the flag back
                // into line.
                Application.Current.MainWindow.WindowState = Application.Current.MainWindow.WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;               
                this.maximizeIsChecked = value;
                this.FirePropertyChanged("MaximizeIsChecked");
     
            }
        }

        /// <summary>
        /// Sets the maximize is checked.
        /// </summary>
        /// <param name="isMaximized">if set to <c>true</c> [is maximized].</param>
        public void SetMaximizeIsChecked(bool isMaximized)
        {
            // This is called to sync the flag and tooltip with the real window state without
            // changing the window.
            this.maximizeIsChecked = isMaximized;
            if (isMaximized)
            {
                // The tooltip offers the opposite action: "Restore" when maximized, "FullScreen"
                // otherwise.
                this.maxRestoreToolTip = TranslationManager.Instance.Translate("Restore");
            }
            else
            {
                this.maxRestoreToolTip = TranslationManager.Instance.Translate("FullScreen");
                
            }

            this.FirePropertyChanged("MaximizeIsChecked");
            this.FirePropertyChanged("MaxRestoreToolTip");
        }

        /// <summary>
        /// Gets the max restore tool tip.
        /// </summary>
        /// <value>
        /// The max restore tool tip.
        /// </value>
        public string MaxRestoreToolTip
        {
            get
            {
                return maxRestoreToolTip; 
            }
        }

        /// <summary>
        /// Gets or sets the startup visibility.
        /// </summary>
        /// <value>
        /// The startup visibility.
        /// </value>
        public Visibility StartupVisibility
        {
            get 
            {
                return startupVisibility;
            }
            
            set 
            { 
                this.startupVisibility = value;
            }
        }

        /// <summary>
        /// Gets or sets the application loaded visibility.
        /// </summary>
        /// <value>
        /// The application loaded visibility.
        /// </value>
        public Visibility ApplicationLoadedVisibility
        {
            get 
            {
                return applicationLoadedVisibility; 
            }

            set
            {
                this.applicationLoadedVisibility = value;
                this.FirePropertyChanged("ApplicationLoadedVisibility");
            }
        }

        /// <summary>
        /// Called when [failure to restart service event].
        /// </summary>
        /// <param name="o">The object.</param>
        private void OnFailureToRestartServiceEvent(Object o)
        {
            // A failed service restart hides the loaded content and shows the no-connection
            // notice.
            this.ApplicationLoadedVisibility = Visibility.Hidden;
            this.NoConnectionVisibility = Visibility.Visible;
        }
    }
}
