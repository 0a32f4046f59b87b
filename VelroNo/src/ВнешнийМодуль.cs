using SelmeTix;

namespace VelroNo
{
	/// <summary>
	/// Класс для подключения внешнего модуля.
	/// </summary>
	public class ВнешнийМодуль : ИнтерфейсВнешнегоМодуля
	{		
		#region методы_ИнтерфейсВнешнегоМодуля
		public string ВсплывающаяПодсказка { get { return "Утилита сборки обновления"; } }
		public string Название { get { return "Утилита сборки обновления"; } }
		/// <summary>
		/// Shows the window modally, so the host is blocked until it closes.
		/// </summary>
		public void Выполнить()
		{
			using (ГлавноеОкно Окно = new ГлавноеОкно())
			{
				Окно.ShowDialog();
			}
		} // void Выполнить()

		/// <summary>
		/// Intentionally empty; the window is created fresh on each run.
		/// </summary>
		public void Инициализация()
		{
		} // public void Инициализация()
		#endregion
	}
} // namespace VelroNo
