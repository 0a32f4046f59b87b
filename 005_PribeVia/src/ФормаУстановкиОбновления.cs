using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Oracle.DataAccess.Client;
using PribeVia.БазовыеКлассы;

namespace PribeVia
{
    /// <summary>
    /// Обновление схемы по клиентской части: файлы клиента из выбранной папки загружаются в схему
    /// </summary>
    public class ФормаУстановкиОбновления : XtraForm
    {
        public ФормаУстановкиОбновления()
        {
            Text = "Обновление по клиентской части";
        }

        public static void ПролитьСхему(OracleConnection соединение, РабочаяСхема схема)
        {
        }
    }
}
