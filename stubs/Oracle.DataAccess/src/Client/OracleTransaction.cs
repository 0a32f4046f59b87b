// Заглушка (stand-in) клиента Oracle на PostgreSQL: не настоящий Oracle.DataAccess.
namespace Oracle.DataAccess.Client
{
    using System;
    using Npgsql;

    /// <summary>
    /// Транзакция соединения; команды соединения выполняются в ней, как в ODP.NET
    /// </summary>
    public sealed class OracleTransaction : IDisposable
    {
        private readonly NpgsqlTransaction транзакция;

        internal OracleTransaction(NpgsqlTransaction транзакция)
        {
            this.транзакция = транзакция;
        }

        public void Commit()
        {
            транзакция.Commit();
        }

        public void Rollback()
        {
            транзакция.Rollback();
        }

        public void Dispose()
        {
            транзакция.Dispose();
        }
    }
}
