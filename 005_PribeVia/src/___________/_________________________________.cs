using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Policy;
using System.Globalization;

using BelvinixDeployment.Prerequisites;
using PribeVia.БазовыеКлассы;

namespace PribeVia.Ограничения
{
    internal static class ПроксиМенеджерПроверкиОграничений
    {
        public static IEnumerable<PrerequisiteCheckResult> Проверить(IEnumerable<string> сборкиОбработчиков,
            string путьККлиенту, РабочаяСхема обновляемаяСхема, LimitationList обязательныеТребования,
            PrerequisiteList рекомендуемыеТребования)
        {
            // The checker assemblies are loaded into this domain so they can be discarded by
            // unloading it afterwards.
            AppDomain домен = AppDomain.CreateDomain("CheckSetupRequirementsDomain");
            try
            {
                // The type is created from the entry assembly file inside the new domain;
                // constructor arguments and results cross the boundary, so they must be
                // serializable or marshal-by-reference.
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
                // Results are materialised as a list before returning, so they remain usable after
                // the domain is unloaded.
                return менеджерПроверкиОграничений.ПроверитьВозможностьУстановки(обязательныеТребования,
                    рекомендуемыеТребования);
            }
            catch (Exception ex)
            {
                // Errors from the remote constructor arrive wrapped, so the inner exception is
                // rethrown to surface the checker's own error, losing its original stack trace.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
            finally
            {
                // Runs on success and failure so loaded checker assemblies never stay in memory.
                AppDomain.Unload(домен);
            }
        }

        /// <summary>
        /// Copies the schema fields into a plain description passed to checkers, including the
        /// password.
        /// </summary>
        private static BelvinixDeployment.Domain.InstallationDescription ПолучитьОписаниеСхемы(РабочаяСхема схема)
        {
            BelvinixDeployment.Domain.InstallationDescription информация =
                new BelvinixDeployment.Domain.InstallationDescription()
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
            return информация;
        }
    }
}
