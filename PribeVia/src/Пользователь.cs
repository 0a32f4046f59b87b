/*
 * Holds the settings of one Oracle user and turns them into DDL. Сохранить either creates the user
 * with its tablespaces and role grants, or changes the password of an existing user. Names and
 * tablespaces pass through ПроверитьИдентификатор, and passwords through ПроверитьПароль, before
 * they are placed into the SQL text, because Oracle DDL takes no bind parameters.
 * ЯвляетсяСистемным lets МенеджерПользователей leave built-in accounts out of its list.
 */
using System;
using System.Text.RegularExpressions;
using Oracle.DataAccess.Client;

namespace PribeVia
{
    /// <summary>
    /// Пользователь(схема) Oracle
    /// </summary>
    public class Пользователь
    {
        /// <summary>
        /// Off by default, unlike the three role flags at the end of the class; when it is set,
        /// Сохранить grants DBA to a new user.
        /// </summary>
        public bool рольDBA;
        private bool неИзменятьПользователяORACLE;

        /// <summary>
        /// Не изменять пароль существующего пользователя Oracle при сохранении
        /// </summary>
        public bool НеИзменятьПользователяORACLE
        {
            get { return неИзменятьПользователяORACLE; }
            set { неИзменятьПользователяORACLE = value; }
        }

        /// <summary>
        /// Признак системного пользователя Oracle
        /// </summary>
        internal bool ЯвляетсяСистемным
        {
            get
            {
                // Throws NullReferenceException if наименование has been set to null; the field
                // starts as an empty string.
                string имя = наименование.Trim().ToUpper();
                // The comparison uses the trimmed upper-case name, so " sys " and "Sys" both count
                // as system users.
                if (имя == "SYS" || имя == "BELVINIX" || имя == "FLOWS_FILES" || имя == "MDSYS" || имя == "DBSNMP" || имя == "TSMSYS" || имя == "SYSTEM" || имя == "CTXSYS" || имя == "ANONYMOUS" || имя == "OUTLN" || имя == "DIP" || имя == "DBSNMP" || имя == "FLOWS_020100" || имя == "HR" || имя == "XDB" || имя == "TSMSYS")
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Создает нового пользователя или меняет пароль существующего
        /// </summary>
        /// <param name="НовыйПользователь">Создать нового пользователя</param>
        /// <param name="соединение">Оракл-соединение</param>
        internal void Сохранить(bool НовыйПользователь, OracleConnection соединение)
        {
            // Roles are granted only when a user is created; saving an existing user never changes
            // its roles.
            if (НовыйПользователь)
            {
                using (OracleCommand команда = соединение.CreateCommand())
                {
                    команда.CommandText = string.Format("create user {0} identified by \"{1}\"", ПроверитьИдентификатор(наименование), ПроверитьПароль(пароль));
                    // Compared with "" rather than checked for null, so a null tablespace goes to
                    // ПроверитьИдентификатор and throws. Example: name SHOP, password pw and empty
                    // tablespaces give: create user SHOP identified by "pw" default tablespace
                    // USERS.
                    if (табличноеПространство != "")
                    {
                        команда.CommandText += " default tablespace " + ПроверитьИдентификатор(табличноеПространство);
                    }
                    else
                    {
                        команда.CommandText += " default tablespace USERS";
                    }
                    if (темпТабличноеПространство != "")
                    {
                        команда.CommandText = команда.CommandText + " temporary tablespace " + ПроверитьИдентификатор(темпТабличноеПространство);
                    }
                    // Each grant runs as its own statement after the create, and Oracle DDL
                    // commits on its own, so a failing grant leaves the user already created.
                    команда.ExecuteNonQuery();
                    if (рольDBA)
                    {
                        команда.CommandText = "grant dba to " + ПроверитьИдентификатор(наименование);
                        команда.ExecuteNonQuery();
                    }
                    if (рольНаРесурсы)
                    {
                        команда.CommandText = "grant resource to " + ПроверитьИдентификатор(наименование);
                        команда.ExecuteNonQuery();
                    }
                    if (рольНаСоединение)
                    {
                        команда.CommandText = "grant connect to " + ПроверитьИдентификатор(наименование);
                        команда.ExecuteNonQuery();
                    }
                    if (рольНаСозданиеПредставлений)
                    {
                        команда.CommandText = "grant create view to " + ПроверитьИдентификатор(наименование);
                        команда.ExecuteNonQuery();
                    }
                    // Execute on DBMS_LOCK is granted to every new user, whatever the role flags
                    // say.
                    команда.CommandText = "grant execute on SYS.DBMS_LOCK to " + ПроверитьИдентификатор(наименование);
                    команда.ExecuteNonQuery();
                }
            }
            else if (!неИзменятьПользователяORACLE)
            {
                // Reached only for an existing user when НеИзменятьПользователяORACLE is false;
                // the password is the only thing changed.
                using (OracleCommand команда = соединение.CreateCommand())
                {
                    команда.CommandText = "alter user " + ПроверитьИдентификатор(наименование) + " identified by \"" + ПроверитьПароль(пароль) + "\"";
                    команда.ExecuteNonQuery();
                }
            }
        }

        private static string ПроверитьИдентификатор(string идентификатор)
        {
            // Accepts a letter followed by letters, decimal digits, _, $ or #; \p{L} also admits
            // Cyrillic letters. Example: "SHOP_2" passes, while "2SHOP" and "a-b" throw.
            if (идентификатор == null || !Regex.IsMatch(идентификатор, @"^\p{L}[\p{L}\p{Nd}_$#]*$"))
            {
                throw new ArgumentException("Недопустимое имя объекта Oracle: " + идентификатор);
            }
            return идентификатор;
        }

        private static string ПроверитьПароль(string пароль)
        {
            // Double quotes are rejected because the password sits between double quotes in the
            // DDL; a null password passes and becomes an empty quoted string.
            if (пароль != null && пароль.Contains("\""))
            {
                throw new ArgumentException("Пароль не может содержать двойные кавычки");
            }
            return пароль;
        }

        public string наименование = string.Empty;
        public string пароль = string.Empty;
        public string табличноеПространство = string.Empty;
        public string темпТабличноеПространство = string.Empty;
        public bool рольНаРесурсы = true;
        public bool рольНаСоединение = true;
        public bool рольНаСозданиеПредставлений = true;

        /// <summary>
        /// Конструктор
        /// </summary>
        public Пользователь()
        {
        }
    }
}
