namespace JalnoFen.Tuneup.Models
{
    /// <summary>
    /// One antivirus product from Security Center: name, protection text and whether its
    /// definitions are up to date.
    /// </summary>
    public class AntiVirusDetails
    {
        public string AvDisplayName { get; set; }
        public string AvProductState { get; set; }
        public bool AvProductUptoDate { get; set; }
    }
}
