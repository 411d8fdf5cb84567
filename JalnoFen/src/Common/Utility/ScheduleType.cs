using System;

namespace JalnoFen.Common.Utility
{
    /// <summary>
    /// Enum for getting the type of scheduled task
    /// </summary>
    public enum ScheduleType
    {
        /// <summary>
        /// For a scheduled scan
        /// </summary>
        Scan,

        /// <summary>
        /// For a scheduled update
        /// </summary>
        Update
    }
}
