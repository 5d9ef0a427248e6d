namespace ObnoNix.Helpers
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Generates the hours offered for quiet hours.
    /// </summary>
    public interface ITimeGeneratorService
    {
        List<TimeSpan> Generate24HourHourlyTimes(int hour);
    }
}
