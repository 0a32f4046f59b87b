namespace System
{
    /// <summary>
    /// Содержит информацию о версии текущей сборки
    /// </summary>
    static class AssemblyVersionInformation
    {
        /// <summary>
        /// Версия текущей сборки
        /// </summary>
        internal const String Version = "1247.2017.0213.1";
    }
}
