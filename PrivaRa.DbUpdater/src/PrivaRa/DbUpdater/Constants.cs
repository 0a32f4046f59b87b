namespace PrivaRa.DbUpdater
{
    /// <summary>
    ///     Константы
    /// </summary>
    internal static class Constants
    {
        //Имя таблицы с ветками исховных текстов

        #region Константы

        internal const string SourcesTableName = "BELVINIX_SOURCE";

        #endregion

        #region Константы

        //Маска для поиска exe-файлов
        internal const string ExeMask = "*.exe";

        #endregion

        #region Константы

        //Маска для поиска_dll файлов
        internal const string DllMask = "*.dll";

        #endregion

        #region Константы

        //Маска для файлов скомпилированной метаинформации
        internal const string CompiledFileMask = "*.compiled";

        #endregion

        #region Константы

        //Маска для файлов конфигурации win-клиента
        internal const string CfgFileMask = "*.cfg";

        #endregion

        #region Константы

        /// <summary>
        ///     Маска для файлов оформления win-клиента
        /// </summary>
        internal const string ChrFileMask = "*.chr";

        #endregion

        #region Константы

        /// <summary>
        ///     Имя файла описывающего версию сборки BELVINIX
        /// </summary>
        internal const string BelvinixVersionFileName = "Версия.Zalnovel";

        #endregion
    }
}
