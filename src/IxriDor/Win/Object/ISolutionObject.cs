/*
 * Read-only view of a solution record whose managed flag and identifier are non-nullable.
 */
using System;

namespace IxriDor.Win.Object
{
    public interface ISolutionObject
    {
        string Description { get; }
        string FriendlyName { get; }
        string UniqueName { get; }
        bool IsManaged { get; }
        Guid SolutionId { get; }
    }
}
