/*
 * Exposes the designer section of an XML configuration as typed properties, each a thin wrapper
 * over the DormeRix passed to the constructor. Reads go through ПолучитьЗначениеВДереве,
 * ПолучитьСписокЗначений or ПолучитьИнформациюПоКонтролюВерсий with an XPath that starts at the
 * root element. Writes pass a root-relative path to the DormeRix write methods, which create the
 * root and any missing sections on the way down. Writes change only the in-memory XmlDocument;
 * nothing reaches disk until DormeRix.Сохранить is called. Every accessor rewraps failures in
 * DormeRixException, so the original exception sits one or more InnerException levels down.
 */
using System;
using System.Collections.Generic;

namespace Zalnovel
{
    /// <summary>
    /// Класс настроек дизайнера
    /// </summary>
    public class НастройкиДизайнера
    {
        /// <summary>
        /// Owner of the XmlDocument every property edits; it is assigned only in the constructor,
        /// and no accessor checks it, so a null manager makes each access fail with a
        /// NullReferenceException wrapped in DormeRixException.
        /// </summary>
        private DormeRix менеджерКонфигурации;

        /// <summary>
        /// Path constants are relative to the root element: setters pass them unchanged to
        /// DormeRix, whose walk starts at the root node, while getters prefix "Zalnovel/" to form
        /// an absolute XPath. Example: НазваниеПриложения is written to and read from
        /// Zalnovel/Дизайнер/НазваниеПриложения.
        /// </summary>
        internal const string НАЗВАНИЕ_ПРИЛОЖЕНИЯ = "Дизайнер/НазваниеПриложения";
        internal const string НАЗВАНИЕ_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ = "ZALNOVEL 11";

        internal const string ВЕРСИЯ_ПРИЛОЖЕНИЯ = "Дизайнер/Версия";
        internal const string ВЕРСИЯ_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ = "1.0.0.0";

        internal const string ВЕРСИЯ_ДИЗАЙНЕРА = "Дизайнер/ВерсияДизайнера";
        internal const string ВЕРСИЯ_ДИЗАЙНЕРА_ПО_УМОЛЧАНИЮ = "";

        internal const string АВТОР_ПРИЛОЖЕНИЯ = "Дизайнер/Автор";
        internal const string АВТОР_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ = "ZALNOVEL";

        internal const string ПРИМЕЧАНИЯ_ПРИЛОЖЕНИЯ = "Дизайнер/Примечания";
        internal const string ПРИМЕЧАНИЯ_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ = "";

        internal const string ПРОЛИТЬ_ПРИЛОЖЕНИЕ = "Дизайнер/ТребуетсяПролитьПриложение";
        /// <summary>
        /// The getter lowercases the stored text and compares it with "true", so this default makes
        /// a missing node read as false.
        /// </summary>
        internal const string ПРОЛИТЬ_ПРИЛОЖЕНИУ_ПО_УМОЛЧАНИЮ = "false";

        internal const string ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ = "Дизайнер/ПространствоИмен";
        /// <summary>
        /// Besides being the namespace default, this value is the XPath prefix of every getter
        /// here; it equals the root element name DormeRix creates, which is why reads find what the
        /// setters stored. Changing it would point all reads at a different root than writes use.
        /// </summary>
        internal const string ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ = "Zalnovel";

        internal const string ИМЯ_ИСПОЛНЯЕМОГО_ФАЙЛА = "Дизайнер/ИмяИсполняемогоФайла";
        internal const string ИМЯ_ИСПОЛНЯЕМОГО_ФАЙЛА_ПО_УМОЛЧАНИЮ = "БарсКлиент.exe";

        /// <summary>
        /// Section that holds one child element per list item; the item element names Сборка and
        /// Каталог come from the list properties, not from these constants.
        /// </summary>
        internal const string СБОРКИ_ПРИЛОЖЕНИЯ = "Дизайнер/ВнешниеСборки";

        internal const string ИСХОДНИКИ_ПРИЛОЖЕНИЯ =
            "Дизайнер/Исходники";

        internal const string ВЕРСИИ_ПРИЛОЖЕНИЯ = "Дизайнер/КонтрольВерсий";
        /// <summary>
        /// An instance field, not a constant: the version-control getter hands this object to
        /// DormeRix, which fills it in place and returns it, so every read returns this same object
        /// with its flag and list replaced by the latest read.
        /// </summary>
        internal СистемыУправленияВерсиями ВЕРСИИ_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ = new СистемыУправленияВерсиями();

