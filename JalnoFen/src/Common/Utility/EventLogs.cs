namespace JalnoFen.Common.Utility
{
    /// <summary>
    /// One line of the parental event file.
    /// </summary>
    public class ParentalEventsLog
    {
        public string Uname { get; set; }
        public string Content { get; set; }
        public string Datetime { get; set; }
    }

    /// <summary>
    /// One line of the anti-spam event file.
    /// </summary>
    public class AnitSpamEventLog
    {
        public string Subject { get; set; }
        public string SenderInfo { get; set; }
        public string ReasonForBlockage { get; set; }
        public string Datetime { get; set; }
    }
}
