// Заглушка (stand-in) клиента Oracle на PostgreSQL: не настоящий Oracle.DataAccess.
namespace Oracle.DataAccess.Client
{
    using System;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Команда: текст переводится правилами Преобразователь и выполняется сервером PostgreSQL
    /// </summary>
    public sealed class OracleCommand : IDisposable
    {
        private readonly OracleConnection соединение;

        private readonly OracleParameterCollection параметры = new OracleParameterCollection();

        internal OracleCommand(OracleConnection соединение)
        {
            this.соединение = соединение;
            CommandType = CommandType.Text;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public OracleParameterCollection Parameters
        {
            get { return параметры; }
        }

        public int ExecuteNonQuery()
        {
            return Выполнить().Затронуто;
        }

        public OracleDataReader ExecuteReader()
        {
            return new OracleDataReader(Выполнить());
        }

        public object ExecuteScalar()
        {
            Результат результат = Выполнить();
            return результат.Строки.Count == 0 || результат.Имена.Length == 0 ? null : результат.Строки[0][0];
        }

        /// <summary>
        /// Dispose does nothing here, while ODP.NET's OracleCommand releases its resources.
        /// </summary>
        public void Dispose()
        {
        }

        private Результат Выполнить()
        {
            return Преобразователь.Выполнить(соединение.Соединение, CommandText, параметры.Список.Select(п => п.Value).ToList(), CommandType);
        }
    }
}
