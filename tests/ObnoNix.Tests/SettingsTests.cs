namespace ObnoNix.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using Microsoft.Practices.Prism.Events;
    using ObnoNix.Helpers;
    using ObnoNix.Model;
    using Xunit;

    public class SettingsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so no test sees another test's
        /// subscriptions.
        /// </summary>
        private readonly EventAggregator eventAggregator = new EventAggregator();

        [Fact]
        public void ReadsTheAgentsSettings()
        {
            using (Agent agent = new Agent("NeverSleepIsEnabled=True", "LyncIsInstalled=True", "DCIsSupported=True", "DNDStartTime=9", "DNDEndTime=17"))
            {
                NeverSleepSettings settings = this.ClientOf(agent.Port).NSSettings;

                Assert.True(settings.NeverSleepIsEnabled);
                Assert.True(settings.LyncIsInstalled);
                Assert.True(settings.DCIsSupported);
                Assert.False(settings.AudioIsMuted);
                Assert.Equal(9, settings.DNDTimes.StartTime);
                Assert.Equal(17, settings.DNDTimes.EndTime);
            }
        }

        [Fact]
        public void EverySaveReachesTheAgent()
        {
            using (Agent agent = new Agent())
            {
                NeverSleepAgentService client = this.ClientOf(agent.Port);
                NeverSleepSettings settings = client.NSSettings;
                settings.NeverSleepIsEnabled = settings.AudioIsMuted = settings.DoNotDisturbIsEnabled = true;
                settings.LyncDisplayOn = settings.EnterS3DND = settings.DCSleepEnabled = true;

                // Each Save method runs once. The second read of NSSettings is expected to hold
                // every saved value, while LyncIsInstalled, which is never saved, keeps the
                // default False.
                client.SaveNeverSleepIsEnabled(settings);
                client.SaveAudioIsMuted(settings);
                client.SaveDoNotDisturbIsEnabled(settings);
                client.SaveLyncDisplayOnSetting(settings);
                client.SaveS3EnabledSetting(settings);
                client.SaveDCSleepSetting(settings);

                NeverSleepSettings saved = client.NSSettings;
                Assert.True(saved.NeverSleepIsEnabled);
                Assert.True(saved.AudioIsMuted);
                Assert.True(saved.DoNotDisturbIsEnabled);
                Assert.True(saved.LyncDisplayOn);
                Assert.True(saved.EnterS3DND);
                Assert.True(saved.DCSleepEnabled);
                Assert.False(saved.LyncIsInstalled);
            }
        }

        [Fact]
        public void QuietHourTimesReachTheAgent()
        {
            using (Agent agent = new Agent())
            {
                NeverSleepAgentService client = this.ClientOf(agent.Port);

                // 21 to 7 wraps past midnight; both hours are expected back unchanged.
                client.SaveDoNotDisturbTimes(new DoNotDisturbTimes(21, 7));

                DoNotDisturbTimes saved = client.NSSettings.DNDTimes;
                Assert.Equal(21, saved.StartTime);
                Assert.Equal(7, saved.EndTime);
            }
        }

        [Fact]
        public void LyncStatusChangedFollowsTheAgent()
        {
            using (Agent agent = new Agent("LyncIsInstalled=False"))
            {
                NeverSleepAgentService client = this.ClientOf(agent.Port);
                Assert.False(client.NSSettings.LyncIsInstalled);
                LyncStatusChangedEventArgs raised = null;
                // The handler may run on another thread, so the test waits on this event for up to
                // 10 seconds instead of checking at once.
                ManualResetEvent changed = new ManualResetEvent(false);
                client.LyncStatusChanged += (s, e) => { raised = e; changed.Set(); };

                // Changes the value at the agent over a separate connection, not through the
                // client, so the client must notice the change by itself.
                agent.Send("SET LyncIsInstalled=True");

                Assert.True(changed.WaitOne(TimeSpan.FromSeconds(10)));
                Assert.True(raised.LyncAvailable);
                Assert.True(client.LyncInstalled);
            }
        }

        [Fact]
        public void WithNoAgentTheSettingsAreNullAndTheFailedRestartIsPublished()
        {
            bool failed = false;
            // Subscribed before the client is built, so a publish during the read of NSSettings is
            // caught.
            this.eventAggregator.GetEvent<FailedToRestartServiceEvent>().Subscribe(o => failed = true, true);

            // FreePort returns a port with nothing listening, so the connection fails.
            Assert.Null(this.ClientOf(Agent.FreePort()).NSSettings);
            Assert.True(failed);
        }

        [Fact]
        public void ASaveAfterTheAgentIsGonePublishesNoConnection()
        {
            NeverSleepAgentService client;
            NeverSleepSettings settings;
            using (Agent agent = new Agent())
            {
                client = this.ClientOf(agent.Port);
                settings = client.NSSettings;
            }

            bool noConnection = false;
            this.eventAggregator.GetEvent<NoConnectionEvent>().Subscribe(o => noConnection = true, true);

            client.SaveAudioIsMuted(settings);

            Assert.True(noConnection);
        }

        [Fact]
        public void HourListsHoldTheRangeAtTheIndicesThatSettingsReads()
        {
            TimeGeneratorService service = new TimeGeneratorService();

            // 9 to 17: the end at index 16 of the list around 9, the start at index 9 of the list around 17.
            Assert.Equal(23, service.Generate24HourHourlyTimes(9).Count);
            Assert.DoesNotContain(TimeSpan.FromHours(9), service.Generate24HourHourlyTimes(9));
            // The asserted indices match hours in order with the given hour left out. With 9
            // dropped, 17 falls to index 16; with 17 dropped, 9 keeps index 9.
            Assert.Equal(TimeSpan.FromHours(17), service.Generate24HourHourlyTimes(9)[16]);
            Assert.Equal(TimeSpan.FromHours(9), service.Generate24HourHourlyTimes(17)[9]);

            // 22 to 6: the end at index 6 of the list around 22, the start at index 21 of the list around 6.
            Assert.Equal(TimeSpan.FromHours(6), service.Generate24HourHourlyTimes(22)[6]);
            // With 22 dropped, 6 keeps index 6; with 6 dropped, 22 falls to index 21.
            Assert.Equal(TimeSpan.FromHours(22), service.Generate24HourHourlyTimes(6)[21]);
        }

        private NeverSleepAgentService ClientOf(int port)
        {
            return new NeverSleepAgentService(this.eventAggregator, "localhost", port, "NeverSleepAgentTest");
        }

        /// <summary>
        /// The agent's stand-in, run on a free loopback port.
        /// </summary>
        private sealed class Agent : IDisposable
        {
            private readonly Process process;

            public Agent(params string[] settings)
            {
                this.Port = FreePort();
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NeverSleepAgent.exe");
                string arguments = this.Port + " " + string.Join(" ", settings);
                bool onMono = Type.GetType("Mono.Runtime") != null;
                // Under Mono the exe runs through the mono command with its path quoted; otherwise
                // it is started directly.
                ProcessStartInfo start = new ProcessStartInfo(onMono ? "mono" : exe, onMono ? "\"" + exe + "\" " + arguments : arguments);
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                this.process = Process.Start(start);

                // The stand-in says when it listens.
                this.process.StandardOutput.ReadLine();
            }

            public int Port { get; private set; }

            public static int FreePort()
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                // Port 0 lets the system choose a free port, which is read back from the bound
                // endpoint before the listener is released.
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                return port;
            }

            public void Send(string request)
            {
                using (TcpClient client = new TcpClient("localhost", this.Port))
                {
                    StreamWriter writer = new StreamWriter(client.GetStream());
                    writer.WriteLine(request);
                    writer.Flush();
                    new StreamReader(client.GetStream()).ReadToEnd();
                }
            }

            public void Dispose()
            {
                this.process.Kill();
                this.process.WaitForExit();
            }
        }
    }
}
