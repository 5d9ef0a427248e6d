namespace ObnoNix.ViewModels
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Threading;
    using ObnoNix.Helpers;
    using ObnoNix.Model;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Regions;
    using UI.Core;
    using UI.Localization;
 
    /// <summary>
    /// ViewModel for the Settings controls.
    /// </summary>
    public class SettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// The NeverSleepSettings object for this view.
        /// </summary>
        private NeverSleepSettings nsSettings;

        /// <summary>
        /// The controller for this view.
        /// </summary>
        private IPresentationController controller;

        /// <summary>
        /// Reference to the time generator service to generate times for the combo boxes.
        /// </summary>
        private ITimeGeneratorService timeGeneratorService;

        /// <summary>
        /// Reference to the LayoutManager to get information about the OS.
        /// </summary>
        private ILayoutManager layoutManager;

        /// <summary>
        /// The Agent Service for this control
        /// </summary>
        private INeverSleepAgentService agentService;

        /// <summary>
        /// Determines whether to show the lync-specific UI items.
        /// </summary>
        private Visibility lyncInstalled;

        /// <summary>
        /// Used for getting the width and setting the names on buttons.
        /// </summary>
        private double viewWidth;

        /// <summary>
        /// Collection view of values for Start Combo Box.
        /// </summary>
        private CollectionView startTimes;

        /// <summary>
        /// Collection view of values for End Combo Box.
        /// </summary>
        private CollectionView endTimes;

        /// <summary>
        /// Determines whether to show the DC system requirement UI items.
        /// </summary>
        private Visibility dcIsPresent;

        /// <summary>
        /// Current Start Time for Do Not Disturb Time.
        /// </summary>
        public string currStartTime;
        
        /// <summary>
        /// Current End Time for Do Not Disturb Time.
        /// </summary>
        public string currEndTime;
 
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsViewModel" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="timeGeneratorService">The time generator service.</param>
        /// <param name="layoutManager">The layout manager.</param>
        /// <param name="agentService">The agent service.</param>
        public SettingsViewModel(
            IPresentationController controller,
            ITimeGeneratorService timeGeneratorService,
            ILayoutManager layoutManager,
            INeverSleepAgentService agentService)
        {
            // The constructor stores its services before wiring events, because the width handler
            // and SetViewWidth read the controller.
            this.controller = controller;
            this.timeGeneratorService = timeGeneratorService;
            this.layoutManager = layoutManager;
            this.agentService = agentService;
 
            // Subscribing before the first width is computed means later resizes keep ViewWidth
            // current; this view model stays referenced by the controller for as long as that
            // subscription lasts.
            controller.WidthChanged += this.OnWidthChanged;
            agentService.LyncStatusChanged += this.OnLyncStatusChanged;
 
            // The initial width comes from the main window, since no size change has happened yet
            // when the view model is built.
            this.SetViewWidth();
 
            this.nsSettings = agentService.NSSettings;

            // With no settings from the agent service, the visibility fields, both time lists and
            // both selected times stay at their defaults, and every setter below does nothing.
            if (nsSettings != null)
            {
                this.lyncInstalled = nsSettings.LyncIsInstalled ? Visibility.Visible : Visibility.Collapsed;
                this.dcIsPresent = nsSettings.DCIsSupported ? Visibility.Visible : Visibility.Collapsed;
 
                // Each list is built from the other bound of the range: start choices are
                // generated around the end hour, and end choices around the start hour.
                this.startTimes = (CollectionView)CollectionViewSource.GetDefaultView(timeGeneratorService.Generate24HourHourlyTimes(nsSettings.DNDTimes.EndTime));
                this.endTimes = (CollectionView)CollectionViewSource.GetDefaultView(timeGeneratorService.Generate24HourHourlyTimes(nsSettings.DNDTimes.StartTime));
 
                // The index used to pick the displayed time shifts by one depending on whether the
                // range crosses midnight, so the item offsets must match what
                // Generate24HourHourlyTimes returns for that seed.
                if (nsSettings.DNDTimes.EndTime > nsSettings.DNDTimes.StartTime)
                {
                    // For a same-day range such as 9 to 17, the end time is read at index 16 and
                    // the start time at index 9.
                    this.currEndTime = ConvertToLocalized(this.endTimes.GetItemAt(nsSettings.DNDTimes.EndTime - 1));
                    this.currStartTime = ConvertToLocalized(this.startTimes.GetItemAt(nsSettings.DNDTimes.StartTime));
                }
                else 
                {
                    // For a range that wraps past midnight, such as 22 to 6, the end time is read
                    // at index 6 and the start time at index 21; a stored range of 0 to 0 reads the
                    // first start time instead of index -1.
                    this.currEndTime = ConvertToLocalized(this.endTimes.GetItemAt(nsSettings.DNDTimes.EndTime));
                    this.currStartTime = ConvertToLocalized(this.startTimes.GetItemAt(Math.Max(nsSettings.DNDTimes.StartTime - 1, 0)));
                }
            }
        }
 
        /// <summary>
        /// Called when [width changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private void OnWidthChanged(object sender, SizeChangedEventArgs e)
        {
            // The wide layout subtracts fixed columns, while the snapped layout leaves 70 for
            // margins and caps the width at 540.
            if (!controller.IsInSnapView)
            {
                // For example, a 1200-wide window gives 1200 - 458 = 742.
                this.viewWidth = e.NewSize.Width - 458; // 120 + 280 + 38 + 20
                this.FirePropertyChanged("ViewWidth");
            }
            else
            {
                // Below 600 the snapped width follows the window, so 500 gives 430; from 600 up it
                // stays at 540.
                if (e.NewSize.Width < 600)
                {
                    this.viewWidth = e.NewSize.Width - 70;
                    this.FirePropertyChanged("ViewWidth");
                }
                else
                {
                    this.viewWidth = 540;
                    this.FirePropertyChanged("ViewWidth");
                }
            }
        }
 
        /// <summary>
        /// Called when [lync status changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LyncStatusChangedEventArgs"/> instance containing the event data.</param>
        private void OnLyncStatusChanged(object sender, LyncStatusChangedEventArgs e)
        {
            // The visibility is read again from the agent service instead of the event arguments,
            // so the service is the source of truth.
            if (agentService.LyncInstalled)
            {
                this.lyncInstalled = Visibility.Visible;
            }
            else
            {
                this.lyncInstalled = Visibility.Collapsed;
            }

            this.FirePropertyChanged("LyncInstalled");
        }
 
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SettingsViewModel"/> is lync installed.
        /// </summary>
        /// <value><c>true</c> if lync installed; otherwise, <c>false</c>.</value>
        public Visibility LyncInstalled
        {
            get
            {
                return this.lyncInstalled;
            }
 
            set
            {
                this.lyncInstalled = value;
            }
        }
 
        /// <summary>
        /// Gets or sets a value indicating whether [lync display enabled].
        /// </summary>
        /// <value><c>true</c> if [lync display enabled]; otherwise, <c>false</c>.</value>
        public bool LyncDisplayEnabled
        {
            get
            {
                // Without settings, the display toggle reads as on, while every other toggle below
                // reads as off.
                if (nsSettings == null)
                {
                    return true;
                }
                else
                {
                    return nsSettings.LyncDisplayOn;
                }
            }
 
            set
            {
                if (nsSettings != null)
                {
                    nsSettings.LyncDisplayOn = value;
                    // Each toggle setter saves immediately through the agent service, so the whole
                    // settings object goes out on every change.
                    this.agentService.SaveLyncDisplayOnSetting(nsSettings);
                }
            }
        }
 
        /// <summary>
        /// Gets the width of the view.
        /// </summary>
        /// <value>The width of the view.</value>
        public double ViewWidth
        {
            get
            {
                return this.viewWidth;
            }
        }
 
        /// <summary>
        /// Sets the width of the view.
        /// </summary>
        private void SetViewWidth()
        {
            // This must give the same result as OnWidthChanged, using the main window width
            // instead of the event size.
            if (controller.IsInSnapView)
            {
                // Application.Current.MainWindow must already exist when this view model is
                // constructed.
                if (Application.Current.MainWindow.Width < 600)
                {
                    this.viewWidth = Application.Current.MainWindow.Width - 70;
                }
                else
                {
                    this.viewWidth = 540;
                }
            }
            else
            {
                this.viewWidth = Application.Current.MainWindow.Width - 458; // 120 + 280 + 38 + 20
            }
            
            this.FirePropertyChanged("ViewWidth");
        }
 
        /// <summary>
        /// Gets the layout manager.
        /// </summary>
        /// <value>The layout manager.</value>
        public ILayoutManager LayoutManager
        {
            get
            {
                return this.layoutManager;
            }
        }

        /// <summary>
        /// Gets or sets the start times.
        /// </summary>
        /// <value>
        /// The start times.
        /// </value>
        public CollectionView StartTimes
        {
            get
            {
                return this.startTimes;
            }

            set
            {
                this.startTimes = value;
            }
        }

        /// <summary>
        /// Gets or sets the end times.
        /// </summary>
        /// <value>
        /// The end times.
        /// </value>
        public CollectionView EndTimes
        {
            get
            {
                return this.endTimes;
            }

            set
            {
                this.endTimes = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is NeverSleep enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is NeverSleep enabled; otherwise, <c>false</c>.</value>
        public bool NeverSleepIsEnabled
        {
            get
            {
                if (nsSettings != null)
                {
                    return nsSettings.NeverSleepIsEnabled;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                if (nsSettings != null)
                {
                    nsSettings.NeverSleepIsEnabled = value;
                    // Only this toggle raises its own change notification before saving.
                    this.FirePropertyChanged("NeverSleepIsEnabled");
                    this.agentService.SaveNeverSleepIsEnabled(nsSettings);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [audio is checked].
        /// </summary>
        /// <value><c>true</c> if [audio is checked]; otherwise, <c>false</c>.</value>
        public bool AudioIsChecked
        {
            get
            {
                if (nsSettings != null)
                {
                    return nsSettings.AudioIsMuted;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                if (nsSettings != null)
                {
                    nsSettings.AudioIsMuted = value;
                    this.agentService.SaveAudioIsMuted(nsSettings);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value stating DC is present.
        /// </summary>
        /// <value>
        /// The DC is present.
        /// </value>
        public Visibility DCIsPresent
        {
            get
            {
                return this.dcIsPresent;
            }

            set
            {
                this.dcIsPresent = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [DC is checked].
        /// </summary>
        /// <value><c>true</c> if [DC is checked]; otherwise, <c>false</c>.</value>
        public bool DCIsChecked
        {
            get
            {
                if (nsSettings != null)
                {
                    return nsSettings.DCSleepEnabled;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                if (nsSettings != null)
                {
                    nsSettings.DCSleepEnabled = value;
                    this.agentService.SaveDCSleepSetting(nsSettings);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [do not disturb is checked].
        /// </summary>
        /// <value><c>true</c> if [do not disturb is checked]; otherwise, <c>false</c>.</value>
        public bool DoNotDisturbIsChecked
        {
            get
            {
                if (nsSettings != null)
                {
                    return nsSettings.DoNotDisturbIsEnabled;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                if (nsSettings != null)
                {
                    nsSettings.DoNotDisturbIsEnabled = value;
                    this.agentService.SaveDoNotDisturbIsEnabled(nsSettings);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [enter s3 is checked].
        /// </summary>
        /// <value><c>true</c> if [enter s3 is checked]; otherwise, <c>false</c>.</value>
        public bool EnterS3IsChecked
        {
            get
            {
                if (nsSettings != null)
                {
                    return nsSettings.EnterS3DND;
                }
                else
                {
                    return false;
                }
            }

            set
            {
                if (nsSettings != null)
                {
                    nsSettings.EnterS3DND = value;
                    this.agentService.SaveS3EnabledSetting(nsSettings);
                }
            }
        }

        /// <summary>
        /// Converts to localized.
        /// </summary>
        /// <param name="unloc">The unloc.</param>
        public string ConvertToLocalized(object unloc)
        {
            // The item must be a TimeSpan; any other type throws here.
            TimeSpan span = (TimeSpan)unloc;
            // Negative spans are made positive, and the time of day is formatted in the current
            // culture.
            DateTime dateTime = new DateTime(Math.Abs(span.Ticks));
            return dateTime.ToShortTimeString();
        }

        /// <summary>
        /// Gets or sets the start selected time.
        /// </summary>
        /// <value>
        /// The start selected time.
        /// </value>
        public string StartSelectedTime
        {
            get
            {
                return currStartTime;              
            }

            set
            {
                if (nsSettings != null)
                {
                    currStartTime = value.ToString();
                    // The stored time string must parse in the current culture, which matches the
                    // ConvertToLocalized format; only the hour is kept and minutes are dropped.
                    TimeSpan timeSpan = DateTime.Parse(value.ToString(), CultureInfo.CurrentCulture).TimeOfDay;
                    int result = timeSpan.Hours;
                    // The currStartTime field is updated even when the hour has not changed, but
                    // saving and rebuilding the end list happen only on a real change.
                    if (nsSettings.DNDTimes.StartTime != result)
                    {
                    this.nsSettings.DNDTimes.StartTime = result;
                    this.agentService.SaveDoNotDisturbTimes(nsSettings.DNDTimes);
                    this.FirePropertyChanged("StartSelectedTime");
                    // Changing the start hour regenerates the end list, because end choices depend
                    // on the start.
                    this.endTimes = (CollectionView)CollectionViewSource.GetDefaultView(timeGeneratorService.Generate24HourHourlyTimes(result));
                    this.FirePropertyChanged("EndTimes");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the end selected time.
        /// </summary>
        /// <value>
        /// The end selected time.
        /// </value>
        public string EndSelectedTime
        {
            get
            {
                return currEndTime;
            }

            set
            {
                if (nsSettings != null)
                {
                    currEndTime = value.ToString();
                    // This mirrors the start setter: only the hour is kept, and the start choices
                    // are rebuilt from the new end hour.
                    TimeSpan timeSpan = DateTime.Parse(value.ToString(), CultureInfo.CurrentCulture).TimeOfDay;
                    int result = timeSpan.Hours;
                    if (nsSettings.DNDTimes.EndTime != result)
                    {
                    this.nsSettings.DNDTimes.EndTime = result;
                    this.agentService.SaveDoNotDisturbTimes(nsSettings.DNDTimes);
                    this.FirePropertyChanged("EndSelectedTime");
                    this.startTimes = (CollectionView)CollectionViewSource.GetDefaultView(timeGeneratorService.Generate24HourHourlyTimes(result));
                    this.FirePropertyChanged("StartTimes");
                    }
                }
            }
        }
    }
}
