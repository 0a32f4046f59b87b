/*
 * Describes one installer module: where its files are, which ones to take, and its version, split
 * into a dotted major part and a minor number. ПолучитьМладшуюВерсию fills a non-numeric minor
 * number from one of three sources, tried in order: the exit code of an external tool queried with
 * the module's repository name, the file version of an executable in the source folder, and
 * finally wildcards.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.IO;

namespace VelroNo
{
    public class ПараметрыМодуля
    {
        public ПараметрыМодуля()
        {
            ТипМодуля = ТипМодуля.Исходники;
            МаскаФайлов = String.Empty;
            МинимальноДопустимаяВерсия = "0.0.0.0";
            ДополнительныеКлючиХранилища = "-c ready -u ready -p vcs-server.example:2000";
        }

        /// <summary>
        /// Built fresh on every read and throws for more than four parts. It has no setter, so
        /// ИзменитьМодуль skips it. Wildcard values set by ПолучитьМладшуюВерсию make it *.*.*.*,
        /// which equals any version.
        /// </summary>
        public Версия Версия
        {
            get
            {
                return new Версия(СтаршаяВерсия + "." + МладшаяВерсия);
            }
        }

        public string ДополнительныеКлючиХранилища { get; set; }
        public string ИмяВХранилище { get; set; }
        public string МаскаФайлов { get; set; }
        public string МинимальноДопустимаяВерсия { get; set; }
        public string МладшаяВерсия { get; set; }
        public string Название { get; set; }
        public string ПутьКИсходникам { get; set; }
        public string СтаршаяВерсия { get; set; }
        public ТипМодуля ТипМодуля { get; set; }
        public bool ТолькоТекущаяПапка { get; set; }

        internal void ПолучитьМладшуюВерсию()
        {
            int номерМладшейВерсии;
            // Runs only when МладшаяВерсия is not already an integer, so a stored number is never
            // queried again.
            if (!Int32.TryParse(МладшаяВерсия, out номерМладшейВерсии))
            {
                try
                {
                    var процессСерверныйПлагин = new Process();
                    процессСерверныйПлагин.StartInfo.FileName = "НомерВерсии.exe";
                    процессСерверныйПлагин.StartInfo.CreateNoWindow = false;
                    процессСерверныйПлагин.StartInfo.Arguments = "\"" + ЭкранироватьАргумент(ИмяВХранилище) + "\" \"" + ЭкранироватьАргумент(ДополнительныеКлючиХранилища) + "\"";
                    процессСерверныйПлагин.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    процессСерверныйПлагин.Start();
                    процессСерверныйПлагин.WaitForExit();
                    int результат = процессСерверныйПлагин.ExitCode;
                    процессСерверныйПлагин.Close();

                    // -1 is treated as failure, and any other exit code becomes the minor version.
                    if (результат == -1)
                    {
                        throw new Exception("Неизвестная ошибка. Возможно не верно указан путь к хранилищю. Например - Zalnovel11/БарсЯдро.");
                    }
                    else
                    {
                        МладшаяВерсия = результат.ToString();
                    }
                } catch
                {
                    // Any failure above, including a missing tool or the -1 code, falls back to
                    // the file version of БарсКлиент.exe in the source folder.
                    try
                    {
                        string версияФайла = FileVersionInfo.GetVersionInfo(Path.Combine(this.ПутьКИсходникам, "БарсКлиент.exe")).FileVersion;
                        string[] номераПодверсий = версияФайла.Split('.');
                        if (номераПодверсий.Length > 3)
                        {
                            СтаршаяВерсия = номераПодверсий[0] + "." + номераПодверсий[1] + "." + номераПодверсий[2];
                        }
                        if (номераПодверсий.Length >= 4)
                        {
                            МладшаяВерсия = номераПодверсий[3];
                        }
                    } catch
                    {
                        СтаршаяВерсия = "*.*.*";
                        МладшаяВерсия = "*";
                    }
                }              
            }
        }

        private static string ЭкранироватьАргумент(string значение)
        {
            // Null and empty values are returned unchanged.
            if (String.IsNullOrEmpty(значение))
                return значение;
            // Each existing \" first gets its backslash doubled, then every quote gets a
            // backslash, so a"b becomes a\"b. Trailing backslashes are dropped so they cannot
            // escape the caller's closing quote.
            return значение.Replace("\\\"", "\\\\\"").Replace("\"", "\\\"").TrimEnd('\\');
        }
    }
}
