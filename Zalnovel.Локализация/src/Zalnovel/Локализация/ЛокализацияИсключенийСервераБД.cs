using System;

namespace Zalnovel.Локализация
{
	/// <summary>
	/// Локализация исключений, возвращаемых серверами БД
	/// </summary>
	public class ЛокализацияИсключенийСервераБД
	{
		/// <summary>
		/// Получить описание исключения сервера БД
		/// </summary>
		/// <param name="СообщениеСервераБД">Сообщение о об исключении</param>
		/// <returns>Возвращает локализованное описание исключения, если оно для него определено, иначе возвращается само сообщение об исключении</returns>
		public static string ПолучитьОписание(string СообщениеСервераБД)
		{
			// The original message is the result unless a translation is found, so any
			// unrecognised input comes back unchanged.
			var Результат = СообщениеСервераБД;
			try
			{
				// A null message throws here and is caught below, so null is returned as is.
				if (СообщениеСервераБД.Trim().ToLower().StartsWith("ora-"))
				{
					// For "ORA-00942: table..." the text after "ORA-" splits into "00942" and "
					// table...", and "00942" parses to 942.
					var ЧастиСообщения = СообщениеСервераБД.Substring(4).Split(':');
					// A message without a colon is not treated as numbered and is returned
					// unchanged.
					if (ЧастиСообщения != null && ЧастиСообщения.Length > 1)
					{
						Int32 НомерСообщения;
						if (Int32.TryParse(ЧастиСообщения[0], out НомерСообщения))
						{
							Результат = ЛокализацияИсключенийСервераБД.ПолучитьОписание(НомерСообщения);
							// The numeric overload signals an unknown code with an empty string.
							if (String.IsNullOrEmpty(Результат))
							{
								Результат = СообщениеСервераБД;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure while parsing falls back to the raw server text rather than
				// surfacing a new exception.
				Результат = СообщениеСервераБД;
			}
			return Результат;
		}

		/// <summary>
		/// Получить описание исключения сервера БД
		/// </summary>
		/// <param name="НомерСообщения">Номер сообщения об исключении</param>
		/// <returns>Возвращает локализованное описание исключения, если оно для него определено, иначе возвращается пустая строка</returns>
		public static string ПолучитьОписание(Int32 НомерСообщения)
		{
			// Unknown codes must return an empty string, because the string overload checks for
			// exactly that.
			switch (НомерСообщения)
			{
				case 1: return "Нарушение целостности базы данных (нарушение уникальности значения ограничения.";
				case 942: return "Запрошенная таблица или представление не существует.";
				case 1017: return "Не указаны или неправильно указаны пользователь и пароль для доступа к серверу БД.";
				case 12545: return "Соединение с сервером базы данных невозможно, поскольку указанный сервер (или экземпляр базы данных) не существует.";
				case 12546: return "Недостаточно прав для выполнения операции.";
				case 12543: return "Указанный сервер базы данных недоступен.";
				case 12899: return "Попытка записать значение в поле, длина которого превышает допустимую.";
				default:
					return "";
			}
		}
	}
}
