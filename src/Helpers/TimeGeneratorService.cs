namespace ObnoNix.Helpers
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Generates the hours offered for quiet hours.
    /// </summary>
    public class TimeGeneratorService : ITimeGeneratorService
    {
        /// <summary>
        /// Gives the whole hours 0:00 to 23:00, ascending, without the hour given: 23 items.
        /// </summary>
        /// <param name="hour">The hour left out, the other bound of the range.</param>
        /// <returns>The hours.</returns>
        public List<TimeSpan> Generate24HourHourlyTimes(int hour)
        {
            List<TimeSpan> times = new List<TimeSpan>();
            for (int i = 0; i < 24; i++)
            {
                if (i != hour)
                {
                    times.Add(new TimeSpan(i, 0, 0));
                }
            }

            return times;
        }
    }
}
