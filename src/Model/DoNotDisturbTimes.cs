/*
 * Holds a do-not-disturb period as two whole hours of the day. The string properties turn each
 * hour into short-time text in the current language.
 */
using System;
using UI.Localization;

namespace ObnoNix.Model
{
    public class DoNotDisturbTimes
    {
        private int startTime;
        private int endTime;

        public DoNotDisturbTimes(int startTime, int endTime)
        {
            this.startTime = startTime;
            this.endTime = endTime;
        }

        public int StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        public int EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        public string StartTimeString
        {
            // The hour becomes an offset from midnight today; 22 gives 22:00, shown as "10:00 PM"
            // under en-US. An hour of 25 rolls into tomorrow, so only "1:00 AM" appears.
            get { return DateTime.Today.Add(new TimeSpan(startTime, 0, 0)).ToString("t", TranslationManager.Instance.CurrentLanguage); }
        }

        public string EndTimeString
        {
            get { return DateTime.Today.Add(new TimeSpan(endTime, 0, 0)).ToString("t", TranslationManager.Instance.CurrentLanguage); }
        }
    }
}
