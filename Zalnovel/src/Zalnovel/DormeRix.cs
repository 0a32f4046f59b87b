using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Security.Cryptography;

namespace Zalnovel
{
    public class DormeRix
    {
        internal XmlDocument дерево;

        // Название параметра - путь параметра в дереве
        // Имя параметра может включать в себя только один специальные символ - "/", используемый для разделения параметров в иерархии
        // путь параметра является составным объектом, последний параметр в котором - имя параметра, а все остальные - разделы
        // Пример: Подключение/СтрокаПодключения
        //      - Подключение - раздел параметров, в котором содержится параметр СтрокаПодключения
        //      - СтрокаПодключения - Параметр

        internal const string КОРНЕВОЙ_ЭЛЕМЕНТ = "Zalnovel"; // корневой элемент конфигурации приложения
        internal const string ZALNOVEL = КОРНЕВОЙ_ЭЛЕМЕНТ;

        private НастройкиДизайнера дизайнер;
        private НастройкиПодключения подключение;
        private НастройкиПапокРасположения настройкиКомпонентов;

        private string файлСПараметрами = string.Empty;

        #region Открытые методы
        /// <summary>
        /// Конструктор класса Параметры
        /// </summary>
        /// <param name="путьКФайлуКонфигурации">Путь к файлу, в котором сохранены настройки конфигурации приложения</param>
        public DormeRix(string путьКФайлуКонфигурации)
        {
            файлСПараметрами = путьКФайлуКонфигурации;
            Загрузить();
        }

        /// <summary>
        /// Загружает конфигурацию приложения из заранее созданного файла с параметрами
        /// </summary>
        private void Загрузить()
        {
            if (файлСПараметрами == string.Empty)
                throw new DormeRixException("Необходимо указать файл, в который будут сохраняться параметры");

            дерево = new XmlDocument();
            if (File.Exists(файлСПараметрами))
            {
                try
                {
                    дерево.Load(файлСПараметрами);
                }
                catch(Exception)
                {
                    дерево = new XmlDocument();
                }
            }

            if (дерево != null)
            {
                дизайнер = new НастройкиДизайнера(this);
                подключение = new НастройкиПодключения(this);
                настройкиКомпонентов = new НастройкиПапокРасположения(this);
            }
        }

        /// <summary>
        /// Загружает конфигурацию приложения из заранее созданного файла с параметрами
        /// </summary>
        /// <param name="путьКФайлуКонфигурации">Путь к файлу с настройками конфигурации приложения</param>
        private void Загрузить(string путьКФайлуКонфигурации)
        {
            файлСПараметрами = путьКФайлуКонфигурации;
            Загрузить(); 
        }

        /// <summary>
        /// Сохраняет текущую конфигурацию приложения в файл
        /// </summary>
        public void Сохранить()
        {
            try
            {
                if (дерево != null && файлСПараметрами != string.Empty)
                {
                    // удаляем существующий файл, чтобы не было проблем с доступом к нему или использованием его другими приложениями
                    if(File.Exists(файлСПараметрами))
                        File.Delete(файлСПараметрами);

                    // сохраняем дерево в файл
                    дерево.Save(файлСПараметрами);
                }
                else
                    throw new DormeRixException("Необходимо сначала загрузить файл с описанием конфигурации");
            }
            catch(Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Вычисляет соответствующее переданному файлу значение контрольной суммы
        /// </summary>
        /// <param name="файл">полный путь к файлу, для которого необходимо вычислить контрольную сумму</param>
        /// <returns>Соответсвующую переданному имени файла контрольную сумму </returns>
        public static string ВычислитьКонтрольнуюСумму(string файл)
        {
            BinaryReader br = null;
            try
            {
                // если файл существует - вычисляем его значение контрольной суммы
                if (File.Exists(файл))
                {
                    FileInfo fi = new FileInfo(файл);
                    byte[] data = new byte[fi.Length];

                    br = new BinaryReader(fi.OpenRead());
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] = br.ReadByte();
                    }

                    SHA1Managed sha1Manager = new SHA1Managed();
                    byte[] hash = sha1Manager.ComputeHash(data);
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in hash)
                        sb.Append(String.Format("{0:X2}", b));
                    return sb.ToString();
                }
                else
                    return string.Empty;
            }
            catch(Exception)
            {
                return string.Empty;
            }
            finally
            {
                if(br!=null)
                    br.Close();
            }
        }

