/*
 * Collects win-client files from a client folder and hands them to a database executor for upload.
 * A single shared DbSchemeUpdater is set up by Init, which builds the Oracle executor.
 * UploadModules then makes sure the target table is ready, gathers the top-level client files plus
 * one .bp2 archive for each subfolder of Сервер\ИсходныеТексты, and passes the whole set to the
 * executor. Which top-level files are taken depends on the optional update-parameters file, which
 * is read at the start of each upload and deleted at its end. WinClientFileInfo carries each
 * file's local path, server path, version and checksum, and is compared by local path so the set
 * holds each file once.
 */
namespace PrivaRa.DbUpdater
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using PrivaRa.DbUpdater.Interfaces;
    using Zalnovel.Архиватор;
    using NLog;
    using MineVo;

    /// <summary>
    ///     Класс включает данные о файле win-клиента для их загрузки в БД
    /// </summary>
    public sealed class WinClientFileInfo
    {
        /// <summary>
        ///     Имя файла
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        ///     Путь загружаемого файла
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        ///     Путь на сервере к загруженному файлу
        /// </summary>
        public string ServerPath { get; set; }

        /// <summary>
        ///     Версия файла
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        ///     Контрольная сумма
        /// </summary>
        public string Crc { get; set; }

        public string FileMask { get; set; }

        /// <summary>
        /// Hashing and equality use only FilePath, compared case-sensitively, so the HashSet in
        /// UploadModules keeps one entry per local path even when two masks match the same file.
        /// </summary>
        public override int GetHashCode()
        {
            return FilePath.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var fileInfo = obj as WinClientFileInfo;
            return fileInfo != null && FilePath.Equals(fileInfo.FilePath);
        }
    }

    /// <summary>
    ///     Класс для работы с файлами winclient-а
    /// </summary>
    public sealed class DbSchemeUpdater
    {
        #region Константы

        //Путь для файлов веб-сервера
        private const string СерверИсходныеТекстыFolder = @"\Сервер\ИсходныеТексты\";

        #endregion

        #region Поля

        //Синглтон
        private static readonly DbSchemeUpdater _instance;

        /// <summary>
        ///     Логгер.
        /// </summary>
        private readonly Logger _logger = LogManager.GetLogger("DatabaseUpdater");

        // Объект для выполнения действий на сервере
        private ICommandsExecutor _commandsExecutor;

        //Параметры файла обнавления
        private UpdateParamsFileHandler _updateParamsFileHandler;

        #endregion

        #region Конструкторы

        //Статический конструктор для создания единственного экземпляра
        static DbSchemeUpdater()
        {
            // The static constructor runs once, so Instance always returns this same object, and
            // its executor and loaded parameters are shared by every caller.
            _instance = new DbSchemeUpdater();
        }

        //Закрытый конструктор
        private DbSchemeUpdater()
        {
        }

        #endregion

        #region Свойства

        //Getter возвращающий единственный кземпляр класса
        public static DbSchemeUpdater Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region Публичные методы

        /// <summary>
        ///     Осуществление настроек инструмента
        /// </summary>
        /// <param name="schemeName"> Название обновляемой схемы БД </param>
        /// <param name="connectionString"> Строка соединения с БД </param>
        public void Init(string schemeName, string connectionString)
        {
            _logger.Trace(string.Format("Инициализация загрузчика файлов в БД{0}Схема {1}", Environment.NewLine, schemeName));
            // Replaces any previous executor. UploadModules uses this field without a check, so
            // Init must be called before it.
            _commandsExecutor = new OracleCommandsExecutor(schemeName, connectionString);
            _logger.Trace("Инициализация завершена");
        }

        /// <summary>
        ///     осуществляет загрузку модулей
        /// </summary>
        /// <param name="modulesUploadParams"> Параметры загрузки модулей </param>
        public void UploadModules(ModulesUploadParams modulesUploadParams)
        {
            // The table is created, or given its crc column, before any files are gathered, over a
            // separate connection from the upload itself.
            _commandsExecutor.CreateOrUpdateBelvinixSourceTable();
            // A set rather than a list, so entries for the same local path that come from several
            // masks or passes collapse into one.
            var files = new HashSet<WinClientFileInfo>();
            // Null when the parameters file is absent or unreadable, which makes GetAvaliableFiles
            // fall back to the fixed masks in Constants.
            _updateParamsFileHandler = UpdateParamsFileHandler.LoadFrom(modulesUploadParams.WinClientRootPath);
            try
            {
                // Top-level pass: the client folder is the root, and the empty baseDirectory
                // selects the mask-based search with server paths relative to the client root.
                foreach (WinClientFileInfo fileInfo in GetAvaliableFiles(modulesUploadParams.WinClientRootPath, string.Empty, string.Empty))
                {
                    files.Add(fileInfo);
                }

                // The leading backslash is dropped because Path.Combine returns its second
                // argument unchanged when that argument is rooted. For example, C:\wc becomes
                // C:\wc\Сервер\ИсходныеТексты\ with the trailing separator kept. If this folder is
                // missing, Directory.GetDirectories throws.
                string baseDirectory = Path.Combine(modulesUploadParams.WinClientRootPath, СерверИсходныеТекстыFolder.Substring(1));
                foreach (string directory in Directory.GetDirectories(baseDirectory))
                {
                    // Each subfolder is passed as baseDirectory, with the source-text folder as
                    // root, so each yields its version-file entry and one packed archive.
                    foreach (WinClientFileInfo fileInfo in GetAvaliableFiles(baseDirectory, directory, string.Empty))
                    {
                        files.Add(fileInfo);
                    }
                }
            }
            finally
            {
                // Runs even when gathering fails, so the parameters file is never uploaded and is
                // then removed. A later run without a fresh parameters file therefore falls back
                // to the fixed masks.
                files.RemoveWhere(fi => string.Equals(fi.FileName, UpdateParamsFileHandler.FileName, StringComparison.OrdinalIgnoreCase));
                UpdateParamsFileHandler.Delete(modulesUploadParams.WinClientRootPath);
            }

            // When no file was found, nothing is uploaded and the executor is not called.
            if (files.Count != 0)
            {
                // Handlers are attached only for this call and detached in finally, so repeated
                // uploads on the shared executor do not stack subscriptions.
                _commandsExecutor.OnFileUpload += modulesUploadParams.OnFileUploadHandler;
                _commandsExecutor.OnFilesUploadStart += modulesUploadParams.OnFilesUploadStart;
                try
                {
                    _commandsExecutor.UploadFiles(modulesUploadParams, files);
                }
                finally
                {
                    _commandsExecutor.OnFileUpload -= modulesUploadParams.OnFileUploadHandler;
                    _commandsExecutor.OnFilesUploadStart -= modulesUploadParams.OnFilesUploadStart;
                }
            }
        }

        #endregion

        #region Закрытые методы

        /// <summary>
        ///     Получение доступных файлов
        /// </summary>
        /// <param name="rootDirectory">Корневой каталог</param>
        /// <returns> Список доступных файлов </returns>
        private IEnumerable<WinClientFileInfo> GetAvaliableFiles(string rootDirectory, string baseDirectory, string version)
        {
            var avaliableFiles = new List<WinClientFileInfo>();

            // Only rootDirectory is checked here; if it is missing, a plain Exception naming the
            // path is thrown.
            if (!Directory.Exists(rootDirectory))
            {
                throw new Exception(string.Format("Не найден путь {0}", rootDirectory));
            }

            string[] avaliableFilesPathes;
            if (string.IsNullOrEmpty(baseDirectory))
            {
                // Root mode without parameters uses the five fixed masks. Their results are
                // concatenated in the order exe, dll, compiled, cfg, chr by copying each array at
                // a running offset.
                if (_updateParamsFileHandler == null)
                {
                    string[] exeFiles = Directory.GetFiles(rootDirectory, Constants.ExeMask);
                    string[] dllFiles = Directory.GetFiles(rootDirectory, Constants.DllMask);
                    string[] complationsFiles = Directory.GetFiles(rootDirectory, Constants.CompiledFileMask);
                    string[] cfgFiles = Directory.GetFiles(rootDirectory, Constants.CfgFileMask);
                    string[] chrFiles = Directory.GetFiles(rootDirectory, Constants.ChrFileMask);
                    // For example, 2 exe, 3 dll, 1 compiled, 0 cfg and 1 chr files give an array
                    // of 7. The dll block starts at index 2, compiled at 5, and both cfg and chr
                    // at 6.
                    avaliableFilesPathes = new string[exeFiles.Length + dllFiles.Length + complationsFiles.Length + cfgFiles.Length + chrFiles.Length];
                    exeFiles.CopyTo(avaliableFilesPathes, 0);
                    dllFiles.CopyTo(avaliableFilesPathes, exeFiles.Length);
                    complationsFiles.CopyTo(avaliableFilesPathes, exeFiles.Length + dllFiles.Length);
                    cfgFiles.CopyTo(avaliableFilesPathes, exeFiles.Length + dllFiles.Length + complationsFiles.Length);
                    chrFiles.CopyTo(avaliableFilesPathes, exeFiles.Length + dllFiles.Length + complationsFiles.Length + cfgFiles.Length);
                }
                else
                {
                    var avFiles = new List<string>();
                    // Masks are applied in registration order. A file matched by two masks appears
                    // twice here and is merged later by the HashSet in UploadModules.
                    foreach (string fileMask in _updateParamsFileHandler.FileMasksList)
                    {
                        avFiles.AddRange(Directory.GetFiles(rootDirectory, fileMask));
                    }

                    avaliableFilesPathes = avFiles.ToArray();
                }
            }
            else
            {
                // Subfolder mode searches recursively and keeps only .xls, .xlsx and .xml files,
                // matching the ending case-insensitively.
                avaliableFilesPathes = Directory.EnumerateFiles(baseDirectory, "*.*", SearchOption.AllDirectories)
                    .Where(f => f.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ||
                                f.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ||
                                f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).ToArray();
            }

            // The version file sits directly in the subfolder and becomes its own entry rather
            // than going into the archive. Its Version is replaced by what
            // BelvinixArchiveUtils.GetFileCrc returns for it with a SHA1 instance.
            if (!string.IsNullOrEmpty(baseDirectory))
            {
                var versionFilePath = Path.Combine(baseDirectory, Constants.BelvinixVersionFileName);
                if (File.Exists(versionFilePath))
                {
                    var fileInfo = GetBelvinixFileInfo(versionFilePath, rootDirectory, СерверИсходныеТекстыFolder);
                    fileInfo.Version = BelvinixArchiveUtils.GetFileCrc(versionFilePath, SHA1.Create());
                    avaliableFiles.Add(fileInfo);
                }
            }

            //Создаем архив
            БарсАрхив archive = new БарсАрхив();
            // File.Exists drops listed paths that are no longer files. The version file and the
            // parameters file are skipped by name in both modes.
            foreach (string avaliableFilesPath in avaliableFilesPathes)
            {
                if (File.Exists(avaliableFilesPath))
                {
                    string fileName = Path.GetFileName(avaliableFilesPath);
                    if (!string.Equals(fileName, Constants.BelvinixVersionFileName, StringComparison.OrdinalIgnoreCase))
                    {
                        if (!string.Equals(fileName, UpdateParamsFileHandler.FileName, StringComparison.OrdinalIgnoreCase))
                        {
                            if (!string.IsNullOrEmpty(baseDirectory))
                            {
                                // Archive entry names are relative to the subfolder:
                                // ...\ИсходныеТексты\Отчеты\a\b.xml becomes a\b.xml, with the +1
                                // skipping the separator.
                                archive.ДобавитьФайл(avaliableFilesPath.Substring(baseDirectory.Length + 1), avaliableFilesPath);
                            }
                            else
                            {
                                // In root mode the empty baseDirectory also serves as the server
                                // prefix, so C:\wc\app.exe gets the server path \app.exe.
                                avaliableFiles.Add(GetBelvinixFileInfo(avaliableFilesPath, rootDirectory, baseDirectory));
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(baseDirectory))
            {
                var packer = new УпаковатьБарсАрхив();
                var di = new DirectoryInfo(baseDirectory);
                // The archive is written beside the subfolder, for example
                // ...\ИсходныеТексты\Отчеты.bp2. Its server path becomes
                // \Сервер\ИсходныеТексты\Отчеты.bp2 because the root passed in is the source-text
                // folder. It is packed and listed even if no file was added to it.
                var path = string.Format(@"{0}\{1}.bp2", di.Parent.FullName, di.Name);
                packer.Упаковать(path, archive);
                avaliableFiles.Add(GetBelvinixFileInfo(path, rootDirectory, СерверИсходныеТекстыFolder));
            }

            return avaliableFiles;
        }

        /// <summary>
        ///     Получение информации о файле
        /// </summary>
        /// <param name="path">Полный путь к файлу</param>
        /// <param name="rootDirecotry">Корневой каталог</param>
        /// <returns>Информацию о файле</returns>
        private WinClientFileInfo GetBelvinixFileInfo(string path, string rootDirecotry, string serverPathPrefix)
        {
            // ServerPath is the prefix plus the path with the root's length cut off, so the path
            // must start with rootDirecotry. Crc uses the overload of GetFileCrc that takes no
            // hash algorithm.
            var crc = BelvinixArchiveUtils.GetFileCrc(path);
            return new WinClientFileInfo
            {
                Version = System.Diagnostics.FileVersionInfo.GetVersionInfo(path).FileVersion,
                FilePath = path,
                ServerPath = serverPathPrefix + path.Remove(0, rootDirecotry.Length),
                FileName = Path.GetFileName(path),
                Crc = crc
            };
        }

        #endregion
    }

    /// <summary>
    ///     Параметры загрузки модулей
    /// </summary>
    public sealed class ModulesUploadParams
    {
        /// <summary>
        ///     Корневой каталог win-клиента
        /// </summary>
        public string WinClientRootPath { get; set; }

        /// <summary>
        ///     Следует ли очищать схему перед загрузкой
        /// </summary>
        public bool ClearSchemeBeforeImport { get; set; }

        /// <summary>
        ///     Обработчик загрузки файла на сервак
        /// </summary>
        public Action<string> OnFileUploadHandler { get; set; }

        /// <summary>
        /// Receives the file count once, before the first insert. Either handler may be left null,
        /// because the executor checks for null before raising its events.
        /// </summary>
        public Action<int> OnFilesUploadStart { get; set; }
    }
}
