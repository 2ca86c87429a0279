/*
 * Mutable holder of a file's short name and its full path.
 */
namespace IxriDor.Win.Object
{
    public class XFile
    {
        public string Name { get; set; }
        public string FullPath { get; set; }
    }
}
