using System;
using System.IO;

namespace PribeVia
{
    /// <summary>
    /// Класс содержащий пути к файлам
    /// программы.
    /// </summary>
    public static class КлассПутейДоФайлов
    {
        /// <summary>
        /// Имя файла настроек.
        /// </summary>
        private const string ПутьНастроек = "МенеджерСхем.настройка";
        /// <summary>
        /// Путь к файлу настроек в папке данных приложений пользователя.
        /// </summary>
        public static string ПутьКФайлуНастроек
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ПутьНастроек);
            }
        }
    }
}
