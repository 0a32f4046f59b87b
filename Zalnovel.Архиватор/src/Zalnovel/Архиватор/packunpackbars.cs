using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using static Zalnovel.Архиватор.Константы;
using MineVo;

namespace Zalnovel.Архиватор
{
	///<summary>
	/// Класс для упаковки своего архива
	/// Упаковка выполняется по алгоритмам <see cref="Константы.Алгоритм"/>
	/// </summary>
	public class УпаковатьБарсАрхив
	{
		private System.IO.Stream ПотокАрхива;
		private БарсАрхив Архив;
		private Алгоритм алгоритм;

		/// <summary>
		/// Упаковать указанный архив по указанному алгоритму
		/// </summary>
		/// <param name="ПутьКАрхиву">Путь к файлу архива</param>
		/// <param name="архив">Описание архива / текущий архив</param>
		/// <param name="ТипАлгоритма">Алгоритм для упаковки / GZip, Deflate</param>
		public void Упаковать(string ПутьКАрхиву, БарсАрхив архив, Алгоритм ТипАлгоритма = Алгоритм.GZip)
		{
			using (System.IO.FileStream Поток = new System.IO.FileStream(ПутьКАрхиву, FileMode.Create))
			{
				Упаковать(Поток, архив, ТипАлгоритма);
				Поток.Close();
			}
			System.GC.WaitForPendingFinalizers();
			System.GC.Collect();
		}
		/// <summary>
		/// Выполняет упаковку архива по заданному алгоритму
		/// </summary>
		/// <param name="Поток">Поток в котором будет построен архив</param>
		/// <param name="архив">Описание архива / текущий архив</param>
		/// <param name="ТипАлгоритма">Алгоритм для упаковки / GZip, Deflate</param>
		public void Упаковать(Stream Поток, БарсАрхив архив, Алгоритм ТипАлгоритма)
		{
			алгоритм = ТипАлгоритма;
			this.Архив = архив;
			// собираем версию сборки архиватора
			Архив.версияАрхиватора[0] = 1;
			Архив.версияАрхиватора[1] = 0;
			ПотокАрхива = Поток;
			ЗаписатьЗаголовок();
			// Пробед по всем файлам в архиве и их упаковка
			foreach (string Ключ in Архив.Файлы.Keys)
			{
					//Записываем упакованный файл в файловый поток
					using (MemoryStream  упакованныйФайл = УпаковатьФайл(Архив.Файлы[Ключ]))
					{
						Архив.Файлы[Ключ].СохранитьВПоток(ПотокАрхива);
						byte[] файл = new byte[упакованныйФайл.Length];
						упакованныйФайл.Seek(0, SeekOrigin.Begin);
						упакованныйФайл.Read(файл, 0, файл.Length);
						ЗаписьЧтениеБайтов.ЗаписатьБайты(ПотокАрхива, файл, true);
					    файл = null;
					}
			}
		}
		/// <summary>
		/// Упаковка указанного файла в поток по текущему алгоритму
		/// </summary>
		/// <param name="файл">Файл для упаковки</param>
		/// <returns>Возвращает поток с упакованным файлом</returns>
		private MemoryStream УпаковатьФайл(ОписаниеФайла файл)
		{
            var Результат = new MemoryStream();
            using (var ФайлИсточник = File.OpenRead(файл.ПутьКФайлу))
			{
			    Stream Упаковщик = null;
					switch (алгоритм)
					{
						case Алгоритм.GZip:
							Упаковщик = new GZipStream(Результат, CompressionMode.Compress, true);
						    break;
						case Алгоритм.Deflate:
							Упаковщик = new GZipStream(Результат, CompressionMode.Compress, true);
						    break;
						default:
							break;
					}
					Byte[] Буфер = new Byte[ФайлИсточник.Length];
					файл.РазмерФайла = (Int32) ФайлИсточник.Length;
					ФайлИсточник.Read(Буфер, 0, Буфер.Length);
					Упаковщик.Write(Буфер, 0, Буфер.Length);
					Упаковщик.Close();
					файл.РазмерСжатогоФайла = (Int32) Результат.Length;
					return Результат;
			}
		}

