/*
 * Application entry point that lets only one process run at a time. OnStartup records the loading
 * start time, then either builds the startup manager from the command-line arguments and runs its
 * startup conditions, or shuts down when InitializeAsFirstInstance returns false. A later launch
 * raises SingleInstanceActivated, which brings the existing main window to the front.
 */
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using ObnoNix.Model;
using System;
using System.Windows;
using UI.Core;
using UI.Localization;
using System.Windows.Controls;
using ObnoNix;

using Microsoft.Practices.Prism.Events;

namespace ObnoNix
{
    internal class FailedToRestartServiceEvent : CompositePresentationEvent<object>
    {
    }

    public class NoConnectionEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Stays null when this process is not the first instance.
        /// </summary>
        private StartupManager startupManager;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            StartupManager.LoadingStartTime = DateTime.Now.TimeOfDay;

            //Check that only one instance of the program is open   
            //If a second instance is opened then bring the main instance to the focus 
            SingleInstance.SingleInstanceActivated += OnSingleInstanceActivated;
            if (SingleInstance.InitializeAsFirstInstance("ObnoNix"))
            {
                startupManager = new StartupManager(e.Args).RunStartupConditions();
            }
            else
            {
                Shutdown();
            }

            // This is registered on both branches, so cleanup also runs when this process shuts
            // down as a second instance.
            this.Exit += new ExitEventHandler((s, ev) => SingleInstance.Cleanup());
            
        }

        private void OnSingleInstanceActivated(object sender, SingleInstanceEventArgs e)
        {
            Window window = Application.Current.MainWindow;
            // MainWindow can still be null if activation arrives before any window exists.
            if (window != null)
            {
                if (window.WindowState == WindowState.Minimized)
                {
                    window.WindowState = WindowState.Normal;
                }

                window.Activate();
                // Setting Topmost on and then off pulls the window above others without leaving it
                // pinned there.
                window.Topmost = true;
                window.Topmost = false;
                window.Focus();
            }
        }
    }
}
