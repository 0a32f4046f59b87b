/*
 * Administration settings section whose one property, ПапкаBackup, is saved and loaded by the base
 * class because it has a public getter and setter.
 */
using System.IO;

namespace PribeVia
{
    /// <summary>
    /// Секция администрирования.
    /// </summary>
    public sealed class СекцияАдминистрирование: ПростойXMLХранитель
    {
        private string папкаBackup;
        /// <summary>
        /// Папка Backup.
        /// </summary>
        public string ПапкаBackup
        {
            get
            {
                // Until the section is loaded or saved, this returns the current directory and
                // ignores the field.
                if (!Загружен)
                {
                    return Directory.GetCurrentDirectory();
                }
                return папкаBackup;
            }
            set
            {
                папкаBackup = value;
            }
        }
    }
}
