// Заглушка (stand-in) клиента Oracle на PostgreSQL: не настоящий Oracle.DataAccess.
namespace Oracle.DataAccess.Client
{
    /// <summary>
    /// Типы параметров, которые использует код
    /// </summary>
    public enum OracleDbType
    {
        Blob = 102,
        Date = 106,
        Long = 109,
        Varchar2 = 126
    }
}
