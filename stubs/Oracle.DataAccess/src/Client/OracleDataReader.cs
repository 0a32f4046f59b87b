// Заглушка (stand-in) клиента Oracle на PostgreSQL: не настоящий Oracle.DataAccess.
namespace Oracle.DataAccess.Client
{
    using System;

    /// <summary>
    /// Читатель строк результата. Строки прочитаны заранее, поэтому, как в Oracle, соединение
    /// свободно для других команд, пока читатель открыт
    /// </summary>
    public sealed class OracleDataReader : IDisposable
    {
        private readonly Результат результат;

        private int текущая = -1;

        internal OracleDataReader(Результат результат)
        {
            this.результат = результат;
        }

        public bool HasRows
        {
            get { return результат.Строки.Count > 0; }
        }

        public bool Read()
        {
            текущая++;
            return текущая < результат.Строки.Count;
        }

        public object this[int i]
        {
            get { return результат.Строки[текущая][i]; }
        }

        public object this[string name]
        {
            get { return this[GetOrdinal(name)]; }
        }

        public int GetOrdinal(string name)
        {
            int i = Array.FindIndex(результат.Имена, имя => string.Equals(имя, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0)
            {
                throw new IndexOutOfRangeException("Нет столбца " + name);
            }

            return i;
        }

        public string GetString(int i)
        {
            return (string)this[i];
        }

        public decimal GetDecimal(int i)
        {
            return Convert.ToDecimal(this[i]);
        }

        /// <summary>
        /// Close and Dispose do nothing in this stub, because the rows were read in advance; in
        /// ODP.NET they close the reader and release its resources.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
