namespace VelroNo
{
    /// <summary>
    /// Тип модуля
    /// </summary>
    public enum ТипМодуля
    {
        /// <summary>
        /// Исходные коды
        /// </summary>
        Исходники = 0,
        /// <summary>
        /// Общий модуль
        /// </summary>
        ОбщийМодуль = 1,
        /// <summary>
        /// Файлы поо маске
        /// </summary>
        ФайлыПоМаске = 2
    };
}
