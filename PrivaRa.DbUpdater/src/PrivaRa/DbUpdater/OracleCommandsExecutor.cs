/*
 * Performs the database side of the upload against an Oracle schema through Oracle.DataAccess.
 * CreateOrUpdateBelvinixSourceTable makes sure the source table exists in the schema and has a crc
 * column. UploadFiles then replaces the rows for the given files, or the whole table, inside one
 * transaction. Each call opens and disposes its own connection, and both run their bodies through
 * ExecuteWithExceptionLogging, which logs with the schema name and rethrows. Progress is reported
 * through two events: one carrying the file count before inserting, and one for each inserted
 * file.
 */
using PrivaRa.DbUpdater.Interfaces;

namespace PrivaRa.DbUpdater
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Text;
    using NLog;
    using Oracle.DataAccess.Client;
    using Oracle.DataAccess.Types;

    /// <summary>
    ///     Обработчик команд для выполнения на сервере
    /// </summary>
    internal sealed class OracleCommandsExecutor : ICommandsExecutor
    {
        #region Поля

        /// <summary>
        /// Used unchanged for every connection; no connection stays open between calls.
        /// </summary>
        private readonly string _connectionString;

        /// <summary>
        ///     Логгер.
        /// </summary>
        private readonly Logger _logger = LogManager.GetLogger("DatabaseUpdater");

        // Имя схемы, которая обновляется
        private readonly string _schemeName;

        #endregion

        #region События

        /// <summary>
        /// Raised once with the total number of files, before the first insert.
        /// </summary>
        public event Action<int> OnFilesUploadStart;

        /// <summary>
        ///     Событие о (все) загруженных фалов в БД
        /// </summary>
        public event Action<string> OnFileUpload;

        #endregion

        #region Конструкторы

        //Конструктор, принимающий имя схемы и строку подключения
        internal OracleCommandsExecutor(string schemeName, string connectionString)
        {
            // The schema name goes into the SQL text as given, and is upper-cased only where it is
            // compared with the owner column of the dictionary views.
            _schemeName = schemeName;
            _connectionString = connectionString;
        }

        #endregion

        #region Публичные методы

        /// <summary>
        ///     Создание, в случае необходимости, таблицы в которую будут
        /// </summary>
        public void CreateOrUpdateBelvinixSourceTable()
        {
            ExecuteWithExceptionLogging(
                () =>
                {
                    using (var connection = new OracleConnection(_connectionString))
                    {
                        connection.Open();
                        _logger.Trace(string.Format("Проверка наличия таблицы {0}", Constants.SourcesTableName));

                        //Проверяем наличие таблицы
                        using (OracleCommand command = connection.CreateCommand())
                        {
                            // Oracle keeps unquoted names in upper case in all_tables, hence
                            // ToUpper for the owner; the table-name constant is already upper
                            // case.
                            command.CommandText =
                                "select t.table_name from all_tables t where t.table_name=:tname and t.owner=:owner";
                            command.Parameters.Add("tname", Constants.SourcesTableName);
                            command.Parameters.Add("owner", _schemeName.ToUpper());

                            using (OracleDataReader da = command.ExecuteReader())
                            {
                                // An empty result means the table is missing from this schema, so
                                // it is created with path, blob, version and crc columns.
                                if (!da.HasRows)
                                {
                                    _logger.Trace(string.Format("Таблица {0} не найдена. выполняется создание", Constants.SourcesTableName));
                                    // The owner and name binds are cleared because the DDL
                                    // statement takes none.
                                    command.Parameters.Clear();
                                    command.CommandText =
                                        string.Format(
                                            "create table {0}.{1}(file_path varchar2(2000),file_source blob,file_version varchar2(255), crc varchar(100))",
                                            _schemeName, Constants.SourcesTableName);

                                    command.ExecuteNonQuery();
                                    _logger.Trace(string.Format("Таблица {0} создана.", Constants.SourcesTableName));
                                }
                                else
                                {
                                    _logger.Trace(string.Format("Таблица {0} найдена. Обновление", Constants.SourcesTableName));
                                    command.Parameters.Clear();
                                    
                                    // An existing table without a crc column is altered rather
                                    // than recreated, so its rows are kept.
                                    command.CommandText = "SELECT count(*) FROM all_tab_cols WHERE column_name = 'CRC' and table_name = :tname AND owner = :owner";
                                    command.Parameters.Add("tname", Constants.SourcesTableName);
                                    command.Parameters.Add("owner", _schemeName.ToUpper());

                                    // The count comes back as an object, so it is turned into a
                                    // string and parsed; 0 means the column is absent.
                                    if (int.Parse(command.ExecuteScalar().ToString()) <= 0)
                                    {
                                        _logger.Trace(string.Format("Добавление в таблицу {0} колонки CRC. Обновление", Constants.SourcesTableName));
                                        command.Parameters.Clear();
                                        // Adds the column with the same length of 100 that the
                                        // create statement uses.
                                        command.CommandText = string.Format("ALTER TABLE {0}.BELVINIX_SOURCE ADD crc VARCHAR2(" + 100 + ")", _schemeName);
                                        command.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                });
        }

        /// <summary>
        ///     Загрузка исходных текстов win-клиента в БД
        /// </summary>
        /// <param name="uploadParams"> Параметры загрузки </param>
        /// <param name="filesToUpload"> Файлы для загрузки </param>
        public void UploadFiles(ModulesUploadParams uploadParams, HashSet<WinClientFileInfo> filesToUpload)
        {
            ExecuteWithExceptionLogging(
                () =>
                {
                    using (var connection = new OracleConnection(_connectionString))
                    {
                        connection.Open();
                        // The transaction starts before any delete, so the delete and the inserts
                        // commit or roll back together. The using block further down disposes it.
                        OracleTransaction transaction = connection.BeginTransaction();
                        using (OracleCommand command = connection.CreateCommand())
                        {
                            // The delete runs in the same transaction as the inserts below, so a
                            // failed upload rolls it back and the old rows stay.
                            if (uploadParams.ClearSchemeBeforeImport)
                            {
                                _logger.Trace(string.Format("Очистка таблицы {0}", Constants.SourcesTableName));
                                // A full clear removes every row of the table, not only the rows
                                // for the files being loaded.
                                command.CommandText = string.Format("delete from {0}.{1} ", _schemeName, Constants.SourcesTableName);
                                command.ExecuteNonQuery();
                                _logger.Trace(string.Format("Очистка таблицы {0} выполнена", Constants.SourcesTableName));
                            }
                            else
                            {
                                // Without a full clear, an empty set would leave the delete text
                                // ending in where, so the empty case is refused up front.
                                if (filesToUpload.Count == 0)
                                {
                                    string errorMessage = "Коллекция \"исходники\" не может быть пустой...";
                                    _logger.Error(errorMessage);
                                    throw new Exception(errorMessage);
                                }

                                // Removes only rows whose path matches a file being uploaded, with
                                // one bind per file. For two files the text is delete from
                                // S.BELVINIX_SOURCE where FILE_PATH = :p0 or FILE_PATH = :p1, with
                                // p0 and p1 bound to their ServerPath values.
                                var sb = new StringBuilder();
                                sb.Append("delete from ").Append(_schemeName).AppendFormat(".{0} ", Constants.SourcesTableName).Append("where ");
                                bool firstParam = true;
                                int paramIndex = 0;
                                foreach (WinClientFileInfo fileToUpload in filesToUpload)
                                {
                                    if (!firstParam)
                                    {
                                        sb.Append("or ");
                                    }
                                    else
                                    {
                                        firstParam = false;
                                    }

                                    sb.Append("FILE_PATH = :p");
                                    sb.Append(paramIndex);
                                    sb.Append(" ");
                                    command.Parameters.Add("p" + paramIndex, fileToUpload.ServerPath);
                                    paramIndex++;
                                }

                                command.CommandText = sb.ToString();
                                command.ExecuteNonQuery();
                                // The delete binds must be cleared here, or they would stay on the
                                // command beside the four insert parameters.
                                command.Parameters.Clear();
                            }

                            command.CommandText =
                                string.Format(
                                    "insert into {0}.{1}(file_path,file_source,file_version, crc) values (:file_path,:file_source,:file_version, :crc) ",
                                    _schemeName, Constants.SourcesTableName);

                            // The four parameters are created once and only their values change
                            // per file, so the same insert text runs for every file.
                            var filePathParam = new OracleParameter("file_path", OracleDbType.Varchar2, ParameterDirection.Input);
                            var fileSourceParam = new OracleParameter("file_source", OracleDbType.Blob, ParameterDirection.Input);
                            var fileVersionParam = new OracleParameter("file_version", OracleDbType.Varchar2, ParameterDirection.Input);
                            var crcParam = new OracleParameter("crc", OracleDbType.Varchar2, ParameterDirection.Input);
                            command.Parameters.Add(filePathParam);
                            command.Parameters.Add(fileSourceParam);
                            command.Parameters.Add(fileVersionParam);
                            command.Parameters.Add(crcParam);

                            long size = 0;
                            // Raised before the loop with the size of the set, after the delete
                            // has already run in the open transaction.
                            FireOnFilesUploadStart(filesToUpload.Count);
                            using (transaction)
                            {
                                try
                                {
                                    // Пишем в таблицу
                                    foreach (WinClientFileInfo winClientFile in filesToUpload)
                                    {
                                        // A missing file aborts the whole batch, and the delete and
                                        // every insert are rolled back.
                                        if (!File.Exists(winClientFile.FilePath))
                                        {
                                            string errorMessage = string.Format("Не найден файл {0}", winClientFile.FilePath);
                                            _logger.Error(errorMessage);
                                            throw new Exception(errorMessage);
                                        }

                                        _logger.Trace(string.Format("Загрузка файла {0}. Crc = {1}", winClientFile.FileName, winClientFile.Crc));

                                        filePathParam.Value = winClientFile.ServerPath;
                                        fileVersionParam.Value = winClientFile.Version;
                                        crcParam.Value = winClientFile.Crc;
                                        // Each file is read whole into memory and written into a
                                        // new temporary blob, which is bound as file_source and
                                        // disposed once its row is inserted.
                                        using (var blob = new OracleBlob(connection))
                                        {
                                            byte[] source = File.ReadAllBytes(winClientFile.FilePath);
                                            blob.Write(source, 0, source.Length);
                                            // Counts the bytes of all files for the final log
                                            // line.
                                            size += source.Length;
                                            fileSourceParam.Value = blob;
                                            command.ExecuteNonQuery();
                                        }

                                        // Raised after each insert but before commit, so a later
                                        // failure can still roll back files that were already
                                        // reported.
                                        FireOnFileUpload(winClientFile.FileName);
                                    }

                                    // Integer division: 1536 bytes are logged as 1 Kb.
                                    _logger.Trace(string.Format("Ok  Всего загружено {0} Кб", size / 1024));
                                    transaction.Commit();
                                }
                                catch (Exception e)
                                {
                                    _logger.ErrorException("Ошибка загрузки файлов win-клиента в БД", e);
                                    // Rollback undoes the delete and every insert. The exception
                                    // is then rethrown and logged a second time by
                                    // ExecuteWithExceptionLogging.
                                    transaction.Rollback();
                                    throw;
                                }
                            }
                        }
                    }
                });
        }

        #endregion

        #region Закрытые методы

        /// <summary>
        ///     Выполнение какого-либо действия с предварительным созданием сообщения об ошибке выполнения.
        /// </summary>
        /// <param name="action"> The action. </param>
        private void ExecuteWithExceptionLogging(Action action)
        {
            try
            {
                // Any exception is logged with the schema name and rethrown with a bare throw,
                // which keeps its stack trace, so callers still see the failure.
                action();
            }
            catch (Exception e)
            {
                _logger.ErrorException(string.Format("Ошибка при обновлении схемы {0} БД", _schemeName), e);
                throw;
            }
        }

        /// <summary>
        ///     Уведомляет о начале загрузки файлов
        /// </summary>
        /// <param name="filesCount"> Количество файлов </param>
        private void FireOnFilesUploadStart(int filesCount)
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot leave it null.
            Action<int> handler = OnFilesUploadStart;
            if (handler != null)
            {
                handler(filesCount);
            }
        }

        /// <summary>
        ///     Генерация события об окончании загрузки файла
        /// </summary>
        /// <param name="fileName"> The file name. </param>
        private void FireOnFileUpload(string fileName)
        {
            // Uses the same local-copy pattern and is called once per inserted file with its
            // FileName, not its path.
            Action<string> handler = OnFileUpload;
            if (handler != null)
            {
                handler(fileName);
            }
        }

        #endregion
    }
}
