/*
 * Holds a version string constant visible only inside this assembly.
 */
namespace System
{
    internal static class AssemblyVersionInformation
    {
        internal const string Version = "1247.2017.0213.1";
    }
}