		private Int32 ЗаписатьЗаголовок()
		{
			Int32 Возврат = 0;
			Byte[] ТекстПрефикса = System.Text.Encoding.ASCII.GetBytes(Префикс);
			Возврат += ЗаписьЧтениеБайтов.ЗаписатьБайты(ПотокАрхива, ТекстПрефикса, true);
			Возврат += ЗаписьЧтениеБайтов.ЗаписатьБайты(ПотокАрхива, Архив.версияАрхиватора, true);
			ПотокАрхива.WriteByte((Byte) алгоритм);
			Возврат++;
			return Возврат + Архив.АтрибутыАрхива.СохранитьВПоток(ПотокАрхива);
		}
		#region Статические упаковщики

		///<summary>
		/// Статический метод для упаковки архива в поток
		/// </summary>
		/// <param name="Поток">Поток для упаковки</param>
		///<param name="архив">Описание архива</param>
		/// <param name="ТипАлгоритма">Алгоритм сжатия <see cref="Константы.Алгоритм"/></param>
		public static void УпаковатьАрхив(Stream Поток, БарсАрхив архив, Алгоритм ТипАлгоритма)
		{
			var Упаковщик = new УпаковатьБарсАрхив();
			Упаковщик.Упаковать(Поток, архив, ТипАлгоритма);
		}
		///<summary>
		/// Статический метод для упаковки архива
		/// </summary>
		/// <param name="ИмяФайла">Файл в который надо упаковать</param>
		///<param name="архив">Описание архива</param>
		/// <param name="ТипАлгоритма">Алгоритм сжатия <see cref="Константы.Алгоритм"/></param>
		public static void УпаковатьАрхив(String ИмяФайла, БарсАрхив архив, Алгоритм ТипАлгоритма)
		{
			var Упаковщик = new УпаковатьБарсАрхив();
			Упаковщик.Упаковать(ИмяФайла, архив, ТипАлгоритма);
		}
		#endregion
	}

