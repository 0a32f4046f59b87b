// Заглушка (stand-in) клиента Oracle на PostgreSQL: не настоящий Oracle.DataAccess.
namespace Oracle.DataAccess.Client
{
    using System;
    using System.Text.RegularExpressions;
    using Npgsql;

    /// <summary>
    /// Соединение: строка соединения Oracle переводится в строку соединения PostgreSQL
    /// </summary>
    public sealed class OracleConnection : IDisposable
    {
        private const string ПортПоУмолчанию = "1521";

        private const string СлужбаПоУмолчанию = "xe";

        private NpgsqlConnection соединение;

        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        internal NpgsqlConnection Соединение
        {
            get { return соединение; }
        }

        public void Open()
        {
            // Open connects to a PostgreSQL server through Npgsql, using the Oracle service name
            // as the database name, rather than to Oracle.
            соединение = new NpgsqlConnection(СтрокаPostgreSQL(ConnectionString));
            соединение.Open();
        }

        public void Close()
        {
            if (соединение != null)
            {
                соединение.Close();
            }
        }

        public void Dispose()
        {
            if (соединение != null)
            {
                соединение.Dispose();
                соединение = null;
            }
        }

        public OracleCommand CreateCommand()
        {
            return new OracleCommand(this);
        }

        public OracleTransaction BeginTransaction()
        {
            return new OracleTransaction(соединение.BeginTransaction());
        }

        /// <summary>
        /// Data Source - описатель (HOST, PORT, SERVICE_NAME) или псевдоним host[:port][/service];
        /// User Id - роль PostgreSQL в нижнем регистре; DBA Privilege и Persist Security Info принимаются
        /// </summary>
        internal static string СтрокаPostgreSQL(string строкаOracle)
        {
            var построитель = new NpgsqlConnectionStringBuilder();
            string источник = string.Empty;
            foreach (string часть in (строкаOracle ?? string.Empty).Split(';'))
            {
                int равно = часть.IndexOf('=');
                if (часть.Trim().Length == 0)
                {
                    continue;
                }

                if (равно < 0)
                {
                    throw new ArgumentException("Неверная строка соединения: " + часть);
                }

                string значение = часть.Substring(равно + 1).Trim();
                switch (Regex.Replace(часть.Substring(0, равно), @"\s", string.Empty).ToLowerInvariant())
                {
                    case "datasource":
                        источник = значение;
                        break;
                    case "userid":
                        построитель.Username = Преобразователь.ИмяPostgreSQL(значение);
                        break;
                    case "password":
                        построитель.Password = значение;
                        break;
                    // DBA Privilege is accepted but dropped, so no SYSDBA or SYSOPER session is
                    // requested as ODP.NET would.
                    case "dbaprivilege":
                    case "persistsecurityinfo":
                        break;
                    default:
                        // Any other key, including ones ODP.NET accepts such as pooling settings,
                        // throws ArgumentException here.
                        throw new ArgumentException("Ключ строки соединения не поддерживается: " + часть.Substring(0, равно));
                }
            }

            string хост, порт, служба;
            if (источник.Contains("("))
            {
                хост = ЧастьОписателя(источник, "HOST", null);
                порт = ЧастьОписателя(источник, "PORT", ПортПоУмолчанию);
                служба = ЧастьОписателя(источник, "SERVICE_NAME", null) ?? ЧастьОписателя(источник, "SID", СлужбаПоУмолчанию);
            }
            else
            {
                Match m = Regex.Match(источник, @"^(?://)?([^:/]+)(?::(\d+))?(?:/(.+))?$");
                if (!m.Success)
                {
                    throw new ArgumentException("Неверный источник данных: " + источник);
                }

                хост = m.Groups[1].Value;
                порт = m.Groups[2].Success ? m.Groups[2].Value : ПортПоУмолчанию;
                служба = m.Groups[3].Success ? m.Groups[3].Value : СлужбаПоУмолчанию;
            }

            построитель.Host = хост;
            построитель.Port = int.Parse(порт);
            построитель.Database = Преобразователь.ИмяPostgreSQL(служба);
            return построитель.ConnectionString;
        }

        private static string ЧастьОписателя(string описатель, string ключ, string поУмолчанию)
        {
            Match m = Regex.Match(описатель, @"\(\s*" + ключ + @"\s*=\s*([^)\s]+)\s*\)", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                return m.Groups[1].Value;
            }

            if (поУмолчанию == null && ключ == "HOST")
            {
                throw new ArgumentException("В описателе нет HOST: " + описатель);
            }

            return поУмолчанию;
        }
    }
}