        /// <summary>
        /// Возвращает строку соединения на основе значений из дерева
        /// </summary>
        public string СтрокаСоединения
        {
            get 
            {
                string server = "";
                if (Подключение.ИспользоватьИмяСервераКакTNS == true.ToString())
                {
                    server = Подключение.Сервер;                    
                }
                else
                {
                    server = "(DESCRIPTION =\n" +
                             "    (ADDRESS_LIST =\n" +
                             "       (ADDRESS = (PROTOCOL = TCP)(HOST = " + Подключение.Сервер + ")(PORT = " + Подключение.Порт + "))\n" +
                             "    )\n" +
                             "    (CONNECT_DATA =\n" +
                             "       (SERVICE_NAME = " + Подключение.БД + ")\n" +
                             "     )\n" +
                             ")\n";
                }

                return "Data Source=" + server +
                       ";User Id=" + Подключение.ИмяПользователя +
                       ";Password=" + Подключение.Пароль +
                       ";";
            }
        }

        /// <summary>
        /// Возвращает класс с настройкам дизайнера из файла конфигурации
        /// " бросает исключение DormeRixException"
        /// </summary>
        public НастройкиДизайнера Дизайнер
        {
            get
            {
                if (дизайнер == null)
                    throw new DormeRixException("Необходимо сначала загрузить файл с описанием конфигурации");

                return дизайнер;
            }
        }

        /// <summary>
        /// Возвращает класс с настройкам подключения к базе данных
        /// " бросает исключение DormeRixException"
        /// </summary>
        public НастройкиПодключения Подключение
        {
            get
            {
                if (подключение == null)
                    throw new DormeRixException("Необходимо сначала загрузить файл с описанием конфигурации");

                return подключение;
            }
        }

        /// <summary>
        /// Возвращает класс с настройками пути к папкам 
        /// отчетов, печатных форм и компонентов стандартной версии
        /// " бросает исключение DormeRixException"
        /// </summary>
        public НастройкиПапокРасположения НастройкиКомпонентов
        {
            get
            {
                if (настройкиКомпонентов == null)
                    throw new DormeRixException("Необходимо сначала загрузить файл с описанием конфигурации");

                return настройкиКомпонентов;
            }
        }


        #endregion

        #region Закрытые методы

