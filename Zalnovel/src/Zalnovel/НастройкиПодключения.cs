/*
 * Reads and writes database connection settings (server, port, user name, password, database,
 * schema and a TNS flag) as strings in the configuration tree of the DormeRix instance given to
 * the constructor. Getters build the full path as DormeRix.ZALNOVEL + "/" + a relative constant
 * and call ПолучитьЗначениеВДереве with string.Empty as the fallback, while setters pass the bare
 * relative constant to ЗаписатьЗначениеВУзел. The class holds no setting values of its own, so
 * every get queries the manager again. ИспользоватьTNS is a boolean view over the string-valued
 * TNS property.
 */
using System;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Zalnovel
{
    /// <summary>
    /// Класс для работы с настройками подключения к Oracle
    /// </summary>
    public class НастройкиПодключения 
    {
        /// <summary>
        /// The only state of the instance; it is shared with whatever else holds the same manager,
        /// so writes here change that tree for them too.
        /// </summary>
        private DormeRix менеджерКонфигурации;
       
        /// <summary>
        /// Paths relative to the configuration root. Getters put DormeRix.ZALNOVEL in front; setters
        /// pass them as they are.
        /// </summary>
        internal const string СЕРВЕР = "Подключение/Сервер";
        /// <summary>
        /// All constants share the "Подключение" section, so every connection setting lives under
        /// one parent node.
        /// </summary>
        internal const string ПОРТ = "Подключение/Порт";
        internal const string ИМЯ_ПОЛЬЗОВАТЕЛЯ = "Подключение/ИмяПользователя";
        internal const string ПАРОЛЬ = "Подключение/Пароль";
        internal const string БАЗАДАННЫХ = "Подключение/БД";
        internal const string НАЗВАНИЕСХЕМЫ = "Подключение/НазваниеСхемы";
        internal const string ИСПОЛЬЗОВАТЬ_ИМЯ_СЕРВЕРА_КАК_TNS = "Подключение/ИспользоватьИмяСервераКакTNS";
        

        /// <summary>
        /// Создать новый экземпляр класса
        /// </summary>
        public НастройкиПодключения(DormeRix менеджерКонфигурации)
        {
            // Nothing is checked here; with a null manager the first property access throws
            // NullReferenceException, which the accessor's catch rethrows as DormeRixException.
            this.менеджерКонфигурации = менеджерКонфигурации;
        }
        
        /// <summary>
        /// Адрес сервера
        /// </summary>
        public string Сервер
        {
            get
            {
                try
                {
                    // Every accessor in this class rethrows any exception as DormeRixException,
                    // keeping the message and the inner exception.
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(DormeRix.ZALNOVEL + "/" 
                        + НастройкиПодключения.СЕРВЕР, string.Empty);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
            set
            {
                try
                {
                    // The value goes in unchanged, so surrounding spaces or an empty string are
                    // stored as given.
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(НастройкиПодключения.СЕРВЕР,value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }


        /// <summary>
        /// Номер порта базы данных
        /// </summary>
        public string Порт
        {
            get
            {
                try
                {
                    // The fallback passed is empty, and the check below turns it into the port
                    // default.
                    string порт = менеджерКонфигурации.ПолучитьЗначениеВДереве(DormeRix.ZALNOVEL + "/"
                        + НастройкиПодключения.ПОРТ, string.Empty);
                    // Example: a missing node or "" gives "1521", while "1530" is returned as is;
                    // a whitespace-only value is not empty and is returned unchanged.
                    if (!string.IsNullOrEmpty(порт))
                        return порт;
                    return "1521";
                }
                catch (Exception ex)
                
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
            set
            {
                try
                {
                    // No numeric check is made, so any string, including one the getter later
                    // replaces with "1521" when empty, is written as given.
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(НастройкиПодключения.ПОРТ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }
        

        /// <summary>
        /// Имя пользователя
        /// </summary>
        public string ИмяПользователя
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(DormeRix.ZALNOVEL + "/"
                        + НастройкиПодключения.ИМЯ_ПОЛЬЗОВАТЕЛЯ, string.Empty);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
            set
            {
                try
                {
                    // The user name is stored upper-cased, so setting "scott" and reading it back
                    // gives "SCOTT"; a null value throws NullReferenceException from ToUpper,
                    // which is rethrown as DormeRixException.
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(НастройкиПодключения.ИМЯ_ПОЛЬЗОВАТЕЛЯ, value.ToUpper());
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }


        /// <summary>
        /// Пароль пользователя
        /// </summary>
        public string Пароль
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(DormeRix.ZALNOVEL + "/"
                        + НастройкиПодключения.ПАРОЛЬ, string.Empty);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
            set
            {
                try
                {
                    // Written without any change, in the same tree as the other settings.
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(НастройкиПодключения.ПАРОЛЬ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }


        /// <summary>
        /// Название базы данных
        /// </summary>
        public string БД
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(DormeRix.ZALNOVEL + "/"
                        + НастройкиПодключения.БАЗАДАННЫХ, string.Empty);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
            set
            {
                try
                {
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(НастройкиПодключения.БАЗАДАННЫХ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }
        

        /// <summary>
        /// Название схемы
        /// </summary>
        public string НазваниеСхемы
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(DormeRix.ZALNOVEL + "/"
                        + НастройкиПодключения.НАЗВАНИЕСХЕМЫ, string.Empty);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
            set
            {
                try
                {
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(НастройкиПодключения.НАЗВАНИЕСХЕМЫ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }


        /// <summary>
        /// Использовать имя сервера как TNS
        /// </summary>
        public string ИспользоватьИмяСервераКакTNS
        {
            get
            {
                try
                {
                    // Raw text of the flag; ИспользоватьTNS below is what interprets it.
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(DormeRix.ZALNOVEL + "/"
                        + НастройкиПодключения.ИСПОЛЬЗОВАТЬ_ИМЯ_СЕРВЕРА_КАК_TNS, string.Empty);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message,ex);
                }
            }
            set
            {
                try
                {
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(НастройкиПодключения.ИСПОЛЬЗОВАТЬ_ИМЯ_СЕРВЕРА_КАК_TNS, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message,ex);
                }
            }
        }

        /// <summary>
        /// Boolean wrapper that reads and writes through ИспользоватьИмяСервераКакTNS, so it
        /// inherits that property's exception wrapping.
        /// </summary>
        public bool ИспользоватьTNS
        {
            // true.ToString() is "True" and the == comparison is ordinal and case-sensitive, so
            // only the exact text "True" gives true; "true", "1" or an empty value give false.
            get { return (this.ИспользоватьИмяСервераКакTNS == true.ToString()); }
            // Stores "True" or "False", the same texts the getter compares against, so a value set
            // here reads back as set.
            set { this.ИспользоватьИмяСервераКакTNS = (value) ? true.ToString() : false.ToString(); }
        } 
    }
}
