/*
 * Describes one template as a name, a file path and a description, all plain strings stored
 * without checks.
 */
namespace PribeVia
{
    /// <summary>
    /// Шаблон схемы Дизайнера нпи
    /// </summary>
    public class Шаблон
    {
        public Шаблон()
        {

        }
        /// <summary>
        /// Sets the name and path through the properties, while the description stays null until
        /// assigned.
        /// </summary>
        public Шаблон(string наименование, string путьКФайлу)
        {
            Наименование = наименование;
            ПутьКФайлу = путьКФайлу;
        }
        string наименование;
        
        public string Наименование
        {
            get { return наименование; }
            set { наименование = value; }
        }

        /// <summary>
        /// The path is stored as given, and nothing here checks that the file exists.
        /// </summary>
        string путьКФайлу;
        
        public string ПутьКФайлу
        {
            get { return путьКФайлу; }
            set { путьКФайлу = value; }
        }

        string описание;
        
        public string Описание
        {
            get { return описание; }
            set { описание = value; }
        }
    }
}
