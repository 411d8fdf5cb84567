/*
 * Plain mutable record pairing a key name and value with a checked flag.
 */
namespace JalnoFen.Tuneup.Models.InternetOptimizer
{
    public class InternetOptimizerModel
    {
        public string KeyName { get; set; }
        public string KeyValue { get; set; }
        public bool IsChecked { get; set; }
    }
}
