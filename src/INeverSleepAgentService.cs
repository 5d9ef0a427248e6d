namespace ObnoNix
{
    using System;
    using ObnoNix.Model;

    /// <summary>
    /// Reads the NeverSleep settings from the agent and sends it every change.
    /// </summary>
    public interface INeverSleepAgentService
    {
        /// <summary>
        /// Occurs when the agent's answer on whether Lync is installed changes.
        /// </summary>
        event EventHandler<LyncStatusChangedEventArgs> LyncStatusChanged;

        /// <summary>
        /// Gets the settings read from the agent, or null when the agent can't be reached.
        /// </summary>
        NeverSleepSettings NSSettings { get; }

        /// <summary>
        /// Gets the agent's current answer on whether Lync is installed.
        /// </summary>
        bool LyncInstalled { get; }

        void SaveNeverSleepIsEnabled(NeverSleepSettings settings);

        void SaveAudioIsMuted(NeverSleepSettings settings);

        void SaveDoNotDisturbIsEnabled(NeverSleepSettings settings);

        void SaveLyncDisplayOnSetting(NeverSleepSettings settings);

        void SaveS3EnabledSetting(NeverSleepSettings settings);

        void SaveDCSleepSetting(NeverSleepSettings settings);

        void SaveDoNotDisturbTimes(DoNotDisturbTimes times);
    }
}
