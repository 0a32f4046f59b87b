// Заглушка (stand-in) клиента Oracle на PostgreSQL: не настоящий Oracle.DataAccess.
namespace Oracle.DataAccess.Client
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Параметр команды; связывается по позиции, как в ODP.NET по умолчанию
    /// </summary>
    public sealed class OracleParameter : IDisposable
    {
        public OracleParameter(string parameterName, OracleDbType type, ParameterDirection direction)
        {
            ParameterName = parameterName;
            OracleDbType = type;
            Direction = direction;
        }

        internal OracleParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }

        public OracleDbType OracleDbType { get; set; }

        public ParameterDirection Direction { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Dispose does nothing in this stub, whereas in ODP.NET it releases the resources the
        /// parameter holds.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Параметры команды в порядке добавления
    /// </summary>
    public sealed class OracleParameterCollection
    {
        private readonly List<OracleParameter> параметры = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter parameter)
        {
            параметры.Add(parameter);
            return parameter;
        }

        public OracleParameter Add(string name, object value)
        {
            return Add(new OracleParameter(name, value));
        }

        public OracleParameter Add(string name, OracleDbType dbType)
        {
            return Add(new OracleParameter(name, dbType, ParameterDirection.Input));
        }

        public void Clear()
        {
            параметры.Clear();
        }

        public int Count
        {
            get { return параметры.Count; }
        }

        internal IList<OracleParameter> Список
        {
            get { return параметры; }
        }
    }
}
