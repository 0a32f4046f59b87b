using System;
using System.Xml.Serialization;
using System.IO;

namespace VelroNo
{
	/// <summary>
	/// Static helper that writes any object to an XML file and reads it back; every failure
	/// surfaces as a plain Exception with a Russian message.
	/// </summary>
	public class XmlСериализацияОбъектов
	{
		//
		// Сериализовать(Object СериализуемыйОбъект, String ИмяФайла)
		//
		// Функция производит XmlСериализацию объекта СериализуемыйОбъект в XML файл ИмяФайла
		//
		public static void Сериализовать(Object СериализуемыйОбъект, String ИмяФайла)
		{
			// A null object is rejected before the try block, so this message is thrown as is and
			// never wrapped by the catch below.
			if (СериализуемыйОбъект == null)
				throw new Exception("Попытка XML сериализации пустого (null) объекта.");
				
			// FileMode.Create truncates an existing file, so a failed serialization can leave a
			// partial or empty file behind.
			try
			{
				// XML сериализация объекта:
				
				// Вначале определяем тип сериализатора 'XmlSerializer':
				XmlSerializer СериализаторXML = new XmlSerializer(СериализуемыйОбъект.GetType());
				
				// Затем открываем 'Stream':
				using(Stream СерилизуемыйПоток = new FileStream(ИмяФайла, FileMode.Create))
				{
					// Сам производим XML Сериализацию объекта:
					СериализаторXML.Serialize(СерилизуемыйПоток, СериализуемыйОбъект);
					
					СерилизуемыйПоток.Close();
				} // using(Stream СерилизуемыйПоток ...
			}
			catch(Exception Ошибка)
			{
				// Only the inner message is kept; the original exception type and stack trace are
				// lost to callers.
				throw new Exception("Не удалось сериализовать данные объекта в XML формат. Сообщение: " + Ошибка.Message);
			}
		} // public static void Сериализовать(Object СериализуемыйОбъект, String ИмяФайла)
		//
		// end of function Сериализовать ===============================================
		//


		//
		// Десериализовать(String ИмяФайла, Type ТипДесериализуемогоОбъекта)
		//
		// Функция производит XmlДесериализацию объекта из XML файла ИмяФайла
		//
		public static Object Десериализовать(String ИмяФайла, Type ТипДесериализуемогоОбъекта)
		{
			// A missing file is reported here outside the try, so it is not wrapped with the
			// deserialization prefix.
			if (File.Exists(ИмяФайла) == false)
				throw new Exception("Попытка десериализации объекта из пустого файла.");

			Object ДесериализоанныйОбъект = null;

			try
			{
				// XML десериализация объекта:
				
				// Вначале определяем тип сериализатора 'XmlSerializer':
				XmlSerializer СериализаторXML = new XmlSerializer(ТипДесериализуемогоОбъекта);
				
				// Затем открываем 'Stream':
				using(Stream ДесериализуемыйПоток = new FileStream(ИмяФайла, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					// Десериализация данных из потока в возвращаемый объект:
					ДесериализоанныйОбъект = СериализаторXML.Deserialize(ДесериализуемыйПоток);
					
					ДесериализуемыйПоток.Close();
				} // using(Stream ДесериализуемыйПоток ...
				
				// Thrown inside the try, so the caught message becomes the wrapped text with this
				// one appended.
				if (ДесериализоанныйОбъект == null)
					throw new Exception("Десериализован пустой объект (null).");
			}
			catch(Exception Ошибка)
			{
				throw new Exception("Не удалось десериализовать объект. Сообщение: " + Ошибка.Message);
			}

			return ДесериализоанныйОбъект;
		} // public static Object Десериализовать(String ИмяФайла, Type ТипДесериализуемогоОбъекта)
		//
		// end of function Десериализовать ==============================================
	} // public class XmlСериализацияОбъектов
} // namespace VelroNo
