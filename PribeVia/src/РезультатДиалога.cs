namespace PribeVia
{
    /// <summary>
    /// Результат окна диалога
    /// </summary>
    public enum РезультатДиалога { 

		/// <summary>
		/// Ничего не выбрано
		/// </summary>
        Ничего, 

		/// <summary>
		/// Согласен
		/// </summary>
        Согласен, 

		/// <summary>
		/// Отменить
		/// </summary>
        Отменить, 
		
		/// <summary>
		/// Прекратить
		/// </summary>
		Прекратить, 

		/// <summary>
		/// Повторить
		/// </summary>
		Повторить, 

		/// <summary>
		/// Игнорировать
		/// </summary>
		Игнорировать, 

		/// <summary>
		/// Да
		/// </summary>
		Да, 

		/// <summary>
		/// Нет
		/// </summary>
        Нет 
    }
}
