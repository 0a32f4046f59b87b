namespace Zalnovel.Архиватор {
    using System;

    public static class Константы {
        /// <summary>
        /// Text constant identifying the container format; altering it affects how archives are
        /// recognised.
        /// </summary>
        public const string Префикс = "BELVINIX ARCHIVE";

        /// <summary>
        /// Алгоритм архивации данных
        /// </summary>
        public enum Алгоритм {
            /// <summary>
            /// Numeric values may be stored in archives, so existing numbers must not change.
            /// </summary>
            GZip = 1,
            Deflate = 2,
            /// <summary>
            /// Формат сжатия по умолчанию (архивы читаются только как GZip)
            /// </summary>
            ФОРМАТСЖАТИЯ = GZip,
            ДвоичныйАлгоритм = GZip
        }
    }

    /// <summary>
    /// Делегат. Присоединяется к методу, пердназначенному для обновления
    /// индикатора прогресса архивации / разархивации
    /// </summary>
    /// <param name="Текст">Текст, показывающий текущий этап архивации / разархивации</param>
    /// <param name="Прогресс">Процент завершения компоненты (от 0 до 100)</param>
    public delegate void ОбновитьИндикаторПрогресса(String Текст, Int32 Прогресс);

    /// <summary>
    /// Делегат. Присоединяется к методу, предназначенному для установки
    /// диапазона, в котором изменяется индикатор прогесса операции архивации / разархивации
    /// </summary>
    /// <param name="MinValue">Минимальное значение</param>
    /// <param name="MaxValue">Максимальное значение</param>
    public delegate void УстановитьПределыПрогресса(Int32 MinValue, Int32 MaxValue);

    /// <summary>
    /// Делегат. Присоединяется к методу, предназначеннмоу для сброса
    /// элемента индикации прогресса архивации / разархивации
    /// </summary>
    public delegate void СброситьИндикаторПрогресса();
}
