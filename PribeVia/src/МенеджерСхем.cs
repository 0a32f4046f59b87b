/*
 * Drives schema deployment and updates: it shows setup forms, registers a schema through
 * РабочаяСхема, writes the project's connection settings and delegates structural updates to
 * ОбновлениеКлиента. The public bool methods report failure by returning false, either adding text
 * to Ошибки or showing an error dialog. ВыполнитьСкрипт calls these public methods by name from an
 * XML document, passing attribute values as arguments by position. It writes a log file next to
 * the entry assembly. Ошибки is the state the update methods and the script runner share.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Oracle.DataAccess.Client;
using System.Xml;
using System.IO;

namespace PribeVia
{
    /// <summary>
    /// Управления подключениями и автоматизациями
    /// </summary>
    public class МенеджерСхем
    {
        /// <summary>
        /// Errors pile up across calls; ВыполнитьСкрипт clears them before each method it runs.
        /// </summary>
        private List<String> ошибки = new List<string>();

        /// <summary>
        /// Список ошибок последней операции
        /// </summary>
        public List<String> Ошибки
        {
            // The getter recreates the list when a caller has set it to null, so code in this
            // class can add to Ошибки without a null check.
            get 
            {
                if (ошибки == null)
                {
                    ошибки = new List<string>();
                }
                return ошибки; 
            }
            set { ошибки = value; }
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        public МенеджерСхем()
        {
        }
        #region Основные функции

        /// <summary>
        /// Отображает форму для управления схемами с учетом настроек
        /// </summary>
        public void ПоказатьФормуУправленияСхемами()
        {
            ФормаУправлениеСхемами форма = new ФормаУправлениеСхемами();
            // ЗапускВРежимеРазработчик is a static flag on the form type: it is set after
            // construction but before ShowDialog, and it stays true for later instances.
            ФормаУправлениеСхемами.ЗапускВРежимеРазработчик = true;
            форма.ShowDialog();
        }

        /// <summary>
        /// Создание нового приложения
        /// </summary>
        /// <returns></returns>
        public String СоздатьНовоеПриложение()
        {
            ФормаНастройкиНовогоПриложения форма = new ФормаНастройкиНовогоПриложения();
            // On OK, the deployment result decides between returning the project path and
            // returning an empty string.
            if (форма.ShowDialog() == DialogResult.OK)
            {
                if (РазверткаПриложения(форма.ИмяСхемы, форма.Пароль, форма.ИмяПроекта, форма.ПутьКПроекту, форма.ПутьКШаблону, null))
                {
                    return форма.ПутьКПроекту;
                }
                else
                {
                    return "";
                }
            }
            // Reached when the dialog is not confirmed; the form's current ПутьКПроекту is
            // returned without any deployment.
            return форма.ПутьКПроекту;
        }

        /// <summary>
        /// Развертывание приложения
        /// </summary>
        /// <param name="ПутьКДистрибутиву">Директория с дистрибутивом</param>
        public bool УстановитьПриложение(String ПутьКДистрибутиву)
        {
            return УстановитьПриложение(ПутьКДистрибутиву, null);
        }

        /// <summary>
        /// Развертывание приложения
        /// </summary>
        /// <param name="ПутьКДистрибутиву"></param>
        /// <param name="соединение">Оракл-соединение</param>
        /// <returns>Успешно ли установлено приложение</returns>
        internal bool УстановитьПриложение(String ПутьКДистрибутиву, Oracle.DataAccess.Client.OracleConnection соединение)
        {
            ФормаУстановкиПриложения форм = new ФормаУстановкиПриложения();
            // An empty path keeps whatever template path the form starts with.
            if (!string.IsNullOrEmpty(ПутьКДистрибутиву))
            {
                форм.ПутьКШаблону = ПутьКДистрибутиву;
            }
            // Cancelling the dialog also returns true; only a deployment that fails gives false.
            if (форм.ShowDialog() == DialogResult.OK)
            {
                if (!РазверткаПриложения(форм.ИмяСхемы, форм.Пароль, форм.ИмяПроекта, форм.ПутьКПроекту, форм.ПутьКШаблону,
                                   соединение))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
      
        private bool РазверткаПриложения(String ИмяСхемы, String Пароль, String ИмяПроекта, String ПутьКПроекту, String ПутьКШаблону, Oracle.DataAccess.Client.OracleConnection Соединение)
        {
            // A connection that is passed in is used as is; otherwise the connection form is
            // shown, and a null result stops the deployment with a message.
            OracleConnection соединение = Соединение ?? ФормаПодключения.ПолучитьСоединение(null,null,null,null,null, true, false, false);
            if (соединение == null)
            {
                СообщениеОбОшибке.Показать("Для развертки приложения необходимо иметь подключение", "Развертка приложения");
                return false;
            }
            try
            {
                PribeVia.БазовыеКлассы.Обновление Обновление = new PribeVia.БазовыеКлассы.Обновление(ПутьКШаблону);
                // The project name comes from the template archive's ИмяПроекта attribute, not
                // from the ИмяПроекта argument, and fills the name, description and project of the
                // schema.
                String ИмяПроектаИзШаблона = Обновление.АрхивОбновления.Архив.АтрибутыАрхива.ПолучитьПараметр("ИмяПроекта");
                PribeVia.БазовыеКлассы.РабочаяСхема схема = new PribeVia.БазовыеКлассы.РабочаяСхема();
                схема.Схема = ИмяСхемы;
                схема.Пароль = Пароль;
                схема.Название = ИмяПроектаИзШаблона;
                схема.Описание = ИмяПроектаИзШаблона;
                схема.Проект = ИмяПроектаИзШаблона;
                // The schema is saved before the configuration file is written, and nothing here
                // undoes that save if a later step throws.
                схема.Сохранить(true, соединение, false);
                // The configuration file is always the file Приложение.zalnovel inside the project
                // folder.
                Zalnovel.DormeRix DormeRix = new Zalnovel.DormeRix(ПутьКПроекту + @"\Приложение.zalnovel");
                DormeRix.Подключение.ИмяПользователя = схема.Схема;
                DormeRix.Подключение.Пароль = схема.Пароль;
                // Port, Хост and БД are read back from схема after Сохранить, so they hold
                // whatever РабочаяСхема has at that point, not values from this method.
                DormeRix.Подключение.Порт = схема.Port.ToString();
                DormeRix.Подключение.Сервер = схема.Хост;
                DormeRix.Подключение.БД = схема.БД;
                DormeRix.Дизайнер.ТребуетсяПролитьПриложение = false;
                DormeRix.Дизайнер.НазваниеПриложения = схема.Проект;
                DormeRix.Сохранить();
            }
            catch (Exception ex)
            {
                СообщениеОбОшибке.Показать(ex.Message, "Ошибка развертки приложения", ex);
                return false;
            }
            // The structural update runs outside the try, so its failures arrive through Ошибки or
            // its own dialog rather than through the deployment error message.
            if (!ОбновитьСхемуИзФайлаОбновления(ПутьКПроекту, ПутьКШаблону))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Обновление структуры БД в рамках версии указанного клиента
        /// </summary>
        /// <param name="путьККлиенту"></param>
        public bool ОбновитьСтруктуруБД(String путьККлиенту)
        {
            ОбновлениеКлиента ок = new ОбновлениеКлиента();
            try
            {
                ок.ОбновитьСтруктуруБД(путьККлиенту);
                return true;
            }
            catch (ОшибкаПриОбновленииСтруктурыБД)
            {
                // The details come from ок.ОшибкиОбновления, not from the exception, and each
                // entry gets a prefix naming the stage, for example "Ошибка при обновлении БД: "
                // followed by the entry.
                foreach (var инфо in ок.ОшибкиОбновления)
                {
                    Ошибки.Add("Ошибка при обновлении БД: " + инфо);
                }
            }
            catch (ОшибкаПриПостроенииПриложения)
            {
                foreach (var инфо in ок.ОшибкиОбновления)
                {
                    Ошибки.Add("Ошибка при построении системы: " + инфо);
                }
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are only shown in a dialog and are not added to Ошибки.
                // ВыполнитьСкрипт still logs such a method as failed, by its false result.
                СообщениеОбОшибке.Показать(ex.Message, "Ошибка при обновлении структуры БД", ex);
            }
            return false;
        }

        /// <summary>
        /// Обновить схему клиента программным способом
        /// </summary>
        /// <param name="ПутьККлиенту"></param>
        /// <param name="ПутьКФайлуОбновлений"></param>
        public bool ОбновитьСхемуИзФайлаОбновления(String ПутьККлиенту, String ПутьКФайлуОбновлений)
        {
            // The file path is checked before the client path, so when both are empty only the
            // file-path message is added.
            if (String.IsNullOrEmpty(ПутьКФайлуОбновлений))
            {
                Ошибки.Add("Необходимо указать путь к файлу обновления");
                return false;
            }
            if (String.IsNullOrEmpty(ПутьККлиенту))
            {
                Ошибки.Add("Необходимо указать путь к клиенту");
                return false;
            }
            ОбновлениеКлиента ок = new ОбновлениеКлиента();
            try
            {
                ок.ОбновитьСхему( ПутьККлиенту, ПутьКФайлуОбновлений);
                return true;
            }
            catch (ОшибкаПриОбновленииСтруктурыБД)
            {
                foreach (var инфо in ок.ОшибкиОбновления)
                {
                    Ошибки.Add("Ошибка при обновлении БД: " + инфо);
                }
            }
            catch (ОшибкаПриПостроенииПриложения)
            {
                foreach (var инфо in ок.ОшибкиОбновления)
                {
                    Ошибки.Add("Ошибка при построении системы: " + инфо);
                }
            }
            catch(Exception ex)
            {
                СообщениеОбОшибке.Показать(ex.Message, "Ошибка при обновлении схемы", ex);
            }
            return false;
        }

        /// <summary>
        /// Opens its own connection with SYSDBA privilege from the given server and login, then
        /// registers the schema; the using block disposes the connection on both success and
        /// failure.
        /// </summary>
        public bool ДобавитьСхему(String Сервер, String Логин, String Пароль, String Имяпользователя, String ПарольПользователя)
        {
            try
            {
                using (OracleConnection конекшн = new OracleConnection())
                {
                    /*восстанавливаем соединение*/
                    конекшн.ConnectionString = "Data Source="+Сервер+";Persist Security Info=True;User ID=" + Логин + ";Password=" + Пароль + "; DBA Privilege=SYSDBA;";
                    конекшн.Open();
                    // The private overload always returns true, so success here means only that no
                    // exception was thrown.
                    ДобавитьСхему(конекшн, Имяпользователя, ПарольПользователя);
                    return true;
                }
            }
            catch (Exception ex)
            {
                СообщениеОбОшибке.Показать(ex.Message, "Ошибка при добавлении схемы", ex);
                return false;
            }
        }
        private bool ДобавитьСхему(Oracle.DataAccess.Client.OracleConnection соединение, String Имяпользователя, String ПарольПользователя)
        {
            PribeVia.БазовыеКлассы.РабочаяСхема схема = new PribeVia.БазовыеКлассы.РабочаяСхема();
            схема.Схема = Имяпользователя;
            схема.Пароль = ПарольПользователя;
            // The name and the description both take the user name, and Проект is left unset,
            // unlike in РазверткаПриложения.
            схема.Название = Имяпользователя;
            схема.Описание = Имяпользователя;
            // Exceptions from Сохранить are not caught here; the public overload turns them into a
            // dialog and a false result.
            схема.Сохранить(true, соединение, false);
            return true;
        }
        /// <summary>
        /// Обновление схемы до последней версии доступной в файловом репозитарии
        /// </summary>
        /// <param name="ПутьККлиенту"></param>
        public bool ОбновитьСхему(String ПутьККлиенту)
        {
            // Unlike ОбновитьСхемуИзФайлаОбновления, no update file is given: the schema is updated
            // from the client folder as it stands.
            if (String.IsNullOrEmpty(ПутьККлиенту))
            {
                Ошибки.Add("Необходимо указать путь к клиенту");
                return false;
            }
            ОбновлениеКлиента ок = new ОбновлениеКлиента();
            try
            {
                ок.ОбновитьСхему(ПутьККлиенту);
                return true;
            }
            catch (ОшибкаПриОбновленииСтруктурыБД)
            {
                foreach (var инфо in ок.ОшибкиОбновления)
                {
                    Ошибки.Add("Ошибка при обновлении БД: " + инфо);
                }
            }
            catch (ОшибкаПриПостроенииПриложения)
            {
                foreach (var инфо in ок.ОшибкиОбновления)
                {
                    Ошибки.Add("Ошибка при построении системы: " + инфо);
                }
            }
            catch(Exception ex)
            {
                СообщениеОбОшибке.Показать(ex.Message, "Ошибка при обновленни схемы", ex);

            }
            return false;
        }
        /// <summary>
        /// Выполнить xml-скрипт
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public bool ВыполнитьСкрипт(XmlDocument xml)
        {
            // The log is built during the run: one Метод element for each child node reached, plus
            // one Ошибка element if an exception stops the loop.
            XmlDocument logDoc = new XmlDocument();
            XmlElement Root = logDoc.CreateElement("ВыполнениеCкрипта");
            logDoc.AppendChild(Root);
            XmlDeclaration xmldecl = logDoc.CreateXmlDeclaration("1.0", "Windows-1251", "no");
            // At this point the root element is logDoc.LastChild, so the declaration is inserted
            // before it and comes first in the saved file.
            logDoc.InsertBefore(xmldecl, logDoc.LastChild);

            Boolean результат = true;

            try
            {
                // Every child node is treated as a method name and run in document order; a name
                // with no public method makes GetMethod return null, and the resulting exception
                // ends the loop.
                foreach (XmlNode метод in xml.DocumentElement.ChildNodes)
                {
                    String ИмяМетода = метод.Name;
                    XmlElement lmethod = logDoc.CreateElement("Метод");
                    lmethod.SetAttribute("ИмяМетода", ИмяМетода);

                    // GetMethod with only a name finds public methods only, so the private
                    // ДобавитьСхему overload and РазверткаПриложения can't be called from a
                    // script.
                    MethodInfo metod = GetType().GetMethod(ИмяМетода);
                    List<Object> param = new List<object>();
                    Int32 i = 0;
                    foreach (ParameterInfo p in metod.GetParameters())
                    {
                        // Arguments are matched by position, not by attribute name. Example:
                        // <ОбновитьСхему path="C:\Client"/> passes "C:\Client" as ПутьККлиенту,
                        // and the log records it under the attribute name ПутьККлиенту. A missing
                        // attribute throws and ends the run.
                        param.Add(Convert.ChangeType(метод.Attributes[i].InnerText, p.ParameterType));
                        lmethod.SetAttribute(p.Name, метод.Attributes[i++].InnerText);
                    }
                    Root.AppendChild(lmethod);
                    // A method that returns false or leaves errors in Ошибки has failed, and so has
                    // the script.
                    Ошибки.Clear();
                    // Invoke wraps an exception thrown by the called method in a
                    // TargetInvocationException, which the catch below unwraps for the log
                    // message.
                    Object итог = metod.Invoke(this, param.ToArray());
                    // false.Equals(итог) holds only for a boxed false, so a method that returns
                    // null counts as a success when Ошибки is empty.
                    if (Ошибки.Count == 0 && !false.Equals(итог))
                        lmethod.InnerText = "Метод успешно выполнен";
                    else
                    {
                        результат = false;
                        lmethod.InnerText = "Во время выполнения метода произошли ошибки:\r\n";
                        foreach (String ош in Ошибки)
                            lmethod.InnerText += ош + "\r\n";
                    }

                }
            }
            catch (Exception ex)
            {
                XmlElement e = logDoc.CreateElement("Ошибка");
                // Only the first exception is logged; methods after it in the script are not run.
                e.InnerText = "Во время выполнения : " + (ex is TargetInvocationException ? ex.InnerException : ex).Message;
                Root.AppendChild(e);
                результат = false;
            }

            // Every call overwrites РаботаСкрипта.log in the entry assembly's folder, whether or
            // not the script succeeded.
            logDoc.Save(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + @"\РаботаСкрипта.log");
            return результат;
        }
    }
}
