namespace JalnoFen.Tuneup.Models
{
    /// <summary>
    /// One firewall product from Security Center: name and on/off state
    /// (a Security.FwProtectionTypes value).
    /// </summary>
    public class FireWallDetails
    {
        public string FwDisplayName { get; set; }
        public int FwProtectionType { get; set; }
    }
}
