/*
 * Keeps named settings sections, each a ПростойXMLХранитель subtype, and moves them to and from
 * one XML file. Соединение must run first: it creates the section dictionary and remembers the
 * path. If the file exists, it rebuilds each Секция element as an instance of the type named in
 * its Тип attribute, and that instance reads its own child elements. Сохранить writes every
 * section back to that path under a Настройки root, with Тип and Название attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace PribeVia
{
    /// <summary>
    /// Класс XML хранителя настроек.
    /// </summary>
    public class XMLХранитель
    {
        private string исходныйФайл;
        /// <summary>
        /// Keyed by the Название attribute; it is null until Соединение runs, so every other method
        /// needs that call first.
        /// </summary>
        private Dictionary<string, ПростойXMLХранитель> секции;
        /// <summary>
        /// Подключение к файлу.
        /// </summary>
        public void Соединение(string файл)
        {
            секции = new Dictionary<string, ПростойXMLХранитель>();
            this.исходныйФайл = файл;
            if (File.Exists(файл))
            {
                XmlDocument документ = new XmlDocument();
                документ.XmlResolver = null;
                try
                {
                    документ.Load(файл);
                    string имяСекции;
                    string типСекции;
                    ПростойXMLХранитель хранитель;
                    foreach (XmlNode узел in документ.SelectNodes("//Секция"))
                    {
                        try
                        {
                            имяСекции = ((XmlElement)узел).GetAttribute("Название");
                            типСекции = ((XmlElement)узел).GetAttribute("Тип");
                            // Тип holds the FullName that Сохранить wrote. If it does not resolve,
                            // or the instance is not a ПростойXMLХранитель, the following lines
                            // throw and the inner catch skips only that section.
                            хранитель = Activator.CreateInstance(Type.GetType(типСекции)) as ПростойXMLХранитель;
                            хранитель.Загрузить(узел as XmlElement);
                            // A repeated Название makes Add throw, so the first section with that
                            // name is kept.
                            секции.Add(имяСекции, хранитель);
                        }
                        catch
                        {

                        }
                    }
                }
                catch
                {
                    // Reached when the whole file cannot be loaded: the file is deleted and the
                    // dictionary stays empty, so only sections added afterwards reach the next
                    // Сохранить.
                    try
                    {
                        File.Delete(файл);
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Сохранение.
        /// </summary>
        public void Сохранить()
        {
            XmlDocument документ = new XmlDocument();
            XmlElement корень = документ.CreateElement("Настройки");
            документ.AppendChild(корень);
            ПростойXMLХранитель хранитель;
            XmlElement секция;
            foreach (string имяСекции in секции.Keys)
            {
                хранитель = секции[имяСекции];
                секция = документ.CreateElement("Секция");
                секция.SetAttribute("Тип", хранитель.GetType().FullName);
                секция.SetAttribute("Название", имяСекции);
                хранитель.Сохранить(документ, секция);
                корень.AppendChild(секция);
            }
            документ.Save(исходныйФайл);
        }
        /// <summary>
        /// Получить секцию.
        /// </summary>
        public ПростойXMLХранитель ПолучитьСекцию(string название)
        {
            if (секции.ContainsKey(название))
            {
                return секции[название];
            }
            return null;
        }
        /// <summary>
        /// Добавление секции.
        /// </summary>
        public ПростойXMLХранитель ДобавитьСекцию(string название, ПростойXMLХранитель значение)
        {
            if (секции.ContainsKey(название))
            {
                секции[название] = значение;
            }
            else
            {
                секции.Add(название, значение);
            }
            return значение;
        }

        /// <summary>
        /// Описание is kept in memory only; neither Соединение nor Сохранить reads or writes it.
        /// </summary>
        private string описание;
        /// <summary>
        /// Описание.
        /// </summary>
        public string Описание
        {
            get
            {
                return описание;
            }
            set
            {
                описание = value;
            }
        }
    }
}
