using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PribeVia.БазовыеКлассы;

namespace PribeVia
{
    /// <summary>
    /// Экспорт схемы в файл дампа и импорт из него
    /// </summary>
    public class ФормаЭкспортИмпорт : XtraForm
    {
        public ФормаЭкспортИмпорт()
        {
            Text = "Экспорт/импорт схемы";
        }

        public static void ЭкспортСхемы(РабочаяСхема схема)
        {
        }

        public static void ИмпортСхемы(РабочаяСхема схема)
        {
        }
    }
}
