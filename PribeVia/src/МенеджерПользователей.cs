/*
 * Works through one connection supplied by the caller to list ordinary schemas and to make sure
 * the BELVINIX user and its two tables exist. ПолучитьСписокПользователей reads all_users and
 * drops registered and system names; its query reads BELVINIX.BELVINIX_REGISTRY, so that table
 * must already exist. ПроверитьСуществованиеПользователяБарс creates BELVINIX with its registry
 * table when the user is missing. It then hands over to
 * ПроверитьСуществованиеТаблицы_BELVINIX_EXTSTORE, which probes the storage table with a query and
 * creates the table when the probe fails. No method here opens, closes or disposes the connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using  Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;

namespace PribeVia
{
    /// <summary>
    /// Менеджер пользователей(схем) Oracle
    /// </summary>
    public class МенеджерПользователей
    {
        /// <summary>
        /// Borrowed from the caller and never opened here, so it must already be open before any
        /// method runs a command.
        /// </summary>
        private Oracle.DataAccess.Client.OracleConnection соединение;

        /*Конструктор*/
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="соединение"></param>
        public МенеджерПользователей(Oracle.DataAccess.Client.OracleConnection соединение)
        {
            this.соединение = соединение;
        }

        /// <summary>
        /// Получить список пользователей 
        /// </summary>
        /// <returns>Словарь пользователей</returns>
        public Dictionary<String, Пользователь> ПолучитьСписокПользователей()
        {
            // Keyed by user name; all_users lists each name once, so Add never meets a duplicate
            // key.
            Dictionary<String, Пользователь> пользователи = new Dictionary<string, Пользователь>();
            using (OracleCommand команда = соединение.CreateCommand())
            {
                // Lists only users that have no row in BELVINIX.BELVINIX_REGISTRY, so schemas that are
                // already registered are left out.
                команда.CommandText =
                    " select username from all_users " +
                    " where not exists " +
                    " ( " +
                    "  select id from belvinix.belvinix_registry where username = all_users.username " +
                    " ) ";
                using (OracleDataReader читатель = команда.ExecuteReader())
                {
                    while (читатель.Read())
                    {
                        Пользователь п = new Пользователь();
                        п.наименование = читатель.GetString(0);
                        // ЯвляетсяСистемным compares the trimmed upper-case name with a fixed
                        // list, so names such as SYS and BELVINIX never reach the dictionary.
                        if (!п.ЯвляетсяСистемным)
                        {
                            пользователи.Add(п.наименование, п);
                        }
                    }
                }
            }
            return пользователи;
        }

        /// <summary>
        /// Проверить существует ли пользователь.
        /// </summary>
        /// <param name="user">Название пользователя</param>
        /// <returns>true-если пользователь существует. false-если пользователь не существует</returns>
        public Boolean ПроверитьСуществование(String user)
        {
            using (OracleCommand команда = соединение.CreateCommand())
            {
                // The name is bound as :u and compared exactly; all_users holds unquoted names in
                // upper case, so "belvinix" would not match "BELVINIX".
                команда.CommandText = "select username from all_users where username=:u";
                команда.Parameters.Add("u", user);
                try
                {
                    using (OracleDataReader r = команда.ExecuteReader())
                    {
                        // HasRows answers the question without reading a row, and the using block
                        // disposes the reader on both return paths.
                        if (r.HasRows)
                            return true;
                        else
                            return false;
                    }
                }
                catch
                {
                    // A query error is not "does not exist": it goes to the caller.
                    throw;
                }
            }
        }

        /// <summary>
        /// Проверить существует ли обязательная таблица - BELVINIX.BELVINIX_EXTSTORE
        /// </summary>
        public void ПроверитьСуществованиеТаблицы_BELVINIX_EXTSTORE()
        {
            using (OracleCommand команда = соединение.CreateCommand())
            {
                // Starts as true, so the finally block treats any path that never reaches the
                // assignment below as a missing table.
                Boolean таблицыНЕсуществует = true;
                try
                {
                    // The filter value only keeps the probe small; a query that runs without error
                    // proves the table exists, whether or not any row matches.
                    команда.CommandText = "select * from BELVINIX.BELVINIX_EXTSTORE " +
                                          "where RESOURCE_ID='Хороших Винни-пухов Много Не Бывает'";

                    // ExecuteScalar returns null when there are no rows instead of throwing, so
                    // only a query error, such as a missing table or missing rights, leads to
                    // creation.
                    команда.ExecuteScalar();
                    таблицыНЕсуществует = false;
                }
                catch
                {
                    // Any error at all counts as a missing table; if the table actually exists,
                    // the create statement below fails and that error is rethrown.
                    таблицыНЕсуществует = true;
                }
                finally
                {
                    // Creation runs inside finally, after the probe's catch has already swallowed
                    // its error, so only an exception from the creation step leaves this method.
                    if (таблицыНЕсуществует)
                    {
                        /*То создаем таблицу*/
                        try
                        {
                            using (OracleCommand команда_создания = соединение.CreateCommand())
                            {
                                // The DDL is sent as a single statement with no terminating
                                // semicolon, because each ExecuteNonQuery sends one statement.
                                команда_создания.CommandText = "create table BELVINIX.BELVINIX_EXTSTORE\n";
                                команда_создания.CommandText += "(\n";
                                команда_создания.CommandText += "   RESOURCE_ID   VARCHAR2(50)  not null,\n";
                                команда_создания.CommandText += "   RESOURCE_DATE DATE          not null,\n";
                                команда_создания.CommandText += "   FILE_DESC     VARCHAR2(300) not null,\n";
                                команда_создания.CommandText += "   FILE_NAME     VARCHAR2(100) not null,\n";
                                команда_создания.CommandText += "   FILE_CONTENT  BLOB          not null,\n";
                                команда_создания.CommandText += "   FILE_VERSION  VARCHAR2(50)  not null,\n";
                                команда_создания.CommandText += "   FILE_SIZE     NUMBER        not null,\n";
                                команда_создания.CommandText += "   NOT_USED      NUMBER        not null\n";
                                команда_создания.CommandText += ")";

                                // The table must exist before the column comments; each comment is
                                // a separate statement that reuses the same command object.
                                команда_создания.ExecuteNonQuery();

                                команда_создания.CommandText =
                                    "comment on column BELVINIX.BELVINIX_EXTSTORE.RESOURCE_ID  is 'Глобальный код ресурса, который храниться в указанном файле'";
                                команда_создания.ExecuteNonQuery();
                                команда_создания.CommandText =
                                    "comment on column BELVINIX.BELVINIX_EXTSTORE.RESOURCE_DATE  is 'Серверные дата и время «выкладывания» ресурса на сервер'";
                                команда_создания.ExecuteNonQuery();
                                команда_создания.CommandText =
                                    "comment on column BELVINIX.BELVINIX_EXTSTORE.FILE_DESC  is 'Содержит в себе описание файла, хранящегося в записи'";
                                команда_создания.ExecuteNonQuery();
                                команда_создания.CommandText =
                                    "comment on column BELVINIX.BELVINIX_EXTSTORE.FILE_NAME  is 'Имя файла, хранящегося в записи'";
                                команда_создания.ExecuteNonQuery();
                                команда_создания.CommandText =
                                    "comment on column BELVINIX.BELVINIX_EXTSTORE.FILE_CONTENT  is 'Содержимое файла'";
                                команда_создания.ExecuteNonQuery();
                                команда_создания.CommandText =
                                    "comment on column BELVINIX.BELVINIX_EXTSTORE.FILE_VERSION  is 'Строковое представление версии файла'";
                                команда_создания.ExecuteNonQuery();
                                команда_создания.CommandText =
                                    "comment on column BELVINIX.BELVINIX_EXTSTORE.FILE_SIZE  is 'Размер хранящегося в записи файла'";
                                команда_создания.ExecuteNonQuery();
                                команда_создания.CommandText =
                                    "comment on column BELVINIX.BELVINIX_EXTSTORE.NOT_USED  is 'Признак того, что данная запись не должна использоваться'";
                                команда_создания.ExecuteNonQuery();
                            }
                        }
                        catch (Exception)
                        {
                            // Creation errors go to the caller: the table is still missing.
                            throw;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Проверить существует ли обязательный пользователь - BELVINIX
        /// </summary>
        public void ПроверитьСуществованиеПользователяБарс()
        {
            // The user and the BELVINIX_REGISTRY table are created together, and only when BELVINIX is
            // missing. An existing BELVINIX is assumed to already have the registry.
            if (!ПроверитьСуществование("BELVINIX"))
            {
                /*То создание пользователя*/
                try
                {
                    Пользователь пользователь = new Пользователь();
                    // The name is upper case so that it matches how ПроверитьСуществование looks
                    // the user up in all_users.
                    пользователь.наименование = "BELVINIX";
                    // The new BELVINIX user gets a random password: nobody logs in as BELVINIX, the
                    // registry is read and written through the administrator's connection.
                    пользователь.пароль = Guid.NewGuid().ToString("N").Substring(0, 30);

                    // The user must exist before BELVINIX.BELVINIX_REGISTRY can be created in its schema.
                    пользователь.Сохранить(true, соединение);

                    // The table DDL runs on the caller's connection, so that account needs the
                    // right to create a table in another schema.
                    using (OracleCommand комманда_создания = соединение.CreateCommand())
                    {
                        комманда_создания.CommandText = "create table BELVINIX.BELVINIX_REGISTRY\n";
                        комманда_создания.CommandText += "(\n";
                        // ID, NAME, HOST, SID and USERNAME are mandatory, while PASSWORD, PROJECT
                        // and DESCR may be null; PORT becomes 1521 when an insert leaves it out.
                        комманда_создания.CommandText += "   ID       NUMBER not null,\n";
                        комманда_создания.CommandText += "   NAME     VARCHAR2(255) not null,\n";
                        комманда_создания.CommandText += "   HOST     VARCHAR2(255) not null,\n";
                        комманда_создания.CommandText += "   PORT     NUMBER default 1521 not null,\n";
                        комманда_создания.CommandText += "   SID      VARCHAR2(255) not null,\n";
                        комманда_создания.CommandText += "   USERNAME VARCHAR2(255) not null,\n";
                        комманда_создания.CommandText += "   PASSWORD VARCHAR2(255),\n";
                        комманда_создания.CommandText += "   PROJECT  VARCHAR2(255),\n";
                        комманда_создания.CommandText += "   DESCR    VARCHAR2(255)\n";
                        комманда_создания.CommandText += ")";

                        // The table is created first and the column comments follow, each as its
                        // own statement.
                        комманда_создания.ExecuteNonQuery();

                        комманда_создания.CommandText =
                            "comment on column BELVINIX.BELVINIX_REGISTRY.NAME  is 'Имя проекта'";
                        комманда_создания.ExecuteNonQuery();
                        комманда_создания.CommandText =
                            "comment on column BELVINIX.BELVINIX_REGISTRY.DESCR  is 'Описание'";
                        комманда_создания.ExecuteNonQuery();
                        комманда_создания.CommandText =
                            "comment on column BELVINIX.BELVINIX_REGISTRY.USERNAME  is 'Название схемы'";
                        комманда_создания.ExecuteNonQuery();
                        комманда_создания.CommandText =
                            "comment on column BELVINIX.BELVINIX_REGISTRY.PASSWORD  is 'Пароль к схеме'";
                        комманда_создания.ExecuteNonQuery();
                    }
                }
                catch
                {
                    // Any failure while creating the user or the registry, including an
                    // ArgumentException from Сохранить, is replaced by this single message without
                    // the original exception. Oracle DDL commits on its own, so a user created
                    // before a failing table step stays in place.
                    throw new Exception("Не найдена обязательная схема(пользователь) BELVINIX");
                }
            }
            // The BELVINIX_EXTSTORE check runs whether BELVINIX was just created or already existed.
            ПроверитьСуществованиеТаблицы_BELVINIX_EXTSTORE();
        }

    }
}
