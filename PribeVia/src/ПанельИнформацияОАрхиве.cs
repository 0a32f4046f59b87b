/*
 * Shows the details of one update archive. Assigning Обновление fills the labels and binds the
 * update's module list to the grid. ЗадатьПутьККлиенту later lets the update load the client's
 * module versions, which feed the grid's unbound client version column.
 */
using System.Security.Policy;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

using BelvinixDeployment.Prerequisites;
using PribeVia.БазовыеКлассы;
using PribeVia.Ограничения;

namespace PribeVia
{
	public partial class ПанельИнформацияОАрхиве : XtraUserControl
	{
		public ПанельИнформацияОАрхиве()
		{
			InitializeComponent();
		}

		public void ЗадатьПутьККлиенту(string путьККлиенту)
		{
			// Without an update, only the grid is refreshed; the refresh makes the grid read the
			// client version column again.
			if (обновление != null)
			{
				обновление.ОбновитьСписокМодулей(путьККлиенту);
			}
			списокМодулейВОбновлении.RefreshDataSource();
		}

		private Обновление обновление;
		public Обновление Обновление
		{
			get { return обновление; }
			set
			{
				обновление = value;
				// Assigning null only clears the field, so the labels and grid keep showing the
				// previous update.
				if (value != null)
				{
					НадписьНазвание.Text = "Название : " + обновление.Название;
					labelControlПроект.Text = "Проект : " + обновление.Проект;
					// The minimum version label always shows a dash, whatever the update holds.
					надписьМинимальнаяВерсия.Text = "Минимальная версия : -";
					надписьДатаОбновления.Text = "Дата формирования обновления : " + обновление.ДатаОбновления.ToShortDateString();
					полеОписание.Text = обновление.Описание;
					надписьТипОбновления.Text = "Тип : " + обновление.ТипОбновления;

					// Grid rows follow Модули by index, which the unbound column handler relies
					// on.
					списокМодулейВОбновлении.DataSource = обновление.Модули;
					панельСПодробнымОписаниемфайла.Text = "Описание файла : " + обновление.ПутьКАрхиву;
				}
			}
		}

		private void сеткаСписокМодулей_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.IsGetData)
			{
				// Fills the unbound client version column by module name; a module the client
				// lacks leaves the cell empty. The row's data source index is the index into Модули.
				if ((обновление != null) &&
					(обновление.ВерсииМодулейУКлиента != null) &&
					(обновление.ВерсииМодулейУКлиента.ContainsKey(обновление.Модули[e.ListSourceRowIndex].Название)))
				{
					e.Value = обновление.ВерсииМодулейУКлиента[обновление.Модули[e.ListSourceRowIndex].Название];
				}
			}
		}

		private void сеткаСписокМодулей_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
		}
	}
}