        /// <summary>
        /// Создает отсутствующие узлы дерева и возвращает последний добавленный узел либо nul, если возникла ошибка
        /// </summary>
        /// <param name="путьВДереве">Путь в дереве</param>
        /// <returns>Возвращает ссылку на последний созданный или найденный узел или nul, если возникла ошибка</returns>
        internal XmlNode СоздатьУзелДерева(string путьВДереве)
        {
            XmlNode текущийУзел = null;

            try
            {
                if (дерево == null)
                    throw new DormeRixException("Необходимо сначала загрузить файл с описанием конфигурации");

                // собственно, добавляем саму конфигурацию
                текущийУзел = дерево.SelectSingleNode(КОРНЕВОЙ_ЭЛЕМЕНТ);
                if (текущийУзел == null)
                {
                    // если корневого элемента не существует - создаем его
                    текущийУзел = дерево.CreateNode(XmlNodeType.Element, КОРНЕВОЙ_ЭЛЕМЕНТ, "");
                    дерево.AppendChild(текущийУзел);
                }

                // удаляем завершающий слэш в конце пути
                if (путьВДереве[путьВДереве.Length-1] == '/')
                    путьВДереве = путьВДереве.Remove(путьВДереве.Length-1, 1);

                // далее добавляем все указанные элементы, при необходимости создавая недостающие разделы
                string[] структураДерева = путьВДереве.Split('/');
                foreach (string элементДерева in структураДерева)
                {
                    bool добавленныйОбъект = false;   // признак того, что объект уже добавлен в дерево

                    // проверяем наличие параметра в дереве
                    foreach (XmlNode node in текущийУзел)
                    {
                        if (node.Name == элементДерева)
                        {
                            // если элемент найден - используем его дальше
                            добавленныйОбъект = true;
                            текущийУзел = node;
                            break;
                        }
                    }

                    if (!добавленныйОбъект)
                    {
                        // добавляем недостающий раздел в дерево
                        XmlNode node = дерево.CreateNode(XmlNodeType.Element, элементДерева, "");
                        текущийУзел = текущийУзел.AppendChild(node);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }
            return текущийУзел;
        }

        /// <summary>
        /// Записывает значение в узел конфигурации. При необходимости создает недостающие структурные разделы конфигурации
        /// Бросает исключение DormeRixException
        /// </summary>
        /// <param name="путьВДереве">Путь в дереве/конфигурации, по которому необходимо сохранить параметр</param>
        /// <param name="значение">Значение параметра</param>
        internal void ЗаписатьЗначениеВУзел(string путьВДереве, object значение)
        {
            try
            {
                if (дерево == null)
                    throw new DormeRixException("Необходимо сначала загрузить файл с описанием конфигурации");

                XmlNode узелДерева = СоздатьУзелДерева(путьВДереве);
                узелДерева.InnerText = значение.ToString();
            }
            catch(Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Ищет по пути xpath указанный узел в файле конфигурации. Возвращает значение узла, 
        /// либо значение по умолчанию, если узел не найден
        /// " бросает исключение DormeRixException"
        /// </summary>
        /// <param name="xpath">Путь в дереве конфигурации</param>
        /// <param name="значениеПоУмолчанию">Значение по умолчанию</param>
        /// <returns></returns>
        internal string ПолучитьЗначениеВДереве(string xpath, string значениеПоУмолчанию)
        {
            try
            {
                XmlNode node = дерево.SelectSingleNode(xpath);
                if (node == null)
                    return значениеПоУмолчанию;
                else
                    return node.InnerText;
            }
            catch (Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Возврщает список значений для списочного параметра по пути xpath
        /// " бросает исключение DormeRixException"
        /// </summary>
        /// <param name="xpath">Путь к параметру</param>
        /// <returns></returns>
        internal List<string> ПолучитьСписокЗначений(string xpath)
        {
            try
            {
                List<string> списокЗначений = new List<string>();

                XmlNodeList nodeList = дерево.SelectNodes(xpath);
                if (nodeList == null)
                    return списокЗначений;

                foreach (XmlNode node in nodeList)
                {
                    списокЗначений.Add(node.InnerText);
                }

                return списокЗначений;
            }
            catch (Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Записывает список значений для списочного параметра по пути xpath. На вход также требуется имя узла 
        /// " бросает исключение DormeRixException"
        /// </summary>
        /// <param name="путьВДереве">Путь к параметру в дереве</param>
        /// <param name="списокЗначений">Список значений для сохранения</param>
        /// <param name="имяУзла">Имя узла</param>
        internal void ЗаписатьСписокЗначений(string путьВДереве, List<string> списокЗначений, string имяУзла)
        {
            try
            {
                if (дерево == null)
                    throw new DormeRixException("Необходимо сначала загрузить файл с описанием конфигурации");

                XmlNode родитель = СоздатьУзелДерева(путьВДереве);

                // удаляем дочерние объекты
                родитель.RemoveAll();

                // записываем новые настройки
                foreach (string значение in списокЗначений)
                {
                    XmlNode node = дерево.CreateNode(XmlNodeType.Element, имяУзла, "");
                    node.InnerText = значение;
                    родитель.AppendChild(node);
                }
 
            }
            catch (Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ищет по пути xpath указанный узел в файле конфигурации. Если узел не найден - возвращает стандартное
        /// значение переменной
        /// " бросает исключение DormeRixException"
        /// </summary>
        /// <param name="xpath">Путь в дереве конфигурации</param>
        /// <param name="значениеПоУмолчанию">Значение, создаваемое по умолчанию</param>
        /// <returns>Объект СистемыУправленияВерсиями</returns>
        internal СистемыУправленияВерсиями ПолучитьИнформациюПоКонтролюВерсий(string xpath, СистемыУправленияВерсиями значениеПоУмолчанию)
        {
            #region код метода
            try
            {
                if (дерево == null)
                    throw new DormeRixException("Необходимо сначала загрузить файл с описанием конфигурации");

                СистемыУправленияВерсиями системыКонтроля = значениеПоУмолчанию;
                XmlNode node = дерево.SelectSingleNode(xpath);
                if (node != null)
                {
                    // получаем признак использования контроля версий
                    if (node.Attributes["Включить"] != null)
                    {
                        try
                        {
                            системыКонтроля.ВключитьКонтрольВерсий = bool.Parse(node.Attributes["Включить"].Value);
                        }
                        catch (Exception)
                        {
                            системыКонтроля.ВключитьКонтрольВерсий = false;
                        }

                    }
                    else
                        системыКонтроля.ВключитьКонтрольВерсий = false;

                    // получаем информацию по системам контроля
                    системыКонтроля.СпискоСистемКонтроляВерсий.Clear();
                    foreach(XmlNode nChild in node.ChildNodes)
                    {
                        if(nChild.Name == "Система")
                        {
                            string название = string.Empty;
                            string соединение = string.Empty;
                            bool используется = false;

                            if(nChild.Attributes["Название"]!=null)
                                название = nChild.Attributes["Название"].Value;
                            if (nChild.Attributes["Соединение"] != null)
                                соединение = nChild.Attributes["Соединение"].Value;
                            if (nChild.Attributes["Использовать"] != null)
                            {
                                try
                                {
                                    используется = bool.Parse(nChild.Attributes["Использовать"].Value);
                                }
                                catch(Exception)
                                {
                                    используется = false;
                                }
                            }
                            системыКонтроля.СпискоСистемКонтроляВерсий.Add(new СистемаУправленияВерсиями(название, соединение, используется));
                        }
                    }

                }

                return системыКонтроля;

            }
            catch (Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }
            #endregion
        }


        /// <summary>
        /// Записывает информацию по системам контроля версий
        /// </summary>
        /// <param name="xpath"></param>
        /// <param name="значение"></param>
        internal void ЗаписатьИнформациюПоКонтролюВерсий(string xpath, СистемыУправленияВерсиями значение)
        {
            try
            {
                XmlNode node = СоздатьУзелДерева(xpath);
                if (node != null)
                {
                    // удаляем все дочерние элементы для того, чтобы добавить только необходимые в дальнейшем
                    node.RemoveAll();

                    // проверяем атрибуты
                    if(node.Attributes["Включить"]==null)
                    {
                        XmlAttribute xAttribute = дерево.CreateAttribute("Включить");
                        xAttribute.Value = значение.ВключитьКонтрольВерсий.ToString();
                        node.Attributes.Append(xAttribute);
                    }
                    else
                    {
                        node.Attributes["Включить"].Value = значение.ВключитьКонтрольВерсий.ToString();
                    }

                    // добавляем дочерние узлы
                    foreach (СистемаУправленияВерсиями системаУправления in значение.СпискоСистемКонтроляВерсий)
                    {
                        XmlNode xChild = дерево.CreateNode(XmlNodeType.Element, "Система", "");

                        XmlAttribute xAttribute1 = дерево.CreateAttribute("Название");
                        xAttribute1.Value = системаУправления.Название;

                        XmlAttribute xAttribute2 = дерево.CreateAttribute("Соединение");
                        xAttribute2.Value = системаУправления.Соединение;

                        XmlAttribute xAttribute3 = дерево.CreateAttribute("Использовать");
                        xAttribute3.Value = системаУправления.Используется.ToString();

                        xChild.Attributes.Append(xAttribute1);
                        xChild.Attributes.Append(xAttribute2);
                        xChild.Attributes.Append(xAttribute3);
                        node.AppendChild(xChild);
                    }
                }                
            }
            catch (Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Возвращает группу узлов, находящихся по указанному пути
        /// </summary>
        /// <param name="xpath">Xpath путь к требуемыми узлами</param>
        /// <returns>Объект XmlNodeList</returns>
        internal XmlNodeList ПолучитьСписокУзлов(string xpath)
        {
            try
            {
                return дерево.SelectNodes(xpath);
            }
            catch(Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Возвращает узел по указанному пути
        /// </summary>
        /// <param name="xpath">Xpath путь к требуемому узлу</param>
        /// <returns>Объект XmlNode</returns>
        internal XmlNode ПолучитьУзел(string xpath)
        {
            try
            {
                return дерево.SelectSingleNode(xpath);
            }
            catch (Exception ex)
            {
                throw new DormeRixException(ex.Message, ex);
            }
        }


        #endregion
    }

    /// <summary>
    /// Класс исключений
    /// </summary>
    public class DormeRixException : Exception
    {
        #region Конструкторы
        public DormeRixException()
            : base()
        {
        }

        public DormeRixException(string message)
            : base(message)
        {
        }

        public DormeRixException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }
}
