namespace ObnoNix
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.ServiceProcess;
    using System.Threading;
    using Microsoft.Practices.Prism.Events;
    using ObnoNix.Model;

    /// <summary>
    /// Talks to the NeverSleep agent over loopback TCP, one plain-text request a connection:
    /// "GET" is answered by a Name=Value line for each setting, "SET Name=Value" stores one
    /// value and is answered by "OK".
    /// </summary>
    public class NeverSleepAgentService : INeverSleepAgentService
    {
        /// <summary>
        /// How often the agent is asked whether Lync is installed.
        /// </summary>
        private static readonly TimeSpan LyncPollInterval = TimeSpan.FromSeconds(2);

        /// <summary>
        /// Carries the connection events to the shell.
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// The agent's host.
        /// </summary>
        private string host;

        /// <summary>
        /// The agent's port.
        /// </summary>
        private int port;

        /// <summary>
        /// The name of the agent's Windows service.
        /// </summary>
        private string serviceName;

        /// <summary>
        /// The agent's last answer on whether Lync is installed.
        /// </summary>
        private bool lyncInstalled;

        /// <summary>
        /// Asks the agent for the Lync status; held here so that it keeps running.
        /// </summary>
        private Timer lyncTimer;

        /// <summary>
        /// Initializes a new instance of the <see cref="NeverSleepAgentService" /> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="host">The agent's host.</param>
        /// <param name="port">The agent's port.</param>
        /// <param name="serviceName">The name of the agent's Windows service.</param>
        public NeverSleepAgentService(IEventAggregator eventAggregator, string host, int port, string serviceName)
        {
            this.eventAggregator = eventAggregator;
            this.host = host;
            this.port = port;
            this.serviceName = serviceName;
            this.lyncTimer = new Timer(state => this.CheckLyncStatus(), null, LyncPollInterval, LyncPollInterval);
        }

        public event EventHandler<LyncStatusChangedEventArgs> LyncStatusChanged;

        public NeverSleepSettings NSSettings
        {
            get
            {
                List<string> lines = this.TrySend("GET");
                if (lines == null)
                {
                    // The agent's service may be stopped: start it and read once more.
                    this.StartAgentService();
                    lines = this.TrySend("GET");
                    if (lines == null)
                    {
                        this.eventAggregator.GetEvent<FailedToRestartServiceEvent>().Publish(null);
                        return null;
                    }
                }

                Dictionary<string, string> values = ToValues(lines);
                NeverSleepSettings settings = new NeverSleepSettings();
                settings.NeverSleepIsEnabled = bool.Parse(values["NeverSleepIsEnabled"]);
                settings.AudioIsMuted = bool.Parse(values["AudioIsMuted"]);
                settings.DoNotDisturbIsEnabled = bool.Parse(values["DoNotDisturbIsEnabled"]);
                settings.LyncIsInstalled = bool.Parse(values["LyncIsInstalled"]);
                settings.LyncDisplayOn = bool.Parse(values["LyncDisplayOn"]);
                settings.EnterS3DND = bool.Parse(values["EnterS3DND"]);
                settings.DCSleepEnabled = bool.Parse(values["DCSleepEnabled"]);
                settings.DCIsSupported = bool.Parse(values["DCIsSupported"]);
                settings.DNDTimes = new DoNotDisturbTimes(int.Parse(values["DNDStartTime"]), int.Parse(values["DNDEndTime"]));
                this.lyncInstalled = settings.LyncIsInstalled;
                return settings;
            }
        }

        public bool LyncInstalled
        {
            get
            {
                List<string> lines = this.Request("GET");
                return lines != null && bool.Parse(ToValues(lines)["LyncIsInstalled"]);
            }
        }

        public void SaveNeverSleepIsEnabled(NeverSleepSettings settings)
        {
            this.Request("SET NeverSleepIsEnabled=" + settings.NeverSleepIsEnabled);
        }

        public void SaveAudioIsMuted(NeverSleepSettings settings)
        {
            this.Request("SET AudioIsMuted=" + settings.AudioIsMuted);
        }

        public void SaveDoNotDisturbIsEnabled(NeverSleepSettings settings)
        {
            this.Request("SET DoNotDisturbIsEnabled=" + settings.DoNotDisturbIsEnabled);
        }

        public void SaveLyncDisplayOnSetting(NeverSleepSettings settings)
        {
            this.Request("SET LyncDisplayOn=" + settings.LyncDisplayOn);
        }

        public void SaveS3EnabledSetting(NeverSleepSettings settings)
        {
            this.Request("SET EnterS3DND=" + settings.EnterS3DND);
        }

        public void SaveDCSleepSetting(NeverSleepSettings settings)
        {
            this.Request("SET DCSleepEnabled=" + settings.DCSleepEnabled);
        }

        public void SaveDoNotDisturbTimes(DoNotDisturbTimes times)
        {
            this.Request("SET DNDStartTime=" + times.StartTime);
            this.Request("SET DNDEndTime=" + times.EndTime);
        }

        /// <summary>
        /// Reads the Name=Value lines of an answer.
        /// </summary>
        /// <param name="lines">The lines.</param>
        /// <returns>The values by name.</returns>
        private static Dictionary<string, string> ToValues(List<string> lines)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in lines)
            {
                int separator = line.IndexOf('=');
                values[line.Substring(0, separator)] = line.Substring(separator + 1);
            }

            return values;
        }

        /// <summary>
        /// Sends a request after the first read; when the agent can't be reached, the shell is
        /// told so.
        /// </summary>
        /// <param name="request">The request line.</param>
        /// <returns>The answer's lines, or null.</returns>
        private List<string> Request(string request)
        {
            List<string> lines = this.TrySend(request);
            if (lines == null)
            {
                this.eventAggregator.GetEvent<NoConnectionEvent>().Publish(null);
            }

            return lines;
        }

        /// <summary>
        /// Sends a request on a connection of its own.
        /// </summary>
        /// <param name="request">The request line.</param>
        /// <returns>The answer's lines, or null when the agent can't be reached.</returns>
        private List<string> TrySend(string request)
        {
            try
            {
                using (TcpClient client = new TcpClient(this.host, this.port))
                using (StreamReader reader = new StreamReader(client.GetStream()))
                {
                    StreamWriter writer = new StreamWriter(client.GetStream());
                    writer.WriteLine(request);
                    writer.Flush();
                    List<string> lines = new List<string>();
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }

                    return lines;
                }
            }
            catch (Exception e) when (e is SocketException || e is IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// Starts the agent's Windows service and waits for it to run.
        /// </summary>
        private void StartAgentService()
        {
            try
            {
                using (ServiceController service = new ServiceController(this.serviceName))
                {
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                }
            }
            catch (Exception)
            {
                // A missing service, missing rights or no service control at all leave the agent
                // unreachable, which the read that follows tells.
            }
        }

        /// <summary>
        /// Raises LyncStatusChanged when the agent's answer differs from the last one.
        /// </summary>
        private void CheckLyncStatus()
        {
            bool installed = this.LyncInstalled;
            if (installed != this.lyncInstalled)
            {
                this.lyncInstalled = installed;
                EventHandler<LyncStatusChangedEventArgs> handler = this.LyncStatusChanged;
                if (handler != null)
                {
                    handler(this, new LyncStatusChangedEventArgs(installed));
                }
            }
        }
    }
}
