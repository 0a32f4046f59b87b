// Заглушка (stand-in) клиента Oracle на PostgreSQL: не настоящий Oracle.DataAccess.
namespace Oracle.DataAccess.Client
{
    /// <summary>
    /// Типы параметров, которые использует код
    /// </summary>
    public enum OracleDbType
    {
        Blob,
        Date,
        Long,
        Varchar2
    }
}
