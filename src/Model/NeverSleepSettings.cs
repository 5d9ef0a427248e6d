/*
 * Mutable settings bag that groups the product, audio, do-not-disturb, Lync and DC flags with the
 * do-not-disturb hours. Each property reads or writes its field directly, with no checks between
 * related flags.
 */
namespace ObnoNix.Model
{
    public class NeverSleepSettings
    {
        private bool neverSleepIsEnabled;
        private bool audioIsMuted;
        private bool doNotDisturbIsEnabled;
        private bool lyncIsInstalled;
        private bool lyncDisplayOn;
        private bool enterS3DND;
        private bool dcSleepEnabled;
        private bool dcIsSupported;
        /// <summary>
        /// Stays null until assigned, so readers of DNDTimes must handle a missing period.
        /// </summary>
        private DoNotDisturbTimes dndTimes;


        public bool NeverSleepIsEnabled
        {
            get { return neverSleepIsEnabled; }
            set { neverSleepIsEnabled = value; }
        }

        public bool AudioIsMuted
        {
            get { return audioIsMuted; }
            set { audioIsMuted = value; }
        }

        public bool DoNotDisturbIsEnabled
        {
            get { return doNotDisturbIsEnabled; }
            set { doNotDisturbIsEnabled = value; }
        }

        public bool LyncIsInstalled
        {
            get { return lyncIsInstalled; }
            set { lyncIsInstalled = value; }
        }

        public bool LyncDisplayOn
        {
            get { return lyncDisplayOn; }
            set { lyncDisplayOn = value; }
        }

        public bool EnterS3DND
        {
            get { return enterS3DND; }
            set { enterS3DND = value; }
        }

        /// <summary>
        /// Nothing here ties this flag to DCIsSupported; a caller can enable it while support is
        /// false.
        /// </summary>
        public bool DCSleepEnabled
        {
            get { return dcSleepEnabled; }
            set { dcSleepEnabled = value; }
        }
        public bool DCIsSupported
        {
            get { return dcIsSupported; }
            set { dcIsSupported = value; }
        }


        public DoNotDisturbTimes DNDTimes
        {
            get { return dndTimes; }
            set { dndTimes = value; }
        }
    }
}
