using System;

namespace PribeVia.Ограничения
{
    /// <summary>
    /// Содержит результат проверки (код возврата/условия/сообщение)
    /// </summary>
    public class РезультатПроверки
    {
        /// <summary>
        /// Пройдена is false by default, so a result counts as failed until it is set.
        /// </summary>
        public Boolean Пройдена { get; set; }
        public String Условие { get; set; }
        public String Сообщение { get; set; }
        public String ТипПроверки { get; set; }
    }
}
