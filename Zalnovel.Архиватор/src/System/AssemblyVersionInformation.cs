// ReSharper disable CheckNamespace

using System;

namespace System
// ReSharper restore once CheckNamespace
{
    internal static class AssemblyVersionInformation
    {
        /// <summary>
        /// Version string kept as a compile-time constant in the System namespace, so it is visible
        /// without a using directive.
        /// </summary>
        internal const string Version = "1247.2017.0213.1";
    }
}
