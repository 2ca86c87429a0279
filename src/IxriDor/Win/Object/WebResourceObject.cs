/*
 * Mutable holder pairing a web resource's identifier with its path and display name.
 */
using System;

namespace IxriDor.Win.Object
{
    public class WebResourceObject
    {
        public string Path { get; set; }
        public string DisplayName { get; set; }
        public Guid WebResourceId { get; set; }
    }
}