	/// <summary>
	/// Класс для распаковки своего архива
	/// </summary>
	public class РаспаковатьБарсАрхив
	{
		private System.IO.Stream ПотокАрхива;
		///<summary>
		/// Описание архива
		/// </summary>
		private БарсАрхив архив;
		public БарсАрхив Архив 
		{
			get { return архив; }
			set { архив = value; }
		}
		private String путьКфайлуАрхива;
		/// <summary>
		/// Смещение начала файлов в потоке
		/// </summary>
		private Int64 смещениеНачалоФайлов;
		/// <summary>
		/// Справочник смещений в архиве присутствующих на данный момент файлов
		/// </summary>
		private Dictionary<ОписаниеФайла, Int64> смещениеАрхивов;
		/// <summary>
		/// Алгоритм упаковки / распаковки
		/// </summary>
		private Алгоритм алгоритм;
		/// <summary>
		/// Конструктор для распаковки архива из файла
		/// </summary>
		/// <param name="путьКфайлу">Путь к файлу архива</param>
		public РаспаковатьБарсАрхив(String путьКфайлу)
		{
			ПотокАрхива = new FileStream(путьКфайлу, FileMode.Open, FileAccess.Read);
 			try
			{
			    путьКфайлуАрхива = путьКфайлу;
				Архив = new БарсАрхив();
				ПроверитьПрефиксФайла();
				ПолучитьОписание();
				смещениеНачалоФайлов = ПотокАрхива.Position;
				смещениеАрхивов = null;
			}
			finally
			{
			    ПотокАрхива.Close();
			}
		}
		/// <summary>
		/// Конструктор для распаковки архива в потоке байц
		/// </summary>
		/// <param name="ПотокАрхива">Поток содержащий архив</param>
		public РаспаковатьБарсАрхив(Stream ПотокАрхива)
		{
		    this.ПотокАрхива = ПотокАрхива;
			try
			{
				Архив = new БарсАрхив();
				ПроверитьПрефиксФайла();
				ПолучитьОписание();
				смещениеНачалоФайлов = ПотокАрхива.Position;
				смещениеАрхивов = null;
			}
			finally
			{
			    this.ПотокАрхива.Position = 0;
			}
		}
		/// <summary>
		/// Собирает список файлов имеющихся в архиве
		/// </summary>
		public void ПолучитьСписокФайлов()
		{
			if (смещениеАрхивов != null) return;
			if (!String.IsNullOrEmpty(путьКфайлуАрхива))
			{
				ПотокАрхива = new FileStream(путьКфайлуАрхива, FileMode.Open, FileAccess.Read);	
			}
			try
			{
				смещениеАрхивов = new Dictionary<ОписаниеФайла, Int64>();
				ПотокАрхива.Seek(смещениеНачалоФайлов, SeekOrigin.Begin);
				while (ПотокАрхива.Position < ПотокАрхива.Length)
				{
					var файл = new ОписаниеФайла();
					файл.ЗагрузитьИзПотока(ПотокАрхива);
					смещениеАрхивов.Add(файл, ПотокАрхива.Position);
					Архив.Файлы.Add(файл.ИмяФайла.ToUpper(), файл);
					ПотокАрхива.Seek(файл.РазмерСжатогоФайла, SeekOrigin.Current);
				}
			}
			finally
			{
			    if (!String.IsNullOrEmpty(путьКфайлуАрхива))
			    {
			        ПотокАрхива.Close();
			    }
			    else
                {
                    ПотокАрхива.Position = 0;
                }
			}
		}
		/// <summary>
		/// Распаковывает в указанный каталог указанный файл из архива
		/// </summary>
		/// <param name="файл">Файл из архива для распаковки</param>
		/// <param name="каталог">Каталог для распаковки</param>
		public void РаспаковатьФайл(ОписаниеФайла файл,String каталог)
		{
			try
			{
			    if (смещениеАрхивов.ContainsKey(файл))
                {
                    if (!String.IsNullOrEmpty(путьКфайлуАрхива))
                    {
                        ПотокАрхива = File.OpenRead(путьКфайлуАрхива);
                    }
                    ПотокАрхива.Seek(смещениеАрхивов[файл], SeekOrigin.Begin);

                    String путьКФайлу = ПутьВКаталоге(каталог, файл.ИмяФайла);
                    String КаталогФайла = Path.GetDirectoryName(путьКФайлу);
                    if (!Directory.Exists(КаталогФайла))
                    {
                        Directory.CreateDirectory(КаталогФайла);
                    }
                    using (var Файл = new FileStream(путьКФайлу, FileMode.Create, FileAccess.Write))
                    using (var Буфер = new MemoryStream())
                    {
                        var БуферЧтения = new Byte[файл.РазмерСжатогоФайла];
                        ЗаписьЧтениеБайтов.ПрочитатьБайты(ПотокАрхива, БуферЧтения, БуферЧтения.Length);
                        Буфер.Write(БуферЧтения, 0, БуферЧтения.Length);
                        Буфер.Position = 0;

                        using (var Распаковщик = new GZipStream(Буфер, CompressionMode.Decompress))
                        {
                            //распаковываем в поток
                            БуферЧтения = new Byte[файл.РазмерФайла];
                            ЗаписьЧтениеБайтов.ПрочитатьБайты(Распаковщик, БуферЧтения, файл.РазмерФайла);
                            Файл.Write(БуферЧтения, 0, файл.РазмерФайла);

                            Файл.Close();
                            Распаковщик.Close();
                        }
                    }
                }
			}
			finally
			{
				if (!String.IsNullOrEmpty(путьКфайлуАрхива))
				{
					ПотокАрхива.Close();
				}
                else ПотокАрхива.Position = 0;
                GC.WaitForPendingFinalizers();
                GC.Collect();
			}
		}

