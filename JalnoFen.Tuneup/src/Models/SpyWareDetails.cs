namespace JalnoFen.Tuneup.Models
{
    /// <summary>
    /// One antispyware product from Security Center: name and whether it is up to date.
    /// </summary>
    public class SpyWareDetails
    {
        public string SpyDisplayName { get; set; }
        public bool AvProductUptoDate { get; set; }
    }
}
