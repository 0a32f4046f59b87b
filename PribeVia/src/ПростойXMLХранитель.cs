/*
 * Base class for settings sections that persist themselves by reflection. Every public property
 * with both a public getter and a public setter becomes a child element named after it, and
 * loading matches child elements back to properties by name. Only string and bool values are
 * written and read; an element for any other type gets no attributes and is skipped on load. Both
 * Сохранить and Загрузить set Загружен, which subclasses check in their getters.
 */
using System.Xml;
using System.Reflection;

namespace PribeVia
{
    /// <summary>
    /// Класс XML хранителя настроек.
    /// </summary>
    public class ПростойXMLХранитель
    {
        private bool загружен = false;
        /// <summary>
        /// Гружен.
        /// </summary>
        public bool Загружен
        {
            get
            {
                return загружен;
            }
        }
        /// <summary>
        /// Сохранение.
        /// </summary>
        public virtual void Сохранить(XmlDocument документ, XmlElement вершина)
        {
            XmlElement элемент;
            foreach (PropertyInfo свойство in GetType().GetProperties())
            {
                if (свойство.GetSetMethod() != null && свойство.GetGetMethod() != null)
                {
                    элемент = документ.CreateElement(свойство.Name);
                    if (свойство.PropertyType == typeof(string))
                    {
                        элемент.SetAttribute("Тип", "Строка");
                        элемент.SetAttribute("Значение", (string)свойство.GetValue(this, null));
                    }
                    if (свойство.PropertyType == typeof(bool))
                    {
                        элемент.SetAttribute("Тип", "Логический");
                        // Example: a true bool is written as Тип="Логический" Значение="ДА".
                        элемент.SetAttribute("Значение", (bool)свойство.GetValue(this, null) ? "ДА" : "НЕТ");
                    }
                    вершина.AppendChild(элемент);
                }
            }
            загружен = true;
        }
        /// <summary>
        /// Загрузка.
        /// </summary>
        public virtual void Загрузить(XmlElement вершина)
        {
            string значение;
            foreach (XmlNode поле in вершина.ChildNodes)
            {
                foreach (PropertyInfo свойство in GetType().GetProperties())
                {
                    // Only the setter is checked here, so a property without a public getter is
                    // still filled on load, though Сохранить never writes it.
                    if (свойство.Name == поле.Name && свойство.GetSetMethod() != null)
                    {
                        значение = ((XmlElement)поле).GetAttribute("Значение");
                        switch (((XmlElement)поле).GetAttribute("Тип"))
                        {
                            case "Строка":
                                свойство.SetValue(this, значение, null);
                                break;
                            case "Логический":
                                // Any value other than "ДА", including a missing attribute, loads
                                // as false.
                                свойство.SetValue(this, значение == "ДА", null);
                                break;
                        }
                    }
                }
            }
            загружен = true;
        }
    }
}