	    public void UnpackOnlyNewFiles(string path)
	    {
	        var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            try
            {
                РаспаковатьВсеФайлы(tempPath);
                foreach (var file in Directory.EnumerateFiles(tempPath, "*.*", SearchOption.AllDirectories))
                {
                    var newfile = new FileInfo(file);
                    FileInfo oldfile = null;
                    var oldpath = Path.Combine(path, newfile.FullName.Substring(tempPath.Length + 1));
                    if (File.Exists(oldpath))
                    {
                        oldfile = new FileInfo(oldpath);
                    }
                    if ((oldfile != null) && (!string.Equals(BelvinixArchiveUtils.GetFileCrc(newfile.FullName), BelvinixArchiveUtils.GetFileCrc(oldfile.FullName))))
                    {
                        File.SetAttributes(newfile.FullName, FileAttributes.Normal);
                        File.Copy(newfile.FullName, oldfile.FullName, true);
                    }
                    if (oldfile == null)
                    {
                        var strpath = Path.Combine(path, newfile.FullName.Substring(tempPath.Length + 1));
                        var dirname = Path.GetDirectoryName(strpath);
                        if (!Directory.Exists(dirname))
                        {
                            Directory.CreateDirectory(dirname);
                        }
                        File.Copy(newfile.FullName, strpath);
                    }
                }
            }
            finally 
            {
                if (Directory.Exists(tempPath))
                {
                    Directory.Delete(tempPath, true);
                }
            }
	    }

	    /// <summary>
		/// Обработчик события возникающего при начале распаковке архива
		/// </summary>
		/// <param name="КолвоФайловВАрхиве"></param>
		public delegate void ОбработчикНачалаРазархивации(Int32 КолвоФайловВАрхиве);
		/// <summary>
		/// Обработчик события возникающего при распаковке следующего элемента архива
		/// </summary>
		public delegate void ОбработчикРазархивацииСледующегоФайла();

		/// <summary>
		/// Событие возникающее при распаковке следующего файла
		/// </summary>
		public event ОбработчикРазархивацииСледующегоФайла ПриРазархивацииСледующегоФайла;
		/// <summary>
		/// Событие возникающее при согласии на распаковывание архива
		/// </summary>
		public event ОбработчикНачалаРазархивации ПриСтартеРазархивации;
		
