using System.Collections.Generic;

namespace JalnoFen.Tuneup.Models
{
    /// <summary>
    /// Holds the antispyware products found on Windows XP.
    /// </summary>
    public class SecurityAdvisorModel
    {
        public List<SpyWareDetails> GetspywareList { get; set; }
    }
}
