using System;
using Oracle.DataAccess.Client;
using PrivaRa.DbUpdater;

// Пример: загрузить папку клиента в таблицу <схема>.BELVINIX_SOURCE сервера БД (заглушка:
// stubs/oracle-server/server.sh start) и показать ход загрузки.
// Запуск: mono ПримерЗагрузчикаБД.exe <папка клиента> <схема> [маски через запятую] [/очистить]
// Строка соединения - из переменной ORACLE_CONNECTION, по умолчанию SYS на 127.0.0.1:1521/xe.
class Program
{
    static void Main(string[] args)
    {
        string строкаСоединения = Environment.GetEnvironmentVariable("ORACLE_CONNECTION")
            ?? "Data Source=127.0.0.1:1521/xe;User Id=SYS;Password=" + (Environment.GetEnvironmentVariable("ORACLE_STANDIN_SYS_PASSWORD") ?? "sys") + ";DBA Privilege=SYSDBA";

        // Схема - пользователь Oracle; создаётся (с паролем, равным имени), если её ещё нет
        using (var соединение = new OracleConnection(строкаСоединения))
        {
            соединение.Open();
            using (OracleCommand команда = соединение.CreateCommand())
            {
                команда.CommandText = "select username from all_users where username=:u";
                команда.Parameters.Add("u", args[1].ToUpper());
                if (команда.ExecuteScalar() == null)
                {
                    команда.Parameters.Clear();
                    команда.CommandText = "begin execute immediate 'create user ' || dbms_assert.simple_sql_name(:u) || ' identified by \"' || dbms_assert.simple_sql_name(:p) || '\"'; end;";
                    команда.Parameters.Add("u", args[1]);
                    команда.Parameters.Add("p", args[1]);
                    команда.ExecuteNonQuery();
                }
            }
        }

        // Маски файлов верхнего уровня - через файл параметров обновления, который загрузка поглощает
        if (args.Length > 2 && !args[2].StartsWith("/"))
        {
            var параметры = new UpdateParamsFileHandler();
            параметры.RegisterMasks(args[2]);
            параметры.SaveTo(args[0]);
        }

        DbSchemeUpdater.Instance.Init(args[1], строкаСоединения);
        DbSchemeUpdater.Instance.UploadModules(new ModulesUploadParams
        {
            WinClientRootPath = args[0],
            ClearSchemeBeforeImport = Array.IndexOf(args, "/очистить") >= 0,
            OnFilesUploadStart = количество => Console.WriteLine("Файлов к загрузке: {0}", количество),
            OnFileUploadHandler = файл => Console.WriteLine("Загружен {0}", файл)
        });
        Console.WriteLine("Готово");
    }
}
