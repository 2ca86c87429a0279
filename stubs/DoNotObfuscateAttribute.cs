// Stand-in for the obfuscator's marker attribute (SmartAssembly.Attributes), whose assembly no
// registry serves: a plain marker that changes nothing.
using System;

namespace SmartAssembly.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DoNotObfuscateAttribute : Attribute
    {
    }
}