        public НастройкиДизайнера(DormeRix менеджерКонфигурации)
        {
            this.менеджерКонфигурации = менеджерКонфигурации;
            // Makes a configuration without a КонтрольВерсий node report version control as off,
            // as long as no earlier read has changed this object.
            ВЕРСИИ_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ.ВключитьКонтрольВерсий = false;
        }

        /// <summary>
        /// Возвращает название приложения (выбранного дизайнера)
        /// </summary>
        public string НазваниеПриложения
        {
            get
            {
                try
                {
                    // Returns the node's InnerText whenever the node exists, even when it is
                    // empty; the default is used only when SelectSingleNode finds no match. The
                    // same rule holds for every string getter below.
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(
                        ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + НАЗВАНИЕ_ПРИЛОЖЕНИЯ, 
                        НАЗВАНИЕ_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ);
                }
                catch (Exception ex)
                {
                    // ПолучитьЗначениеВДереве already wraps its own failures, so the original
                    // exception is at least two InnerException levels down; the message is copied
                    // unchanged at each level.
                    throw new DormeRixException(ex.Message, ex);
                }
            }
            set
            {
                try
                {
                    // ЗаписатьЗначениеВУзел calls value.ToString(), so assigning null throws a
                    // NullReferenceException that arrives wrapped in DormeRixException; an
                    // existing element with the same name is reused, otherwise one is created.
                    // This applies to every string setter here.
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(НАЗВАНИЕ_ПРИЛОЖЕНИЯ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает версию приложения (выбранного дизайнера)
        /// </summary>
        public string Версия
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(
                        ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + ВЕРСИЯ_ПРИЛОЖЕНИЯ, 
                        ВЕРСИЯ_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ);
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
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(ВЕРСИЯ_ПРИЛОЖЕНИЯ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает версию дизайнера
        /// </summary>
        public string ВерсияДизайнера
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(
                        ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + ВЕРСИЯ_ДИЗАЙНЕРА, 
                        ВЕРСИЯ_ДИЗАЙНЕРА_ПО_УМОЛЧАНИЮ);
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
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(ВЕРСИЯ_ДИЗАЙНЕРА, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает автора приложения (выбранный дизайнера)
        /// </summary>
        public string Автор
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(
                        ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + АВТОР_ПРИЛОЖЕНИЯ, 
                        АВТОР_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ);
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
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(АВТОР_ПРИЛОЖЕНИЯ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает примечание по приложению (выбранному дизайнеру)
        /// </summary>
        public string Примечания
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(
                        ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + ПРИМЕЧАНИЯ_ПРИЛОЖЕНИЯ, 
                        ПРИМЕЧАНИЯ_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ);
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
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(ПРИМЕЧАНИЯ_ПРИЛОЖЕНИЯ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает признак необходимости пролития приложения (выбранного дизайнера) при обновлении
        /// </summary>
        public bool ТребуетсяПролитьПриложение
        {
            get
            {
                try
                {
                    // Case-insensitive match with "true": stored "True" or "TRUE" gives true,
                    // while any other text, such as "1" or "yes", and a missing node give false.
                    if (менеджерКонфигурации.ПолучитьЗначениеВДереве(
                        ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + ПРОЛИТЬ_ПРИЛОЖЕНИЕ, 
                        ПРОЛИТЬ_ПРИЛОЖЕНИУ_ПО_УМОЛЧАНИЮ).ToLower() == "true")
                        return true;
                    else
                        return false;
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
                    // bool.ToString yields "True" or "False"; lowering it stores the same form as
                    // the default.
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(ПРОЛИТЬ_ПРИЛОЖЕНИЕ, value.ToString().ToLower());
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает пространство имен для создаваемого приложения (выбранного дизайнера)
        /// </summary>
        public string ПространствоИмен
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(
                        ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ, 
                        ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ);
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
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает имя исполняемого файла для создаваемого приложения (выбранного дизайнера)
        /// </summary>
        public string ИмяИсполняемогоФайла
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве(
                        ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + ИМЯ_ИСПОЛНЯЕМОГО_ФАЙЛА,
                        ИМЯ_ИСПОЛНЯЕМОГО_ФАЙЛА_ПО_УМОЛЧАНИЮ);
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
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел(ИМЯ_ИСПОЛНЯЕМОГО_ФАЙЛА, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает список с дополнительными сборками, используемыми при компилировании кода (пути в виде списка)
        /// </summary>
        public List<string> Сборки
        {
            get
            {
                try
                {
                    // Selects every Сборка element directly under the section and returns their
                    // InnerText in document order; a missing section gives an empty list, not
                    // null. Each call builds a new list, so editing it changes nothing in the tree
                    // until it is assigned back.
                    return менеджерКонфигурации.ПолучитьСписокЗначений(ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + СБОРКИ_ПРИЛОЖЕНИЯ + "/Сборка");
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
                    // ЗаписатьСписокЗначений creates the section if needed, calls RemoveAll on it,
                    // dropping its children and attributes, then appends one Сборка element per
                    // entry. An empty list leaves an empty section; a null list throws in the loop
                    // after the section has already been cleared.
                    менеджерКонфигурации.ЗаписатьСписокЗначений(СБОРКИ_ПРИЛОЖЕНИЯ, value, "Сборка");
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает список путей к папкам c исходными кодами, которые необходимо скомпилировать вместе с проектом приложения (выбранного дизайнера)
        /// </summary>
        public List<string> КаталогиСДополнительнымиИсходнымиКодами
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьСписокЗначений(ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + ИСХОДНИКИ_ПРИЛОЖЕНИЯ + "/Каталог");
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
                    // Same replace-all write as Сборки, with one Каталог element per path.
                    менеджерКонфигурации.ЗаписатьСписокЗначений(ИСХОДНИКИ_ПРИЛОЖЕНИЯ, value, "Каталог");
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает ключ запуска клиента приложения
        /// Вид ключа:   ключ
        ///              ключ=значение
        ///              ключ1, ключ2 - множество ключей
        ///              ключ1=ключ2=значениеКлюча2  - значение ключа 2
        ///              ключ1, ключ2=значениеКлюча2 - ключ 1 с пустым значением
        /// </summary>
        public string КлючиЗапускаКлиента
        {
            get
            {
                try
                {
                    // Uses literal paths instead of class constants, so this absolute read path
                    // and the root-relative write path below must be changed together. The text is
                    // returned as stored; the key syntax in the summary is not parsed here.
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве("Zalnovel/Дизайнер/КлючиЗапускаКлиента", "");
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
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел("Дизайнер" + "/КлючиЗапускаКлиента", value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает используемую систему контроля версий
        /// </summary>
        public СистемыУправленияВерсиями УправлениеВерсиями
        {
            get
            {
                try
                {
                    // If the node exists, its Включить attribute and each Система child overwrite
                    // the shared default object's flag and list; missing or unparsable booleans
                    // become false, missing names or connections become empty strings, and
                    // children with other names are skipped. Without the node, the object is
                    // returned as it is.
                    return менеджерКонфигурации.ПолучитьИнформациюПоКонтролюВерсий(ПРОСТРАНСТВО_ИМЕН_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ + "/" + ВЕРСИИ_ПРИЛОЖЕНИЯ, ВЕРСИИ_ПРИЛОЖЕНИЯ_ПО_УМОЛЧАНИЮ);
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
                    // ЗаписатьИнформациюПоКонтролюВерсий clears the node, writes the flag as a
                    // Включить attribute and one Система element per entry with Название,
                    // Соединение and Использовать attributes; booleans are stored as "True" or
                    // "False", which bool.Parse in the getter reads back.
                    менеджерКонфигурации.ЗаписатьИнформациюПоКонтролюВерсий(ВЕРСИИ_ПРИЛОЖЕНИЯ, value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает расположение Веб-приложения
        /// </summary>
        public string РасположениеWebПриложения
        {
            get
            {
                try
                {
                    // Empty string is the default, so an unset location and an explicitly empty
                    // one read the same.
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве("Zalnovel/Дизайнер/РасположениеWebПриложения", "");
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
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел("Дизайнер" + "/РасположениеWebПриложения", value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Возвращает расположение тестового макета
        /// </summary>
        public string РасположениеТестовогоМакета
        {
            get
            {
                try
                {
                    return менеджерКонфигурации.ПолучитьЗначениеВДереве("Zalnovel/Дизайнер/РасположениеТестовогоМакета", "");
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
                    // Written under Дизайнер relative to the root, matching the Zalnovel/Дизайнер
                    // path the getter reads.
                    менеджерКонфигурации.ЗаписатьЗначениеВУзел("Дизайнер" + "/РасположениеТестовогоМакета", value);
                }
                catch (Exception ex)
                {
                    throw new DormeRixException(ex.Message, ex);
                }
            }
        }
    }
}
