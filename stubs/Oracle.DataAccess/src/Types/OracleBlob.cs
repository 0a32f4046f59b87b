// Заглушка (stand-in) клиента Oracle на PostgreSQL: не настоящий Oracle.DataAccess.
namespace Oracle.DataAccess.Types
{
    using System;
    using System.IO;
    using Oracle.DataAccess.Client;

    /// <summary>
    /// Временный BLOB соединения: накапливает байты, которые при выполнении команды
    /// передаются серверу как bytea
    /// </summary>
    public sealed class OracleBlob : IDisposable
    {
        private readonly MemoryStream содержимое = new MemoryStream();

        public OracleBlob(OracleConnection connection)
        {
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            содержимое.Write(buffer, offset, count);
        }

        internal byte[] Байты
        {
            get { return содержимое.ToArray(); }
        }

        public void Dispose()
        {
            содержимое.Dispose();
        }
    }
}
