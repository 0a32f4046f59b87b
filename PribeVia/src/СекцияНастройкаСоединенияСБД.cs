namespace PribeVia
{
    /// <summary>
    /// Секция настроек соединения
    /// с БД.
    /// </summary>
    public sealed class СекцияНастройкаСоединенияСБД: ПростойXMLХранитель
    {
        public СекцияНастройкаСоединенияСБД()
        {
            КакДБА = true;
            Sid = "xe";
            Порт = БазовыеКлассы.РабочаяСхема.ПортПоУмолчанию.ToString();
        }
        /// <summary>
        /// Порт.
        /// </summary>
        public string Порт { set; get; }

        /// <summary>
        /// Sid.
        /// </summary>
        public string Sid { set; get; }
        private string имяСервера = "localhost";
        /// <summary>
        /// Имя сервера.
        /// </summary>
        public string ИмяСервера
        {
            set
            {
                имяСервера = value;
            }
            get
            {
                if (!Загружен)
                {
                    return "localhost";
                }
                return имяСервера;
            }
        }
        private string имяСхемы = "SYS";
        /// <summary>
        /// Имя схемы.
        /// </summary>
        public string ИмяСхемы
        {
            set
            {
                имяСхемы = value;
            }
            get
            {
                if (!Загружен)
                {
                    return "SYS";
                }
                return имяСхемы;
            }
        }
        /// <summary>
        /// Пароль БД.
        /// </summary>
        public string ПарольБД { set; get; }
        /// <summary>
        /// Автосоединение.
        /// </summary>
        public bool Автосоединение { set; get; }
        /// <summary>
        /// Как DBA.
        /// </summary>
        public bool КакДБА { set; get; }
        /// <summary>
        /// Используется tns.
        /// </summary>
        public bool ИспользоватьTNS { set; get; }
    }
}
