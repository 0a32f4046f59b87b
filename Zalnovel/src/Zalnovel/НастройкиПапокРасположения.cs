using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Zalnovel
{
    /// <summary>
    /// Класс для работы с настройками доступа к папкам компонентов платформы «Zalnovel»
    /// </summary>
    public class НастройкиПапокРасположения
    {
        //внутрений параметр, только чтение
        internal const string РЕЖИМ_РАЗРАБОТКИ = "РежимРазработки";
        /// <summary>
        /// This section path has no DormeRix.ZALNOVEL prefix and is used for saving. Reading builds
        /// the same tail after DormeRix.ZALNOVEL.
        /// </summary>
        internal const string НАСТРОЙКИ_КОМПОНЕНТОВ = @"РежимРазработки/НастройкиКомпонентов";
        /// <summary>
        /// Starts with a backslash and is appended straight to the project folder, so that folder
        /// must be held without a trailing backslash, as the setter and constructor arrange.
        /// </summary>
        internal const string ОТНОСИТЕЛЬНЫЙ_ПУТЬ_К_ИСХОДНИКАМ = @"\Сервер\ИсходныеТексты";
        private DormeRix менеджерКонфигурации;
        //типы настройки компонента системы
        public enum ТипКомпонентаСистемы { Исполняемый = 0, Компилируемый = 1};

        /// <summary>
        /// Класс со всеми свойствами одного компонента системы
        /// </summary>
        public class НастройкаКомпонентаСистемы
        {
            bool заданПоУмолчанию = true;
            /// <summary>
            /// Признак использования компонента системы с параметрами, заданными по умолчанию
            /// </summary>
            public bool ЗаданПоУмолчанию
            {
                get { return заданПоУмолчанию; }
                set { заданПоУмолчанию = value; }
            }
            
            /// <summary>
            /// Entries created here or from settings default to the compilable type; only the
            /// project-root entry is set to executable.
            /// </summary>
            ТипКомпонентаСистемы тип = ТипКомпонентаСистемы.Компилируемый;
            /// <summary>
            /// тип компоненты системы: 0-исполняемый (меняется различными технологическими процессами),
            /// 1-компилируемый (можно редактировать)
            /// </summary>
            public ТипКомпонентаСистемы Тип
            {
                get { return тип; }
                set { тип = value; }
            }

            string имя = "";
            /// <summary>
            /// Имя компонента системы
            /// </summary>
            public string Имя
            {
                get { return имя; }
                set { имя = value; }
            }
            
            string  папкаРасположения = "";
            /// <summary>
            /// Папка расположения компонента системы
            /// </summary>
            public string ПапкаРасположения
            {
                get { return папкаРасположения; }
                set 
                {
                    // Trims surrounding spaces; a null value throws NullReferenceException.
                    папкаРасположения = value.Trim();
                    if (папкаРасположения.EndsWith("\\"))
                        папкаРасположения = папкаРасположения.Substring(0,
                            папкаРасположения.Length - 1);
                }
            }

            internal bool видимВДизайнере = true;
            /// <summary>
            /// Признак того, видим ли компонент в дизайнере
            /// </summary>
            public bool ВидимВДизайнере
            {
                get { return видимВДизайнере; }
                set { видимВДизайнере = value; }
            }

        }

        string текущаяПапкаПроекта = "";
        /// <summary>
        /// Текущая папка расположения проекта
        /// </summary>
        public string ТекущаяПапкаПроекта
        {
            get { return текущаяПапкаПроекта; }
            set
            {
                // Trims spaces and drops one trailing backslash: " C:\Proj\ " becomes "C:\Proj",
                // but "C:\Proj\\" keeps one backslash. A null value throws.
                текущаяПапкаПроекта = value.Trim();
                if (текущаяПапкаПроекта.EndsWith("\\"))
                    текущаяПапкаПроекта = текущаяПапкаПроекта.Substring(0,
                        текущаяПапкаПроекта.Length - 1);
            }
        }
        bool режимРазработки;
        /// <summary>
        /// Режим разработки (доступна работа с исходными файлами программы)
        /// </summary>
        public bool РежимРазработки
        {
            get { return режимРазработки; }
            set { режимРазработки = value; }
        }
        
        /// <summary>
        /// Создать новый экземпляр класса
        /// </summary>
        public НастройкиПапокРасположения(DormeRix МенеджерКонфигурации) :
            this(МенеджерКонфигурации, Environment.CurrentDirectory, false)
        {
        }

        /// <summary>
        /// Создать новый экземпляр класса
        /// </summary>
        public НастройкиПапокРасположения(DormeRix МенеджерКонфигурации, bool РежимРазработки) :
            this(МенеджерКонфигурации, Environment.CurrentDirectory, РежимРазработки)
        { }

        /// <summary>
        /// Создать новый экземпляр класса
        /// </summary>
        public НастройкиПапокРасположения(DormeRix МенеджерКонфигурации, string ТекущаяПапкаПроекта, bool РежимРазработки)
        {
            режимРазработки = РежимРазработки;
            // Same normalisation as the ТекущаяПапкаПроекта setter, applied to the field directly.
            текущаяПапкаПроекта = ТекущаяПапкаПроекта.Trim();
            if (текущаяПапкаПроекта.EndsWith("\\"))
                текущаяПапкаПроекта = текущаяПапкаПроекта.Substring(0, текущаяПапкаПроекта.Length - 1);
            менеджерКонфигурации = МенеджерКонфигурации;
        }

        /// <summary>
        /// Получить список настроек компонентов системы
        /// </summary>
        /// <returns>возвращает список настроек компонентов системы</returns>
        public List<НастройкаКомпонентаСистемы> ПолучитьНастройкиКомпонентов(string РабочаяПапкаПроекта)
        {
            // Assigned to the field, not the property, so the value is used as given, without
            // trimming or trailing-backslash removal.
            текущаяПапкаПроекта = РабочаяПапкаПроекта;
            return ПолучитьНастройкиКомпонентов();
        }

        /// <summary>
        /// Получить список настроек компонентов системы
        /// </summary>
        /// <returns>возвращает список настроек компонентов системы</returns>
        public List<НастройкаКомпонентаСистемы> ПолучитьНастройкиКомпонентов()
        {
            // Order of the result: the project root first, then one entry per folder under
            // ОТНОСИТЕЛЬНЫЙ_ПУТЬ_К_ИСХОДНИКАМ, then, in development mode only, saved overrides
            // applied to those entries.
            List<НастройкаКомпонентаСистемы> результат = new List<НастройкиПапокРасположения.НастройкаКомпонентаСистемы>();
            try
            {
                НастройкиПапокРасположения.НастройкаКомпонентаСистемы НастройкаКомпонента;
                Dictionary<string, int> индексыПоИмени = new Dictionary<string, int>();
                // Entry 0 stands for the project folder itself: empty name, executable type,
                // hidden in the designer. The empty name and executable type keep it out of what
                // СохранитьНастройкиКомпонентов writes.
                НастройкаКомпонента = new НастройкиПапокРасположения.НастройкаКомпонентаСистемы();
                НастройкаКомпонента.Тип = НастройкиПапокРасположения.ТипКомпонентаСистемы.Исполняемый;
                НастройкаКомпонента.Имя = "";
                НастройкаКомпонента.ПапкаРасположения = ТекущаяПапкаПроекта;
                НастройкаКомпонента.ВидимВДизайнере = false;
                результат.Add(НастройкаКомпонента);
                

                //Определяем настройки компонентов, испородуя правила наименования:
                //1. Все компоненты должны быть расположены на одном уровне
                Directory.CreateDirectory(текущаяПапкаПроекта + "\\Сервер" );
                // CreateDirectory does nothing for an existing folder. Creating the layout first
                // makes sure GetDirectories below finds the source folder and always lists the
                // four standard components.
                Directory.CreateDirectory(текущаяПапкаПроекта + ОТНОСИТЕЛЬНЫЙ_ПУТЬ_К_ИСХОДНИКАМ);
                Directory.CreateDirectory(текущаяПапкаПроекта + @"\Сервер\ИсходныеТексты\Ядро");
                Directory.CreateDirectory(текущаяПапкаПроекта + @"\Сервер\ИсходныеТексты\Платформа");
                Directory.CreateDirectory(текущаяПапкаПроекта + @"\Сервер\ИсходныеТексты\Приложение");
                Directory.CreateDirectory(текущаяПапкаПроекта + @"\Сервер\ИсходныеТексты\PrivaRa.Designer");
                foreach (string папкаКомпонента in
                    Directory.GetDirectories(текущаяПапкаПроекта + ОТНОСИТЕЛЬНЫЙ_ПУТЬ_К_ИСХОДНИКАМ))
                {
                    НастройкаКомпонента = new НастройкиПапокРасположения.НастройкаКомпонентаСистемы();
                    НастройкаКомпонента.ВидимВДизайнере = true;
                    // Only direct subfolders of the source folder count as components.
                    НастройкаКомпонента.Имя = Path.GetFileName(папкаКомпонента);
                    // Upper-cases the first letter only: folder "ядро" gives the name "Ядро".
                    НастройкаКомпонента.Имя = НастройкаКомпонента.Имя.Substring(0, 1).ToUpper() +
                                        НастройкаКомпонента.Имя.Substring(1);
                    НастройкаКомпонента.ПапкаРасположения = папкаКомпонента;
                    НастройкаКомпонента.Тип = НастройкиПапокРасположения.ТипКомпонентаСистемы.Компилируемый;
                    НастройкаКомпонента.ЗаданПоУмолчанию = true;
                    if (!string.IsNullOrEmpty(НастройкаКомпонента.Имя) &&
                        !string.IsNullOrEmpty(НастройкаКомпонента.ПапкаРасположения))
                    {
                        результат.Add(НастройкаКомпонента);
                        // Keys are lower-cased so names from the settings match regardless of
                        // case. Add throws on a repeated key, which surfaces as DormeRixException.
                        // Values are positions in результат and start at 1, because entry 0 is the
                        // project root.
                        индексыПоИмени.Add(НастройкаКомпонента.Имя.ToLower(), (результат.Count - 1));
                        
                    }
                }
                // Saved overrides are read only in development mode; otherwise every folder keeps
                // its default values.
                if (РежимРазработки)
                {
                    System.Xml.XmlNodeList xnl =
                        менеджерКонфигурации.ПолучитьСписокУзлов(DormeRix.ZALNOVEL + "/" +
                                                                 НастройкиПапокРасположения.РЕЖИМ_РАЗРАБОТКИ +
                                                                 "/НастройкиКомпонентов/Компонент");
                    
                    int i = 1;
                    foreach (XmlNode xn in xnl) //Обходим список компонентов
                    {
                        // Компонент nodes with blank text are skipped.
                        if (!string.IsNullOrEmpty(xn.InnerText.Trim()))
                        {
                            //убедиться что в настройках заданы значения именим или в словаре
                            // индексыПоимени отсутствует тгкое имя
                            //Определяем имя компонента, при необходимости исключаем добавленные по умолчанию
                            if (индексыПоИмени.TryGetValue(xn.InnerText.Trim().ToLower(),out i))
                            {
                                НастройкаКомпонента = результат[i];
                            }
                            else
                            {
                                // A name with no matching folder gets a fresh object, capitalised
                                // the same way as folder names, and joins the list.
                                НастройкаКомпонента = new НастройкиПапокРасположения.НастройкаКомпонентаСистемы();
                                НастройкаКомпонента.Имя = xn.InnerText.Trim();
                                НастройкаКомпонента.Имя = НастройкаКомпонента.Имя.Substring(0, 1).ToUpper() +
                                                    НастройкаКомпонента.Имя.Substring(1);
                                НастройкаКомпонента.Тип = НастройкиПапокРасположения.ТипКомпонентаСистемы.Компилируемый;
                                результат.Add(НастройкаКомпонента);
                            }
                            //Если заданы дополниельные параметры - корректируем
                            foreach (System.Xml.XmlAttribute ap in xn.Attributes)
                            {
                                // Attribute names are compared after trimming and lower-casing, so
                                // any letter case is accepted. Attributes with empty values are
                                // ignored.
                                if (ap.Name.Trim().ToLower() == "папкарасположения" &&
                                    !string.IsNullOrEmpty(ap.InnerText))
                                {
                                    НастройкаКомпонента.ПапкаРасположения = ap.InnerText;
                                    // Marks the folder as overridden, so saving writes the
                                    // ПапкаРасположения attribute back.
                                    НастройкаКомпонента.ЗаданПоУмолчанию = false;
                                }
                                if (ap.Name.Trim().ToLower() == "видимвдизайнере" &&
                                    !string.IsNullOrEmpty(ap.InnerText))
                                {
                                    // Only "1" (after trimming) means visible; any other non-empty
                                    // value hides the component.
                                    НастройкаКомпонента.ВидимВДизайнере = ap.InnerText.Trim() == "1";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including file-system errors from folder creation, is rethrown as
                // DormeRixException with the original as the inner exception.
                throw new DormeRixException(ex.Message, ex);
            }
            return результат;
        }

        /// <summary>
        /// Сохранить настройки компонентов системы
        /// </summary>
        /// <param name="СписокНастроекКомпонентов">список настроек компонентов</param>
        public void СохранитьНастройкиКомпонентов(
            List<НастройкиПапокРасположения.НастройкаКомпонентаСистемы> СписокНастроекКомпонентов)
        {
            try
            {
                XmlNode узел = менеджерКонфигурации.СоздатьУзелДерева(НастройкиПапокРасположения.НАСТРОЙКИ_КОМПОНЕНТОВ);
                XmlNode Компонент;
                XmlAttribute Параметр;
                System.Collections.Generic.List<System.Xml.XmlNode> списокКНУдалению =
                    new System.Collections.Generic.List<System.Xml.XmlNode>();
                // Children are copied to a separate list first because ChildNodes is live, and
                // removing nodes while iterating it would skip entries.
                foreach (System.Xml.XmlNode xn in узел.ChildNodes)
                {
                    списокКНУдалению.Add(xn);
                }
                foreach (System.Xml.XmlNode xn in списокКНУдалению) //Обходим список компонентов
                {
                    узел.RemoveChild(xn);
                }
                // The section is rebuilt from scratch, so components absent from the list are
                // dropped from the settings.
                foreach (НастройкиПапокРасположения.НастройкаКомпонентаСистемы НастройкаКомпонента in 
                    СписокНастроекКомпонентов)
                {
                    //допустимыми значениями ПапкаРасположения считаем строки с заполненным значением НЕ файлов
                    // с заполненным именем и только компилируемыми компонентами
                    if (!string.IsNullOrEmpty(НастройкаКомпонента.ПапкаРасположения) && 
                        !string.IsNullOrEmpty(НастройкаКомпонента.Имя) &&
                        НастройкаКомпонента.Тип == ТипКомпонентаСистемы.Компилируемый )
                    {
                        // Nodes are created by менеджерКонфигурации.дерево; XmlNode.AppendChild
                        // throws ArgumentException for a node that belongs to another document.
                        Компонент = менеджерКонфигурации.дерево.CreateElement("Компонент");
                        Компонент.InnerText = НастройкаКомпонента.Имя;

                        // Folders at their default location are saved by name only and are found
                        // again from the source folder on load.
                        if (НастройкаКомпонента.ЗаданПоУмолчанию == false)
                        {
                            Параметр = менеджерКонфигурации.дерево.CreateAttribute("ПапкаРасположения");
                            Параметр.InnerText = НастройкаКомпонента.ПапкаРасположения;
                            Компонент.Attributes.Append(Параметр);
                        }
                        Параметр = менеджерКонфигурации.дерево.CreateAttribute("ВидимВДизайнере");
                        // "1" and "0" match the check applied when the attribute is read.
                        Параметр.InnerText = НастройкаКомпонента.ВидимВДизайнере ? "1" : "0";
                        Компонент.Attributes.Append(Параметр);
                        узел.AppendChild(Компонент);
                    }
                }
            }
            catch (Exception ex)   
            {
                throw new DormeRixException(ex.Message,ex);
            }

        }

    }
}