		/// <summary>
		/// Распаковывает все файлы из архива в указанный каталог
		/// </summary>
		/// <param name="каталог">Каталог назначения</param>
		public void РаспаковатьВсеФайлы(String каталог)
		{
			if (смещениеАрхивов == null)
			{
				ПолучитьСписокФайлов();
			}
			
			if (ПриСтартеРазархивации != null)
				ПриСтартеРазархивации(смещениеАрхивов.Keys.Count);
			if (!String.IsNullOrEmpty(путьКфайлуАрхива))
			{
				ПотокАрхива = File.OpenRead(путьКфайлуАрхива);
			}
			
			try
			{
				foreach (var Файл in смещениеАрхивов.Keys)
				{
					if (ПриРазархивацииСледующегоФайла != null)
						ПриРазархивацииСледующегоФайла();
					ПотокАрхива.Seek(смещениеАрхивов[Файл],SeekOrigin.Begin);
					String путьКФайлу = ПутьВКаталоге(каталог, Файл.ИмяФайла);
					String КаталогФайла = Path.GetDirectoryName(путьКФайлу);
					if (!Directory.Exists(КаталогФайла)){
						Directory.CreateDirectory(КаталогФайла);
					}
					using (var ПотокФайла = new FileStream(путьКФайлу, FileMode.Create, FileAccess.Write))
					{
						using (var Буфер = new MemoryStream())
						{
							byte[] БуферЧтения;

							var БуферЧтенияtemp = new byte[Файл.РазмерСжатогоФайла];
							ЗаписьЧтениеБайтов.ПрочитатьБайты(ПотокАрхива, БуферЧтенияtemp, БуферЧтенияtemp.Length);
							Буфер.Write(БуферЧтенияtemp, 0, БуферЧтенияtemp.Length);

							Буфер.Position = 0;
							using (var Распаковщик = new GZipStream(Буфер, CompressionMode.Decompress))
							{
								//распаковываем в поток
								БуферЧтения = new Byte[Файл.РазмерФайла];
								ЗаписьЧтениеБайтов.ПрочитатьБайты(Распаковщик, БуферЧтения, Файл.РазмерФайла);
								ПотокФайла.Write(БуферЧтения, 0, Файл.РазмерФайла);
							}
						}
						ПотокФайла.Close();
					}
				}
			}
			finally
			{
				if (!String.IsNullOrEmpty(путьКфайлуАрхива))
				{
					ПотокАрхива.Close();
				}
				else
					ПотокАрхива.Position = 0;
                GC.WaitForPendingFinalizers();
                GC.Collect();
			}
		}
		/// <summary>
		/// Проверка параметров архива на предмет правильного заголовка архива файла
		/// </summary>
		private void ПроверитьПрефиксФайла()
		{
			Int32 ДлинаПрефикса = System.Text.Encoding.ASCII.GetByteCount(Префикс);
			ПотокАрхива.Seek(0, SeekOrigin.Begin);
			var Буфер = new Byte[ДлинаПрефикса];
			ЗаписьЧтениеБайтов.ПрочитатьБайты(ПотокАрхива, Буфер, ДлинаПрефикса);
			var ПрочитанныйПрефикс = System.Text.Encoding.ASCII.GetString(Буфер);
			if (ПрочитанныйПрефикс != Префикс)
			{
				throw new Exception("Не верный формат файла");
			}

            ЗаписьЧтениеБайтов.ПрочитатьБайты(ПотокАрхива, Архив.версияАрхиватора, sizeof(UInt16));
			алгоритм = (Алгоритм) ПотокАрхива.ReadByte();
		}
		/// <summary>
		/// Получение атрибутов архива
		/// </summary>
		private void ПолучитьОписание()
		{
			Архив.АтрибутыАрхива.ПрочитатьИзПотока(ПотокАрхива);
		}
		/// <summary>
		/// Собирает путь файла из архива в каталоге распаковки, не выходя за его пределы
		/// </summary>
		private static String ПутьВКаталоге(String каталог, String имяФайла)
		{
			String путь = Path.Combine(каталог, имяФайла);
			String база = Path.GetFullPath(String.IsNullOrEmpty(каталог) ? "." : каталог);
			if (!база.EndsWith(Path.DirectorySeparatorChar.ToString()))
				база += Path.DirectorySeparatorChar;
			if (!Path.GetFullPath(путь).StartsWith(база, StringComparison.OrdinalIgnoreCase))
				throw new Exception("Недопустимое имя файла в архиве");
			return путь;
		}
		#region Статические распаковщики
		
		
		/// <summary>
		/// Распаковывает архив из файла в указанный каталог
		/// </summary>
		/// <param name="ИмяФайла">путь к файлу архива</param>
		/// <param name="Каталог">каталог куда ложить файлы</param>
		public static void РаспаковатьАрхив(String ИмяФайла, String Каталог)
		{

			var Распаковщик = new РаспаковатьБарсАрхив(ИмяФайла);
			Распаковщик.РаспаковатьВсеФайлы(Каталог);
		}
		/// <summary>
		/// Распаковывает архив из потока в указанный каталог
		/// </summary>
		/// <param name="Поток">Поток архива</param>
		/// <param name="Каталог">Пкуда распаковать</param>
		public static void РаспаковатьАрхив(Stream Поток, String Каталог)
		{
			var Распаковщик = new РаспаковатьБарсАрхив(Поток);
			Распаковщик.РаспаковатьВсеФайлы(Каталог);
		}
		#endregion
	}
}
