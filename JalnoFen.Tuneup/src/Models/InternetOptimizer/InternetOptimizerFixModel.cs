namespace JalnoFen.Tuneup.Models.InternetOptimizer
{
    /// <summary>
    /// Which internet optimizer areas the fix applied without error.
    /// </summary>
    public class InternetOptimizerFixModel
    {
        public bool BrowserOptimization { get; set; }
        public bool DNSCaching { get; set; }
        public bool TCPOptimization { get; set; }
        public bool MTUTTL { get; set; }
        public bool TrafficPrioritization { get; set; }
        public bool NetworkDelay { get; set; }
    }
}
