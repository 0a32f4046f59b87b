/*
 * Checks whether a client update may proceed, using the conditions and checker assemblies listed
 * in the client folder's setup.xml. ПроверитьВозможностьОбновления calls Проверить, which parses
 * the file, splits the conditions into mandatory and recommended lists and runs them through the
 * checker in a separate AppDomain. It then labels each raw result with its condition and type by
 * position. Failed conditions are gathered into one message box, and only a failed mandatory
 * condition blocks the update.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Policy;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Oracle.DataAccess.Client;

using BelvinixDeployment.Prerequisites;
using PribeVia.БазовыеКлассы;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace PribeVia.Ограничения
{
    internal static class ПроксиМенеджерПроверкиОграничений
    {
        /// <summary>
        /// These strings are shown to the user and are also compared when deciding whether a
        /// failure blocks the update, so they must match the values assigned in Проверить.
        /// </summary>
        public const string Обязательное = "Обязательное";
        public const string Рекомендуемое = "Рекомендуемое";

        /// <summary>
        /// Обработчик ОбновлениеКлиента.ПриПроверкеВозможностиОбновления: невыполненные условия
        /// показываются, невыполненное обязательное условие отменяет обновление
        /// </summary>
        public static Boolean ПроверитьВозможностьОбновления(String ПутьККлиенту, OracleConnection соединение, РабочаяСхема обновляемаяСхема)
        {
            Boolean можно = true;
            String сообщение = "";
            foreach (РезультатПроверки результат in Проверить(ПутьККлиенту, обновляемаяСхема))
            {
                if (результат.Пройдена) continue;
                // Once a mandatory failure clears the flag it stays false, and recommended
                // failures leave it unchanged. For example, one failed recommended and one failed
                // mandatory condition give false and an error icon, while the recommended failure
                // alone gives true and a warning.
                можно &= результат.ТипПроверки != Обязательное;
                сообщение += String.Format("{0} условие '{1}' не выполнено: {2}", результат.ТипПроверки, результат.Условие, результат.Сообщение) + Environment.NewLine;
            }
            // Nothing is shown when every condition passed or there were none.
            if (сообщение != "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, "Проверка ограничений обновления", MessageBoxButtons.OK,
                    можно ? MessageBoxIcon.Warning : MessageBoxIcon.Error);
            }
            return можно;
        }

        /// <summary>
        /// Проверяет условия из setup.xml папки клиента: Setup/Checker - сборки обработчиков,
        /// Setup/Limitation - обязательные, Setup/Prerequisite - рекомендуемые условия
        /// (атрибуты Prerequisite и Value). Нет файла - нет условий.
        /// </summary>
        public static List<РезультатПроверки> Проверить(String ПутьККлиенту, РабочаяСхема обновляемаяСхема)
        {
            List<РезультатПроверки> результаты = new List<РезультатПроверки>();
            String путь = Path.Combine(ПутьККлиенту, ПроверкаОграниченийОбновления.ИмяФайлаОписанияОбновления);
            if (!File.Exists(путь)) return результаты;

            XmlDocument описание = new XmlDocument();
            описание.Load(путь);
            List<string> сборки = new List<string>();
            foreach (XmlNode узел in описание.SelectNodes("/Setup/Checker"))
            {
                сборки.Add(узел.InnerText.Trim());
            }
            LimitationList обязательные = new LimitationList();
            PrerequisiteList рекомендуемые = new PrerequisiteList();
            List<PrerequisiteCondition> условия = new List<PrerequisiteCondition>();
            // The union XPath returns both element kinds in document order; only the element name
            // decides the list, so the two kinds may be interleaved in the file.
            foreach (XmlElement узел in описание.SelectNodes("/Setup/Limitation|/Setup/Prerequisite"))
            {
                PrerequisiteCondition условие = new PrerequisiteCondition() { Prerequisite = узел.GetAttribute("Prerequisite"), Value = узел.GetAttribute("Value") };
                if (узел.Name == "Limitation") обязательные.Add(условие); else рекомендуемые.Add(условие);
            }
            // Rebuilt as mandatory then recommended to match the result order of
            // ПроверитьВозможностьУстановки, so index i pairs each result with its condition.
            условия.AddRange(обязательные);
            условия.AddRange(рекомендуемые);

            Int32 i = 0;
            foreach (PrerequisiteCheckResult р in Проверить(сборки, ПутьККлиенту, обновляемаяСхема, обязательные, рекомендуемые))
            {
                результаты.Add(new РезультатПроверки()
                {
                    Пройдена = р.Passed,
                    Условие = условия[i].Prerequisite + " " + условия[i].Value,
                    Сообщение = р.Message,
                    ТипПроверки = i++ < обязательные.Count ? Обязательное : Рекомендуемое
                });
            }
            return результаты;
        }

        public static IEnumerable<PrerequisiteCheckResult> Проверить(IEnumerable<string> сборкиОбработчиков,
            string путьККлиенту, РабочаяСхема обновляемаяСхема, LimitationList обязательныеТребования,
            PrerequisiteList рекомендуемыеТребования)
        {
            // A new domain per call keeps the checker assemblies out of the main domain, and
            // unloading it in finally releases them even when a check throws.
            AppDomain домен = AppDomain.CreateDomain("CheckSetupRequirementsDomain");
            try
            {
                // The checker type is loaded from the entry assembly's file inside the new domain,
                // and its constructor runs there with these arguments; being a MarshalByRefObject,
                // it reaches this side as a proxy.
                ПроверкаОграниченийОбновления менеджерПроверкиОграничений =
                    (ПроверкаОграниченийОбновления)домен.CreateInstanceFromAndUnwrap(
                        Assembly.GetEntryAssembly().Location,
                        typeof(ПроверкаОграниченийОбновления).FullName,
                        true,
                        BindingFlags.CreateInstance,
                        null,
                        new object[]
                        {
                            сборкиОбработчиков,
                            путьККлиенту,
                            ПолучитьОписаниеСхемы(обновляемаяСхема)
                        },
                        CultureInfo.CurrentCulture,
                        null,
                        new Evidence());
                // The result is obtained before the finally block unloads the domain.
                return менеджерПроверкиОграничений.ПроверитьВозможностьУстановки(обязательныеТребования,
                    рекомендуемыеТребования);
            }
            catch (Exception ex)
            {
                // A constructor failure inside CreateInstanceFromAndUnwrap arrives wrapped, so the
                // inner exception is rethrown to surface the checker's own error.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
            finally
            {
                AppDomain.Unload(домен);
            }
        }

        private static BelvinixDeployment.Domain.InstallationDescription ПолучитьОписаниеСхемы(РабочаяСхема схема)
        {
            // Copies the schema's connection and project data into the description that the
            // checkers receive with each condition.
            return new BelvinixDeployment.Domain.InstallationDescription()
                {
                    Id = схема.ID,
                    Name = схема.Название,
                    Description = схема.Описание,
                    SID = схема.БД,
                    Host = схема.Хост,
                    Port = схема.Port,
                    Schema = схема.Схема,
                    Password = схема.Пароль,
                    Project = схема.Проект,
                    IsAuthenticationServerUsed = схема.ИспользоватьСерверАутентификации
                };
        }
    }
}
