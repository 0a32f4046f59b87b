// Заглушка (stand-in) клиента Oracle на PostgreSQL: не настоящий Oracle.DataAccess.
namespace Oracle.DataAccess.Client
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Npgsql;
    using Oracle.DataAccess.Types;

    /// <summary>
    /// Строки результата команды
    /// </summary>
    internal sealed class Результат
    {
        internal string[] Имена = new string[0];

        internal List<object[]> Строки = new List<object[]>();

        internal int Затронуто = -1;
    }

    /// <summary>
    /// Переписывает то, чего PostgreSQL не понимает, и только это; остальной текст уходит как есть.
    /// Пользователь Oracle - роль с входом и схема того же имени (функции oracle_* из setup.sql)
    /// </summary>
    internal static class Преобразователь
    {
        private const RegexOptions Опции = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        private const string Имя = @"(""[^""]+""|[\w$#]+)";

        private const string ПолноеИмя = @"((?:""[^""]+""|[\w$#]+)(?:\.(?:""[^""]+""|[\w$#]+))?)";

        private static readonly Regex АнонимныйБлок = new Regex(@"^\s*begin\s+execute\s+immediate\s+(.+?)\s*;\s*end\s*;?\s*$", Опции);

        private static readonly Regex СозданиеПроцедуры = new Regex(
            @"^\s*create\s+or\s+replace\s+procedure\s+" + ПолноеИмя + @"\s+(?:as|is)\s+begin\s+for\s+(\w+)\s+in\s*\((.+)\)\s*loop\s+(?:begin\s+)?execute\s+immediate\s+\2\.(\w+)\s*;.*end\s+loop\s*;\s*end(?:\s+[\w$#]+)?\s*;?\s*$",
            Опции);

        private static readonly Regex УдалениеПроцедуры = new Regex(@"^\s*drop\s+procedure\s+" + ПолноеИмя + @"\s*$", Опции);

        private static readonly Regex СозданиеПользователя = new Regex(
            @"^\s*create\s+user\s+" + Имя + @"\s+identified\s+by\s+""([^""]*)""(?:\s+(?:default|temporary)\s+tablespace\s+" + Имя + @")*\s*$", Опции);

        private static readonly Regex ИзменениеПользователя = new Regex(@"^\s*alter\s+user\s+" + Имя + @"\s+identified\s+by\s+""([^""]*)""\s*$", Опции);

        private static readonly Regex УдалениеПользователя = new Regex(@"^\s*drop\s+user\s+" + Имя + @"\s+cascade\s*$", Опции);

        // Системные привилегии и права на пакеты SYS, которым в PostgreSQL нет соответствия
        private static readonly Regex ПраваБезСоответствия = new Regex(@"^\s*grant\s+(?:create\s+\w+|\w+\s+on\s+sys\.[\w$#]+)\s+to\s+" + Имя + @"\s*$", Опции);

        // cascade constraints - cascade: вместе с таблицей уходят ссылки на неё (и зависящие представления)
        private static readonly Regex ХвостУдаления = new Regex(@"^(\s*drop\s+\w+\s+(?:if\s+exists\s+)?\S+?)(\s+cascade)?(?:\s+constraints)?(?:\s+purge)?(?:\s+force)?\s*$", Опции);

        private static readonly Regex НачалоУдаления = new Regex(@"^\s*drop\s+\w+\s+", Опции);

        private static readonly Regex Кавычки = new Regex(@"'(?:[^']|'')*'|""[^""]*""|[^'""]+", Опции);

        private static readonly Regex Привязка = new Regex(@"(?<![:\w]):\w+");

        private static readonly Dictionary<string, Regex> ЗаменыСлов = new Dictionary<string, Regex>
        {
            { "varchar", new Regex(@"\bvarchar2\b", RegexOptions.IgnoreCase) },
            { "bytea", new Regex(@"\bblob\b", RegexOptions.IgnoreCase) },
            { "numeric", new Regex(@"\bnumber\b", RegexOptions.IgnoreCase) },
            { "localtimestamp(0)", new Regex(@"\bsysdate\b", RegexOptions.IgnoreCase) },
            // DATE в Oracle хранит и время до секунды
            { "timestamp(0)", new Regex(@"\bdate\b", RegexOptions.IgnoreCase) }
        };

        // Процедуры clear_user: имя -> схема, запрос курсора, столбец с оператором
        private static readonly Dictionary<string, string[]> Процедуры = new Dictionary<string, string[]>();

        /// <summary>
        /// Имя без кавычек: Oracle приводит к одному регистру все буквы, не только латиницу, как PostgreSQL;
        /// здесь все буквы - в нижний регистр, а словарь (setup.sql) показывает их в верхнем
        /// </summary>
        internal static string ИмяPostgreSQL(string имя)
        {
            if (имя.StartsWith("\"") && имя.EndsWith("\"") && имя.Length > 1)
            {
                return имя.Substring(1, имя.Length - 2);
            }

            return имя.ToLowerInvariant();
        }

        internal static Результат Выполнить(NpgsqlConnection соединение, string текст, IList<object> значения, CommandType тип)
        {
            Match m;
            if (тип == CommandType.StoredProcedure)
            {
                string[] процедура;
                lock (Процедуры)
                {
                    Процедуры.TryGetValue(КлючПроцедуры(текст.Trim()), out процедура);
                }

                // A procedure not recorded by a create statement is sent as call name(), so any
                // parameter values go unused; ODP.NET would bind them to the procedure's
                // arguments.
                return процедура != null ? ВыполнитьПроцедуру(соединение, процедура) : Послать(соединение, "call " + текст + "()", значения);
            }

            if ((m = АнонимныйБлок.Match(текст)).Success)
            {
                // Only a block whose whole body is one execute immediate is recognised: its
                // expression is evaluated by a select and the resulting string is run as new text,
                // whereas Oracle runs any PL/SQL block.
                object оператор = Послать(соединение, "select " + Общие(m.Groups[1].Value), значения).Строки[0][0];
                return Выполнить(соединение, Convert.ToString(оператор), new object[0], CommandType.Text);
            }

            if ((m = СозданиеПроцедуры.Match(текст)).Success)
            {
                string имя = m.Groups[1].Value;
                string схема = имя.Contains(".") ? имя.Substring(0, имя.IndexOf('.')) : null;
                lock (Процедуры)
                {
                    Процедуры[КлючПроцедуры(имя)] = new[] { схема, m.Groups[3].Value, m.Groups[4].Value };
                }

                // The procedure is kept only in this process's memory and nothing reaches the
                // server, unlike Oracle, which stores it in the database; only the
                // cursor-loop-with-execute-immediate form is recognised.
                return new Результат();
            }

            if ((m = УдалениеПроцедуры.Match(текст)).Success)
            {
                lock (Процедуры)
                {
                    // A drop naming a procedure that was never recorded falls through and is sent
                    // to the server as ordinary text.
                    if (Процедуры.Remove(КлючПроцедуры(m.Groups[1].Value)))
                    {
                        return new Результат();
                    }
                }
            }

            if ((m = СозданиеПользователя.Match(текст)).Success)
            {
                return Послать(соединение, "select public.oracle_create_user(:имя, :пароль)", new object[] { ИмяPostgreSQL(m.Groups[1].Value), m.Groups[2].Value });
            }

            if ((m = ИзменениеПользователя.Match(текст)).Success)
            {
                return Послать(соединение, "select public.oracle_alter_user(:имя, :пароль)", new object[] { ИмяPostgreSQL(m.Groups[1].Value), m.Groups[2].Value });
            }

            if ((m = УдалениеПользователя.Match(текст)).Success)
            {
                return Послать(соединение, "select public.oracle_drop_user(:имя)", new object[] { ИмяPostgreSQL(m.Groups[1].Value) });
            }

            if (ПраваБезСоответствия.IsMatch(текст))
            {
                // Such grants are accepted and do nothing, whereas Oracle would grant the
                // privilege.
                return new Результат();
            }

            return Послать(соединение, Общие(текст), значения);
        }

        /// <summary>
        /// Запрос курсора выполняется в схеме процедуры, каждый полученный оператор - по тем же правилам
        /// </summary>
        private static Результат ВыполнитьПроцедуру(NpgsqlConnection соединение, string[] процедура)
        {
            object путь = Послать(соединение, "select current_setting('search_path')", new object[0]).Строки[0][0];
            if (процедура[0] != null)
            {
                Послать(соединение, "select set_config('search_path', format('%I, public', :схема), false)", new object[] { ИмяPostgreSQL(процедура[0]) });
            }

            try
            {
                Результат курсор = Выполнить(соединение, процедура[1], new object[0], CommandType.Text);
                int столбец = Array.FindIndex(курсор.Имена, имя => string.Equals(имя, процедура[2], StringComparison.OrdinalIgnoreCase));
                foreach (object[] строка in курсор.Строки)
                {
                    // объект, уже удалённый каскадом вместе с таблицей, пропускается (в Oracle он остался бы недействительным и удалился бы здесь)
                    Выполнить(соединение, НачалоУдаления.Replace(Convert.ToString(строка[столбец]), "$0if exists "), new object[0], CommandType.Text);
                }
            }
            finally
            {
                Послать(соединение, "select set_config('search_path', :путь, false)", new[] { путь });
            }

            return new Результат();
        }

        private static string КлючПроцедуры(string имя)
        {
            return string.Join(".", имя.Split('.').Select(ИмяPostgreSQL));
        }

        /// <summary>
        /// Вне строк и имён в кавычках: все буквы в нижний регистр (как ИмяPostgreSQL), замены слов varchar2, blob,
        /// number, sysdate; хвосты drop без соответствия
        /// </summary>
        private static string Общие(string текст)
        {
            string результат = Кавычки.Replace(текст, часть =>
            {
                if (часть.Value.StartsWith("'") || часть.Value.StartsWith("\""))
                {
                    return часть.Value;
                }

                string s = часть.Value.ToLowerInvariant();
                foreach (KeyValuePair<string, Regex> замена in ЗаменыСлов)
                {
                    s = замена.Value.Replace(s, замена.Key);
                }

                return s;
            });
            // Oracle-only drop tails are cut: cascade constraints keeps cascade, while purge and
            // force are removed, so drop table t cascade constraints purge becomes drop table t
            // cascade.
            return ХвостУдаления.Replace(результат, "$1$2");
        }

        /// <summary>
        /// Привязки :имя нумеруются по порядку появления и получают значения по позиции
        /// </summary>
        private static Результат Послать(NpgsqlConnection соединение, string текст, IList<object> значения)
        {
            using (var команда = new NpgsqlCommand { Connection = соединение })
            {
                int номер = 0;
                команда.CommandText = Кавычки.Replace(текст, часть =>
                    часть.Value.StartsWith("'") || часть.Value.StartsWith("\"")
                        ? часть.Value
                        : Привязка.Replace(часть.Value, п =>
                        {
                            if (номер >= значения.Count)
                            {
                                throw new InvalidOperationException("Не задано значение привязки " + п.Value);
                            }

                            object значение = значения[номер];
                            var блоб = значение as OracleBlob;
                            команда.Parameters.AddWithValue("p" + номер, блоб != null ? блоб.Байты : значение ?? DBNull.Value);
                            return "@p" + номер++;
                        }));

                var результат = new Результат();
                using (NpgsqlDataReader читатель = команда.ExecuteReader())
                {
                    результат.Имена = Enumerable.Range(0, читатель.FieldCount).Select(читатель.GetName).ToArray();
                    while (читатель.Read())
                    {
                        var строка = new object[читатель.FieldCount];
                        читатель.GetValues(строка);
                        результат.Строки.Add(строка);
                    }

                    результат.Затронуто = читатель.RecordsAffected;
                }

                return результат;
            }
        }
    }
}
