namespace PribeVia
{
    /// <summary>
    /// Этап обновления БД
    /// </summary>
    public enum ЭтапОбновленияБД
    {
        /// <summary>
        /// Распаковка
        /// </summary>
        Распаковка,

        /// <summary>
        /// Обновление структуры
        /// </summary>
        ОбновлениеСтруктуры,

        /// <summary>
        /// Проливка схемы
        /// </summary>
        ПроливкаСхемы
    }
}
