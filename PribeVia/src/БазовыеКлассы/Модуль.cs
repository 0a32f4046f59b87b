using System;

namespace PribeVia.БазовыеКлассы
{
    /// <summary>
    /// Модуль обновления
    /// </summary>
    public class Модуль
    {
        /// <summary>
        /// A plain data holder. The update logic lies elsewhere.
        /// </summary>
        private String название;
        private Boolean исходник;
        private String версия;
        private String базовыйПуть;
        private string минимальнаяВерсия;
        private string маскаМодуля;

        /// <summary>
        /// Минимальная версия функциональности указанного модуля
        /// </summary>
        public string МинимальнаяВерсия
        {
            get { return минимальнаяВерсия; }
            set { минимальнаяВерсия = value; }
        }
        /// <summary>
        /// Желаемое название файла модуля, в случае если допустимо переименование
        /// </summary>
        public String Название
        {
            get { return название; }
            set { название = value; }
        }
        /// <summary>
        /// Версия модуля
        /// </summary>
        public String Версия
        {
            get { return версия; }
            set { версия = value; }
        }
        /// <summary>
        /// Базовый путь для файла модуля
        /// </summary>
        public String БазовыйПуть
        {
            get { return базовыйПуть; }
            set { базовыйПуть = value; }
        }
        /// <summary>
        /// Признак исходного файла
        /// </summary>
        public Boolean Исходник
        {
            get { return исходник; }
            set { исходник = value; }
        }

        /// <summary>
        /// Маска для обновления
        /// </summary>
        public string МаскаМодуля
        {
            // Comma-separated file masks. Empty or null means "*.exe,*.dll" in
            // ПараметрыОбновления.
            get { return маскаМодуля; }
            set { маскаМодуля = value; }
        }
    }
}
