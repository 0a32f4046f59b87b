/*
 * Holds a named group of Шаблон entries whose parent group is given as a string; the template list
 * starts empty rather than null.
 */
using System.Collections.Generic;

namespace PribeVia
{
    /// <summary>
    /// Группа шаблонов
    /// </summary>
    public class ГруппаШаблонов
    {
        public ГруппаШаблонов()
        {

        }
        string наименование;
        
        public string Наименование
        {
            get { return наименование; }
            set { наименование = value; }
        }
        
        string родительскаяГруппа;
        
        public string РодительскаяГруппа
        {
            get { return родительскаяГруппа; }
            set { родительскаяГруппа = value; }
        }
        
        List<Шаблон> шаблоны = new List<Шаблон>();
        
        public List<Шаблон> Шаблоны
        {
            get { return шаблоны; }
            // Assigning replaces the list object itself, so assigning null makes Шаблоны return
            // null.
            set { шаблоны = value; }
        }
    }
}
