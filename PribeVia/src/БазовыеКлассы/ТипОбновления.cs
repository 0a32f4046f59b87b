namespace PribeVia.БазовыеКлассы
{
    /// <summary>
    /// Тип обновлений
    /// </summary>
    public enum ТипОбновления
    {
        /// <summary>
        /// Обновление
        /// </summary>
        Обновление,

        /// <summary>
        /// Дистрибутив
        /// </summary>
        Дистрибутив,

        /// <summary>
        /// Быстрое исправление
        /// </summary>
        HotFix,

        /// <summary>
        /// Шаблон
        /// </summary>
        Шаблон
    }
}
