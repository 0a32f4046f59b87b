/*
 * Gives the whole program one shared settings store, loaded from the user's settings file the
 * first time any member of the class is used. The static constructor makes sure the
 * Администрирование and Соединение sections exist, adding default ones when the file lacks them.
 * The properties hand out those stored instances, so changes to them are written by Сохранить. If
 * setup throws, config stays null, and the properties then return new default sections that
 * Сохранить never writes.
 */
using System;
using System.IO;

namespace PribeVia
{
    /// <summary>
    /// Настройка.
    /// </summary>
    public static class НастройкаЛейки
    {
        private static XMLХранитель config;
        /// <summary>
        /// Инициализация статического класса.
        /// </summary>
        static НастройкаЛейки()
        {
            try
            {
                config = new XMLХранитель();
                config.Соединение(КлассПутейДоФайлов.ПутьКФайлуНастроек);
                // The as cast also yields null when the file held a section of another type under
                // this name, so such a section is replaced the same way as a missing one.
                СекцияАдминистрирование ac = config.ПолучитьСекцию("Администрирование") as СекцияАдминистрирование;
                if (ac == null)
                {
                    ac = new СекцияАдминистрирование();
                    ac.ПапкаBackup = Directory.GetCurrentDirectory();
                    config.ДобавитьСекцию("Администрирование", ac);
                }
                СекцияНастройкаСоединенияСБД s = config.ПолучитьСекцию("Соединение") as СекцияНастройкаСоединенияСБД;
                if (s == null)
                {
                    s = new СекцияНастройкаСоединенияСБД();
                    s.ИмяСервера = "xe";
                    s.ИмяСхемы = "belvinix";
                    s.КакДБА = true;
                    s.ИспользоватьTNS = false;
                    s.Автосоединение = false;
                    config.ДобавитьСекцию("Соединение", s);
                }
            }
            catch (Exception ex)
            {
                config = null;
            }
        }
        /// <summary>
        /// Секция администрирования приложения.
        /// </summary>
        public static СекцияАдминистрирование СекцияАдминистрирование
        {
            get
            {
                if (config != null)
                {
                    return config.ПолучитьСекцию("Администрирование") as СекцияАдминистрирование;
                }
                // A fresh object is returned on every call when setup failed, so edits to it are
                // neither kept between calls nor saved.
                return new СекцияАдминистрирование();
            }
        }
        /// <summary>
        /// Секция настроек соединения.
        /// </summary>
        public static СекцияНастройкаСоединенияСБД СекцияНастройкаСоединения
        {
            get
            {
                if (config != null)
                {
                    return config.ПолучитьСекцию("Соединение") as СекцияНастройкаСоединенияСБД;
                }
                return new СекцияНастройкаСоединенияСБД();
            }
        }
        /// <summary>
        /// Сохранение настроек.
        /// </summary>
        public static void Сохранить()
        {
            // Any write failure, such as lacking access to the file, is swallowed, so callers get
            // no sign that nothing was saved.
            try
            {
                if (config != null)
                {
                    config.Сохранить();
                }
            }
            catch (UnauthorizedAccessException ex) {/*Нет доступа*/}
            catch { }
        }
    }
}
