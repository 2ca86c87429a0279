/*
 * Holds tracing settings: category text, a directory path and an on/off flag.
 */
namespace IxriDor.Win.Object
{
    public class RegeditObject
    {
        public string TraceCategories { get; set; }
        public string TraceDirectory { get; set; }
        public bool TraceEnabled { get; set; }
    }
}
