namespace JalnoFen.Common.Utility
{
    public enum LoggingType
    {
        /// <summary>
        /// For logging the error messages
        /// </summary>
        Error,
        /// <summary>
        /// For logging the information messages
        /// </summary>
        Info,
        /// <summary>
        /// For logging the warning messages
        /// </summary>
        Warning,
        /// <summary>
        /// Delete has no summary; its meaning comes from whatever logger consumes it.
        /// </summary>
        Delete,
        /// <summary>
        /// For debug and plain notice messages
        /// </summary>
        Debug,
        /// <summary>
        /// For messages about files
        /// </summary>
        FILE,
        /// <summary>
        /// For logging exceptions
        /// </summary>
        EXCEPTION,
        Exception
    }
}
