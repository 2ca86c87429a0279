/*
 * Settable implementation of the solution contract; an unset IsManaged defaults to false and
 * SolutionId to Guid.Empty.
 */
using System;

namespace IxriDor.Win.Object
{
    public class SolutionObject : ISolutionObject
    {
        public string Description { get; set; }
        public string FriendlyName { get; set; }
        public string UniqueName { get; set; }
        public bool IsManaged { get; set; }
        public Guid SolutionId { get; set; }
    }
}
